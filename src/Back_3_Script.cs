/*
 * Shows a bottom banner ad when the scene starts. SetDownState hides the banner, returns to the
 * main menu and shows an interstitial if Appodeal has one ready. checkAd and ShowAd work as a
 * pair: checkAd writes into a static five-slot table which ad kinds are loaded, and ShowAd walks
 * that table from a static cursor and shows the kind of the first flagged slot it reaches. Both
 * fields are static, so every instance shares the rotation position, and it is kept across scene
 * loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;

public class Back_3_Script : MonoBehaviour
{

    public AudioClip pup;
    private Collider2D col;

    public AudioSource efxSource;

    /// <summary>
    /// One flag per ad slot, indexed 0 to 4: 1 means that kind was loaded at the last checkAd call,
    /// 0 means it was not.
    /// </summary>
    private static int[] AdArray = new int[5];
    /// <summary>
    /// Slot where the next ShowAd search begins, kept within 0..4 by wrapping.
    /// </summary>
    private static int AdStep = 0;
    private static int step = 0;

    // Use this for initialization

    void Start()
    {

        col = GetComponent<Collider2D>();

        Appodeal.show(Appodeal.BANNER_BOTTOM);

    }

    public void SetDownState()
    {
        Appodeal.hide(Appodeal.BANNER);
        SceneManager.LoadScene("MainMenu");

        // LoadScene switches scenes only after this frame, so this check still runs after the call
        // above.
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL)) {
            Appodeal.show(Appodeal.INTERSTITIAL);
        }
    }

    private void play(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }

    /// <summary>
    /// Writes every slot on each call, including 0 for kinds that are not ready, so no earlier flag
    /// survives. Returns true if at least one slot was set.
    /// </summary>
    private bool checkAd()
    {
        bool found = false;

        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL)) {
            AdArray[0] = 1;
            found = true;
        }
        else
        {
            AdArray[0] = 0;
        }

        if (Appodeal.isLoaded(Appodeal.SKIPPABLE_VIDEO))
        {
            AdArray[1] = 1;
            found = true;
        }
        else
        {
            AdArray[1] = 0;
        }

        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            AdArray[2] = 1;
            found = true;
        }
        else
        {
            AdArray[2] = 0;
        }

        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL | Appodeal.SKIPPABLE_VIDEO))
        {
            AdArray[3] = 1;
            found = true;
        }
        else
        {
            AdArray[3] = 0;
        }

        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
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
        // Checks up to 8 slots starting at AdStep, wrapping after 4. The cursor also advances on
        // the slot that matches, so the next call starts just past it. For example, with AdStep 3
        // and only slot 0 flagged, slots 3, 4 and 0 are checked, j becomes 0 and AdStep ends at 1.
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

        // If no slot was flagged, j stays 0 and the interstitial case runs. Each case checks
        // isLoaded again because the flags may be out of date since the last checkAd call.
        switch (j)
        {
            case 0:
                if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
                {
                    Appodeal.show(Appodeal.INTERSTITIAL);
                }
                break;
            case 1:
                if (Appodeal.isLoaded(Appodeal.SKIPPABLE_VIDEO))
                {
                    Appodeal.show(Appodeal.SKIPPABLE_VIDEO);
                }
                break;
            case 2:
                if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
                {
                    Appodeal.show(Appodeal.REWARDED_VIDEO);
                }
                break;
            case 3:
                if (Appodeal.isLoaded(Appodeal.INTERSTITIAL | Appodeal.SKIPPABLE_VIDEO))
                {
                    Appodeal.show(Appodeal.INTERSTITIAL | Appodeal.SKIPPABLE_VIDEO);
                }
                break;
            case 4:
                if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
                {
                    Appodeal.show(Appodeal.REWARDED_VIDEO);
                }
                break;
        }
    }
}
