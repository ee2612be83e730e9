using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Seed : MonoBehaviour
{
    private float pickUpRange = 0.5f; //hvor tæt spilleren skal være for at kunne samle frøet op
    Vector2 seedPos;
    Vector2 playerPos;
    public bool seedReset; //sættes til true når frø plantes, ik kan plukke op
    public bool seedSelected; //hvis man har plukket frøet op
    public bool coroutineRunning;
    public float seedType;
    public Transform playerTransform;
    private SpriteRenderer sprite;
    Animator anim;
    public Vandkande kande; //vandkande script

    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        seedType = Mathf.Round(Random.Range(0.5f, 4.4f)); //vælger et random seedType
    }
    void Update()
    {
        anim.SetFloat("seedType", seedType); //seedType bruges som refference til hvilken animation frøet skal have
        seedPos = new Vector2(transform.position.x, transform.position.y);
        playerPos = new Vector2(playerTransform.position.x, playerTransform.position.y);
        float seedDistance; //finder distancen mellem frøet og spilleren
        seedDistance = Mathf.Sqrt(Mathf.Pow((seedPos.x - playerPos.x), 2) + Mathf.Pow((seedPos.y - playerPos.y), 2)); //a^2 + b^2 = c^2
        if (seedDistance < pickUpRange && Input.GetKeyDown("space") && !seedReset && !kande.kandeSelected) //hvis spilleren går tæt nok på og space er trykket
        {
            PickUpSeed(); //kalder funktionen rigtig nedenunder
        }

        if (seedReset && !coroutineRunning) //hvis der nu er plantet, og den ik kører endnu
        {
            StartCoroutine(Reset()); //kalder coroutine
            coroutineRunning = true; //starter coroutine
        }

    }

    IEnumerator Reset()
    {
        yield return new WaitForSeconds(1); //venter 1 sekund
        seedReset = false; //sætter seedreset til false
        coroutineRunning = false; //sætter courotine til false
        seedType = Mathf.Round(Random.Range(0.5f, 4.4f)); //vælger nyt seedType
        sprite.sortingLayerName = "seeds"; //resetter planten til at kunne blive plukket op
    }

    void PickUpSeed()
    {
        if (seedSelected) //hvis man har valgt frø, så vælg ikke
        {
            sprite.sortingLayerName = "seeds";
            seedSelected = false;
            return;
        }
        sprite.sortingLayerName = "seedHidden"; //ellers vælg frø og skjul
        seedSelected = true;
    }
}
