using UnityEngine;
using UnityEngine.UI;

public class TruckMovement : MonoBehaviour
{
    private Animator anim;
    public Animator ridefogenAnim;
    public bool sælgeTid;
    public bool transition;
    public clock clock;
    public nextDay nextDay;
    public rideFogenController ride;
    public Stats stats;
    private float timer;
    
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(sælgeTid && clock.clockMinutes >= 20 && clock.clockMinutes != 60) //hvis det er salgstid, og kloken er over 20, og kloken ikke har nået en ny time
        {
            sælgeTid = false; //sælgetid er slut
            anim.SetTrigger("tweenOut"); //sælger kommer ikke
            ridefogenAnim.SetTrigger("tweenOut"); //ridefogden kommer ikke
        }
    }

    public void Sælg() //funktionen der hedder sælg køres i clock scriptet
    {
        anim.SetTrigger("tweenIn"); //sælgeren kommer
        ridefogenAnim.SetTrigger("tweenIn"); //ridefogden kommer
        sælgeTid = true; //sælgetid er i gang
    }

    public void endDay() //funktionen endDay() kaldes i clock scriptet
    {
        if(clock.hourType == " PM" && !ride.skatBetalt && !stats.lost) //hvis det er PM (aftenen) og der ikke er betalt skat
        {
            clock.difficulty += 0.2f; //sætter sværhedsgrad op
            clock.day++; //tilføjer en dag
            nextDay.fadeAnimation(); //tween til næste dag
            transition = true; //ved transitionen
        }
    }

}
