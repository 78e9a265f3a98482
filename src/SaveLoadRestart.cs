/*
 * Persists game progress in PlayerPrefs on request. Other code sets GameManager.PrefSave or
 * PrefLoad, and the next Update writes or reads the values and clears the flag, so each request
 * runs once. Loading also clamps out-of-range values back to defaults, so missing keys, which read
 * as 0, give a fresh start.
 */
using UnityEngine;

public class SaveLoadRestart : MonoBehaviour
{

    
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(GameManager.PrefSave)
        {
            // The flag is cleared before the work, so each request is handled once.
            GameManager.PrefSave = false;
            SaveData();
        }

        if(GameManager.PrefLoad)
        {
            GameManager.PrefLoad = false;
            LoadData();
        }
	}


    void SaveData()
    {
        PlayerPrefs.SetInt("Level1", GameManager.Level1 );
        PlayerPrefs.SetInt("Level2", GameManager.Level2);
        PlayerPrefs.SetInt("SubLevel", GameManager.SubLevel);
        PlayerPrefs.SetInt("BonusGameEn", GameManager.BonusGameEn);

        // Nine per-level keys; the key names must match those in LoadData one for one.
        PlayerPrefs.SetInt("Level2ArrayA", GameManager.Level2Array[0]);
        PlayerPrefs.SetInt("Level2ArrayB", GameManager.Level2Array[1]);
        PlayerPrefs.SetInt("Level2ArrayC", GameManager.Level2Array[2]);
        PlayerPrefs.SetInt("Level2ArrayD", GameManager.Level2Array[3]);
        PlayerPrefs.SetInt("Level2ArrayE", GameManager.Level2Array[4]);
        PlayerPrefs.SetInt("Level2ArrayF", GameManager.Level2Array[5]);
        PlayerPrefs.SetInt("Level2ArrayG", GameManager.Level2Array[6]);
        PlayerPrefs.SetInt("Level2ArrayH", GameManager.Level2Array[7]);
        PlayerPrefs.SetInt("Level2ArrayJ", GameManager.Level2Array[8]);

        PlayerPrefs.SetInt("Progress1", GameManager.Progress1);
        
        PlayerPrefs.SetInt("CarNum", GameManager.CarNum);
        PlayerPrefs.SetInt("ShipNum", GameManager.ShipNum);

        int eng = 0;
        // English is stored inverted, as 0 for English and 1 for the other language, so a missing
        // key (GetInt returns 0) loads as English.
        if (GameManager.English == true)
        {
            eng = 0;
        }
        else if (GameManager.English == false)
        {
            eng = 1;
        }

        PlayerPrefs.SetInt("English", eng);



    }

    void LoadData()
    {

        GameManager.Level1 = PlayerPrefs.GetInt("Level1");
        GameManager.Level2 = PlayerPrefs.GetInt("Level2");
        GameManager.SubLevel = PlayerPrefs.GetInt("SubLevel");
        // BonusGameEn, CarNum and ShipNum are loaded as stored, with no range check.
        GameManager.BonusGameEn = PlayerPrefs.GetInt("BonusGameEn");

        GameManager.Level2Array[0] = PlayerPrefs.GetInt("Level2ArrayA");
        GameManager.Level2Array[1] = PlayerPrefs.GetInt("Level2ArrayB");
        GameManager.Level2Array[2] = PlayerPrefs.GetInt("Level2ArrayC");
        GameManager.Level2Array[3] = PlayerPrefs.GetInt("Level2ArrayD");
        GameManager.Level2Array[4] = PlayerPrefs.GetInt("Level2ArrayE");
        GameManager.Level2Array[5] = PlayerPrefs.GetInt("Level2ArrayF");
        GameManager.Level2Array[6] = PlayerPrefs.GetInt("Level2ArrayG");
        GameManager.Level2Array[7] = PlayerPrefs.GetInt("Level2ArrayH");
        GameManager.Level2Array[8] = PlayerPrefs.GetInt("Level2ArrayJ");

        GameManager.Progress1 = PlayerPrefs.GetInt("Progress1");
        GameManager.CarNum = PlayerPrefs.GetInt("CarNum");
        GameManager.ShipNum = PlayerPrefs.GetInt("ShipNum");

        // Completion entries are kept to 0 or 1; anything else, such as 5 or -1, becomes 0.
        for(int i = 0; i < 9;i++)
        {
            if (GameManager.Level2Array[i] < 0 || GameManager.Level2Array[i] > 1)
            {
                GameManager.Level2Array[i] = 0;
            }
        }

        // Progress1 outside 0 to 10 resets to 0.
        if (GameManager.Progress1 < 0 || GameManager.Progress1 > 10)
        {
            GameManager.Progress1 = 0;
        }

        if (GameManager.Level1 <= 0)
        {
            GameManager.Level1 = 1;
        }
        // The default of 2 matches the first level button in NumMenuScript, whose index 0 sets
        // Level2 to 2.
        if (GameManager.Level2 <= 0)
        {
            GameManager.Level2 = 2;

        }
         
        if (GameManager.SubLevel <= 0)
        {
            GameManager.SubLevel = 1;
        }

        int eng = PlayerPrefs.GetInt("English");

        // Any positive value means the other language; 0 or a negative value, including an absent
        // key, means English.
        if (eng <= 0)
        {
            GameManager.English = true;
        }
        else if (eng > 0)
        {
            GameManager.English = false;
        }
    }


}
