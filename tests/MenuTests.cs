/*
 * Checks the start screen's two-second hand-over to the main menu, the help panel that opens over
 * the menu and blocks it, and the message shown while the prize is locked.
 */
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LaunchOpensTheMainMenuAfterTwoSeconds()
    {
        Launch(toMenu: false);
        // At 1.9 seconds the start screen still shows; by 2.1 seconds it has given way and its
        // object is gone.
        Run("wait 1.9");
        Assert.Equal("StartScene (active)", Screens);
        Run("wait 0.2");
        Assert.Equal("MainMenu (active)", Screens);
        Assert.Null(Obj("StartScene"));
    }

    [Fact]
    public void HelpOpensOverTheMenuAndBlocksItUntilClosed()
    {
        Launch();
        Run("tap Info", "wait 0.5");
        Assert.Equal("MainMenu (active), GameInfoAdditive", Screens);
        Assert.Equal("<Learn> - teach table from 1x to 10x. ", Text("Help1"));
        Assert.Equal("To get the Prize, fully pass level <Practice>. Good luck!", Text("Help4"));
        Run("tap Learn", "wait 1");
        Assert.Equal("MainMenu (active), GameInfoAdditive", Screens);
        // Closing the help takes between 0.1 and 0.4 seconds, and only after that does Learn
        // respond.
        Run("tap OK", "wait 0.1");
        Assert.Equal("MainMenu (active), GameInfoAdditive", Screens);
        Run("wait 0.3");
        Assert.Equal("MainMenu (active)", Screens);
        Run("tap Learn", "wait 1");
        Assert.Contains("Level_1 (active)", Screens);
    }

    [Fact]
    public void PrizeWhileLockedTellsWhatToDoAndCloses()
    {
        Launch();
        Run("tap Prize", "wait 1");
        Assert.Equal("For Prise game you have to fully complete the level -Practice-!", Text("PrizeBlockedText"));
        Run("tap OK", "wait 0.5");
        Assert.Equal("MainMenu (active)", Screens);
    }
}
