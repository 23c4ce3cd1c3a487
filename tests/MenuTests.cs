using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The logo, the menu screens and the deal, through the scenes the start program registers.</summary>
public class MenuTests
{
    [Fact]
    public void LogoShowsThenMenuAfterFourSeconds()
    {
        // The logo holds for just under 4 seconds: still up at 3.8 s, the menu shown by 4.2 s.
        TestHost.Start();
        Assert.Equal("logo", Application.loadedLevelName);
        Assert.NotNull(TestHost.Drawn("logo1"));
        Engine.RunSeconds(3.8f);
        Assert.Equal("logo", Application.loadedLevelName);
        Engine.RunSeconds(0.4f);
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.NotNull(TestHost.Drawn("newGameStyle"));
        TestHost.NoErrors();
    }

    [Fact]
    public void OptionsMusicKnobMutesAndMovesThenPagesAndBack()
    {
        TestHost.ToMenu();
        TestHost.Press("optionsStyle");
        Assert.NotNull(TestHost.Drawn("Main Screen/Option Screen/optionscreen"));
        AudioSource music = GameObject.Find("AudioManager").audio;
        // The knob's x while the music is on.
        float knobOn = TestHost.Drawn("levelStyle_music").Rect.x;

        TestHost.Press("levelStyle_music");
        Assert.True(music.mute);
        Assert.True(TestHost.Drawn("levelStyle_music").Rect.x < knobOn);
        TestHost.Press("levelStyle_music");
        Assert.False(music.mute);
        Assert.Equal(knobOn, TestHost.Drawn("levelStyle_music").Rect.x);

        TestHost.Press("howToPlayStyle");
        Assert.NotNull(TestHost.Drawn("Howtoplay/Help_refs"));
        TestHost.Press("backStyle");
        Assert.NotNull(TestHost.Drawn("newGameStyle"));
        TestHost.Press("optionsStyle");
        TestHost.Press("creditsStyle");
        Assert.NotNull(TestHost.Drawn("Howtoplay/About us"));
        TestHost.Press("backStyle");
        TestHost.Press("optionsStyle");
        TestHost.Press("backStyle");
        Assert.NotNull(TestHost.Drawn("newGameStyle"));
        TestHost.NoErrors();
    }

    [Theory]
    [InlineData("Style_card1")]
    [InlineData("Style_card2")]
    [InlineData("Style_card3")]
    [InlineData("Style_card4")]
    [InlineData("Style_card5")]
    [InlineData("Style_card6")]
    [InlineData("Style_bg1")]
    [InlineData("Style_bg2")]
    [InlineData("Style_bg3")]
    [InlineData("Style_frame1")]
    [InlineData("Style_frame2")]
    public void CustomizeButtonStartsAGame(string button)
    {
        TestHost.ToMenu();
        // The customize screen replaces the menu buttons.
        TestHost.Press("cutomizedStyle");
        Assert.Null(TestHost.Drawn("newGameStyle"));
        TestHost.Press(button);
        Engine.RunSeconds(1.5f);
        Assert.Equal("game", Application.loadedLevelName);
        Assert.Equal(7, GameObject.FindGameObjectsWithTag("IntTop").Length);
        TestHost.NoErrors();
    }

    [Fact]
    public void ExitEndsTheProgram()
    {
        TestHost.ToMenu();
        TestHost.Press("exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void NewGameDealsSevenColumnsAndTheStock()
    {
        TestHost.ToMenu();
        TestHost.Press("newGameStyle");
        TestHost.Press("deckThreeStyle");
        Engine.RunSeconds(1.5f);
        // The game scene is level 1.
        Assert.Equal(1, Application.loadedLevel);

        CardGen cg = GameObject.Find("CardGenObj").GetComponent<CardGen>();
        GameObject[] tops = GameObject.FindGameObjectsWithTag("IntTop");
        GameObject[] down = GameObject.FindGameObjectsWithTag("Positioned");
        GameObject[] stock = GameObject.FindGameObjectsWithTag("FaceDown");
        Assert.Equal(7, tops.Length);
        Assert.Equal(21, down.Length);
        Assert.Equal(24, stock.Length);
        // 7 + 21 + 24 = 52 cards, no name twice.
        Assert.Equal(52, tops.Concat(down).Concat(stock).Select(g => g.name).Distinct().Count());

        // Column n holds n cards; its top card is the one face up, above the rest.
        float[] columnX = new[] { cg.i1, cg.i2, cg.i3, cg.i4, cg.i5, cg.i6, cg.i7 }.Select(i => i.transform.position.x).ToArray();
        for (int n = 0; n < 7; n++)
        {
            // Column cards share the anchor's x within 0.01 world units.
            var column = tops.Concat(down).Where(g => Mathf.Abs(g.transform.position.x - columnX[n]) < 0.01f).ToList();
            Assert.Equal(n + 1, column.Count);
            GameObject top = column.OrderBy(g => g.transform.position.y).Last();
            Assert.Equal("IntTop", top.tag);
            Assert.True(top.collider.enabled);
        }
        // Every stock card lies at the deck's x.
        Assert.All(stock, g => Assert.Equal(cg.FaceDownDeck.transform.position.x, g.transform.position.x));
        TestHost.NoErrors();
    }
}
