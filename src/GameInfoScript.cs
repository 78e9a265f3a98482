/*
 * Shows a four-line help panel in the player's language and closes it when its OK button is
 * pressed and released. Awake clears the shared GameManager.CollidersEnabled flag so scripts that
 * check it ignore taps while the panel is open, and Update sets it again after unloading the
 * additive scene. A tap is handled in two phases: the press plays the click and button animation,
 * and the release over the same collider arms the close, which waits for the animation to end.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameInfoScript : MonoBehaviour {
	public SpriteRenderer ButtonSprite;
	private Collider2D col;
	public AudioClip pup;
    private Animation OkAnim;
    private bool pushed;
	public GameObject[] text = new GameObject[4];
	/// <summary>
	/// Entries line up one-to-one with text and RUtxt, and the loops in Awake assume exactly four
	/// in each.
	/// </summary>
	private string[] ENtxt = new string[] {
		"<Learn> - teach table from 1x to 10x. ",
		"<Practice> - looking multiplier number from 2 to 10X. ",
		"The prize - is a fun mini-game with a beetle Bob!",
		"To get the Prize, fully pass level <Practice>. Good luck!"
	};
	private string[] RUtxt = new string[] {
		"<Учеба> - учим таблицу от 1х до 10х. ",
		"<Практика> - ищем множитель числа от 2х до 10х. ",
		"Приз - это веселая мини-игра с жуком Борей!",
		"Чтобы получить Приз, полностью пройдите уровень <Практика>. Успехов!"
	};
	
	public AudioSource efxSource;

	void Awake() {
		OkAnim = ButtonSprite.GetComponent<Animation> ();
		col = ButtonSprite.GetComponent<Collider2D> ();
		GameManager.CollidersEnabled = false;

		if (GameManager.English) {
			for (int i = 0; i < 4; i++)
				text [i].GetComponent<Text> ().text = ENtxt [i];
		} else {
			for (int i = 0; i < 4; i++)
				text [i].GetComponent<Text> ().text = RUtxt [i];
		}


	}

	void Update () {
        // Closing waits until a_ok stops playing so the press feedback is seen before the scene
        // goes away.
        if (pushed)
			if (!OkAnim.isPlaying) {
				pushed = false;

				SceneManager.UnloadScene ("GameInfoAdditive");
				GameManager.CollidersEnabled = true;
			}

		if (Input.GetMouseButtonUp (0)) {
				Vector2 mouse = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				// A ray with zero direction returns the collider under the tap point, if any.
				RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (mouse), Vector2.zero);
				if (hit.collider == col) {
                    pushed = true;
				}
		} else
		if (Input.GetMouseButtonDown (0)) {
			Vector2 mouse = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (mouse), Vector2.zero);
			if (hit.collider == col) {
				play (pup);
				OkAnim.Play ("a_ok");
			}
		}

	}

	private void play(AudioClip clip)
	{
		efxSource.clip = clip;
		efxSource.Play();
	}

}
