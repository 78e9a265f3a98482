/*
 * Labels a review button in the current language and opens the store review page when the button
 * is tapped and released over its collider. The press plays a click and the litt_ok animation, and
 * the page opens on release without waiting for that animation. It never checks
 * GameManager.CollidersEnabled, so it reacts even while a dialog is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviewScript : MonoBehaviour

	{
		private Collider2D col;
		public GameObject text;
		private string ENtxt = "Write review";
		private string RUtxt = "Написать отзыв";
		public AudioClip pup;
		public AudioSource efxSource;
        private Animation OkAnim;	


		void Awake()
		{
			// The collider and animation are taken from this object itself, not from a separate
			// button sprite.
			col = GetComponent<Collider2D>();
            OkAnim = GetComponent<Animation>();	
			
			if (GameManager.English) {
				text.GetComponent<Text>().text = ENtxt;
			} else {
				text.GetComponent<Text>().text = RUtxt;
			}
		}
		
		void Update ()
		{
			if (Input.GetMouseButtonUp (0)) {
				Vector2 mouse = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (mouse), Vector2.zero);
				if (hit.collider == col) {
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.torvatro.multiplytable");
                }
			} else
			if (Input.GetMouseButtonDown (0)) {
				Vector2 mouse = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (mouse), Vector2.zero);
				if (hit.collider == col) {
					play (pup);
					OkAnim.Play ("litt_ok");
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
	}
