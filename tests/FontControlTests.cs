/*
 * Checks, for each of the three game variants, that the digit images drawn on the overlay's row
 * match the score and running time held by that variant's own components. StartGame deals a seeded
 * game through the menu, Number reads the drawn digits back, and Computed reads the values the
 * game holds. For the win fade, a greedy mouse player (Play, with Target choosing drop points)
 * plays seeded deals until one is won.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FontControlTests
{
    /// <summary>
    /// A digit's value is its index here, so an image name missing from this list would read as -1.
    /// </summary>
    static readonly string[] Names = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine" };

    /// <summary>The number drawn in digit images on the overlay's row, starting at x0.</summary>
    static string Number(float x0)
    {
        // Takes textures at y 700 within 200 px right of x0, left to right: "one" at 450 then
        // "five" at 470 gives "15"; nothing drawn gives "".
        return string.Concat(Engine.Drawn.Where(d => d.Kind == "texture" && d.Rect.y == 700 && d.Rect.x >= x0 && d.Rect.x < x0 + 200)
            .OrderBy(d => d.Rect.x).Select(d => Array.IndexOf(Names, d.Name)));
    }

    static void StartGame(int game, int seed)
    {
        TestHost.ToMenu(seed);
        TestHost.Press("newGameStyle");
        Engine.RunSeconds(0.5f);
        // Game 1 is deckOneStyle, 2 is deckThreeStyle, any other value is deckTwoStyle, the same
        // mapping Computed uses.
        TestHost.Press(game == 1 ? "deckOneStyle" : game == 2 ? "deckThreeStyle" : "deckTwoStyle");
        Engine.RunSeconds(1.5f);
    }

    static CardProperty P(GameObject g) { return g.GetComponent<CardProperty>(); }
    /// <summary>
    /// The suit is read from the first letter of the object's name.
    /// </summary>
    static bool Red(GameObject g) { return g.name[0] == 'h' || g.name[0] == 'd'; }
    static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

    static void Click(Vector2 p) { Program.Click(p.x, p.y); }
    static void Drag(Vector2 a, Vector2 b) { Program.Drag(a.x, a.y, b.x, b.y); }

    /// <summary>Plays greedily with the mouse until no move is left; true on a win.</summary>
    static bool Play(int maxSteps = 400)
    {
        // A card belongs to a column when its screen x is within 30 px of that column's anchor
        // i1..i7.
        float[] colX = Enumerable.Range(1, 7).Select(i => TestHost.ScreenOf(GameObject.Find("i" + i)).x).ToArray();
        int idle = 0;
        GameObject player = GameObject.Find("PlayerObj");
        // Ends after maxSteps, after 60 stock clicks in a row with no other move, or once
        // PlayerObj is no longer the same object.
        for (int step = 0; step < maxSteps && idle < 60 && GameObject.Find("PlayerObj") == player; step++)
        {
            var table = Tagged("Positioned").Concat(Tagged("FaceUp")).Concat(Tagged("IntTop")).Where(g => TestHost.ScreenOf(g).y > 180).ToList();
            var cols = Enumerable.Range(0, 7).Select(c => table.Where(g => Math.Abs(TestHost.ScreenOf(g).x - colX[c]) < 30)
                .OrderBy(g => g.transform.position.y).ToList()).ToList();
            // Maps each suit letter to the highest rank on its foundation; four suits at 13 is a
            // win.
            var found = Tagged("Dest").GroupBy(g => g.name[0]).ToDictionary(k => k.Key, k => k.Max(g => P(g).no));
            if (found.Count == 4 && found.Values.All(n => n == 13)) return true;
            GameObject waste = Tagged("FaceUpDeck").Where(g => g.collider.enabled).OrderBy(g => g.transform.position.y).LastOrDefault();
            // A suit with no foundation counts as 0, so only its ace fits.
            Func<GameObject, bool> toFoundation = g => P(g).no == (found.TryGetValue(g.name[0], out int n) ? n : 0) + 1;
            var tops = cols.Where(c => c.Count > 0).Select(c => c.Last()).Where(g => g.tag == "IntTop").ToList();
            if (waste != null) tops.Add(waste);
            GameObject f = tops.FirstOrDefault(toFoundation);
            if (f != null) { Click(TestHost.ScreenOf(f)); idle = 0; continue; }
            bool moved = false;
            foreach (var from in cols.Where(c => c.Any(g => g.tag != "Positioned")))
            {
                // b is the lowest card of the column that is not Positioned; reveals is true when
                // Positioned cards lie under it.
                GameObject b = from.First(g => g.tag != "Positioned");
                bool reveals = from[0] != b;
                Vector2 at = TestHost.ScreenOf(b);
                // Face-up cards are pressed 66 px off their centre.
                if (b.tag == "FaceUp") at.y -= 66;
                var target = Target(b, cols, colX, reveals);
                if (target != null) { Drag(at, target.Value); moved = true; break; }
            }
            if (!moved && waste != null)
            {
                // A waste king may always go to an empty column.
                var target = Target(waste, cols, colX, true);
                if (target != null) { Drag(TestHost.ScreenOf(waste), target.Value); moved = true; }
            }
            if (moved) { idle = 0; continue; }
            GameObject stock = Tagged("FaceDown").OrderBy(g => g.transform.position.y).LastOrDefault();
            // With the stock empty, the FaceDownDeck object is clicked instead.
            Click(stock != null ? TestHost.ScreenOf(stock) : TestHost.ScreenOf(Tagged("FaceDownDeck")[0]));
            idle++;
        }
        return false;
    }

    static Vector2? Target(GameObject card, List<List<GameObject>> cols, float[] colX, bool kingMayMove)
    {
        for (int c = 0; c < 7; c++)
        {
            if (cols[c].Contains(card)) continue;
            if (cols[c].Count == 0)
            {
                // An empty column takes only a king, and only when kingMayMove; the drop goes on
                // that column's anchor.
                if (P(card).no == 13 && kingMayMove) return TestHost.ScreenOf(GameObject.Find("i" + (c + 1)));
                continue;
            }
            GameObject top = cols[c].Last();
            // The top must be IntTop, one rank higher and of the other colour: a black 7 fits on a
            // red 8.
            if (top.tag == "IntTop" && P(top).no == P(card).no + 1 && Red(top) != Red(card)) return TestHost.ScreenOf(top);
        }
        return null;
    }

    /// <summary>The score and running time the enabled game computed.</summary>
    static (int score, int time) Computed(int game)
    {
        GameObject p = GameObject.Find("PlayerObj");
        if (game == 1) return (p.GetComponent<GameHandler>().score, p.GetComponent<ScoreDisplay>().curGameTime);
        if (game == 2) return (p.GetComponent<DrawThree>().score, p.GetComponent<ScoreDisplayDT>().curGameTime);
        return (p.GetComponent<DrawTwo>().score, p.GetComponent<ScoreDisplayD>().curGameTime);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void OverlayDrawsTheScoreAndTimeTheGameComputed(int game)
    {
        StartGame(game, 26);
        Engine.RunSeconds(3);
        Assert.Equal("0", Number(150));
        Assert.Equal("0", Number(450));
        // Each ace to its foundation scores 15, so s1 gives 15 and h1 then gives 30.
        TestHost.ClickOn(TestHost.Card("s1"));
        Assert.Equal("Dest", TestHost.Card("s1").tag);
        Assert.Equal(15, Computed(game).score);
        Assert.Equal("15", Number(450));
        Engine.RunSeconds(4);
        Assert.True(Computed(game).time >= 3);
        Assert.Equal(Computed(game).time.ToString(), Number(150));
        TestHost.ClickOn(TestHost.Card("h1"));
        Assert.Equal(30, Computed(game).score);
        Assert.Equal("30", Number(450));
        TestHost.NoErrors();
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void OverlayGoesOffWithTheWinFade(int game)
    {
        bool won = false;
        // Deals seeds 1 to 40 until Play reports a win.
        for (int seed = 1; seed <= 40 && !won; seed++)
        {
            StartGame(game, seed);
            won = Play();
        }
        Assert.True(won);
        Engine.RunSeconds(1);
        FontControl fc = GameObject.Find("PlayerObj").GetComponent<FontControl>();
        Assert.True(fc.enabled);
        Assert.Equal(Computed(game).score.ToString(), Number(450));
        // Waits up to 200 steps of 0.1 s for FontControl to turn itself off, after which neither
        // row draws digits.
        for (int i = 0; i < 200 && fc.enabled; i++) Engine.RunSeconds(0.1f);
        Assert.False(fc.enabled);
        Assert.Equal("", Number(150) + Number(450));
        TestHost.NoErrors();
    }
}
