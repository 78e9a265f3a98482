using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets._2D
{
    public class PlatformerCharacter2D : MonoBehaviour
    {
        public float Speed = 10f;
        public float Force = 200f;
        public float groundRadius = 0.2f;

        [SerializeField] public bool grounded = false;       // Whether or not the player is grounded.

        public bool facingRight = true;

        public Transform groundCheck;

        public LayerMask whatIsGround;

        private Rigidbody2D rig;
        private Transform m_CeilingCheck;   // A position marking where to check for ceilings
        const float k_CeilingRadius = .01f; // Radius of the overlap circle to determine if the player can stand up

        private float move;

        private bool PauseEn;

        Animator animator;

        private void Awake()
        {
            // Setting up references.
            m_CeilingCheck = transform.Find("CeilingCheck");
            rig = GetComponent<Rigidbody2D>();
            animator = GetComponent<Animator>();

        }


        private void Update()
        {
            //это жизненно важный метод!!
            grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);

            move = Input.GetAxis("Horizontal");
            if (move == 0)
            {
                move = CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
            }

            rig.velocity = new Vector2(move * Speed, rig.velocity.y);

            if (grounded)
            {
              if (CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Jump"))
              {
                 rig.AddForce(new Vector2(0, Force));
              }
              else if (Input.GetKeyDown(KeyCode.Space))
              {
                 rig.AddForce(new Vector2(0, Force));
              }
            }

            // If the input is moving the player right and the player is facing left...
            if (move < 0  && facingRight) 
            {
                // ... flip the player.
                flipPlayer();
            }
            // Otherwise if the input is moving the player left and the player is facing right...
            else if (move > 0 && !facingRight) 
            {
                // ... flip the player.
                flipPlayer();
            }

            if (Input.GetKeyDown(KeyCode.Escape))
                    {
                        SceneManager.LoadScene("MainMenu");
                    }


        }
 
        private void FixedUpdate()
        {
            // Set the movement animation speed
            animator.SetFloat("speed", Mathf.Abs(move));
        }

        private void flipPlayer()
        {
            // Switch the way the player is labelled as facing.
            facingRight = !facingRight;

            // Multiply the player's x local scale by -1.
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;

        }
    }
}
