/*
 * Offers a reset button that appears only once progress has moved past its starting values.
 * Releasing over the button writes those starting values back into GameManager, clears every
 * Level2Array entry and sets GameManager.PrefSave. Pressing it plays the click and the litt_ok
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;


public class restart : MonoBehaviour

	{
		private Collider2D col;
		public GameObject text;
		private string ENtxt = "Reset Game";
		private string RUtxt = "Сбросить игру";
		public AudioClip pup;
		public AudioSource efxSource;
		private Animation OkAnim;
		
		
		void Awake()
		{
			col = GetComponent<Collider2D>();
            OkAnim = GetComponent<Animation>();
			
			gameObject.SetActive (false);

			// Level1 starts at 1 and Level2 at 2, so the button is shown only if either has
			// advanced, and on a fresh game it stays hidden.
			if (GameManager.Level1 > 1 || GameManager.Level2 > 2) {
				gameObject.SetActive (true);
			}


			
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
					GameManager.BonusGameEn = 0;
					GameManager.Level1 = 1;
					GameManager.SubLevel = 1;
					GameManager.Level2 = 2;
					// The loop clears all nine entries, and its bound must match the length of 9
					// that Level2Array is created with.
					for (int h = 0; h < 9; h++)
						GameManager.Level2Array[h] = 0;
					
					
					GameManager.PrefSave = true;
                    
                 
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
