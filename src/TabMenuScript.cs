/*
 * Shows one of ten table sprites, chosen through five buttons on two sheets: sheet 0 maps the
 * buttons to tables 1 to 5 and sheet 1 maps them to tables 6 to 10, with butsText showing which
 * set the buttons carry. Forward moves from sheet 0 to sheet 1; back returns from sheet 1 to sheet
 * 0, or from sheet 0 to MainMenu. Input comes from mouse raycasts against 2D colliders and is
 * gated by the shared GameManager.CollidersEnabled flag. Button presses highlight by swapping
 * alpha between normal and pressed sprites, and back and forward act after a short static timer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TabMenuScript : MonoBehaviour
{
    /// <summary>
    /// States for BackButton and ForwButton: disabled hides both sprites and turns the collider
    /// off, no_active shows the normal sprite, and active shows the pressed one.
    /// </summary>
    const int no_active = 1;
    const int active = 2;
    const int disabled = 0;

    public GameObject tabText;

    public GameObject[] tabButtons = new GameObject[5];
    public GameObject[] tabButtonsPressed = new GameObject[5];
    private Collider2D[] col = new Collider2D[5];

    public GameObject backButton;
    public GameObject backButtonPressed;

    public GameObject forwardButton;
    public GameObject forwardButtonPressed;

    private Collider2D mcol;
    private Collider2D fcol;

    public GameObject butsText;

    /// <summary>
    /// buttNumFlag is the clicked button index plus one, with 0 meaning none; sheetNumFlag is 0 for
    /// tables 1 to 5 and 1 for tables 6 to 10.
    /// </summary>
    int buttNumFlag;
    int sheetNumFlag;

    /// <summary>
    /// Static back and forward countdowns, so a pending one survives reloading this scene; 0 means
    /// idle.
    /// </summary>
    static float delayAndStart1 = 0;
    static float delayAndStart2 = 0;


    public AudioClip buttonSound;
    public AudioClip click;
    public AudioSource efxSource;


    void Awake()
    {
        mcol = backButton.GetComponent<Collider2D>();
        fcol = forwardButton.GetComponent<Collider2D>();
        // Awake fills exactly five colliders, matching the loops over indices 0 to 4.
        col[0] = tabButtons[0].GetComponent<Collider2D>();
        col[1] = tabButtons[1].GetComponent<Collider2D>();
        col[2] = tabButtons[2].GetComponent<Collider2D>();
        col[3] = tabButtons[3].GetComponent<Collider2D>();
        col[4] = tabButtons[4].GetComponent<Collider2D>();


        GameManager.hideBanner = true;

    }
    // Use this for initialization
    void Start()
    {
        BackButton(no_active);
        ForwButton(no_active);

        // Tab2x is loaded here, but buttNumFlag 1 makes the first Update load Tab1x and highlight
        // button 0.
        buttNumFlag = 1;
        sheetNumFlag = 0;
        LoadTabTextFromResources(2);

        GameManager.CollidersEnabled = true;
    }

    // Update is called once per frame
    void Update()
    {

        if (delayAndStart1 > 0)
        {
            delayAndStart1 -= Time.deltaTime;
            // This fires once the countdown falls under 0.2, so the pressed sprite lingers for
            // about ButtonLightDelay minus 0.2 seconds.
            if (delayAndStart1 < 0.2f)
            {
                delayAndStart1 = 0;
                BackButton(no_active);

               if (sheetNumFlag == 0)
                { 
                    GameManager.CollidersEnabled = false;
                    SceneManager.UnloadScene("TableMеnu");
                    SceneManager.LoadScene("MainMenu", LoadSceneMode.Single);
                }
                else if (sheetNumFlag > 0)
                {
                    GameManager.CollidersEnabled = false;
                    // Back from sheet 1 stays in the scene: it returns to sheet 0, shows forward
                    // again, and buttNumFlag 1 makes the next frame show Tab1x.
                    sheetNumFlag = 0;
                    buttNumFlag = 1;
                    butsText.GetComponent<SpriteRenderer>().sprite = Resources.
                        Load<Sprite>("1x_5x");
                    ForwButton(no_active);
                    GameManager.CollidersEnabled = true;
                }
            }
        }
        if (delayAndStart2 > 0)
        {
            delayAndStart2 -= Time.deltaTime;
            if (delayAndStart2 < 0.2f)
            {
                GameManager.CollidersEnabled = false;
                delayAndStart2 = 0;
                // Forward is hidden and its collider turned off, so it can't be hit again on sheet
                // 1; buttNumFlag 1 then shows Tab6x next frame (1 + 5).
                ForwButton(disabled);
                
                sheetNumFlag = 1;
                buttNumFlag = 1;
                butsText.GetComponent<SpriteRenderer>().sprite = Resources.
                    Load<Sprite>("6x_10x");
                    GameManager.CollidersEnabled = true;
            }

        }

        if (!GameManager.CollidersEnabled) return;

        Check_Pushing(0);
        Check_Pushing(1);
        Check_Pushing(2);
        Check_Pushing(3);
        Check_Pushing(4);
        

        //если был клик по активной цифре колонки
        if (buttNumFlag > 0)
        {
            // A table click this frame takes precedence: the else branch below skips the back and
            // forward press check in that frame.
            GameManager.CollidersEnabled = false;
            LoadTabTextFromResources(buttNumFlag);
            SetButtonActive(buttNumFlag - 1);
            buttNumFlag = 0;
            GameManager.CollidersEnabled = true;
        }
        else if (Input.GetMouseButtonDown(0))
        {
            Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            RaycastHit2D hit;

            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mouse), Vector2.zero);

            if (hit.collider == mcol)
            {
                play(buttonSound);
                BackButton(active);
            }
            // Forward shows its pressed sprite only on sheet 0; on sheet 1 its collider is off
            // anyway.
            if (hit.collider == fcol && sheetNumFlag == 0)
            {
                play(buttonSound);
                ForwButton(active);
            }
            
        }

        // Release is checked separately from press, so it runs even in a frame where a table
        // button was handled.
        if (Input.GetMouseButtonUp(0))
        {
            Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            RaycastHit2D hit;

            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mouse), Vector2.zero);

            // A new timer starts only when none is running.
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


    void Check_Pushing(int num)
    {
        //если был клик на любой цифре
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            RaycastHit2D hit;

            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mouse), Vector2.zero);

            // The raycast returns one collider, so at most one index matches per frame.
            if (hit.collider == col[num])
            {
                play(click);
                buttNumFlag = num + 1;
            }
        }
    }

    void SetButtonActive(int num)
    {
        for (int i = 0; i < 5; i++)
        {
            setalpha(tabButtons[i], 1);
            setalpha(tabButtonsPressed[i], 0);
        }
        setalpha(tabButtons[num], 0);
        setalpha(tabButtonsPressed[num], 1);
    }

    void BackButton(int state)
    {
        int a = 0;
        int b = 0;

        if (state == disabled)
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

        if (state == disabled)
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

    void LoadTabTextFromResources( int num )
    {

        // On sheet 1 the button number is shifted by five, so the third button, num 3, loads
        // Tab8x.
        if(sheetNumFlag > 0)
        {
            num += 5;
        }

        // Numbers outside 1 to 10 match no case and leave the current sprite in place.
        switch (num)
        {
            case 1:
                tabText.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tab1x");
                break;
            case 2:
                tabText.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tab2x");
                break;
            case 3:
                tabText.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tab3x");
                break;
            case 4:
                tabText.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tab4x");
                break;
            case 5:
                tabText.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tab5x");
                break;
            case 6:
                tabText.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tab6x");
                break;
            case 7:
                tabText.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tab7x");
                break;
            case 8:
                tabText.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tab8x");
                break;
            case 9:
                tabText.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tab9x");
                break;

            case 10:
                tabText.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tab10x");
                break;
        }

    }

    /// <summary>
    /// Alpha 0 or 1 fully hides or shows the sprite; the collider stays active.
    /// </summary>
    void setalpha(GameObject sprite, int a)
    {
        Color tmp = sprite.GetComponent<SpriteRenderer>().color;
        tmp.a = a;
        sprite.GetComponent<SpriteRenderer>().color = tmp;
    }


    /// <summary>
    /// Reassigning the clip cuts off any sound still playing on the shared source.
    /// </summary>
    void play(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }

}
