/*
 * Keeps one persistent background-music object across scene loads and adjusts its AudioSource each
 * frame by scene name: menu scenes play at full volume, Level_3 stops the music once, and other
 * scenes follow GameManager.volume. The static flags isSound and stopped outlive any instance, so
 * the play and stop decisions carry across scenes and across the duplicate objects that Awake
 * destroys.
 */
using UnityEngine;

public class Music : MonoBehaviour
{


    public static Music instance;

  
    /// <summary>
    /// Both flags are static, so a copy created when a scene reloads sees the state left by the
    /// surviving instance.
    /// </summary>
    static bool stopped = false;
    static bool isSound = false;

    void Awake()
    {

        // The first instance wins and survives scene loads; any later copy destroys its whole
        // GameObject, so only one source plays.
        if (instance == null)
        {

            instance = this;

            DontDestroyOnLoad(transform.gameObject);
            if (!isSound)
            {
                GetComponent<AudioSource>().volume = 1;
                GetComponent<AudioSource>().Play();
                isSound = true;
            }

        }
        else
        {
            Destroy(transform.gameObject);
        }


    }



    // Update is called once per frame
    void Update ()
    {

        if (Application.loadedLevelName == "MainMenu" || Application.loadedLevelName == "NumMenu"
            || Application.loadedLevelName == "TableMеnu")
        {

            if (GetComponent<AudioSource>().volume != 1)
                GetComponent<AudioSource>().volume = 1;

            if (!isSound)
            {
                GetComponent<AudioSource>().Play();
                isSound = true;
                stopped = false;
            }
        }
        else
        {

            if (Application.loadedLevelName == "Level_3")
            {
                if (!stopped)
                {
                   GetComponent<AudioSource>().Stop();
                    isSound = false;
                    stopped = true;
                }
                
                
            }

            // This also runs in Level_3, so the stopped source still tracks GameManager.volume.
            if (checkVolume())
            {
                GetComponent<AudioSource>().volume = GameManager.volume;

            }

        }
    }

    public void Pause()
    {


        GetComponent<AudioSource>().Pause();

    }

    public void Play()
    {

       
        GetComponent<AudioSource>().Play();

    }


    bool checkVolume()
    {
        float tmp = GetComponent<AudioSource>().volume;
        bool changed = false;
        if (GameManager.volume != tmp)
        {
            changed = true;
        }


        return changed;
    }


}
