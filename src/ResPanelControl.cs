using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//It is about results of test
public class ResPanelControl : MonoBehaviour 
{
	//Text pads
	public GameObject text1;
	public GameObject text2;

	//Used to set correct results for levels
	private Scene scene; 

	//Error and Right numbers
	private int[] nums = new int[2];

	//Scene number. It is important for setting results for levels
	private int SceneNum;

	// Use this for initialization
	void Awake () 
	{
		scene = SceneManager.GetActiveScene ();
		SceneNum = scene.buildIndex;
	}

	//Used to change text
	private int saved_tmp1 = -1;
	private int saved_tmp2 = -1;
	// Update is called once per frame
	void Update () 
	{
		GetAnswerNums ();
		if (intChanged1 (nums [0]) || intChanged2 (nums [1])) 
		{
			writeText (nums [1], nums [0]);
		}
	}

	//writing numbers on screen
	private void writeText(int txt1, int txt2)
	{
		text1.GetComponent<Text> ().text = txt1.ToString ();
		text2.GetComponent<Text> ().text = txt2.ToString ();
	}

	//my setalpha
	private void setalpha(SpriteRenderer sprite, float a)
	{
		Color temp = sprite.color;
		temp.a = a;
		sprite.color = temp;
	}

	private void GetAnswerNums()
	{
		switch (SceneNum) 
		{
			case 1:
				nums [0] = GameManager.resArray1 [0];
				nums [1] = GameManager.resArray1 [1];
				break;

			case 2:
				nums [0] = GameManager.resArray2 [0];
				nums [1] = GameManager.resArray2 [1];
				break;
		}
	}

	//Reset data to zero
	private void ResetAnswerNums()
	{
		switch (SceneNum) 
		{
		case 1:
			nums [0] = 0;
			GameManager.resArray1 [0] = 0;
			nums [1] = 0;
			GameManager.resArray1 [1] = 0;
			break;

		case 2:
			nums [0] = 0;
			GameManager.resArray2 [0] = 0;
			nums [1] = 0;
			GameManager.resArray2 [1] = 0;
			break;
		}
	}

	//Array was changed or not
	private bool intChanged1(int tmp)
	{
		bool res = false;

		if (tmp != saved_tmp1) 
		{
			res = true;
		}
		saved_tmp1 = tmp;

		return res;
	}

	//Array was changed or not
	private bool intChanged2(int tmp)
	{
		bool res = false;

		if (tmp != saved_tmp2) 
		{
			res = true;
		}
		saved_tmp2 = tmp;

		return res;
	}
}
