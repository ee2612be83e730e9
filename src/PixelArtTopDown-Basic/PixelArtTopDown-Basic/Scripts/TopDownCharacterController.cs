using UnityEngine;

namespace Cainos.PixelArtTopDown_Basic
{
	public class TopDownCharacterController : MonoBehaviour 
	{
        public float speed;//gange hvor hurtigt at player skal gå

        private Animator animator;//ændre animator til animation
        private void Start()
        {
            animator = GetComponent<Animator>();//giver animator til GetComponent (animator er default, er ikke blevet lavet tidligere men er blevet trukket fra unity)
        }

        private void Update()
		{
            Vector2 dir = Vector2.zero;//sætter retningen til at være altså at retning = ingen retning

            if (Input.GetKey(KeyCode.A))
			{
				dir.x = -1;//hvis player bevæger sig til venstre vil x retningen = -1 fordi der bevæger sig ud af x akset
                animator.SetInteger("Direction", 3);// 3 er for animation parameteren left for igang med lege med animationer skal lege med animation parameteren til til at være enten left, right, up eller down
            }
			else if (Input.GetKey(KeyCode.D))
			{
				dir.x = 1;//det samme som før få det modsatte hvis du trykker højre
                animator.SetInteger("Direction", 2);//2 er for right
            }
            

			if (Input.GetKey(KeyCode.W))
			{
				dir.y = 1;//samme koncept som over kun det at forskellen er hvor akset y til i stedet at det er x
                animator.SetInteger("Direction", 1);//1 er for up
			}
			else if (Input.GetKey(KeyCode.S))
			{
				dir.y = -1;
                animator.SetInteger("Direction", 0);//0 er for down
            }
			dir.Normalize();//alle time så kommer i ændre dir vektorene en anden sag retning er kun forskellig etc så hvis man trykker på player samtidigt så vil retningen ikke stemme når det kommer til animationer

			animator.SetBool("IsMoving", dir.magnitude > 0);//kører animation isMoving
            GetComponent<Rigidbody2D>().velocity = speed * dir;//bevæger player (speed ændre thats it)
        }


	}
}
