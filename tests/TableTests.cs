/*
 * UI tests that drive the game with scripted taps and waits after Launch, then check the active
 * screen, sprite names and which named objects are visible. One test pages through the table
 * sheets and back to the main menu; the other checks that the table title follows a language
 * toggle.
 */
using Xunit;

public class TableTests : GameTest
{
    [Fact]
    public void TableShowsTheChosenSheetOnBothPages()
    {
        Launch();
        Run("tap Table", "wait 1");
        Assert.Equal(Scenes.TableMenu + " (active)", Screens);
        Assert.Equal("Tab1x", SpriteOf("Table"));
        Assert.True(Visible("Tab1Pressed"));
        Run("tap Tab3", "wait 0.1");
        Assert.Equal("Tab3x", SpriteOf("Table"));
        Assert.True(Visible("Tab3Pressed") && !Visible("Tab1Pressed"));

        // On the second page the captions cover sheets 6 to 10, so Tab2 shows Tab7x.
        Run("tap Forward", "wait 1");
        Assert.Equal("6x_10x", SpriteOf("TabCaptions"));
        Assert.False(Visible("Forward"));
        Run("tap Tab2", "wait 0.1");
        Assert.Equal("Tab7x", SpriteOf("Table"));

        Run("tap Back", "wait 1");
        Assert.Equal("1x_5x", SpriteOf("TabCaptions"));
        // Going Back resets the sheet to Tab1x instead of the matching first-page tab.
        Assert.Equal("Tab1x", SpriteOf("Table"));
        Run("tap Back", "wait 1");
        Assert.Equal("MainMenu (active)", Screens);
    }

    [Fact]
    public void TableTitleFollowsTheLanguage()
    {
        Launch();
        // Language is tapped before opening Table, so the Russian title is expected.
        Run("tap Language", "tap Table", "wait 1");
        Assert.True(Visible("TitleRu"));
        Assert.False(Visible("TitleEn"));
    }
}
