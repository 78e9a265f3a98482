using UnityEngine;

//Sound on/off button
public class SetVolume : MonoBehaviour 
{
	//Sound state sprites
	public SpriteRenderer SoundOnIcon;//on
	public SpriteRenderer SoundOffIcon;//off
	private Collider2D col = null;//button collider

	// Use this for initialization
	void Awake () 
	{
		col = GetComponent<Collider2D> ();
		SetButtonAlpha ();
	}

	//Set button alphas depend on vol state
	private void SetButtonAlpha()
	{
		if (GameManager.volume <= 0) 
		{
			setalpha (SoundOnIcon, 0);
			setalpha (SoundOffIcon, 1);
		} 
		else if (GameManager.volume >= 0.5f) 
		{
			setalpha (SoundOnIcon, 1);
			setalpha (SoundOffIcon, 0);
		}
	}

	//Set volume and set button view
	private void ChangeVolume()
	{
		if (GameManager.volume <= 0f) 
		{
			GameManager.volume = 1f;
		}
		else if (GameManager.volume >= 0.5f) 
		{
			GameManager.volume = 0f;
		}
	}

	//Update is called once per frame
	void Update () 
	{
		SetButtonAlpha ();
		if (!GameManager.CollidersEnabled)
			return;

		//Button pressing
		if (Input.GetMouseButtonDown (0)) 
		{
			Vector2 touchPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (touchPos), Vector2.zero);

			if (hit.collider == col) 
			{
				ChangeVolume ();
				SetButtonAlpha ();
			}
		} 
	}

	//My setalpha
	private void setalpha(SpriteRenderer sprite, int a)
	{
		Color temp = sprite.color;
		temp.a = a;
		sprite.color = temp;
	}
}
