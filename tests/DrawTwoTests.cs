using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The draw-two game (DrawTwo and the D scripts), played with the mouse through the real scenes. A plain
/// player reads the table (tags, CardProperty, places) to find the moves that the tests make.
/// </summary>
public class DrawTwoTests
{
    /// <summary>From a new run through the menu's New Game and its draw-two deck into a dealt table.</summary>
    static void NewGame(int seed = 1, params (string key, int value)[] prefs)
    {
        TestHost.ToMenu(seed, prefs);
        TestHost.Press("newGameStyle");
        TestHost.Press("deckTwoStyle");
        Engine.RunSeconds(1.5f);
        Assert.True(Hub.enabled);
    }

    static DrawTwo Hub { get { return GameObject.Find("PlayerObj").GetComponent<DrawTwo>(); } }
    static ScoreDisplayD Hud { get { return GameObject.Find("PlayerObj").GetComponent<ScoreDisplayD>(); } }
    static CardGen Gen { get { return GameObject.Find("CardGenObj").GetComponent<CardGen>(); } }
    static CardProperty P(GameObject g) { return g.GetComponent<CardProperty>(); }
    static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
    static bool Red(GameObject g) { return P(g).toc == 'h' || P(g).toc == 'd'; }
    static GameObject Anchor(int c) { CardGen g = Gen; return new[] { g.i1, g.i2, g.i3, g.i4, g.i5, g.i6, g.i7 }[c]; }

    /// <summary>The cards of a column (0..6), bottom first, read off their places on the table.</summary>
    static List<GameObject> Column(int c)
    {
        float x = Anchor(c).transform.position.x;
        return Tagged("IntTop").Concat(Tagged("FaceUp")).Concat(Tagged("Positioned"))
            .Where(g => Mathf.Abs(g.transform.position.x - x) < 0.05f).OrderBy(g => g.transform.position.y).ToList();
    }

    static int ColumnOf(GameObject g) { return Enumerable.Range(0, 7).FirstOrDefault(c => Column(c).Contains(g), -1); }
    static GameObject Top(int c) { return Column(c).LastOrDefault(); }
    static GameObject WasteTop { get { return Tagged("FaceUpDeck").OrderBy(g => g.transform.position.y).LastOrDefault(); } }
    static int OnFoundation(char suit) { return Tagged("Dest").Count(g => P(g).toc == suit); }
    static bool Fits(GameObject card, GameObject on) { return on == null ? P(card).no == 13 : P(on).no == P(card).no + 1 && Red(on) != Red(card); }

    /// <summary>A card is pressed on its uncovered top strip when another card lies over it.</summary>
    static Vector2 Grip(GameObject card) { return TestHost.ScreenOf(card.transform.position + new Vector3(0, 0, card.tag == "FaceUp" ? 0.4f : 0)); }
    static void Drag(GameObject card, Vector2 to) { Vector2 p = Grip(card); Program.Drag(p.x, p.y, to.x, to.y); }
    /// <summary>The whole screen as the game draws it: where its frame lies.</summary>
    static Rect WholeScreen() { return TestHost.Drawn("iPadInGameFrame/CTL_Ingameframe_Ipad").Rect; }
    static Vector2 DropOn(int c) { return TestHost.ScreenOf(Column(c).Count == 0 ? Anchor(c) : Top(c)); }

    class Move { public string Kind; public GameObject Card; public int To = -1; }

    /// <summary>
    /// The plain player's next move: a card to its foundation, a whole face-up run (or a king's) that uncovers a
    /// card, the waste card to a column, else the stock ("found", "column", "run", "king", "waste", "stock").
    /// </summary>
    static Move Next()
    {
        var tops = Enumerable.Range(0, 7).Select(Top).Where(g => g != null).ToList();
        if (WasteTop != null) tops.Add(WasteTop);
        GameObject up = tops.FirstOrDefault(g => P(g).no == OnFoundation(P(g).toc) + 1);
        if (up != null) return new Move { Kind = "found", Card = up };
        for (int from = 0; from < 7; from++)
        {
            List<GameObject> c = Column(from);
            int first = c.FindIndex(g => g.tag != "Positioned");
            if (first < 0 || (first == 0 && P(c[0]).no == 13)) continue;
            string kind = P(c[first]).no == 13 ? "king" : c[first].tag == "FaceUp" ? "run" : "column";
            for (int to = 0; to < 7; to++)
                if (to != from && Fits(c[first], Top(to))) return new Move { Kind = kind, Card = c[first], To = to };
        }
        for (int to = 0; to < 7 && WasteTop != null; to++)
            if (Fits(WasteTop, Top(to))) return new Move { Kind = "waste", Card = WasteTop, To = to };
        return new Move { Kind = "stock", Card = Tagged("FaceDown").FirstOrDefault() ?? Gen.FaceDownDeck };
    }

