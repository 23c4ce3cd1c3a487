using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The draw-three game (New Game in the menu), played through the start program's clicks and drags.
/// Cards are found by their CardProperty, tag and place on the screen.
/// </summary>
public class DrawThreeTests
{
    static readonly float[] ColumnX = { 83, 223, 366, 511, 653, 798, 941 };
    static readonly Vector2[] Pile = { new Vector2(511, 87), new Vector2(653, 87), new Vector2(798, 87), new Vector2(941, 87) };
    const string Suits = "shcd";
    static readonly Vector2 StockAt = new Vector2(83, 87);

    static void NewGame(int seed)
    {
        TestHost.ToMenu(seed);
        Program.Click(529, 345);
        Engine.RunSeconds(1.5f);
        Assert.Equal("game", Application.loadedLevelName);
    }

    static DrawThree Game { get { return GameObject.Find("PlayerObj").GetComponent<DrawThree>(); } }
    static int Rank(GameObject g) { return g.GetComponent<CardProperty>().no; }
    static bool Red(GameObject g) { return g.name[0] == 'h' || g.name[0] == 'd'; }
    static IEnumerable<GameObject> Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

    /// <summary>A column's cards from the back to the front (top): face-down ones tagged Positioned.</summary>
    static List<GameObject> Column(int c)
    {
        return Engine.Objects.Where(g => g.activeInHierarchy && g.GetComponent<CardProperty>() != null
                && (g.tag == "Positioned" || g.tag == "FaceUp" || g.tag == "IntTop")
                && Math.Abs(TestHost.ScreenOf(g).x - ColumnX[c]) < 30 && TestHost.ScreenOf(g).y > 200)
            .OrderBy(g => g.transform.position.y).ToList();
    }

    static GameObject Top(int c) { return Column(c).LastOrDefault(); }
    static List<GameObject> Run(int c) { return Column(c).Where(g => g.tag != "Positioned").ToList(); }
    static GameObject WasteTop() { return Tagged("FaceUpDeck").Where(g => g.collider.enabled).OrderBy(g => g.transform.position.y).LastOrDefault(); }
    static int OnPile(char suit) { return Tagged("Dest").Count(g => g.name[0] == suit); }
    static int Column(GameObject g) { return Enumerable.Range(0, 7).First(c => Column(c).Contains(g)); }
    static Vector2 DropOn(int c) { GameObject t = Top(c); return t != null ? TestHost.ScreenOf(t) : new Vector2(ColumnX[c], 275); }

