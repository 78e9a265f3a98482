using UnityEngine;
using UnityEngine.SceneManagement;

public class Back_3_Script : MonoBehaviour
{

    public AudioClip pup;
    private Collider2D col;

    public AudioSource efxSource;

    private static int[] AdArray = new int[5];
    private static int AdStep = 0;
    private static int step = 0;

    // Use this for initialization

    void Start()
    {

        col = GetComponent<Collider2D>();

        AppodealAds.Unity.Api.Appodeal.show(8);

    }

    public void SetDownState()
    {
        AppodealAds.Unity.Api.Appodeal.hide(4);
        SceneManager.LoadScene("MainMenu");

        if (AppodealAds.Unity.Api.Appodeal.isLoaded(1)) {
            AppodealAds.Unity.Api.Appodeal.show(1);
        }
    }

    private void play(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }

    private bool checkAd()
    {
        bool found = false;

        if (AppodealAds.Unity.Api.Appodeal.isLoaded(1)) {
            AdArray[0] = 1;
            found = true;
        }
        else
        {
            AdArray[0] = 0;
        }

        if (AppodealAds.Unity.Api.Appodeal.isLoaded(2))
        {
            AdArray[1] = 1;
            found = true;
        }
        else
        {
            AdArray[1] = 0;
        }

        if (AppodealAds.Unity.Api.Appodeal.isLoaded(128))
        {
            AdArray[2] = 1;
            found = true;
        }
        else
        {
            AdArray[2] = 0;
        }

        if (AppodealAds.Unity.Api.Appodeal.isLoaded(3))
        {
            AdArray[3] = 1;
            found = true;
        }
        else
        {
            AdArray[3] = 0;
        }

        if (AppodealAds.Unity.Api.Appodeal.isLoaded(128))
        {
            AdArray[4] = 1;
            found = true;
        }
        else
        {
            AdArray[4] = 0;
        }

        return found;
    }

    private void ShowAd()
    {

        int count = 0;
        bool found = false;
        int j = 0;
        do
        {

            if (AdArray[AdStep] > 0)
            {
                j = AdStep;
                found = true;
            }

            count++;
            if (++AdStep > 4)
            {
                AdStep = 0;
            }
        }
        while (!found && count < 8);

        int i = j;
        switch (i)
        {
            case 0:
                if (AppodealAds.Unity.Api.Appodeal.isLoaded(1))
                {
                    AppodealAds.Unity.Api.Appodeal.show(1);
                }
                break;
            case 1:
                if (AppodealAds.Unity.Api.Appodeal.isLoaded(2))
                {
                    AppodealAds.Unity.Api.Appodeal.show(2);
                }
                break;
            case 2:
                if (AppodealAds.Unity.Api.Appodeal.isLoaded(128))
                {
                    AppodealAds.Unity.Api.Appodeal.show(128);
                }
                break;
            case 3:
                if (AppodealAds.Unity.Api.Appodeal.isLoaded(3))
                {
                    AppodealAds.Unity.Api.Appodeal.show(3);
                }
                break;
            case 4:
                if (AppodealAds.Unity.Api.Appodeal.isLoaded(128))
                {
                    AppodealAds.Unity.Api.Appodeal.show(128);
                }
                break;
        }
    }
}