    static void Do(Move m)
    {
        if (m.To < 0) TestHost.ClickOn(m.Card);
        else Drag(m.Card, DropOn(m.To));
    }

    /// <summary>Plays until the next move is one that `stop` takes (returned, not made) or the game ends (null).</summary>
    static Move PlayUntil(Func<Move, bool> stop, int maxMoves = 300)
    {
        int redeals = 0;
        for (int n = 0; n < maxMoves && !Hub.gameOver; n++)
        {
            Move m = Next();
            if (stop(m)) return m;
            if (m.Kind != "stock") redeals = 0;
            else if (m.Card == Gen.FaceDownDeck && ++redeals > 2) break;
            Do(m);
        }
        return null;
    }

    /// <summary>Deals seeded games, one after another, until `until` (which plays the game) holds.</summary>
    static bool Deal(Func<bool> until, params (string key, int value)[] prefs)
    {
        for (int seed = 1; seed <= 40; seed++)
        {
            NewGame(seed, prefs);
            if (until()) return true;
        }
        return false;
    }

    /// <summary>A game played up to a move that `stop` takes.</summary>
    static Move Find(Func<Move, bool> stop, params (string key, int value)[] prefs)
    {
        Move m = null;
        Assert.True(Deal(() => (m = PlayUntil(stop)) != null, prefs));
        return m;
    }

    [Fact]
    public void StockTurnsTwoCardsAClickAndTheEmptyStockTurnsTheWasteBack()
    {
        NewGame();
        Assert.Equal(1, PlayerPrefs.GetInt("DeckTwoPlayed"));
        for (int click = 1; click <= 12; click++)
        {
            TestHost.ClickOn(Tagged("FaceDown").First());
            Assert.Equal(24 - 2 * click, Tagged("FaceDown").Length);
            Assert.Equal(2 * click, Tagged("FaceUpDeck").Length);
            // Only the later of the two, fanned out beside the other, can be taken.
            GameObject[] turned = Tagged("FaceUpDeck").OrderByDescending(g => g.transform.position.y).Take(2).ToArray();
            Assert.True(turned[0].collider.enabled && !turned[1].collider.enabled);
            Assert.True(turned[0].transform.position.x > turned[1].transform.position.x + 0.1f);
        }
        Assert.True(Gen.FaceDownDeck.collider.enabled);
        TestHost.ClickOn(Gen.FaceDownDeck);
        Assert.Equal(24, Tagged("FaceDown").Length);
        Assert.Empty(Tagged("FaceUpDeck"));
        TestHost.ClickOn(Tagged("FaceDown").First());
        Assert.Equal(2, Tagged("FaceUpDeck").Length);
        TestHost.NoErrors();
    }

