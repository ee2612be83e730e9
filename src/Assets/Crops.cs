using UnityEngine;

public class Crops : MonoBehaviour
{
    Animator anim;
    bool watered = false;
    bool growTimeSet = false;
    float startTime;
    float grow; //tiden det tager for planten at blive voksen
    float rot; //tiden det tager før planten rådner
    bool waterDropSpawned;
    GameObject waterDrop;
    public GameObject waterDropPrefab;
    public Vector2 cropsPos;
    public Vandkande vandkande; //script til vandkanden
    public Transform player;
    public Seed seed; //script til frø
    public Stats stats; //script til stats
    public AudioSource splashAudio;
    public AudioSource harvestAudio;
    void Start()
    {
        anim = GetComponent<Animator>();
        cropsPos = new Vector2(transform.position.x, transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        if (!waterDropSpawned) //spawner vanddråben over planten
        {
            waterDrop = Instantiate(waterDropPrefab, transform.position - new Vector3(0.2f, -0.2f, 0), transform.rotation);
            waterDropSpawned = true;
        }
        if (watered && !growTimeSet) //aktiverer voksetiden
        {
            startTime = Time.fixedTime;
            grow = Random.Range(6, 9); //tager 6-9 sekunder at blive voksen
            rot = Random.Range(13, 16); //tager 13-16 sekunder at rådne
            growTimeSet = true;
        }

        if (growTimeSet && Time.fixedTime - startTime > rot)
        {
            anim.SetTrigger("rot"); //kalder animationen for at frugten er rådnet
        }
        else if (growTimeSet && Time.fixedTime - startTime > grow)
        {
            anim.SetTrigger("grow"); //kalder animationen for at frugten er voksen
        }

        float cropsDistance; //finder længden mellem frugten og spilleren
        cropsDistance = Mathf.Sqrt(Mathf.Pow((player.position.x - cropsPos.x), 2) + Mathf.Pow((player.position.y - cropsPos.y), 2));
        if (cropsDistance < 0.4) //hvis spilleren kommer tæt nok
        {
            if (Input.GetKeyDown("space") && vandkande.kandeSelected && !watered) //hvis spilleren går tæt nok og frugten ikke er vandet
            {
                splashAudio.Play();
                waterSeed(); //det vandes med vandkanden
                stats.brændevinStats -= 1; //hvert frø vandet giver -1 brændevin
            }
            if (Input.GetKeyDown("space") && Time.fixedTime - startTime > grow && growTimeSet && !vandkande.kandeSelected && !seed.seedSelected) //hvis spilleren går tæt nok og frugten er voksen
            {
                harvestAudio.Play();
                Destroy(gameObject);
                if (Time.fixedTime - startTime > rot) //hvis den er rådden
                {
                    stats.brændevinStats--;
                }
                else //hvis den ikke er rådden
                {
                    stats.HPStats += 8; //vil brændevinen give 8 HP
                    stats.brændevinStats -= 1; //hvert frø hævset giver -1 brændevin
                }
                return;
            }
        }
    }

    public void waterSeed() //kaldes i vangdkandens script
    {
        Destroy(waterDrop); //fjerner dråber
        watered = true;
    }
}
