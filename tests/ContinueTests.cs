using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Leaving a game with the back button and continuing it from the menu (GoBack, MenuScript's
/// Continue, CardGen's continue path).
/// </summary>
public class ContinueTests
{
    static readonly string[] Suits = { "Spade", "Heart", "Club", "Diamond" };

    static IEnumerable<GameObject> Cards { get { return Engine.Objects.Where(g => g.GetComponent<CardProperty>() != null); } }

    static GameObject Stock { get { return Engine.Objects.First(g => g.name == "FaceDownDeck"); } }

    /// <summary>From the menu to a dealt game of the given variant (Game 1 draw one, 2 draw three, 3 draw two).</summary>
    static void NewGame(int game)
    {
        TestHost.Press("newGameStyle");
        TestHost.Press(game == 1 ? "deckOneStyle" : game == 2 ? "deckThreeStyle" : "deckTwoStyle");
        Engine.RunSeconds(1.5f);
        Assert.Equal("game", Application.loadedLevelName);
    }

    static bool Red(CardProperty c) { return c.toc == 'h' || c.toc == 'd'; }

    /// <summary>Drags a column's top card onto another column's top card one rank higher of the other colour.</summary>
    static void ColumnMove()
    {
        var tops = Cards.Where(g => g.tag == "IntTop").Select(g => g.GetComponent<CardProperty>()).ToList();
        var pair = tops.SelectMany(a => tops.Select(b => new { a, b })).First(p => p.a.no + 1 == p.b.no && Red(p.a) != Red(p.b));
        TestHost.DragTo(pair.a.gameObject, TestHost.ScreenOf(pair.b.gameObject));
        Assert.Equal(pair.b.currentColumn, pair.a.currentColumn);
    }

    /// <summary>Turns the stock until the waste's top card is an ace and clicks it onto its foundation.</summary>
    static void FoundationMove()
    {
        for (int i = 0; i < 24; i++)
        {
            TestHost.ClickOn(Stock);
            GameObject top = Cards.Where(g => g.tag == "FaceUpDeck" && g.collider.enabled).OrderBy(g => g.transform.position.y).LastOrDefault();
            if (top != null && top.GetComponent<CardProperty>().no == 1)
            {
                TestHost.ClickOn(top);
                Assert.Equal("Dest", top.tag);
                return;
            }
        }
        Assert.Fail("no ace turned up");
    }

    /// <summary>Everything a player sees of the table: each card's place, tag and clickability.</summary>
    static string Table()
    {
        return string.Join("\n", Cards.OrderBy(g => g.name).Select(g =>
        {
            CardProperty cp = g.GetComponent<CardProperty>();
            Vector3 p = g.transform.position;
            return g.name + " " + g.tag + " " + p.x + " " + p.y + " " + p.z + " " + g.collider.enabled + " " + cp.currentColumn + " " + cp.currentRow;
        }));
    }

    static readonly string[] DigitNames = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine" };

    /// <summary>The game's time and score, and the digits the overlay drew for them last frame.</summary>
    static string TimeAndScore(int game)
    {
        GameObject p = TestHost.Card("PlayerObj");
        string values = game == 1 ? p.GetComponent<ScoreDisplay>().curGameTime + " " + p.GetComponent<GameHandler>().score
            : game == 2 ? p.GetComponent<ScoreDisplayDT>().curGameTime + " " + p.GetComponent<DrawThree>().score
            : p.GetComponent<ScoreDisplayD>().curGameTime + " " + p.GetComponent<DrawTwo>().score;
        return values + "\n" + string.Join("\n", Engine.Drawn.Where(d => d.Kind == "texture" && DigitNames.Contains(d.Name)));
    }

    static void RoundTrip(int seed, int game)
    {
        TestHost.ToMenu(seed);
        NewGame(game);
        List<string> dealt = Cards.Where(g => g.tag == "FaceDown").OrderByDescending(g => g.transform.position.y).Select(g => g.name).ToList();
        FoundationMove();
        ColumnMove();
        Engine.RunSeconds(2);
        string table = Table();
        string hud = TimeAndScore(game);
        Assert.True(hud.Split('\n')[0].Split(' ').All(v => int.Parse(v) > 0), "no time or score to keep: " + hud);

        TestHost.Press("backStyle");
        Engine.RunSeconds(0.5f);
        Assert.Equal("menu", Application.loadedLevelName);
        TestHost.Press("continueStyle");
        Engine.RunSeconds(1.5f);

        Assert.Equal("game", Application.loadedLevelName);
        Assert.Equal(table, Table());
        Assert.Equal(hud, TimeAndScore(game));
        int waste = Cards.Count(g => g.tag == "FaceUpDeck");
        TestHost.ClickOn(Stock);
        Assert.True(Cards.Count(g => g.tag == "FaceUpDeck") > waste, "the stock does not turn after Continue");
        while (Cards.Any(g => g.tag == "FaceDown")) TestHost.ClickOn(Stock);
        TestHost.ClickOn(Stock);
        // Turned back, the stock lies in the order it was dealt.
        Assert.Equal(dealt.Where(n => TestHost.Card(n).tag == "FaceDown"), Cards.Where(g => g.tag == "FaceDown").OrderByDescending(g => g.transform.position.y).Select(g => g.name));
        TestHost.NoErrors();
    }

    [Fact]
    public void DrawOneGameLeftAndContinuedLiesAsItWas() { RoundTrip(7, 1); }

    [Fact]
    public void DrawThreeGameLeftAndContinuedLiesAsItWas() { RoundTrip(7, 2); }

    [Fact]
    public void DrawTwoGameLeftAndContinuedLiesAsItWas() { RoundTrip(7, 3); }

    [Fact]
    public void NewGameAfterASaveDealsFreshAndCountsTheLeftGameOnce()
    {
        TestHost.ToMenu(7);
        NewGame(2);
        FoundationMove();
        TestHost.Press("backStyle");
        Engine.RunSeconds(0.5f);
        TestHost.Press("continueStyle");
        Engine.RunSeconds(1.5f);
        TestHost.Press("backStyle");
        Engine.RunSeconds(0.5f);

        NewGame(2);
        Assert.Equal(0, PlayerPrefs.GetInt("Continue"));
        Assert.Equal(1, PlayerPrefs.GetInt("OverallPlayed"));
        Assert.Equal(21, Cards.Count(g => g.tag == "Positioned"));
        Assert.Equal(7, Cards.Count(g => g.tag == "IntTop"));
        Assert.Equal(24, Cards.Count(g => g.tag == "FaceDown"));
        TestHost.NoErrors();
    }

    /// <summary>
    /// A save as GoBack writes it, with no stock or waste: the first cards of each suit (s, h, c, d)
    /// on its own pile, the given columns (bottom to top, only the top card face up) on the table.
    /// </summary>
    static void SaveTable(int game, int[] onPiles, params string[][] columns)
    {
        float[] x = { -2.9f, -2.08f, -1.24f, -0.39f, 0.44f, 1.29f, 2.13f };
        for (int s = 0; s < 4; s++)
        {
            for (int n = 1; n <= onPiles[s]; n++)
                SaveCard("shcd"[s].ToString() + n, new Vector3(x[3 + s], 0.01f * n, 3.19f), 10 + s, n - 1, "Dest");
            PlayerPrefs.SetInt(Suits[s] + "Cards", onPiles[s]);
            PlayerPrefs.SetFloat(Suits[s] + "PosX", x[3 + s]);
            PlayerPrefs.SetFloat(Suits[s] + "PosY", 0.01f * onPiles[s]);
            PlayerPrefs.SetFloat(Suits[s] + "PosZ", 3.19f);
        }
        for (int c = 0; c < columns.Length; c++)
        {
            for (int r = 0; r < columns[c].Length; r++)
                SaveCard(columns[c][r], new Vector3(x[c], 0.01f * (r + 1), 2.09f * (1 - 0.05f * r)), c + 1, r, r + 1 == columns[c].Length ? "IntTop" : "Positioned");
            PlayerPrefs.SetInt("i" + (c + 1) + "Top", columns[c].Length);
        }
        PlayerPrefs.SetString("LastCardD3", "NULL");
        PlayerPrefs.SetString("LastCardD3P", "NULL");
        PlayerPrefs.SetString("LastCardD2", "NULL");
        PlayerPrefs.SetFloat("Time", 500);
        PlayerPrefs.SetInt("LastGame", game);
        PlayerPrefs.SetInt("Game", game);
        PlayerPrefs.SetInt("Continue", 1);
        PlayerPrefs.SetInt("PlayerHitMenu", 1);
    }

    static void SaveCard(string card, Vector3 at, int column, int row, string tag)
    {
        PlayerPrefs.SetFloat(card + "CurPosX", at.x);
        PlayerPrefs.SetFloat(card + "CurPosY", at.y);
        PlayerPrefs.SetFloat(card + "CurPosZ", at.z);
        PlayerPrefs.SetInt(card + "CurRow", row);
        PlayerPrefs.SetInt(card + "CurColumn", column);
        PlayerPrefs.SetString(card + "CurTag", tag);
    }

    /// <summary>From a new run with the save to the game it continues.</summary>
    static void ContinueSaved(int game, int[] onPiles, params string[][] columns)
    {
        TestHost.Start(7);
        SaveTable(game, onPiles, columns);
        Engine.RunSeconds(4.2f);
        TestHost.Press("continueStyle");
        Engine.RunSeconds(1.5f);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void AContinuedGameWonCountsOnceAndItsNewGameDealsFresh(int game)
    {
        // Every card on its pile but the king of diamonds, alone in the first column.
        ContinueSaved(game, new[] { 13, 13, 13, 12 }, new[] { "d13" });
        TestHost.ClickOn(TestHost.Card("d13"));
        Engine.RunSeconds(1);
        Assert.NotNull(TestHost.Drawn("youWin"));
        Assert.Equal(1, PlayerPrefs.GetInt("OverallPlayed"));
        // The 500 seconds saved with the game count.
        Assert.InRange(PlayerPrefs.GetInt("GameBestTime"), 499, 501);

        GuiDraw newGame = Engine.Drawn.Last(d => d.Name == "newGameStyle" && d.Rect.width > 0);
        Program.Click(newGame.Rect.x + newGame.Rect.width / 2, newGame.Rect.y + newGame.Rect.height / 2);
        Engine.RunSeconds(1.5f);
        Assert.Equal(0, PlayerPrefs.GetInt("Continue"));
        Assert.Equal(0, Cards.Count(g => g.tag == "Dest"));
        Assert.Equal(24, Cards.Count(g => g.tag == "FaceDown"));
        TestHost.NoErrors();

        // The next run's New Game from the menu does not count the won game a second time.
        Program.Start(7);
        Engine.RunSeconds(4.2f);
        NewGame(game);
        Assert.Equal(1, PlayerPrefs.GetInt("OverallPlayed"));
    }

    [Fact]
    public void BackFromALostContinuedGameSavesNothingAndCountsItOnce()
    {
        // Black tops only, with the cards that could go on them or to the piles buried.
        ContinueSaved(1, new[] { 8, 8, 9, 8 },
            new[] { "h9", "h10", "s13" }, new[] { "h11", "h12", "s12" }, new[] { "h13", "d9", "s11" }, new[] { "d10", "d11", "s10" },
            new[] { "d12", "d13", "c13" }, new[] { "s9", "c12" }, new[] { "c10", "c11" });
        Engine.RunSeconds(11);
        Assert.NotNull(TestHost.Drawn("youLose"));
        Assert.Equal(1, PlayerPrefs.GetInt("OverallPlayed"));

        TestHost.Press("backStyle");
        Engine.RunSeconds(0.5f);
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.NotNull(TestHost.Drawn("continueDisabledStyle"));
        NewGame(1);
        Assert.Equal(1, PlayerPrefs.GetInt("OverallPlayed"));
        TestHost.NoErrors();
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void AStuckGameIsLostAlsoWithOneSuitComplete(int game)
    {
        // All spades on their pile; black tops only, with the cards that could go on them or to the piles buried.
        ContinueSaved(game, new[] { 13, 8, 9, 8 },
            new[] { "c13" }, new[] { "h9", "h10", "h11", "h12", "h13", "c12" }, new[] { "d9", "d10", "d11", "d12", "d13", "c10", "c11" });
        Engine.RunSeconds(11);
        Assert.NotNull(TestHost.Drawn("youLose"));
        TestHost.NoErrors();
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    public void UndoingTheTurnBackOfAOneCardWasteGivesTheCardBack(int game)
    {
        TestHost.Start(7);
        SaveTable(game, new[] { 13, 13, 13, 11 }, new[] { "d13" });
        // The queen of diamonds alone in the stock.
        SaveCard("d12", new Vector3(-2.9f, 0.01f, 3.19f), 8, 0, "FaceDown");
        PlayerPrefs.SetInt("Fdd", 1);
        PlayerPrefs.SetFloat("FDDArray0X", -2.9f);
        PlayerPrefs.SetFloat("FDDArray0Y", 0.01f);
        PlayerPrefs.SetFloat("FDDArray0Z", 3.19f);
        Engine.RunSeconds(4.2f);
        TestHost.Press("continueStyle");
        Engine.RunSeconds(1.5f);
        TestHost.ClickOn(Stock);
        string drawn = Table();
        TestHost.ClickOn(Stock);
        Assert.Equal("FaceDown", TestHost.Card("d12").tag);
        TestHost.Press(game == 2 ? "myStyle" : "undoStyle");
        Assert.Equal(drawn, Table());
        TestHost.NoErrors();
    }

    [Fact]
    public void ContinueIsDisabledWithoutASave()
    {
        TestHost.ToMenu(7);
        Assert.Null(TestHost.Drawn("continueStyle"));
        TestHost.Press("continueDisabledStyle");
        Engine.RunSeconds(1);
        Assert.Equal("menu", Application.loadedLevelName);
        TestHost.NoErrors();
    }
}
