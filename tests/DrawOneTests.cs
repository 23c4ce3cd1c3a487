using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Issue 4: the deck choice, the draw-one game and AutoMove.</summary>
public class DrawOneTests
{
    static GameObject Player { get { return GameObject.Find("PlayerObj"); } }

    /// <summary>From a new run through New Game and the deck button of this style to the dealt table.</summary>
    static void NewGame(string deck, int seed = 1, params (string key, int value)[] prefs)
    {
        TestHost.ToMenu(seed, prefs);
        TestHost.Press("newGameStyle");
        Engine.RunSeconds(0.5f);
        Assert.Equal("menu", Application.loadedLevelName);
        TestHost.Press(deck);
        Engine.RunSeconds(1.5f);
        Assert.Equal("game", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("deckOneStyle", 1)]
    [InlineData("deckTwoStyle", 3)]
    [InlineData("deckThreeStyle", 2)]
    public void EachDeckButtonStartsItsOwnGame(string deck, int game)
    {
        NewGame(deck);
        Assert.Equal(game, PlayerPrefs.GetInt("Game"));
        Assert.Equal(game == 1, Player.GetComponent<GameHandler>().enabled);
        Assert.Equal(game == 2, Player.GetComponent<DrawThree>().enabled);
        Assert.Equal(game == 3, Player.GetComponent<DrawTwo>().enabled);
        TestHost.NoErrors();
    }

    [Fact]
    public void NewGameWaitsForADeck()
    {
        TestHost.ToMenu();
        TestHost.Press("newGameStyle");
        Engine.RunSeconds(3f);
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.NotNull(TestHost.Drawn("deckOneStyle"));
        TestHost.NoErrors();
    }
}
