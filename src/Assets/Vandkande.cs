using UnityEngine;

public class Vandkande : MonoBehaviour
{
    private float pickUpRange = 0.5f; //hvor tæt spilleren skal være for at kunne samle vandkanden op
    Vector2 kandePos;
    Vector2 playerPos;
    public bool kandeSelected;
    public Transform playerTransform;
    private SpriteRenderer sprite;
    public Seed seed;
    public Crops crops;
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        kandePos = new Vector2(transform.position.x, transform.position.y);
        playerPos = new Vector2(playerTransform.position.x, playerTransform.position.y);
        float kandeDistance; //finder distancen mellem vandkanden og spilleren
        kandeDistance = Mathf.Sqrt(Mathf.Pow((kandePos.x - playerPos.x), 2) + Mathf.Pow((kandePos.y - playerPos.y), 2)); //a^2 + b^2 = c^2
        if (kandeDistance < pickUpRange && Input.GetKeyDown("space") && !seed.seedSelected) //hvis spilleren går tæt nok på og space er trykket
        {
            PickUpKande();
        }
    }

    void PickUpKande()
    {
        if (kandeSelected)
        {
            sprite.sortingLayerName = "seeds";
            kandeSelected = false;
            return;
        }
        sprite.sortingLayerName = "seedHidden";
        kandeSelected = true;

    }
}
