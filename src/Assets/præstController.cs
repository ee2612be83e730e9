using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class præstController : MonoBehaviour
{
    public Collider2D playerCollider;
    public Text præstText;
    public Stats stats;
    private bool inCollider;
    public AudioSource audio;
    /// <summary>
    /// Any collider starts this, since the parameter hides the playerCollider field.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D playerCollider)//triggeren er aktiv
    {
        præstText.gameObject.SetActive(true);
        inCollider = true;
        audio.Play();
    }
    private void OnTriggerExit2D(Collider2D playerCollider)//triggeren er slut
    {
        præstText.gameObject.SetActive(false);
        inCollider = false;
        audio.Stop();
    }
    void Update()
    {
        // GetKeyDown is true for one frame per press, so holding space adds only once.
        if(Input.GetKeyDown("space") && inCollider) //hvis man trykker space og triggeren er aktiv
        {
            stats.pengeStats += 2.5f; //giver 2.5 i kristendom
        }
    }
}
