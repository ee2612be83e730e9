/*
 * Keeps the four player stats, starts each at a random value from 40 to 60, and every frame rounds
 * them and writes them to the four text fields. While the truck script is not mid-transition and
 * the game is not yet lost, each stat is passed to Lose, which ends the game with a fade message
 * once a value reaches 0 or 100. Other scripts change the stats directly and read lost.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Stats : MonoBehaviour
{
    public Text HP;
    public Text Nille;
    public Text Penge;
    public Text Brændevin;
    public Animator fadeAnim;
    public Text fadeText;
    public TruckMovement vogn;
    private float startRange = 10;
    public float HPStats;
    public float nilleStats;
    public float pengeStats;
    public float brændevinStats;
    string dagEllerDage;
    public bool lost;
   
    void Start()
    {
        //range som stats starter i (40-60)
        HPStats = Random.Range(50 - startRange, 50 + startRange);
        nilleStats = Random.Range(50 - startRange, 50 + startRange);
        pengeStats = Random.Range(50 - startRange, 50 + startRange);
        brændevinStats = Random.Range(50 - startRange, 50 + startRange);
    }

    // Update is called once per frame
    void Update()
    {
        // Rounding each frame means fractional drains from the clock only show up as whole steps;
        // for example 47.6 becomes 48 on this frame.
        HPStats = Mathf.Round(HPStats);
        nilleStats = Mathf.Round(nilleStats);
        pengeStats = Mathf.Round(pengeStats);
        brændevinStats = Mathf.Round(brændevinStats);
        HP.text = HPStats.ToString();
        Nille.text = nilleStats.ToString();
        Penge.text = pengeStats.ToString();
        Brændevin.text = brændevinStats.ToString();

        // Lose runs once per stat in this order, so if several stats cross a limit on the same
        // frame, the last one checked sets the message.
        if (!vogn.transition && !lost)
        {
            //1st string = reason for losing the game if the value was at or below 0
            //2nd string = reason for losing the game at or above 100
            Lose(HPStats, "Jeppe har ingen penge tilbage og flygter straks i frygt for ridefogeden og sin kone Nille \n\n(Mad/Penge under 0)", "Jeppe hænges efter at være beskyldt for at stjæle fra Baronen \n\n(Mad/Penge over 100)");
            Lose(nilleStats, "Jeppe blev pryglet ihjel af sin kone Nille \n\n(Ægteskab under 0)", "Jeppe førsøger at uddybe sin kærlighed til Nille, men han bliver efterfølgende pryglet ihjel \n\n(Ægteskab over 100)");
            Lose(pengeStats, "Jeppe brændes på bålet for at være et ukristent fæhoved \n\n(Kristendom under 0)", "Jeppe brændes på bålet for at være et kristent fæhoved \n\n(Kristendom over 100)");
            Lose(brændevinStats, "Jeppe finder en flakse brændevin og drikker sig selv i hegnet, han vågner i en meget behagelig seng \n\n(Alkohol under 0)", "Jepper drikker sig i hegnet ved skomageren, og vågner op i en meget behagelig seng\n\n(Alkohol over 100)");
        }
    }
    /// <summary>
    /// reason1 is used when stat is 0 or less, reason2 when it is 100 or more; the 9000 passed by
    /// the tax collector script always picks reason2.
    /// </summary>
    public void Lose(float stat, string reason1, string reason2)
    {
        //hvis dagene er 1, brug dag i stedet for dage
        if(clock.day-1 == 1)
        {
            // day holds the current day, so days survived is day minus one; on day 2 the text
            // reads 1 dag.
            dagEllerDage = " dag";
        }
        else
        {
            dagEllerDage = " dage";
        }

        //hvis stats er 0 eller under, eller 100 eller over
        if(stat <= 0)
        {
            fadeText.text = reason1 + "\n\nDu overlevede " + (clock.day-1).ToString() + dagEllerDage; //hvis det går i nul
            fadeText.fontSize = 30;
            fadeAnim.SetTrigger("lost");
            lost = true;
        }
        else if(stat >= 100)
        {
            fadeText.text = reason2 + "\n\nDu overlevede " + (clock.day-1).ToString() + dagEllerDage; //hvis det går i 100
            fadeText.fontSize = 30;
            fadeAnim.SetTrigger("lost");
            lost = true;
        }
    }

    public void Reset()
    {
        // day and difficulty are static fields of clock, so these values stay across scene loads.
        clock.difficulty = 0.2f;
        clock.day = 1;
    }
}
