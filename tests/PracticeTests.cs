/*
 * Drives Practice mode. A number picked in the number menu becomes Level2, and each question hides
 * a factor from that number's table, switching between the forms 3x_=12 and 12 / _=3. A round is
 * fourteen questions. Finishing a round sets that number's entry in Level2Array and marks the
 * number in the menu, and finishing when every other number is already done unlocks the prize
 * game.
 */
using System.Linq;
using Xunit;

public class PracticeTests : GameTest
{
    void OpenPractice(string prefs, int number)
    {
        Launch(prefs);
        Run("tap Practice", "wait 1", "tap Num" + number, "wait 0.1", "tap Forward", "wait 4");
    }

    // The missing factor of the question on screen.
    static int Factor()
    {
        string e = Text("Expression");
        int l = GameManager.Level2;
        return e.Contains(" / ") ? int.Parse(e.Substring(0, e.IndexOf(' '))) / l : int.Parse(e.Substring(e.IndexOf('=') + 1)) / l;
    }

    static void AnswerAll(int count)
    {
        for (int i = 0; i < count; i++) Run("tap " + Card(Factor()), "wait 0.1", "tap Arrow", "wait 0.5");
    }

    [Fact]
    public void NumberMenuMarksDoneNumbersAndStartsTheChosenOne()
    {
        // Level2ArrayA is the entry for number 2, since Mark2 shows and Mark3 does not. Later
        // asserts put number 3 at index 1, so number n sits at index n − 2.
        Launch("Level2ArrayA=1\n");
        Run("tap Practice", "wait 1");
        Assert.Equal("NumMenu (active)", Screens);
        Assert.NotNull(Obj("Mark2"));
        Assert.Null(Obj("Mark3"));
        Assert.False(Visible("Forward"));
        Run("tap Num5", "wait 0.1");
        Assert.True(Visible("Num5Pressed"));
        Assert.False(Visible("Num5"));
        Assert.Equal(5, GameManager.Level2);
        Assert.True(Visible("Forward"));
        Run("tap Forward", "wait 1");
        Assert.Equal("Level_2 (active)", Screens);
    }

    [Fact]
    public void PracticeAsksTheMissingFactorAndCountsEachTapOnce()
    {
        OpenPractice("", 3);
        Assert.Matches(@"^3x_=\d+$", Text("Expression"));
        var answers = Enumerable.Range(1, 4).Select(i => Text("AnswerText" + i)).ToList();
        Assert.Equal(4, answers.Distinct().Count());
        int factor = Factor();
        Assert.Contains(factor.ToString(), answers);

        Run("tap " + Card(factor, false), "wait 0.1");
        Assert.Equal("1", Text("Errors"));
        Run("tap " + Card(factor), "wait 0.1");
        Assert.Equal("1", Text("Right"));
        Assert.Equal("3x" + factor + "=" + 3 * factor, Text("Expression"));
        Assert.True(Visible("Arrow"));
        Run("tap Arrow", "wait 0.5");
        Assert.Matches(@"^\d+ / _=3$", Text("Expression"));
        Assert.True(Obj("Bar1") && !Obj("Bar2"));

        AnswerAll(13);
        Assert.Equal(1, GameManager.Level2Array[1]);
        Run("wait 4");
        Assert.Equal("NumMenu (active)", Screens);
        Assert.NotNull(Obj("Mark3"));
    }

    [Fact]
    public void CompletingTheLastNumberUnlocksThePrize()
    {
        // Entries A to H cover numbers 2 to 9, so finishing 10 completes them all. The prize
        // unlocks, and Level2 and every entry go back to their defaults.
        OpenPractice("Level2ArrayA=1\nLevel2ArrayB=1\nLevel2ArrayC=1\nLevel2ArrayD=1\nLevel2ArrayE=1\nLevel2ArrayF=1\nLevel2ArrayG=1\nLevel2ArrayH=1\n", 10);
        AnswerAll(14);
        Run("wait 4");
        Assert.Equal("Level_2 (active), LevelOkAdditive", Screens);
        Assert.Equal("Level №2 - Practic - was finished!", Text("FinishText1"));
        Assert.Equal("Congratulations, you're have bonus game!", Text("FinishText2"));
        Assert.NotNull(Obj("PrizePicture"));
        Assert.Equal(1, GameManager.BonusGameEn);
        Assert.Equal(2, GameManager.Level2);
        Assert.All(GameManager.Level2Array, v => Assert.Equal(0, v));
        Run("wait 5", "tap OK", "wait 0.5");
        Assert.Equal("MainMenu (active)", Screens);
        Assert.NotNull(Obj("PrizeBadge"));
    }

    [Fact]
    public void BackLeavesPracticeForTheNumberMenuAndThenTheMainMenu()
    {
        OpenPractice("", 4);
        Run("tap Back", "wait 1");
        Assert.Equal("NumMenu (active)", Screens);
        Run("tap Back", "wait 1");
        Assert.Equal("MainMenu (active)", Screens);
    }
}
