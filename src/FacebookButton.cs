/*
 * Works as a press-and-release button that opens a fixed web link. Pressing over this object's
 * collider swaps to the pressed sprite. Releasing over it plays a sound and starts a countdown,
 * while releasing anywhere else restores the normal sprite. When the countdown runs out, the
 * normal sprite returns and the link opens. Both input and the countdown stop while
 * GameManager.CollidersEnabled is false, because the guard comes first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FacebookButton : MonoBehaviour
{
    public SpriteRenderer NormalSprite;
    public SpriteRenderer PressedSprite;

    private Collider2D col;

    public AudioClip pup;
    /// <summary>
    /// Static, so every instance of this class shares one countdown, and it survives scene loads.
    /// </summary>
    private static float delayAndStart;

    public AudioSource efxSource;

    // Use this for initialization

    void Awake()
    {
        col = GetComponent<Collider2D>();

        setalpha(NormalSprite, 1);
        setalpha(PressedSprite, 0);
    }

    // Update is called once per frame
    void Update()
    {

        if (!GameManager.CollidersEnabled)
        {
            return;
        }

        if (Input.GetMouseButtonUp(0))
        {
            Vector2 mousePos2D = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // A zero-length ray works as a point test at the cursor's world position.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mousePos2D), Vector2.zero);
                                                                                                           //если это мы(на котором  висит скрипт)
            
            if (hit.collider == col)
            {
                delayAndStart = GameManager.ButtonLightDelay;
                play(pup);
                            }
            else
            {

                setalpha(NormalSprite, 1);
                setalpha(PressedSprite, 0);
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            Vector2 mousePos2D = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mousePos2D), Vector2.zero);

            //если это мы(на котором  висит скрипт)
            if (hit.collider == col)
            {

                setalpha(NormalSprite, 0);
                setalpha(PressedSprite, 1);

            }

        }

        // Counts down by frame time and fires once the value drops under 0.2 s, so the button
        // stays lit for about ButtonLightDelay minus 0.2 s. With a delay of 0.5, that is roughly
        // 0.3 s. A delay of 0.2 or less fires on the next frame, and a delay of zero or less never
        // fires.
        if (delayAndStart > 0)
        {
            delayAndStart -= Time.deltaTime;

            if (delayAndStart < 0.2F)
            {
                delayAndStart = 0;

                setalpha(NormalSprite, 1);
                setalpha(PressedSprite, 0);

                Application.OpenURL("https://social.example/people/sample-studio/100000000000000");


            }
        }
    }

    /// <summary>
    /// Color is a struct, so the copy is changed and assigned back. Callers pass 1 to show the
    /// sprite and 0 to hide it.
    /// </summary>
    private void setalpha(SpriteRenderer sprite, int a)
    {
        Color tmp = sprite.color;
        tmp.a = a;
        sprite.color = tmp;

    }

    private void play(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }
}
