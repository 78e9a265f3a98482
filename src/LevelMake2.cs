using UnityEngine;
using UnityEngine.SceneManagement;

//From this script we drive all action in Level_2
public class LevelMake2 : MonoBehaviour
{
	//several states fo our object
	#region States
	private const int no_active = 1;//grey
	private const int active = 2;//green
	private const int disable = 0;//clear
	#endregion

	//Stone object on the picture
	public GameObject Stone;

	//Panels where our cards is drawn
	public GameObject[] 	Panel 	= new GameObject[4];
	//Cards of four expressions
	public GameObject[] 	Card 	= new GameObject[4];
	//Cards of four expressions (colliders)
	private Collider2D[] 	card_col= new Collider2D[4];
	//Cards of four expressions (Sprite Rendered)
	private SpriteRenderer[] spp 	= new SpriteRenderer[4];

	//Text of cards and center expression
	public GameObject[] text = new GameObject[5];
	private string ExpText = string.Empty;

	//Int from text
	private int[] iText = new int[4];

	private int TruePosition;
	private int Factor, res;

	private bool Div = false;

	//Ships on the picture
	public GameObject[] Ships = new GameObject[7];

	//Arrow pointing to next page
	public GameObject IdleArrow;
	public GameObject ActiveArrow;
	private Collider2D col = null;//arrow collider

	//For delayed actions
	private static float delayAndStart = 0f;

	// Use this for initialization
	void Awake () 
	{
		GameManager.CollidersEnabled = false;
		GameManager.PrefLoad = true;

		//Get colliders fo all cards
		for (int i = 0; i < 4; i++)
			card_col [i] = Panel [i].GetComponent<Collider2D> ();
		//Collider fo arrow
		col = IdleArrow.GetComponent<Collider2D> ();
		//Disable arrow
		SetArrow (disable);

		EnableCardsAndText (false);

		OkAnim = Ok.GetComponent<Animation> ();
		Ok.SetActive (false);
		//Disable art Card
		EnableCardSprite (0);

		//state in begin
		State = 1;

		//Several ships enabled
		#region Ships
		for (int i = 0; i < 7; i++) 
		{
			Ships [i].SetActive (false);
		}
		Ships [GameManager.ShipNum].SetActive (true);
		#endregion

		GameManager.resArray2 [0] = 0;
		GameManager.resArray2 [1] = 0;
		GameManager.IterationNum = 0;

		Stone.SetActive (true);
		GameManager.Progress2 = 0;

		GameManager.StopXCoord = 500;
	}

	//Several steps of programm
	private static int State;
	private bool PauseEn = false;

	//Sounds
	public AudioClip TapSound, PressSound, tada, ship_sound;
	//Okay animation
	public GameObject Ok;
	private Animation OkAnim;

	// Update is called once per frame
	void Update () 
	{
		switch (State) 
		{
		case 0:
			break;
		
		case 1://ship move
				GameManager.speed = 1;
				GameManager.CollidersEnabled = true;
				play (ship_sound);
				State = 2;
			
			break;

		case 2://wait stop
			if (GameManager.speed <= 0) 
			{
				State = 3;

			}
			break;

		case 3://enable okay and other
			SetOk (false);
			EnableCardsAndText (true);
			State = 8;
			break;
		
		case 4://set another score
			if (Div) 
			{
				ExpText = res.ToString () +
				" / " +
				Factor.ToString () + 
				"=" +
				GameManager.Level2.ToString ();
			} 
			else
			{
				ExpText = GameManager.Level2.ToString () +
				"x"+
				Factor.ToString () + 
				"=" +
				res.ToString ();
			}

			Div = !Div;

			writeAllText ();
			SetOk (true);
			SetArrow (no_active);
			State = 5;
			break;

		case 5://arrow pressing
			if (!GameManager.CollidersEnabled)
				break;
			
			Check_Arrow ();
			break;

		case 6://enable ship again
			SetArrow (disable);
			EnableCardSprite (0);
			GameManager.IterationNum++;
			GameManager.Progress2 = GameManager.IterationNum;
			if (GameManager.IterationNum < 14) 
			{
				State = 3;
			} 
			else if (GameManager.IterationNum > 9) 
			{
				GameManager.Level2Array[GameManager.Level2-2] = 1;
				GameManager.IterationNum = 0;
				GameManager.speed = 2;
				play (ship_sound);
				Stone.SetActive (false);
				State = 7;
			}
			break;
		
		case 7://stop and begin full scene again
			if (GameManager.speed <= 0) 
			{

				if (CheckLevel2Finished())
				{
					Stone.SetActive (false);
					GameManager.Finished2 = 1;
					GameManager.BonusGameEn = 1;

					SceneManager.LoadScene("LevelOkAdditive", LoadSceneMode.Additive);
					State = 12;
				}
				else
				{
					Ok.SetActive (false);
					Stone.SetActive (true);
					EnableCardsAndText (false);

					for (int i = 0; i < 7; i++) {
						Ships [i].SetActive (false);
					}
					if (++GameManager.ShipNum >= 7)
						GameManager.ShipNum = 0;
					Ships [GameManager.ShipNum].SetActive (true);

					State = 1;

					SceneManager.UnloadScene ("Level_2");
					SceneManager.LoadScene ("NumMenu");

				}
			}
			break;

		case 8://Here pressing to answer
			if (!GameManager.CollidersEnabled)
				break;

			Check_Pushing (0);
			Check_Pushing (1);
			Check_Pushing (2);
			Check_Pushing (3);
			break;

			case 12: //use it before LevelOk loading
				GameManager.Level2 = 2;
				for (int i = 0; i < 9; i++) 
				{
					GameManager.Level2Array [i] = 0;
				}
				State = 0;	
				break;
		}

		if (delayAndStart > 0f) 
		{
			delayAndStart -= Time.deltaTime;
			if (delayAndStart < 0.2f) 
			{
				delayAndStart = 0f;
				State = 6;
			}
		}
	}

