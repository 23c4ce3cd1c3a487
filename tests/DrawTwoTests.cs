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
    /// <summary>From a new run through the menu's New Game into a dealt draw-two table.</summary>
    static void NewGame(int seed = 1, params (string key, int value)[] prefs)
    {
        TestHost.ToMenu(seed, prefs);
        TestHost.Press("newGameStyle");
        PlayerPrefs.SetInt("Game", 3);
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
    static GameObject Pile(char suit) { return GameObject.Find(suit == 's' ? "Spade" : suit == 'h' ? "Heart" : suit == 'c' ? "Club" : "Diamond"); }

    /// <summary>A card is pressed on its uncovered top strip when another card lies over it.</summary>
    static Vector2 Grip(GameObject card) { return TestHost.ScreenOf(card.transform.position + new Vector3(0, 0, card.tag == "FaceUp" ? 0.4f : 0)); }
    static void Drag(GameObject card, Vector2 to) { Vector2 p = Grip(card); Program.Drag(p.x, p.y, to.x, to.y); }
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
    [InlineData("column", 1)]
    [InlineData("run", 1)]
    [InlineData("king", 4)]
    [InlineData("waste", 1)]
    public void MoveOntoAColumnTurnsUpTheCardBeneath(string kind, int seed)
    {
        NewGame(seed);
        Move m = PlayUntil(x => x.Kind == kind);
        Assert.NotNull(m);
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
        NewGame(1);
        Move m = PlayUntil(x => x.Kind == "found" && x.Card.tag == "IntTop" && ColumnOf(x.Card) >= 0 && Column(ColumnOf(x.Card)).Count > 1);
        Assert.NotNull(m);
        GameObject beneath = Column(ColumnOf(m.Card)).TakeWhile(g => g != m.Card).Last();
        char suit = P(m.Card).toc;
        int on = OnFoundation(suit), score = Hub.score;
        if (drag) Drag(m.Card, TestHost.ScreenOf(Pile(suit))); else Do(m);
        Assert.Equal("Dest", m.Card.tag);
        Assert.Equal(on + 1, OnFoundation(suit));
        Assert.Equal(Pile(suit).transform.position.x, m.Card.transform.position.x, 3);
        Assert.Equal("IntTop", beneath.tag);
        Assert.Equal(score + 15, Hub.score);
        TestHost.NoErrors();
    }

    [Fact]
    public void WasteCardGoesToItsFoundationByClick()
    {
        NewGame(1);
        Move m = PlayUntil(x => x.Kind == "found" && x.Card.tag == "FaceUpDeck");
        Assert.NotNull(m);
        int waste = Tagged("FaceUpDeck").Length, score = Hub.score;
        Do(m);
        Assert.Equal("Dest", m.Card.tag);
        Assert.Equal(waste - 1, Tagged("FaceUpDeck").Length);
        Assert.True(WasteTop == null || WasteTop.collider.enabled);
        Assert.Equal(score + 15, Hub.score);
        TestHost.NoErrors();
    }
}
