/*
 * Runs the button that opens the game-info overlay. A mouse-down over its collider plays a sound,
 * shows the pressed sprite and starts a countdown. When the countdown falls below 0.2 s, the
 * normal sprite returns and GameInfoAdditive is loaded on top of the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bplay_info : MonoBehaviour
{
    public SpriteRenderer NormalSprite;
    public SpriteRenderer PressedSprite;

    private Collider2D col;

    public AudioClip pup;
    private static float delayAndStart;

    public AudioSource efxSource;

    // Use this for initialization

    void Awake()
    {

        setalpha(NormalSprite, 1);
        setalpha(PressedSprite, 0);
    }
    void Start()
    {
        // The collider is looked up in Start, so Update can run only after the first Start call.
        col = GetComponent<Collider2D>();
    }

    private void OnGUI()
    {
    }

    // Update is called once per frame
    void Update()
    {

        // Unlike the other buttons, this one never checks GameManager.CollidersEnabled, so it
        // responds even while input is disabled.
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mousePos2D = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mousePos2D), Vector2.zero);

            //если это мы(на котором  висит скрипт)
            if (hit.collider == col)
            {
                play (pup);
                setalpha(NormalSprite, 0);
                setalpha(PressedSprite, 1);
                delayAndStart = GameManager.ButtonLightDelay;

            }

        }

        // With a delay of 0.5, the overlay loads after about 0.3 s. A delay of 0.2 or less loads
        // it on the next frame.
        if (delayAndStart > 0)
        {
            delayAndStart -= Time.deltaTime;

            if (delayAndStart < 0.2F)
            {
                delayAndStart = 0;

                setalpha(NormalSprite, 1);
                setalpha(PressedSprite, 0);

                SceneManager.LoadScene("GameInfoAdditive", LoadSceneMode.Additive);

            }
        }

    }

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
