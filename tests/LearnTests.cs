/*
 * Drives Learn mode, whose question is Level1 times SubLevel. Each test seeds these in the prefs,
 * taps answer cards and the arrow, and checks the counters and card frames, the move to the next
 * level with a new car, the finish panel after level ten, and the Back button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LearnTests : GameTest
{
    /// <summary>
    /// Waits 3.5 seconds after the tap so the level is open and ready before the test reads it.
    /// </summary>
    void OpenLearn(string prefs)
    {
        Launch(prefs);
        Run("tap Learn", "wait 3.5");
    }

    [Fact]
    public void LearnAsksTheTableAndJudgesTheAnswers()
    {
        // Level1=3 and SubLevel=4 make the question 3x4=, so 12 must be among the four distinct
        // answers.
        OpenLearn("Level1=3\nSubLevel=4\n");
        Assert.Equal("Level_1 (active)", Screens);
        Assert.Equal(("0", "0"), (Text("Right"), Text("Errors")));
        Assert.Equal("3x4=", Text("Expression"));
        var answers = Enumerable.Range(1, 4).Select(i => Text("AnswerText" + i)).ToList();
        Assert.Equal(4, answers.Distinct().Count());
        Assert.Contains("12", answers);

        string wrong = Card(12, false);
        Run("tap " + wrong, "wait 0.1");
        Assert.Equal("frame_no", SpriteOf(wrong.Replace("Answer", "Card")));
        Assert.Equal("1", Text("Errors"));
        Assert.Equal("0", Text("Right"));
        Assert.False(Visible("Arrow"));

        string right = Card(12);
        Run("tap " + right, "wait 0.1");
        Assert.Equal("frame_yes", SpriteOf(right.Replace("Answer", "Card")));
        Assert.Equal("1", Text("Right"));
        Assert.Equal("1", Text("Errors"));
        Assert.Equal("3x4=12", Text("Expression"));
        Assert.True(Obj("Ok").GetComponent<Animation>().isPlaying);
        Assert.True(Visible("Arrow"));

        Run("tap Arrow", "wait 0.5");
        Assert.Equal("3x5=", Text("Expression"));
        Assert.Null(Obj("Ok"));
    }

    [Fact]
    public void AfterTheTenthQuestionTheNextCarBringsTheNextLevel()
    {
        // SubLevel=10 makes this the last question of table 3 (3x10=30). Answering it raises
        // Level1 to 4 and fills the progress bar up to Bar3.
        OpenLearn("Level1=3\nSubLevel=10\n");
        Run("tap " + Card(30), "wait 0.1", "tap Arrow", "wait 0.5");
        Assert.Equal(4, GameManager.Level1);
        Assert.Equal(3, GameManager.Progress1);
        Assert.True(Obj("Bar3") && !Obj("Bar4"));
        Assert.Null(Obj("Stone"));
        Run("wait 1.5");
        // After the tenth answer the car drives off past x 640 within 1.5 seconds, and 4 seconds
        // later Car2 has replaced Car1 with the question 4x1=.
        Assert.True(Obj("CarBody").transform.position.x > 640);
        Run("wait 4");
        Assert.True(Obj("Car2") && !Obj("Car1"));
        Assert.Equal("4x1=", Text("Expression"));
    }

    [Fact]
    public void FinishingLevelTenOpensTheFinishPanel()
    {
        // 10x10=100 ends the last table: the finish panel opens over Level_1 with no prize
        // picture, and Level1 and SubLevel go back to 1.
        OpenLearn("Level1=10\nSubLevel=10\n");
        Run("tap " + Card(100), "wait 0.1", "tap Arrow", "wait 4");
        Assert.Equal("Level_1 (active), LevelOkAdditive", Screens);
        Assert.Equal("Level №1 - Learn - was finished!", Text("FinishText1"));
        Assert.Null(Obj("PrizePicture"));
        Assert.Equal(1, GameManager.Level1);
        Assert.Equal(1, GameManager.SubLevel);
    }

    [Fact]
    public void FinishPanelIgnoresTapsForFiveSecondsThenOpensTheMenu()
    {
        OpenLearn("Level1=10\nSubLevel=10\n");
        Run("tap " + Card(100), "wait 0.1", "tap Arrow", "wait 4", "tap OK", "wait 1");
        Assert.Equal("Level_1 (active), LevelOkAdditive", Screens);
        Run("wait 4", "tap OK", "wait 0.5");
        Assert.Equal("MainMenu (active)", Screens);

        // Relaunching from the saved prefs shows all ten bars, so finishing keeps the progress.
        Launch(SavedPrefs);
        Run("tap Learn", "wait 1");
        Assert.True(Obj("Bar10"));
    }

    [Fact]
    public void BackLeavesLearnForTheMenu()
    {
        OpenLearn("");
        Run("tap Back", "wait 0.3");
        Assert.Equal("Level_1 (active)", Screens);
        Run("wait 0.3");
        Assert.Equal("MainMenu (active)", Screens);
    }
}
