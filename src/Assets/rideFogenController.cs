using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class rideFogenController : MonoBehaviour
{
    public Collider2D playerCollider;
    public Text rigefodText;
    public Stats stats;
    public TruckMovement vogn;
    public AudioSource audio;
    public AudioSource audioCoins;
    private bool inCollider;
    private bool textDisplayed;
    public bool skatBetalt;
    private float skat;


    private void OnTriggerEnter2D(Collider2D playerCollider)//triggeren er aktiv
    {
        audio.Play();
        inCollider = true;
    }
    private void OnTriggerExit2D(Collider2D playerCollider)//triggeren er slut
    {
        inCollider = false;
    }
    void Update()
    {
        if (Input.GetKeyDown("space") && inCollider && vogn.sælgeTid && !skatBetalt) //hvis man trykker space, triggeren er aktiv og det er sælgetid, og skatten ikke er betalt
        {
            audioCoins.Play();
            stats.HPStats -= skat; //tager skat i HPStats, på 20-30
            skatBetalt = true;
            rigefodText.text = "Du slipper vist denne gang haha, din dumme bonde!"; //rigføden taler
        }

        if(vogn.sælgeTid && !textDisplayed) //hvis det er sælgetid, og teksten ikke er displayed
        {
            textDisplayed = true; //teksten displayes nu
            StartCoroutine(displayText()); //coroutine for at få den til at displaye teksten efter 2 sekunder
        }
        else if(!vogn.sælgeTid && textDisplayed) //hvis det ikke er sælgetid, og teksten er displayed
        {
            textDisplayed = false; //sætter den til false
            if(!skatBetalt && !vogn.transition)
            {
                stats.Lose(9000, "peter Plys Er Undervurderet", "Jeppe bliver pryglet ihjel af ridefogeden for ikke at betale skat");
            }
            
            rigefodText.gameObject.SetActive(false); //fjerner teksten
            skatBetalt = false; //sætter skatBetalt til false
        }
    }

    IEnumerator displayText() //displayer teksten
    {
        yield return new WaitForSeconds(2); //efter 2 sekffer
        rigefodText.gameObject.SetActive(true); //byt text displayes
        skat = Mathf.Round(Random.Range(20, 30));//vælger en værdi for skatten
        rigefodText.text = "Betal " + skat.ToString() + " i skat, eller du kommer på træhesten"; //sætter denne skat til øret, i HPStats
    }

}