    [Theory]
    [InlineData("column")]
    [InlineData("run")]
    [InlineData("king")]
    [InlineData("waste")]
    public void MoveOntoAColumnTurnsUpTheCardBeneath(string kind)
    {
        // A waste card is taken where its row in the column will be above its row in the waste.
        Move m = Find(x => x.Kind == kind && (kind != "waste" || Column(x.To).Count > P(x.Card).currentRow));
        int from = ColumnOf(m.Card);
        List<GameObject> moving = from < 0 ? new List<GameObject> { m.Card } : Column(from).SkipWhile(g => g != m.Card).ToList();
        GameObject beneath = from < 0 ? null : Column(from).TakeWhile(g => g != m.Card).LastOrDefault();
        int before = Column(m.To).Count, score = Hub.score;

        Do(m);
        Assert.Equal(Column(m.To).Skip(before), moving);
        Assert.Equal("IntTop", moving.Last().tag);
        Assert.Equal(Enumerable.Range(before, moving.Count), moving.Select(g => P(g).currentRow));
        if (beneath != null) Assert.Equal("IntTop", beneath.tag);
        Assert.Equal(score + 5, Hub.score);
        TestHost.NoErrors();
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void FoundationTakesTheNextCardOfItsSuitByClickOrDrag(bool drag)
    {
        Move m = Find(x => x.Kind == "found" && x.Card.tag == "IntTop" && Column(ColumnOf(x.Card)).Count > 1);
        GameObject beneath = Column(ColumnOf(m.Card)).TakeWhile(g => g != m.Card).Last();
        char suit = P(m.Card).toc;
        int on = OnFoundation(suit), score = Hub.score;
        // The card goes onto its suit's pile; an ace onto the first pile no suit has taken yet.
        GameObject pile = Tagged("Dest").FirstOrDefault(g => P(g).toc == suit)
            ?? new[] { "Spade", "Heart", "Club", "Diamond" }.Select(GameObject.Find).First(f => !Tagged("Dest").Any(g => g.transform.position.x == f.transform.position.x));
        if (drag) Drag(m.Card, TestHost.ScreenOf(pile)); else Do(m);
        Assert.Equal("Dest", m.Card.tag);
        Assert.Equal(on + 1, OnFoundation(suit));
        Assert.Equal(pile.transform.position.x, m.Card.transform.position.x, 3);
        Assert.Equal("IntTop", beneath.tag);
        Assert.Equal(score + 15, Hub.score);
        TestHost.NoErrors();
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void WasteCardGoesToItsFoundationByClickOrDrag(bool drag)
    {
        Move m = Find(x => x.Kind == "found" && x.Card.tag == "FaceUpDeck" && P(x.Card).no > 1);
        int waste = Tagged("FaceUpDeck").Length, score = Hub.score;
        if (drag) Drag(m.Card, TestHost.ScreenOf(Tagged("Dest").First(g => P(g).toc == P(m.Card).toc))); else Do(m);
        Assert.Equal("Dest", m.Card.tag);
        Assert.Equal(waste - 1, Tagged("FaceUpDeck").Length);
        Assert.True(WasteTop == null || WasteTop.collider.enabled);
        Assert.Equal(score + 15, Hub.score);
        TestHost.NoErrors();
    }

    /// <summary>The top foundation card that fits on a column top, and that column.</summary>
    static (GameObject card, int to) BackMove()
    {
        foreach (GameObject f in Tagged("Dest").Where(g => P(g).no == OnFoundation(P(g).toc)))
            for (int to = 0; to < 7; to++)
                if (Top(to) != null && Fits(f, Top(to))) return (f, to);
        return (null, -1);
    }

    [Fact]
    public void FoundationCardGoesBackOntoAColumnForFifteenPoints()
    {
        Find(x => BackMove().card != null);
        var (card, to) = BackMove();
        int score = Hub.score, on = OnFoundation(P(card).toc);
        Drag(card, DropOn(to));
        Assert.Equal(card, Top(to));
        Assert.Equal("IntTop", card.tag);
        Assert.Equal(on - 1, OnFoundation(P(card).toc));
        Assert.Equal(score - 15, Hub.score);
        TestHost.NoErrors();
    }

    /// <summary>
    /// What a move changes and undo must give back: each card's tag, place on the table, column and row,
    /// the column and pile counts, the foundation piles' claims and the score.
    /// </summary>
    static string State()
    {
        CardGen cg = Gen;
        DrawTwo d = Hub;
        return string.Join(" ", cg.card.Select(g => string.Format("{0}:{1}:{2:0.00},{3:0.00}:{4}/{5}",
                g.name, g.tag, g.transform.position.x, g.transform.position.z, P(g).currentColumn, P(g).currentRow)))
            + " tops " + string.Join(",", cg.i1Top, cg.i2Top, cg.i3Top, cg.i4Top, cg.i5Top, cg.i6Top, cg.i7Top, cg.fddTop, d.GetComponent<StockCardD>().fudTop)
            + " piles " + string.Join(",", d.spadeCards, d.heartCards, d.clubCards, d.diamondCards, d.spadeEmpty, d.heartEmpty, d.clubEmpty,
                d.diamondEmpty, d.spadeFlag, d.heartFlag, d.clubFlag, d.diamondFlag) + " score " + d.score;
    }

    [Theory]
    [InlineData("column")]
    [InlineData("run")]
    [InlineData("waste")]
    [InlineData("waste king")]
    [InlineData("found")]
    [InlineData("stock")]
    public void UndoTakesBackTheLastMoveWhichCanThenBeMadeAgain(string kind)
    {
        // A foundation move is taken while a suit has no pile yet; a waste card where its column row is above its waste row;
        // a stock turn while two waste cards lie fanned out.
        Move m = Find(x => kind == "waste king" ? x.Kind == "waste" && P(x.Card).no == 13 && Top(x.To) == null
            : x.Kind == kind && x.Card.tag != "Positioned" && (kind != "found" || (P(x.Card).no > 1 && Hub.diamondFlag))
                && (kind != "waste" || Column(x.To).Count > P(x.Card).currentRow)
                && (kind != "stock" || Tagged("FaceUpDeck").Select(g => g.transform.position.x).Distinct().Count() > 1));
        string before = State();
        Do(m);
        string after = State();
        Assert.NotEqual(before, after);
        TestHost.Press("undoStyle");
        Assert.Equal(before, State());
        if (m.Kind == "stock") m.Card = Tagged("FaceDown").First();
        Do(m);
        Assert.Equal(after, State());
        TestHost.NoErrors();
    }

    [Fact]
    public void TimeRunsFromTheFirstMoveAndTenIdleSecondsCostTwoPoints()
    {
        NewGame();
        Engine.RunSeconds(12);
        Assert.Equal(0, Hud.curGameTime);
        Assert.Equal(0, Hub.score);
        Do(Next());
        int score = Hub.score;
        Engine.RunSeconds(5);
        Assert.InRange(Hud.curGameTime, 4, 6);
        Engine.RunSeconds(7);
        Assert.Equal(score - 2, Hub.score);
        Engine.RunSeconds(10);
        Assert.Equal(score - 4, Hub.score);
        TestHost.NoErrors();
    }

    [Fact]
    public void WonGameShowsYouWinCountsItAndDealsAgain()
    {
        Assert.True(Deal(() => PlayUntil(x => false) == null && Tagged("Dest").Length == 52));
        Engine.RunSeconds(0.1f);
        Assert.True(Hud.win);
        Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), WholeScreen());
        Assert.Equal(WholeScreen(), TestHost.Drawn("youWin").Rect);
        Assert.Equal(1, PlayerPrefs.GetInt("DeckTwoWon"));
        Assert.Equal(1, PlayerPrefs.GetInt("OverallWon"));
        Assert.Equal(1, PlayerPrefs.GetInt("OverallNormalWon"));
        Assert.Equal(1, PlayerPrefs.GetInt("ManualWon"));
        Assert.Equal(Hub.score, PlayerPrefs.GetInt("HighScoreD"));
        Assert.Equal(Hub.score, PlayerPrefs.GetInt("NormalHighScore1"));
        Assert.True(PlayerPrefs.GetInt("BestTimeD") > 0);

        Engine.RunSeconds(15);
        Assert.Equal("game", Application.loadedLevelName);
        Assert.Equal(7, Tagged("IntTop").Length);
        Assert.Equal(24, Tagged("FaceDown").Length);
        Assert.Equal(2, PlayerPrefs.GetInt("DeckTwoPlayed"));
        TestHost.NoErrors();
    }

