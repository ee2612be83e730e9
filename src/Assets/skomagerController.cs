using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class skomagerController : MonoBehaviour
{
    public Collider2D playerCollider;
    public Text skomagerText;
    public Stats stats;
    public AudioSource coinSound;
    public AudioSource brændevinSound;
    private bool inCollider;

    private void OnTriggerEnter2D(Collider2D playerCollider)//triggeren er aktiv
    {
        skomagerText.gameObject.SetActive(true);
        inCollider = true;
        brændevinSound.Play();
    }
    private void OnTriggerExit2D(Collider2D playerCollider)//triggeren er slut
    {
        skomagerText.gameObject.SetActive(false);
        inCollider = false;
    }
    void Update()
    {
        if(Input.GetKeyDown("space") && inCollider) //hvis man trykker space og triggeren er aktiv
        {
            coinSound.Play();
            stats.brændevinStats += 5; //giver 5 alkohol points
            stats.HPStats -= 3; //tager 3HP
        }
    }
}
