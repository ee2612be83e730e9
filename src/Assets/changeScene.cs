/*
 * Plays the attached audio at start; fade starts the fadeOut animation and hides the cursor, and
 * nextScene loads the next scene by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class changeScene : MonoBehaviour
{
    public Animator animFade;
    private AudioSource audio;
    void Start()
    {
        audio = GetComponent<AudioSource>();
        audio.Play();
    }
    public void fade()
    {
        animFade.SetTrigger("fadeOut");
        Cursor.visible = false;
    }
    public void nextScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    
}