    [Fact]
    public void GameWithNoMovesLeftShowsYouLoseCountsItAndDealsAgain()
    {
        Assert.True(Deal(() => PlayUntil(x => false) == null && Hub.noMoves));
        Engine.RunSeconds(0.1f);
        Assert.True(Hub.noMoves && Hub.gameOver && !Hud.win);
        Assert.Equal(WholeScreen(), TestHost.Drawn("youLose").Rect);
        Assert.Equal(1, PlayerPrefs.GetInt("OverallPlayed"));
        Assert.Equal(1, PlayerPrefs.GetInt("OverallNormalPlayed"));
        Assert.Equal(0, PlayerPrefs.GetInt("OverallWon"));
        Assert.Equal(0, PlayerPrefs.GetInt("DeckTwoWon"));

        Engine.RunSeconds(3);
        Assert.Equal(7, Tagged("IntTop").Length);
        Assert.Equal(2, PlayerPrefs.GetInt("DeckTwoPlayed"));
        TestHost.NoErrors();
    }

    [Fact]
    public void WithAutoOnAnAceTurnedUpGoesToItsFoundationByItself()
    {
        // The player never makes a foundation move itself: it stops when one is there to make.
        Find(x => x.Kind == "found" || Tagged("Dest").Length > 0, ("Auto", 1));
        Assert.NotEmpty(Tagged("Dest"));
        Assert.Contains(Tagged("Dest"), g => P(g).no == 1);
        TestHost.NoErrors();
    }

