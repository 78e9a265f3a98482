/*
 * Level-select screen with nine numbered buttons, a back button and a forward button, all driven
 * by mouse raycasts against 2D colliders. Clicking a number highlights it by swapping alpha
 * between its normal and pressed sprites and stores the chosen level in GameManager.Level2.
 * Releasing on back or forward starts a short highlight timer, after which the scene switches to
 * MainMenu or Level_2. GameManager.CollidersEnabled gates all input here, is shared with other
 * scripts, and is switched off before each scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NumMenuScript : MonoBehaviour
{

    /// <summary>
    /// Button states for BackButton and ForwButton: disable hides both sprites and turns the
    /// collider off, no_active shows the normal sprite, and active shows the pressed sprite.
    /// </summary>
    const int no_active = 1;
    const int active = 2;
    const int disable = 0;

    /// <summary>
    /// These are assigned in the inspector; Awake and SetButtonActive index 0 to 8, so each array
    /// needs at least nine entries.
    /// </summary>
    public GameObject[] levelButtons = new GameObject[9];
    public GameObject[] levelButtonsPressed = new GameObject[9];
    private Collider2D[] col = new Collider2D[9];

    public GameObject backButton;
    public GameObject backButtonPressed;

    public GameObject forwardButton;
    public GameObject forwardButtonPressed;

    private Collider2D mcol;
    private Collider2D fcol;

    public GameObject[] levelCompleteMarks = new GameObject[9];

    /// <summary>
    /// Static back and forward countdowns, so they survive reloading this scene; 0 means idle.
    /// </summary>
    static float delayAndStart1 = 0;
    static float delayAndStart2 = 0;

    /// <summary>
    /// Clicked button index plus one, so 0 means no click this frame.
    /// </summary>
    int buttNumFlag = 0;
    /// <summary>
    /// Last chosen button index plus one; it stays 0 until a number is picked, which keeps forward
    /// from loading a level.
    /// </summary>
    int tmpLevelNum = 0;


    public AudioClip buttonSound;
    public AudioClip click;
    public AudioSource efxSource;


    void Awake()
    {
        mcol = backButton.GetComponent<Collider2D>();
        fcol = forwardButton.GetComponent<Collider2D>();


        for (int i = 0; i < 9; i++)
        {
            col[i] = levelButtons[i].GetComponent<Collider2D>();
            setalpha(levelButtons[i], 1);
            setalpha(levelButtonsPressed[i], 0);

            levelCompleteMarks[i].SetActive(false);
            // A positive saved entry marks that level as completed.
            if (GameManager.Level2Array[i] > 0)
            {
                levelCompleteMarks[i].SetActive(true);
            }

        }

        GameManager.hideBanner = true;
    }
    // Use this for initialization
    void Start()
    {
        BackButton(no_active);
        // Forward starts hidden with its collider off until a number is chosen.
        ForwButton(disable);

        GameManager.CollidersEnabled = true;
	}

    // Update is called once per frame
    void Update()
    {

        if (delayAndStart1 > 0)
        {
            delayAndStart1 -= Time.deltaTime;
            // This fires once the countdown drops below 0.2, so with a ButtonLightDelay of 0.5 the
            // pressed sprite shows for roughly 0.3 seconds before the switch.
            if (delayAndStart1 < 0.2f)
            {
                GameManager.CollidersEnabled = false;
                delayAndStart1 = 0;
                BackButton(no_active);
                SceneManager.UnloadScene("NumMenu");
                SceneManager.LoadScene("MainMenu", LoadSceneMode.Single);
            }

        }
        if (delayAndStart2 > 0)
        {
            delayAndStart2 -= Time.deltaTime;
            if (delayAndStart2 < 0.2f)
            {
 
                delayAndStart2 = 0;
                ForwButton(no_active);
                if (tmpLevelNum > 0)
                {
                    GameManager.CollidersEnabled = false;
                    SceneManager.UnloadScene("NumMenu");
                    SceneManager.LoadScene("Level_2", LoadSceneMode.Single);
                }
               
            }

        }

        // All input below is ignored while CollidersEnabled is false, which the scene-loading
        // branches above set.
        if (!GameManager.CollidersEnabled) return;

        // Each call raycasts separately; only the one collider hit can match, so at most one index
        // is recorded.
        Check_Pushing(0);
        Check_Pushing(1);
        Check_Pushing(2);
        Check_Pushing(3);
        Check_Pushing(4);
        Check_Pushing(5);
        Check_Pushing(6);
        Check_Pushing(7);
        Check_Pushing(8);

        //если был клик по активной цифре колонки-запуск уровня
        if (buttNumFlag > 0)
        {
            GameManager.CollidersEnabled = false;
            tmpLevelNum = buttNumFlag;
            // Index 0 gives buttNumFlag 1 and Level2 2; index 8 gives Level2 10.
            GameManager.Level2 = tmpLevelNum + 1;
            // Picking a level enables and shows the forward button.
            ForwButton(no_active);
            SetButtonActive(buttNumFlag - 1);
            buttNumFlag = 0;
            GameManager.CollidersEnabled = true;
        }


        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            RaycastHit2D hit;

            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mouse), Vector2.zero);

            if (hit.collider == mcol)
            {
                play(buttonSound);
 
                BackButton(active);
            }
            if (hit.collider == fcol)
            {
                play(buttonSound);

                ForwButton(active);
            }

        }
        else if (Input.GetMouseButtonUp(0))
        {
            Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            RaycastHit2D hit;

            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mouse), Vector2.zero);

            // A release over a button starts its timer only when none is running; a release
            // elsewhere starts nothing.
            if (hit.collider == mcol && delayAndStart1 == 0)
            {
                delayAndStart1 = GameManager.ButtonLightDelay;
            }
            if (hit.collider == fcol && delayAndStart2 == 0)
            {
                delayAndStart2 = GameManager.ButtonLightDelay;
            }
        }

    }


    void Check_Pushing( int num )
    {
        //если был клик на любой цифре
        if (Input.GetMouseButtonDown(0))
        { 
            Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            RaycastHit2D hit;

            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mouse), Vector2.zero);

            if (hit.collider == col[num])
            {
                play(click);
                buttNumFlag = num + 1;
            }
        }
    }

    /// <summary>
    /// Clears every highlight, then highlights only button num.
    /// </summary>
    void SetButtonActive( int num )
    {
        for(int i = 0; i < 9; i++)
        {
            setalpha(levelButtons[i], 1);
            setalpha(levelButtonsPressed[i],0);
        }
        setalpha(levelButtons[num],0);
        setalpha(levelButtonsPressed[num],1);
    }

    void BackButton(int state)
    {
        int a = 0;
        int b = 0;

        if (state == disable)
        {
            a = 0; b = 0;
            mcol.enabled = false;
        }
        else if (state > 0)
        {
            mcol.enabled = true;
            if (state == no_active)
            {
                a = 1; b = 0;
            }
            else if (state == active)
            {
                a = 0; b = 1;
            }
        }
        setalpha(backButton, a);
        setalpha(backButtonPressed, b);
    }

    void ForwButton(int state)
    {
        int a = 0;
        int b = 0;

        if (state == disable)
        {
            a = 0; b = 0;
            fcol.enabled = false;
        }
        else if (state > 0)
        {
            fcol.enabled = true;
            if (state == no_active)
            {
                a = 1; b = 0;
            }
            else if (state == active)
            {
                a = 0; b = 1;
            }
        }
        setalpha(forwardButton, a);
        setalpha(forwardButtonPressed, b);
    }

    /// <summary>
    /// Alpha 0 or 1 makes the sprite fully transparent or opaque; its collider is unaffected.
    /// </summary>
    void setalpha(GameObject sprite, int a)
    {
        Color tmp = sprite.GetComponent<SpriteRenderer>().color;
        tmp.a = a;
        sprite.GetComponent<SpriteRenderer>().color = tmp;
    }


    /// <summary>
    /// Replacing the clip on the shared source cuts off any sound still playing.
    /// </summary>
    void play(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }

}