	private bool CheckLevel2Finished()
	{
		bool res = false;
		int num = 0;
		for (int i = 0; i < 9; i++) 
		{
			if (GameManager.Level2Array [i] > 0) 
				num++;
		}
		if (num >= 9)
			res = true;

		return res;
	}

	//Pressing to one of four answers
	private void Check_Pushing(int num)
	{
		if (Input.GetMouseButtonUp (0)) 
		{
			Vector2 touchPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (touchPos), Vector2.zero);

			if (hit.collider == card_col [num]) 
			{
				play (TapSound);
				if (SetCardSprite (num))
				{
					State = 4;
					GameManager.PrefSave = true;
				}
			}
		} 
		else if (Input.GetMouseButtonDown (0)) 
		{
			Vector2 touchPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (touchPos), Vector2.zero);

			if (hit.collider == card_col [num])
			{
			}
		}
	}

	//Arrow pressing
	private void Check_Arrow()
	{
		if (Input.GetMouseButtonDown (0)) 
		{
			Vector2 touchPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (touchPos), Vector2.zero);

			if (hit.collider == col) 
			{
				SetArrow (active);
				delayAndStart = GameManager.ButtonLightDelay;
				play (PressSound);
			}
		} 
		else if (Input.GetMouseButtonUp (0))
		{
			Vector2 touchPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (touchPos), Vector2.zero);

			if (hit.collider == col)
			{
			}
		}
	}

	//Set Arrow state
	private void SetArrow(int state)
	{
		int a1 = 0;
		int a2 = 0;

		if (state == disable) 
		{
			a1 = 0;
			a2 = 0;
			col.enabled = false;
		}
		if (state > 0) 
		{
			col.enabled = true;
			if (state == no_active) 
			{
				a1 = 1;
				a2 = 0;
			}
			else if (state == active) 
			{
				a1 = 0;
				a2 = 1;
			}
		}

		setalpha (IdleArrow, a1);
		setalpha (ActiveArrow, a2);
	}	

	//Okay sprite
	private void SetOk(bool val)
	{
		if (val) 
		{
			Ok.SetActive (true);
			OkAnim.Play ("a_ok");
		} else {
			OkAnim.Stop ();
			Ok.SetActive (false);
		}
	}

	//Enable all text and panels colliders
	private void EnableCardsAndText(bool val)
	{
		for (int i = 0; i < 4; i++) 
		{
			card_col [i].enabled = val;

			if (!val)
				text [i].GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
		}

		if (val) 
		{
			formAllNewText ();
		}

		else if (!val) 
		{
			text [4].GetComponent<UnityEngine.UI.Text>().text = string.Empty;
		}
	}

	//exp text
	private void formAllNewText()
	{
		Factor = (int)Random.Range (2f, 11f);
		res = Factor * GameManager.Level2;

		if (Div) 
		{
			ExpText = res.ToString () +
			" / _" +
			"=" +
			GameManager.Level2.ToString ();
		} 
		else 
		{
			ExpText = GameManager.Level2.ToString () +
			"x_" +
			"=" +
			res.ToString ();
		}

		//Get true position and put one true answer
		TruePosition = (int)Random.Range (0f, 4f);
		iText [TruePosition] = Factor;

		//Now form random numbers that can be in another cards
		formRandomAnswers ();

		//Set this all data to text fields
		writeAllText();
	}

	//Form random false numbers for another cards
	private void formRandomAnswers()
	{

		for (int i = 0; i < 4; i++) 
		{
			if (i != TruePosition) 
			{
				iText [i] = (int)Random.Range ((float)GameManager.Level2, (float)(GameManager.Level2 * 5));
			}
		}

		//Check equality
		bool found = true;
		int cur = 0;

		do
		{
			found = true;
			for (int i = 0; i < 4; i++) 
			{
				cur = iText [i];
				for (int j = 0; j < 4; j++) 
				{
					if (i != j && cur == iText [j]) 
					{
						found = false;
						if (j == TruePosition)
							iText [i]++;
						else
							iText [j]++;
					}
				}
			}
		} 
		while(!found);
	}

	//Set text from arrays
	private void writeAllText()
	{
		for (int i = 0; i < 4; i++)
			text [i].GetComponent<UnityEngine.UI.Text>().text = iText [i].ToString();

		text [4].GetComponent<UnityEngine.UI.Text>().text = ExpText;
	}

	//Set card sprites and result
	private bool SetCardSprite(int num)
	{
		//Answer result
		bool res = false;

		//Set appropriate card art
		EnableCardSprite (num + 1);

		//Check result
		if (iText[num] == Factor)
		{
			Card [num].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("frame_yes");
			GameManager.resArray2 [1]++;
			res = true;
		}
		else 
		{
			Card [num].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("frame_no");
			GameManager.resArray2 [0]++;
		}

		return res;
	}

	//Set hierarchy of card art
	private void EnableCardSprite(int num)
	{
		for (int i = 0; i < 4; i++) 
		{
			Card [i].SetActive (false);
		}
		if (num > 0) 
		{
			Card [num-1].SetActive (true);
		}
	}

	//My setalpha
	private void setalpha(GameObject sprite, int a)
	{
		Color temp = sprite.GetComponent<SpriteRenderer>().color;
		temp.a = a;
		sprite.GetComponent<SpriteRenderer>().color = temp;
	}

	//Set AudioSource and play effects
	public AudioSource efxSource; 
	private void play(AudioClip clip)
	{
		efxSource.clip = clip;
		efxSource.Play ();
	}
}