    [Fact]
    public void WithAutoOnADragWhileCardsGoUpByThemselvesIsNotTaken()
    {
        // The stock is clicked until a card goes up by itself; a column move dragged at once is not taken.
        Move m = null;
        Assert.True(Deal(() =>
        {
            for (int i = 0; i < 12 && Tagged("FaceDown").Length > 0; i++)
            {
                int up = Tagged("Dest").Length;
                TestHost.ClickOn(Tagged("FaceDown").First());
                m = Next();
                if (Tagged("Dest").Length > up && (m.Kind == "column" || m.Kind == "run")) return true;
            }
            return false;
        }, ("Auto", 1)));
        Vector3 at = m.Card.transform.position;
        Do(m);
        Assert.Equal(at, m.Card.transform.position);
        Engine.RunSeconds(1);
        Assert.True(Hub.proceed);
        Do(m);
        Assert.Equal(m.To, ColumnOf(m.Card));
        TestHost.NoErrors();
    }

    [Fact]
    public void TheLastTurnOfAnOddStockTurnsOneCardThatCanBeTaken()
    {
        Find(x => x.Card == Gen.FaceDownDeck && Tagged("FaceUpDeck").Length % 2 == 1);
        TestHost.ClickOn(Gen.FaceDownDeck);
        while (Tagged("FaceDown").Length > 1) TestHost.ClickOn(Tagged("FaceDown").First());
        GameObject last = Tagged("FaceDown").Single();
        int waste = Tagged("FaceUpDeck").Length;
        TestHost.ClickOn(last);
        Assert.Equal(waste + 1, Tagged("FaceUpDeck").Length);
        Assert.Equal("FaceUpDeck", last.tag);
        Assert.Equal(last, WasteTop);
        Assert.True(last.collider.enabled);
        TestHost.NoErrors();
    }

    /// <summary>Where every card is, with its tag, and the score.</summary>
    static string Table()
    {
        return string.Join(" ", Gen.card.Select(g => g.name + ":" + g.tag + g.transform.position)) + " score " + Hub.score;
    }

    [Fact]
    public void MovesAgainstTheRulesLeaveTheTableAsItWas()
    {
        NewGame(1);
        string table = Table();
        // Column tops are clicked and dropped on every column they do not fit (no first move: no idle cost).
        var cards = Enumerable.Range(0, 7).Select(Top).Where(g => P(g).no > 1).ToList();
        foreach (GameObject card in cards)
        {
            TestHost.ClickOn(card);
            for (int to = 0; to < 7; to++)
                if (Top(to) != card && !Fits(card, Top(to))) Drag(card, DropOn(to));
        }
        Assert.Equal(table, Table());

        // Only a king may go to an empty column.
        Find(x => Enumerable.Range(0, 7).Any(c => Top(c) == null) && x.Kind == "stock");
        int empty = Enumerable.Range(0, 7).First(c => Top(c) == null);
        table = Table();
        int score = Hub.score;
        foreach (GameObject card in Enumerable.Range(0, 7).Select(Top).Append(WasteTop).Where(g => g != null && P(g).no != 13))
            Drag(card, DropOn(empty));
        Assert.Equal(table.Split(" score ")[0], Table().Split(" score ")[0]);
        Assert.True(Hub.score <= score);
        TestHost.NoErrors();
    }

    /// <summary>
    /// The stock and waste cards that can come up to be played, making no other move: the waste card, every
    /// first card of a two-card turn from the stock, and of the turns after the waste is turned back.
    /// </summary>
    static List<GameObject> ComingUp()
    {
        var stock = Tagged("FaceDown").OrderByDescending(g => g.transform.position.y).ToList();
        var again = Tagged("FaceUpDeck").OrderBy(g => P(g).currentRow).Concat(stock).ToList();
        var up = Enumerable.Range(0, stock.Count).Where(k => k % 2 == 0).Select(k => stock[k])
            .Concat(Enumerable.Range(0, again.Count).Where(k => k % 2 == 0).Select(k => again[k])).ToList();
        if (WasteTop != null) up.Add(WasteTop);
        return up;
    }

    [Fact]
    public void NoMovesIsNotDeclaredWhileACardStillToComeUpCanBePlayed()
    {
        int lost = 0;
        for (int seed = 1; seed <= 12; seed++)
        {
            NewGame(seed);
            PlayUntil(x => false);
            if (!Hub.noMoves) continue;
            lost++;
            var tops = Enumerable.Range(0, 7).Select(Top).ToList();
            Assert.DoesNotContain(ComingUp(), g => P(g).no == OnFoundation(P(g).toc) + 1 || tops.Any(t => Fits(g, t)));
        }
        Assert.True(lost > 0);
        TestHost.NoErrors();
    }
}
