using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class nextDay : MonoBehaviour
{
    public Animator fadeAnim;
    public Text fadeText;
    public Stats stats;
    
    public void fadeAnimation() //udføres i vognens script når det er aften
    {
        fadeText.text = "Dag " + clock.day.ToString(); //Dag x, on sort baggrund
        fadeText.fontSize = 109;
        fadeAnim.SetTrigger("nyDag");
    }

    public void startDay() //udføres efter animationen er færdig
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex); //loader den nuværende bane igen
    }

    public void GameLost() //udføres når man taber
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex -1); //loader menuen
        stats.Reset(); //stats sættes tilbage til normal
        Cursor.visible = true; //musen viser sig igen
    }
}
