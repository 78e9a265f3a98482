/*
 * Tells the player, in English or Russian, that the prize game needs the Practice level fully
 * completed, and closes itself when OK is tapped. Start clears GameManager.CollidersEnabled, and
 * Update sets it again only after unloading this additive scene once the OK animation has
 * finished. The press and the release are handled in two steps, as in the other dialogs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PriseBlockedScript : MonoBehaviour {
	public GameObject text;
	private string ENtxt = "For Prise game you have to fully complete the level -Practice-!";
	private string RUtxt = "Для Призовой игры надо полностью пройти уровень -Практика-!";
	
	public SpriteRenderer ButtonSprite;
	private Collider2D col;
	public AudioClip pup;
	private Animation OkAnim;
	private bool pushed;
	public AudioSource efxSource;

	void Start () {
		OkAnim = ButtonSprite.GetComponent<Animation> ();
		col = ButtonSprite.GetComponent<Collider2D> ();
		GameManager.CollidersEnabled = false;
		
		if (GameManager.English) {
			text.GetComponent<Text>().text = ENtxt;
		} else {
			text.GetComponent<Text>().text = RUtxt;
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if (pushed)
			if (!OkAnim.isPlaying) {
				pushed = false;
				
				// Unloads only this dialog's scene and leaves the screen below loaded. Colliders
				// are enabled afterwards so that screen's buttons answer again.
				SceneManager.UnloadScene ("PriseBlockedScene");
				GameManager.CollidersEnabled = true;
			}
		
		if (Input.GetMouseButtonUp (0)) {
			Vector2 mouse = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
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
