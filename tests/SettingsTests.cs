/*
 * Checks the settings that last across screens and runs: the language switch and the texts it
 * changes, the sound button and the single music object, progress written to the prefs file and
 * read back with out-of-range values replaced, the reset, review, link and quit buttons, and the
 * ad calls traced in the log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
    static AudioSource Music => Obj("Music").GetComponent<AudioSource>();

    // A second object with this script in the open scene, showing sprites NAMEEn and NAMERu.
    static void Second<T>(string name, System.Action<T, SpriteRenderer, SpriteRenderer> set) where T : MonoBehaviour, new()
    {
        var go = new GameObject(name);
        go.SetActive(false);
        set(go.AddComponent<T>(), new GameObject(name + "En").AddComponent<SpriteRenderer>(), new GameObject(name + "Ru").AddComponent<SpriteRenderer>());
        go.SetActive(true);
    }

    [Fact]
    public void LanguageSwitchIsShownSavedAndUsedByTheDialogs()
    {
        // Level1=10 and SubLevel=10 let the last step reach the Learn finish panel with a single
        // answer, 100.
        Launch("Level1=10\nSubLevel=10\n");
        Second<Lang>("Flag2", (l, en, ru) => { l.EnglishSprite = en; l.OtherLanguageSprite = ru; l.gameObject.AddComponent<BoxCollider2D>(); });
        Second<buttTextLang>("Captions2", (b, en, ru) => { b.TextEnglishSprite = b.PanelEnglishSprite = en; b.TextOtherSprite = b.PanelOtherSprite = ru; });
        // One tap switches to Russian, swaps the sprites of both flags and both caption sets, and
        // writes the prefs file at once.
        Run("tap Language", "wait 0.1");
        Assert.False(GameManager.English);
        Assert.True(Visible("LanguageRu") && !Visible("Language") && Visible("Flag2Ru") && !Visible("Flag2En"));
        Assert.True(Visible("CaptionsRu") && Visible("PanelRu") && !Visible("CaptionsEn") && !Visible("PanelEn"));
        Assert.True(Visible("Captions2Ru") && !Visible("Captions2En"));
        Assert.Contains("English=1", SavedPrefs);

        Run("tap Info", "wait 1");
        Assert.Equal("<Учеба> - учим таблицу от 1х до 10х. ", Text("Help1"));
        Run("tap OK", "wait 0.5", "tap Prize", "wait 1");
        Assert.Equal("Для Призовой игры надо полностью пройти уровень -Практика-!", Text("PrizeBlockedText"));
        Run("tap OK", "wait 0.5", "tap Table", "wait 1", "tap Back", "wait 1");
        Assert.Equal("Написать отзыв", Text("ReviewText"));
        Assert.Equal("Сбросить игру", Text("ResetText"));

        Run("tap Learn", "wait 3.5");
        Run("tap " + Card(100), "wait 0.1", "tap Arrow", "wait 4");
        Assert.Equal("Уровень №1 - Ученик - Пройден!", Text("FinishText1"));
    }

    [Fact]
    public void SoundButtonMutesTheMusicOnALevel()
    {
        Launch();
        Run("tap Learn", "wait 1", "tap Sound", "wait 0.1");
        // The sound button toggles GameManager.volume between 1 and 0, and the music source's
        // volume follows it.
        Assert.Equal(0, GameManager.volume);
        Assert.True(Visible("SoundOff") && !Visible("SoundOn"));
        Assert.Equal(0, Music.volume);
        Run("tap Sound", "wait 0.1");
        Assert.Equal(1, GameManager.volume);
        Assert.True(Visible("SoundOn") && !Visible("SoundOff"));
        Assert.Equal(1, Music.volume);
    }

    [Fact]
    public void MusicPlaysOnceAcrossScreensAndStopsInThePrizeGame()
    {
        Launch("BonusGameEn=1\n");
        Assert.True(Music.isPlaying);
        Run("tap Learn", "wait 1", "tap Sound", "wait 0.1", "tap Back", "wait 1");
        Assert.Equal("MainMenu (active)", Screens);
        // Returning to the menu does not create a second Music object, and the menu plays the
        // music at full volume even though the level muted it.
        Assert.Single(Engine.Objects, o => o.name == "Music");
        Assert.Equal(1, Music.volume);
        Run("tap Prize", "wait 1");
        Assert.False(Music.isPlaying);
        Run("key Escape", "wait 0.1");
        Assert.True(Music.isPlaying);
    }

    [Fact]
    public void ProgressIsSavedAndReadBackByTheNextRun()
    {
        Launch();
        Run("tap Learn", "wait 3.5");
        Run("tap " + Card(1), "wait 0.1", "tap Arrow", "wait 0.5");
        // Moving to the next question is not saved yet; leaving the level with Back writes
        // SubLevel=2.
        Assert.DoesNotContain("SubLevel=2", SavedPrefs);
        Run("tap Back", "wait 1");
        Assert.Contains("SubLevel=2", SavedPrefs);

        // CarNum 2 brings Car3, so the car shown is CarNum plus one, and the saved sublevel gives
        // 1x2=.
        Launch(SavedPrefs.Replace("CarNum=0", "CarNum=2"));
        Run("tap Learn", "wait 3.5");
        Assert.Equal("1x2=", Text("Expression"));
        Assert.True(Obj("Car3") && !Obj("Car1"));
    }

    [Fact]
    public void OutOfRangeSavedValuesComeBackAsDefaults()
    {
        // Each bad value falls back: C=2 and D=-1 give 0 while E=1 stays at index 4, Progress1 11
        // gives 0, Level1 0 gives 1, Level2 -3 gives 2, and SubLevel 0 gives 1.
        Launch("Level2ArrayC=2\nLevel2ArrayD=-1\nLevel2ArrayE=1\nProgress1=11\nLevel1=0\nLevel2=-3\nSubLevel=0\n");
        Assert.Equal(new[] { 0, 0, 0, 0, 1, 0, 0, 0, 0 }, GameManager.Level2Array);
        Assert.Equal(0, GameManager.Progress1);
        Assert.Equal(1, GameManager.Level1);
        Assert.Equal(2, GameManager.Level2);
        Assert.Equal(1, GameManager.SubLevel);
    }

    [Fact]
    public void ResetShowsOnceThereIsProgressAndRestoresTheDefaults()
    {
        Launch("Level1=3\nSubLevel=5\nLevel2=4\nBonusGameEn=1\nLevel2ArrayB=1\n");
        // Reset is absent on the first menu even with progress. It shows after a trip to Table and
        // back, acts at once on the tap, and reaches the prefs file within 0.1 seconds.
        Assert.Null(Obj("Reset"));
        Run("tap Table", "wait 1", "tap Back", "wait 1");
        Run("tap Reset");
        Assert.Equal((0, 1, 1, 2), (GameManager.BonusGameEn, GameManager.Level1, GameManager.SubLevel, GameManager.Level2));
        Assert.All(GameManager.Level2Array, v => Assert.Equal(0, v));
        Run("wait 0.1");
        Assert.Contains("Level1=1", SavedPrefs);
        Assert.Contains("Level2ArrayB=0", SavedPrefs);
        Assert.Contains("BonusGameEn=0", SavedPrefs);
    }

    [Fact]
    public void ReviewOpensTheStorePage()
    {
        Launch();
        Assert.Equal("Write review", Text("ReviewText"));
        Run("tap Review");
        Assert.Contains("[open] https://play.google.com/store/apps/details?id=", Log.ToString());
    }

    [Fact]
    public void LinksOpenAfterTheirDelayAndNotWhenReleasedElsewhere()
    {
        Launch();
        Run("press Facebook");
        Assert.True(Visible("FacebookPressed") && !Visible("Facebook"));
        // Release starts a delay: nothing opens by 0.3 seconds, the page opens by 0.5 seconds, and
        // the button shows unpressed again.
        Run("release Facebook", "wait 0.3");
        Assert.DoesNotContain("[open]", Log.ToString());
        Run("wait 0.2");
        Assert.Contains("[open] https://social.example/", Log.ToString());
        Assert.True(Visible("Facebook") && !Visible("FacebookPressed"));
        Run("tap GooglePlus", "wait 0.5", "tap VK", "wait 0.5");
        Assert.Contains("[open] https://plus.example/", Log.ToString());
        Assert.Contains("[open] http://community.example/", Log.ToString());

        // Pressing and then releasing at a point away from the button opens nothing, so the count
        // of opened pages stays at three.
        Run("press VK", "release 640 360", "wait 1");
        Assert.True(Visible("VK") && !Visible("VKPressed"));
        Assert.Equal(3, Log.ToString().Split("[open]").Length - 1);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        Launch();
        Run("tap Quit");
        Assert.True(Engine.QuitRequested);
        Assert.Contains("[quit]", Log.ToString());
    }

    [Fact]
    public void AdsStartAtLaunchShowOnLevelsAndFollowTheWayOut()
    {
        Launch("Level1=10\nSubLevel=10\n");
        Assert.Contains("WRITE_EXTERNAL_STORAGE permission granted", Log.ToString());
        Assert.Contains("ACCESS_COARSE_LOCATION permission granted", Log.ToString());
        Run("tap Learn", "wait 1");
        Assert.Contains("[ad] show bottom banner\nBanner opened", Log.ToString());
        Run("tap Back", "wait 1");
        // Leaving a level hides the banner and shows an interstitial. The second half checks that
        // finishing a level and tapping OK leaves the same way.
        string way = "[ad] hide banner\n[ad] show interstitial\nInterstitial opened\nInterstitial closed";
        Assert.Contains(way, Log.ToString());

        Log.GetStringBuilder().Clear();
        Run("tap Learn", "wait 3.5");
        Run("tap " + Card(100), "wait 0.1", "tap Arrow", "wait 9", "tap OK", "wait 0.5");
        Assert.Equal("MainMenu (active)", Screens);
        Assert.Contains(way, Log.ToString());
    }
}