    /// <summary>A covered face-up card shows only its top strip.</summary>
    static Vector2 Grip(GameObject g) { Vector2 p = TestHost.ScreenOf(g); return g.tag == "FaceUp" ? new Vector2(p.x, p.y - 66) : p; }
    static void Drag(GameObject g, Vector2 to) { Vector2 p = Grip(g); Trace(FormattableString.Invariant($"drag {p.x:0} {p.y:0} {to.x:0} {to.y:0}")); string snap = Undoing ? Snap() : null; Program.Drag(p.x, p.y, to.x, to.y); UndoCheck("drag " + g.name, snap, () => Program.Drag(p.x, p.y, to.x, to.y)); if (Dumping) Trace(State()); if (Checking) Verify("drag " + g.name + " " + p + " " + to); }
    static void Click(Vector2 p) { Trace(FormattableString.Invariant($"click {p.x:0} {p.y:0}")); string snap = Undoing ? Snap() : null; Program.Click(p.x, p.y); UndoCheck("click " + p, snap, () => Program.Click(p.x, p.y)); if (Dumping) Trace(State()); if (Checking) Verify("click " + p); }
    public static bool Dumping, Checking, Undoing;
    public static string Snap()
    {
        var cg = GameObject.Find("CardGenObj").GetComponent<CardGen>();
        var sc = GameObject.Find("PlayerObj").GetComponent<StockCardDT>();
        var cards = Engine.Objects.Where(g => g.GetComponent<CardProperty>() != null).OrderBy(g => g.name).Select(g => g.name + ":" + g.tag + ":" + FormattableString.Invariant($"{g.transform.position.x:0.00},{(g.tag == "FaceUpDeck" || g.tag == "Dest" ? 0 : g.transform.position.y):0.000},{g.transform.position.z:0.00}") + ":" + g.GetComponent<CardProperty>().currentColumn + "." + g.GetComponent<CardProperty>().currentRow);
        return string.Join(" ", cards) + " tops " + string.Join(",", new[] { cg.i1Top, cg.i2Top, cg.i3Top, cg.i4Top, cg.i5Top, cg.i6Top, cg.i7Top, cg.fddTop, sc.fudTop })
            + " piles " + Game.spadeCards + "," + Game.heartCards + "," + Game.clubCards + "," + Game.diamondCards + (Environment.GetEnvironmentVariable("NOSCORE") != null ? "" : " score " + Game.scoreBeforeCTL)
            + " waste top " + WasteTop()?.name;
    }
    static void UndoCheck(string move, string before, Action again)
    {
        if (!Undoing || Game.gameOver) return;
        string after = Snap();
        if (after == before) return;
        TestHost.Press("myStyle");
        Engine.RunSeconds(0.3f);
        string undone = Snap();
        if (undone != before)
        {
            var b = before.Split(' '); var u = undone.Split(' ');
            throw new Exception("undo of " + move + " differs: " + string.Join(" ", Enumerable.Range(0, Math.Min(b.Length, u.Length)).Where(i => b[i] != u[i]).Select(i => b[i] + " => " + u[i])) + "\n" + State());
        }
        again();
        string redo = Snap();
        if (redo != after)
        {
            var b = after.Split(' '); var u = redo.Split(' ');
            throw new Exception("redo of " + move + " differs: " + string.Join(" ", Enumerable.Range(0, Math.Min(b.Length, u.Length)).Where(i => b[i] != u[i]).Select(i => b[i] + " => " + u[i])) + "\n" + State());
        }
    }
    public static bool Over { get { return Game.gameOver; } }
    static string last = "";
    static void Verify(string move)
    {
        var cg = GameObject.Find("CardGenObj").GetComponent<CardGen>();
        int[] tops = { cg.i1Top, cg.i2Top, cg.i3Top, cg.i4Top, cg.i5Top, cg.i6Top, cg.i7Top };
        for (int c = 0; c < 7; c++)
        {
            var col = Column(c);
            string bad = null;
            if (col.Count != tops[c]) bad = "top " + tops[c] + " count " + col.Count;
            for (int r = 0; r < col.Count && bad == null; r++)
            {
                var p = col[r].GetComponent<CardProperty>();
                if (p.currentColumn != c + 1 || p.currentRow != r) bad = col[r].name + " at " + p.currentColumn + "." + p.currentRow;
                else if ((col[r].tag == "IntTop") != (r == col.Count - 1)) bad = col[r].name + " tag " + col[r].tag;
                else if (r > 0 && col[r - 1].tag != "Positioned" && (Rank(col[r - 1]) != Rank(col[r]) + 1 || Red(col[r - 1]) == Red(col[r]))) bad = col[r].name + " on " + col[r - 1].name;
                else if (r > 0 && col[r].tag == "Positioned" && col[r - 1].tag != "Positioned") bad = col[r].name + " face down over face up";
            }
            var sc = GameObject.Find("PlayerObj").GetComponent<StockCardDT>();
            if (Tagged("FaceDown").Count() != cg.fddTop || Tagged("FaceUpDeck").Count() != sc.fudTop) bad = "stock/waste counts";
            if (Tagged("FaceUpDeck").Any() && WasteTop() == null) bad = "waste without a top";
            if (bad != null) throw new Exception("after " + move + " col" + (c + 1) + ": " + bad + "\nbefore:\n" + last + "\nnow:\n" + State());
        }
        last = State();
    }
    public static string State()
    {
        var stock = Tagged("FaceDown").OrderByDescending(g => g.transform.position.y).Select(g => g.name + "/" + g.GetComponent<CardProperty>().currentRow + (g.collider.enabled ? "*" : ""));
        var waste = Tagged("FaceUpDeck").OrderByDescending(g => g.transform.position.y)
            .Select(g => g.name + "/" + g.GetComponent<CardProperty>().currentRow + (g.collider.enabled ? "*" : "") + "@" + TestHost.ScreenOf(g).x.ToString("0"));
        var cg = GameObject.Find("CardGenObj").GetComponent<CardGen>();
        var sc = GameObject.Find("PlayerObj").GetComponent<StockCardDT>();
        int[] tops = { cg.i1Top, cg.i2Top, cg.i3Top, cg.i4Top, cg.i5Top, cg.i6Top, cg.i7Top };
        string cols = string.Join("\n", Enumerable.Range(0, 7).Select(c => " col" + (c + 1) + " top" + tops[c] + ": " + string.Join(" ", Column(c).Select(g => g.name + "/" + g.GetComponent<CardProperty>().currentColumn + "." + g.GetComponent<CardProperty>().currentRow + (g.tag == "Positioned" ? "-" : g.tag == "FaceUp" ? "+" : "^")))));
        return " stock " + string.Join(" ", stock) + " fdd " + cg.fddTop + " fud " + sc.fudTop + "\n waste " + string.Join(" ", waste) + "\n" + cols + "\n dest " + string.Join(" ", Tagged("Dest").Select(g => g.name)) + " over " + Game.gameOver + " noMoves " + Game.noMoves + "\n";
    }
    public static void Trace(string s) { System.IO.File.AppendAllText("/tmp/i3trace.txt", s + "\n"); }

