using UnityEngine;
using UnityEngine.UI;

public class clock : MonoBehaviour
{
    Text clockTxt;
    public float clockHour; //kloken delt op i timer
    public float clockMinutes; //kloken delt op i minutter
    float timeStart;
    public string hourType; // AM / PM i clockTxt
    public static float difficulty = 0.3f;
    public static float day = 1; //nuværende dag
    public Stats stats;
    public TruckMovement vogn;
    bool detractPoints;
    void Start()
    {
        clockTxt = GetComponent<Text>();
        timeStart = Time.fixedTime;
        clockHour = 10; //starter kl. 10
        hourType = " AM";
    }

    // Update is called once per frame
    void Update()
    {
        //hvert sekund i virkeligheden er 1,5 ingame minutter
        clockMinutes = Mathf.Round((Time.fixedTime - timeStart) * 1.5f);
        //ændre stats for hvert ulige ingame minut med forskellige værdier
        if(clockMinutes % 2 == 0 && detractPoints)
        {
            stats.nilleStats -= difficulty * 2;
            stats.pengeStats -= difficulty * Random.Range(1, 3) * 2;
            detractPoints = false;
        }
        else if(clockMinutes % 2 == 1)
        {
            detractPoints = true;
        }
        if(clockMinutes % 60 == 0 & clockMinutes != 0 && clockHour != 12) //hver time
        {
            timeStart = Time.fixedTime;
            clockHour += 1; //ændre uret

            vogn.Sælg(); //kalder funktionen sælg i truckmovement scriptet
            if(clockHour >= 12) //skifter til PM ved kl. 12
            {
                clockHour -= 12;
                hourType = " PM";
            }
            vogn.endDay(); //slutter dagen når det er blevet PM
        }
        if(clockMinutes < 10) //hvis minutterne er mindre end 10 så vis et 0 foran minutterne
        {
            clockTxt.text = clockHour.ToString() + ":0" + clockMinutes.ToString() + hourType; //sætter minutterne og timerne i clockTxt
        }
        else //ellers vises de uden 0
        {
            clockTxt.text = clockHour.ToString() + ":" + clockMinutes.ToString() + hourType;
        }


    }
    


        
}
