/*
 * Handles the player's pickups and hazards on a level. Touching a mushroom trigger destroys it,
 * adds one to the score and plays a sound. Hitting a spider puts the body back at its starting
 * point. Reaching fall_end sets GameManager.Finished3 to 1 and loads the level-complete scene.
 * OnGUI draws the running score each GUI pass.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class JuckController : MonoBehaviour
{
    public float posX;
    public float posY;
    public int score;

    Rigidbody2D rig;
    public AudioClip vjit;
    public AudioSource efxSource;
    public float pause = 2.0F;

    public Rect windowRect = new Rect(20, 20, 120, 50);

    // Use this for initialization
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
        // Start position, recorded once and reused as the respawn point after a spider hit.
        posX = rig.position.x;
        posY = rig.position.y;
        score = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // The tag is read through the other object's CircleCollider2D, so objects entering the
        // trigger are expected to carry one.
        if (col.gameObject.GetComponent<CircleCollider2D> ().tag == "mushroom")
        {
            Destroy(col.gameObject);
            score += 1;
            play(vjit);
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "spider")
        {
            // Only the position is reset; the current velocity is left as it was.
            rig.position = new Vector2(posX, posY);
        }

        if (col.gameObject.tag == "fall_start")
        {
        }

        if (col.gameObject.tag == "fall_end")
        {
            GameManager.Finished3 = 1;
            SceneManager.LoadScene("LevelOkAdditive");
        }
    }

    private void OnGUI()
    {
        GUI.Box(new Rect(100, 5, 100, 30), "Счет: " + score);

    }

    private void play(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }
}
