using UnityEngine;
using UnityEngine.UI;

public class nille : MonoBehaviour
{
    public Collider2D playerCollider; 
    public Text nilleText;
    public Stats stats;
    public AudioSource nilleAudio;
    public AudioSource coin;
    private bool inCollider;
    

    private void OnTriggerEnter2D(Collider2D playerCollider)//triggeren er aktiv
    {
        nilleAudio.Play();
        nilleText.gameObject.SetActive(true);
        inCollider = true;
    }
    private void OnTriggerExit2D(Collider2D playerCollider)//triggeren er slut
    {
        nilleText.gameObject.SetActive(false);
        inCollider = false;
    }
    void Update()
    {
        if(Input.GetKeyDown("space") && inCollider) //hvis man trykker space og triggeren er aktiv
        {
            coin.Play();
            stats.nilleStats += 5; //giver 5 ægteskabs points
            stats.HPStats -= 3; //tager 3HP
        }
    }
}
