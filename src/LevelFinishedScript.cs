/*
 * Shows the end-of-level panel, with a message chosen by whichever GameManager finish counter is
 * set, then returns to the main menu when OK is tapped. Awake checks Finished1, Finished2 and
 * Finished3 in that order, handles only the first positive one and sets it back to zero so the
 * same message is not shown on the next load. Update ignores all taps for the first five seconds
 * through a countdown. After that it uses the same press and release pattern as the other dialogs,
 * leaving once the button animation ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;
using UnityEngine.UI;

public class LevelFinishedScript : MonoBehaviour
{
    public SpriteRenderer ButtonSprite;
    private Collider2D col;
    public AudioClip pup;
    private Animation OkAnim;
    private bool pushed;
    public GameObject prise;

    private string ENtxt1 = "Level №1 - Learn - was finished!";
    private string RUtxt1 = "Уровень №1 - Ученик - Пройден!";

    private string ENtxt2 = "Level №2 - Practic - was finished!";
    private string RUtxt2 = "Уровень №2 - Практик - Пройден!";
        
    private string ENtxt3 = "Game Over: bonus game may be restarted!";
    private string RUtxt3 = "Игра завершена, но можешь поиграть еще раз!";

    private string ENtxt10 = "Congratulations, you're have bonus game!";
    private string RUtxt10 = "Поздравляем, призовая игра доступна!";

	public GameObject[] text = new GameObject[2];

    /// <summary>
    /// Seconds before the OK button reacts. Update counts it down and never resets it, so once it
    /// passes, taps stay live for the life of the panel.
    /// </summary>
    private float time = 5;

    public AudioSource efxSource;

    void Awake()
    {
        OkAnim = ButtonSprite.GetComponent<Animation>();
        col = ButtonSprite.GetComponent<Collider2D>();
        GameManager.CollidersEnabled = false;
            
        if (GameManager.Finished1 > 0)
        {
            GameManager.Finished1 = 0;
            
            // After level 1 the prize object is hidden, and only the level 2 and game-over
            // branches show it.
            prise.SetActive(false);
            
			if (GameManager.English) {
				text [0].GetComponent<Text>().text = ENtxt1;
			} else {
				text [0].GetComponent<Text>().text = RUtxt1;
			}
        } 
        else if (GameManager.Finished2 > 0)
        {
            GameManager.Finished2 = 0;
            
            prise.SetActive(true);

			if (GameManager.English) {
				text [0].GetComponent<Text>().text = ENtxt2;
				// The second text line is set only in this branch, and elsewhere it keeps whatever
				// the scene gave it.
				text [1].GetComponent<Text>().text = ENtxt10;
			} else {
				text [0].GetComponent<Text>().text = RUtxt2;
				text [1].GetComponent<Text>().text = RUtxt10;
			}
        }
            
         else if (GameManager.Finished3 > 0)
         {
             GameManager.Finished3 = 0;
             
             prise.SetActive(true);
			if (GameManager.English) {
				text [0].GetComponent<Text>().text = ENtxt3;
			} else {
				text [0].GetComponent<Text>().text = RUtxt3;
			}


         }
            
        
    }

    void Update()
    {
        time -= Time.deltaTime;

        // Starting from 5 at about 0.016 seconds per frame, this opens after roughly 306 frames
        // ((5 - 0.1) / 0.016).
        if (time < 0.1f)
        {
            if (pushed)
                if (!OkAnim.isPlaying)
                {
                    pushed = false;
                    GameManager.CollidersEnabled = true;

                    // Single mode replaces this scene. The banner is then hidden, and an
                    // interstitial is shown only if one has already loaded, so leaving never waits
                    // on an ad.
                    SceneManager.LoadScene("MainMenu", LoadSceneMode.Single);

                    Appodeal.hide(Appodeal.BANNER);
                    
                    if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
                        Appodeal.show(Appodeal.INTERSTITIAL);
                }

            if (Input.GetMouseButtonUp(0))
            {
                Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mouse), Vector2.zero);
                if (hit.collider == col)
                {
                    pushed = true;
                }
            }
            else if (Input.GetMouseButtonDown(0))
            {
                Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mouse), Vector2.zero);
                if (hit.collider == col)
                {
                    play(pup);
                    OkAnim.Play("a_ok");
                }
            }
        }
    }

    private void play(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }

}
