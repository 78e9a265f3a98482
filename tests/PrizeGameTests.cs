/*
 * Plays the prize game, which opens only with BonusGameEn=1. The beetle walks right over mushrooms
 * and is sent back near the spider, turns, jumps, falls into the drop on the left, and leaves by
 * Escape or Back.
 */
using UnityEngine;
using UnityStandardAssets._2D;
using Xunit;

public class PrizeGameTests : GameTest
{
    GameObject beetle;

    void OpenPrize()
    {
        Launch("BonusGameEn=1\n");
        Run("tap Prize", "wait 1");
        beetle = Obj("Beetle");
    }

    float X => beetle.transform.position.x;

    [Fact]
    public void PrizeOpensTheGameAndStopsTheMusic()
    {
        OpenPrize();
        Assert.Equal("Level_3 (active)", Screens);
        Assert.False(Obj("Music").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void BeetleWalksTurnsJumpsEatsMushroomsAndMeetsTheSpider()
    {
        OpenPrize();
        Run("wait 0.5", "move 1", "wait 0.3");
        Assert.True(X > 2.5f && X < 4);
        Assert.Null(Obj("Mushroom1"));
        Assert.Null(Obj("Mushroom2"));
        Assert.NotNull(Obj("Mushroom3"));
        Assert.Equal("Счет: 2", GUI.BoxOf(beetle));
        Assert.True(Obj("Main Camera").transform.position.x > 1);

        bool sentBack = false;
        // Samples every 0.02 seconds for up to 0.8 seconds, looking for one step in which x jumps
        // from beyond 7 to below 1.
        for (int i = 0; i < 40 && !sentBack; i++)
        {
            float before = X;
            Run("wait 0.02");
            sentBack = before > 7 && X < 1;
        }
        Assert.True(sentBack);

        Run("move -1", "wait 0.1");
        Assert.Equal(-1, beetle.transform.localScale.x);
        Assert.False(beetle.GetComponent<PlatformerCharacter2D>().facingRight);

        var body = beetle.GetComponent<Rigidbody2D>();
        Run("move 0", "wait 0.1", "jump", "wait 0.1");
        Assert.True(beetle.transform.position.y > 0.2f);
        // A second jump in mid-air adds no lift: 0.04 seconds later the upward velocity is below
        // what it was.
        float rising = body.velocity.y;
        Run("jump", "wait 0.04");
        Assert.True(body.velocity.y < rising);
    }

    [Fact]
    public void FallingIntoTheDropEndsTheGame()
    {
        OpenPrize();
        // Walking left for 2.5 seconds ends in the drop, after which the finish panel is the only
        // scene left.
        Run("move -1", "wait 2.5");
        Assert.Equal("LevelOkAdditive (active)", Screens);
        Assert.Equal("Game Over: bonus game may be restarted!", Text("FinishText1"));
        Assert.NotNull(Obj("PrizePicture"));
        Run("wait 5", "tap OK", "wait 0.5");
        Assert.Equal("MainMenu (active)", Screens);
    }

    [Fact]
    public void EscapeOrBackLeavesForTheMenu()
    {
        OpenPrize();
        Run("key Escape");
        Assert.Equal("MainMenu (active)", Screens);
        Run("tap Prize", "wait 1", "tap Back");
        Assert.Equal("MainMenu (active)", Screens);
    }
}
