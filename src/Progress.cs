using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Progress : MonoBehaviour 
{
	//Current progress
	public GameObject[] element = new GameObject[14];
	private static int saved_tmp = 0;
	private Scene scene;

	// Use this for initialization
	void Awake () 
	{
		//Get Level scene
		scene = SceneManager.GetActiveScene ();

		//Set progress status
		if (scene.name == "Level_1") 
		{
			SetProgress (GameManager.Progress1, 10);
		}
		else if (scene.name == "Level_2") 
		{
			SetProgress (GameManager.Progress2, 14);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		CheckProgresStatus ();
	}

	//Check if progress has changed
	private void CheckProgresStatus()
	{
		if (scene.name == "Level_1") 
		{
			if (intChanged (GameManager.Progress1))
				SetProgress (GameManager.Progress1, 10);
		}
		else if (scene.name == "Level_2") 
		{
			if (intChanged (GameManager.Progress2))
				SetProgress (GameManager.Progress2, 14);
		}
	}

	//Enable progress parts
	private void SetProgress(int tmp, int end)
	{
		for (int i = 0; i < end; i++) 
		{
			element [i].SetActive (false);
		}
		for (int i = 0; i < tmp; i++) 
		{
			element [i].SetActive (true);
		}
	}


	//Was number changed or not
	private bool intChanged(int tmp)
	{
		bool res = false;
		if (tmp != saved_tmp)
			res = true;
		
		saved_tmp = tmp;

		return res;
	}
}
