/*
 * Quit button: pressing over it shows the pressed sprite. Any release restores the normal sprite,
 * and a release over the button plays a sound and calls Application.Quit.
 */
using UnityEngine;

public class mQuit : MonoBehaviour
{
    private Collider2D col;
    public SpriteRenderer normalSprite;
    public SpriteRenderer pressedSprite;

    public AudioClip quitSound;
    public AudioSource efxSource;
    void Awake()
    {
        // This expects a Collider2D on the same GameObject; the raycasts below compare against it.
        col = GetComponent<Collider2D>();
        setalpha(normalSprite, 1);
        setalpha(pressedSprite, 0);
    }
    void Update()
    {

        // All input is ignored while GameManager.CollidersEnabled is false.
        if (!GameManager.CollidersEnabled) return;

        if (Input.GetMouseButtonUp(0))
        {
            setalpha(normalSprite, 1);
            setalpha(pressedSprite, 0);

           
            Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            RaycastHit2D hit;

            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mouse), Vector2.zero);

            if (hit.collider == col)
            {
                // The sound starts in the same frame as the quit call; Application.Quit does
                // nothing in the Unity editor.
                play(quitSound);
                Application.Quit();
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            RaycastHit2D hit;

            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mouse), Vector2.zero);

            if (hit.collider == col)
            {
                setalpha(normalSprite, 0);
                setalpha(pressedSprite, 1);
            }
        }

    }

    void setalpha(SpriteRenderer sprite, int a)
    {
        Color tmp = sprite.color;
        tmp.a = a;
        sprite.color = tmp;
    }
    /// <summary>
    /// Assigning the clip stops whatever the shared source was playing.
    /// </summary>
    void play(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }


}