    static bool Fits(GameObject card, int c)
    {
        GameObject t = Top(c);
        return t == null ? Rank(card) == 13 : Rank(t) == Rank(card) + 1 && Red(t) != Red(card);
    }

    static bool NextForPile(GameObject card) { return card != null && Rank(card) == OnPile(card.name[0]) + 1; }

    /// <summary>One move of a simple player: to the piles, a run that uncovers a card, the waste onto a column, the stock.</summary>
    static bool PlayOne(ref int idle)
    {
        foreach (GameObject g in Enumerable.Range(0, 7).Select(Top).Append(WasteTop()))
            if (NextForPile(g)) { Click(TestHost.ScreenOf(g)); idle = 0; return true; }
        for (int from = 0; from < 7; from++)
        {
            List<GameObject> run = Run(from);
            if (run.Count == 0 || (run.Count == Column(from).Count && Rank(run[0]) == 13)) continue;
            for (int to = 0; to < 7; to++)
                if (to != from && Fits(run[0], to)) { Drag(run[0], DropOn(to)); idle = 0; return true; }
        }
        GameObject w = WasteTop();
        for (int to = 0; w != null && to < 7; to++)
            if (Fits(w, to)) { Drag(w, DropOn(to)); idle = 0; return true; }
        if (Tagged("FaceDown").Any()) { Click(StockAt); return ++idle < 40; }
        if (w == null) return false;
        Click(StockAt);
        return ++idle < 40;
    }

    static int Play(int maxMoves)
    {
        int idle = 0, moves = 0;
        while (moves < maxMoves && !Game.gameOver && PlayOne(ref idle)) moves++;
        return moves;
    }

    [Fact]
    public void Explore()
    {
        for (int seed = 1; seed <= 30; seed++)
        {
            Trace("seed " + seed);
            NewGame(seed);
            int moves = Play(400);
            System.IO.File.AppendAllText("/tmp/i3explore.txt", "seed " + seed + " moves " + moves + " piles " + Suits.Sum(s => OnPile(s)) + " over " + Game.gameOver
                + " errors " + Engine.Errors.Count + " " + string.Join(" | ", Engine.Errors.Take(2).Select(e => e.GetType().Name + e.StackTrace?.Split('\n').FirstOrDefault())) + "\n");
        }
    }
}
public class DrawThreeScratch
{
    [Fact]
    public void Dump()
    {
        int seed = int.Parse(Environment.GetEnvironmentVariable("SEED") ?? "6");
        TestHost.ToMenu(seed);
        Program.Click(529, 345);
        Engine.RunSeconds(1.5f);
        DrawThreeTests.Dumping = true;
        DrawThreeTests.Trace(DrawThreeTests.State());
        var m = typeof(DrawThreeTests).GetMethod("Play", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        m.Invoke(null, new object[] { int.Parse(Environment.GetEnvironmentVariable("MOVES") ?? "400") });
        var cg = GameObject.Find("CardGenObj").GetComponent<CardGen>();
        foreach (var det in new[] { cg.i1Details, cg.i2Details, cg.i3Details, cg.i4Details, cg.i5Details, cg.i6Details, cg.i7Details })
            DrawThreeTests.Trace("Details " + string.Join(" ", det.Take(10).Select(v => TestHost.ScreenOf(v).ToString())));
    }

    [Fact]
    public void Check()
    {
        DrawThreeTests.Checking = true;
        DrawThreeTests.Undoing = Environment.GetEnvironmentVariable("UNDO") != null;
        foreach (int seed in (Environment.GetEnvironmentVariable("SEEDS") ?? "1-40").Split('-').Select(int.Parse).ToArray() is var r ? Enumerable.Range(r[0], r[^1] - r[0] + 1) : null)
        {
            DrawThreeTests.Trace("seed " + seed);
            TestHost.ToMenu(seed);
            Program.Click(529, 345);
            Engine.RunSeconds(1.5f);
            var m = typeof(DrawThreeTests).GetMethod("Play", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            try { m.Invoke(null, new object[] { 300 }); }
            catch (Exception e) { DrawThreeTests.Trace("FAIL " + (e.InnerException ?? e).Message); }
            DrawThreeTests.Trace("end piles " + GameObject.FindGameObjectsWithTag("Dest").Length + " over " + DrawThreeTests.Over + " errors " + Engine.Errors.Count + " " + string.Join(" | ", Engine.Errors.Take(2)));
        }
    }
}
