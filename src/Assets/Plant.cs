using UnityEngine;

public class Plant : MonoBehaviour
{
    Vector2 plantPos;
    Vector2 playerPos;
    public GameObject potato, ubergine, pumpkin, strawberry; //gameobject for alle frøerne
    private float plantDistance = 0.4f; //hvor tæt spilleren skal være for at kunne plante
    GameObject plant;
    public bool fruitPlanted; //bliver sat til true af seed scriptet
    private float fruitNum;
    public Seed seed;
    public Transform playerTransform;
    public Stats stats;
    public AudioSource audio;

    void Update()
    {
        plantPos = new Vector2(transform.position.x, transform.position.y);
        playerPos = new Vector2(playerTransform.position.x, playerTransform.position.y);

        float fruitDistance; //længden mellem spilleren og plantepladsen
        fruitDistance = Mathf.Sqrt(Mathf.Pow((plantPos.x - playerPos.x), 2) + Mathf.Pow((plantPos.y - playerPos.y), 2)); //a^2 + b^2 = c^2
        if (fruitDistance < plantDistance && Input.GetKeyDown("space") && seed.seedSelected && !fruitPlanted) //hvis alt passer til retningslinjerne (hvis du går tæt nok på, har frø valgt, og der ikke er plantet endnu)
        {
            audio.Play();
            PlantSeed(); //kalder funktionen nedenunder
            fruitPlanted = true; //stopper scriptet fra at blive kaldet igen hvis du allerede har plantet noget
        }
        if (plant == null) //hvis frugten/frøet er fjernet
        {
            fruitPlanted = false; //så man kan plante igen
        }

    }
    public void PlantSeed()
    {
        seed.seedReset = true;
        seed.seedSelected = false; //seedSelected i seed scriptet sættes til false
        if (seed.seedType == 1) //hvis du planter et kartoffel frø
        {
            plant = Instantiate(potato, plantPos, transform.rotation); //spawn frøet
            stats.brændevinStats -= 2; //minus 2 brændevin, hvert frø du planter giver -2 brændevin
        }
        else if (seed.seedType == 2) //hvis du planter et aubergine frø
        {
            plant = Instantiate(ubergine, plantPos, transform.rotation);
            stats.brændevinStats -= 2;
        }
        else if (seed.seedType == 3) //hvis du planter et græskar frø
        {
            plant = Instantiate(pumpkin, plantPos, transform.rotation);
            stats.brændevinStats -= 2;
        }
        else if (seed.seedType == 4) //hvis du planter et jordbær frø
        {
            plant = Instantiate(strawberry, plantPos, transform.rotation);
            stats.brændevinStats -= 2;
        }

    }
}
