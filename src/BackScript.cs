/*
 * Handles a back button: a highlight on press, then, after release, a short delay before leaving
 * the scene, hiding the banner and showing an interstitial if one is ready. The delay is kept in
 * the static delayAndStart. It is set to GameManager.ButtonLightDelay on release and counted down
 * each frame, and when it falls under 0.2 the move runs once and the value is zeroed. Scene build
 * index 2 goes to NumMenu, and every other scene goes to MainMenu. Taps are ignored while
 * GameManager.CollidersEnabled is false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;

public class BackScript : MonoBehaviour {
	public SpriteRenderer ButtonSprite;
	public SpriteRenderer HighlightSprite;
	private Collider2D col;
    
    /// <summary>
    /// Static, so this one countdown is shared by every BackScript instance.
    /// </summary>
    static float delayAndStart = 0.0f;
    
    static int[] AdArray = new int[] {0, 0, 0, 0, 0};
    static int AdStep = 0;

    static int step = 0;

	public AudioClip pup;
	public AudioSource efxSource;

	void Awake () {
		setalpha (ButtonSprite, 1);
		setalpha (HighlightSprite, 0);

	}
	
	void Start () {
		col = GetComponent<Collider2D> ();
        Appodeal.show(Appodeal.BANNER_BOTTOM);
	}

	void Update () {
        if (delayAndStart > 0.0f)
        {
            delayAndStart -= Time.deltaTime;
        
            // With ButtonLightDelay at 0.6, the scene changes about 0.4 seconds after release,
            // which leaves time for the highlight and the click.
            if (delayAndStart < 0.2f)
            {
                delayAndStart = 0.0f;
                Appodeal.hide(Appodeal.BANNER);

                int cindex = SceneManager.GetActiveScene().buildIndex;

                GameManager.hideBanner = true;

                if (cindex == 2)//Choose sub menu for Level2
                {
                    SceneManager.UnloadScene("scene");
                    SceneManager.LoadScene("NumMenu", LoadSceneMode.Single);
                }
                else
                {
                    SceneManager.UnloadScene("scene");
                    SceneManager.LoadScene("MainMenu", LoadSceneMode.Single);
                }

                if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
                    Appodeal.show(Appodeal.INTERSTITIAL);
            }
        }

        // Checked after the countdown, so a return already under way still completes while a
        // dialog is blocking taps.
        if (!GameManager.CollidersEnabled)
            return;

		if (Input.GetMouseButtonUp (0)) {
			Vector2 mouse = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (mouse), Vector2.zero);
			if (hit.collider == col) {
                delayAndStart = GameManager.ButtonLightDelay;
                play (pup);
                // Zeroing speed stops CarControl from adding force while the scene is left.
                GameManager.speed = 0;
            }
            else
            {
                // Releasing anywhere off the button restores its normal look and undoes the press
                // highlight.
                setalpha (ButtonSprite, 1);
                setalpha (HighlightSprite, 0);
            }
		} else
		if (Input.GetMouseButtonDown (0)) {
			Vector2 mouse = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (mouse), Vector2.zero);
			if (hit.collider == col) {
				setalpha (ButtonSprite, 0);
				setalpha (HighlightSprite, 1);
			}
		}
	}


	void setalpha(SpriteRenderer sprite, int a)
	{
		Color temp = sprite.color;
		temp.a = a;
		sprite.color = temp;
	}

	private void play(AudioClip clip)
	{
		efxSource.clip = clip;
		efxSource.Play();
	}

    /// <summary>
    /// Sets each AdArray slot to 1 or 0 according to whether that ad check reports loaded, and
    /// returns true if any slot was set to 1.
    /// </summary>
    private bool checkAd()
    {
        bool found = false;
        
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
        {
            AdArray[0] = 1;
            found = true;
        }
        else
            AdArray[0] = 0;
        if (Appodeal.isLoaded(Appodeal.SKIPPABLE_VIDEO))
        {
            AdArray[1] = 1;
            found = true;
        }
        else
            AdArray[1] = 0;
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            AdArray[2] = 1;
            found = true;
        }
        else
            AdArray[2] = 0;
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL | Appodeal.SKIPPABLE_VIDEO))
        {
            AdArray[3] = 1;
            found = true;
        }
        else
            AdArray[3] = 0;
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            AdArray[4] = 1;
            found = true;
        }
        else
            AdArray[4] = 0;
        
        return found;
    }
}
