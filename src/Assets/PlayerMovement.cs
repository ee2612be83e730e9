using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed; //hvor hurtigt spilleren bevæger sig
    private float runSpeed = 5f;
    private float walkSpeed = 3f;
    private Vector2 screenBounds;
    private float objectWidth;
    private float objectHeight;
    public SpriteRenderer sr;
    public Rigidbody2D rb; //bevæger spilleren
    public Vector2 movement;
    public Animator anim;
    public ParticleSystem particles;
    
    private void Awake()
    {
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        objectWidth = transform.GetComponent<SpriteRenderer>().bounds.extents.x; //extents = size of width / 2
        objectHeight = transform.GetComponent<SpriteRenderer>().bounds.extents.y; //extents = size of height / 2
    }
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftShift)) //hvis man klikker shift, løber man
        {
            moveSpeed = runSpeed; //løbe hastigheden sættes til højrere
            particles.startLifetime = 0.15f; //små dommer under spilleren bliver længere
            var em = particles.emission; //ændre antallet af partikler fra 2 til 5
            em.rateOverDistance = 5f;
        }
        else //ellers går man
        {
            moveSpeed = walkSpeed; //gå hastigheden sættes
            particles.startLifetime = 0.1f;
            var em = particles.emission;
            em.rateOverDistance = 2f;
        }

        movement.x = Input.GetAxisRaw("Horizontal");
        movement.y = Input.GetAxisRaw("Vertical");

        anim.SetFloat("Horizontal", movement.x); //sætter hvilket retning karakteren vender i animatoren (se Player Animator)
        anim.SetFloat("Vertical", movement.y);
    }

    private void FixedUpdate()
    {
        rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime); //flytter spilleren
        
    }

    private void LateUpdate()
    {
        Vector3 viewPos = transform.position;
        viewPos.x = Mathf.Clamp(viewPos.x, screenBounds.x * -1 + objectWidth, screenBounds.x - objectWidth);
        viewPos.y = Mathf.Clamp(viewPos.y, screenBounds.y*-1, screenBounds.y - objectHeight*2);
        transform.position = viewPos;
    }
}
