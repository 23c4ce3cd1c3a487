/*
 * Plays the draw-three game through the menu with screen clicks and drags, and checks the table
 * after each kind of move. ColumnX and StockAt fix where cards are looked for. Column, Top, Run,
 * WasteTop and Pile rebuild the table from tags, CardProperty and heights. PlayOne is a greedy
 * player that Plays repeats, calling Consistent after every move to compare the cards with the
 * CardGen and StockCardDT counters, while DealUntil tries seeds until a deal reaches a goal. Table
 * serialises the state, so undo and replay are compared as strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The draw-three game (New Game, then the draw-three deck), played with the start program's clicks and drags.
/// Cards are found by their CardProperty, tag and place on the screen.
/// </summary>
public class DrawThreeTests
{
    /// <summary>
    /// Screen x of the seven columns, indexed 0 to 6; a card within 30 pixels of one of these, with
    /// screen y over 200, counts as that column's.
    /// </summary>
    static readonly float[] ColumnX = { 83, 223, 366, 511, 653, 798, 941 };
    static readonly Vector2 StockAt = new Vector2(83, 87);

    static void NewGame(int seed)
    {
        TestHost.ToMenu(seed);
        TestHost.Press("newGameStyle");
        TestHost.Press("deckThreeStyle");
        Engine.RunSeconds(1.5f);
        Assert.Equal("game", Application.loadedLevelName);
    }

    /// <summary>
    /// Looked up on each access, so this follows the DrawThree of whatever game scene is loaded,
    /// including after a reload or a new deal.
    /// </summary>
    static DrawThree Game { get { return GameObject.Find("PlayerObj").GetComponent<DrawThree>(); } }
    static CardProperty Prop(GameObject g) { return g.GetComponent<CardProperty>(); }
    static int Rank(GameObject g) { return Prop(g).no; }
    static bool Red(GameObject g) { return g.name[0] == 'h' || g.name[0] == 'd'; }
    static List<GameObject> Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag).ToList(); }
    /// <summary>
    /// The stock in turning order: the card highest in world y comes off first, as the first stock
    /// test relies on.
    /// </summary>
    static List<GameObject> Stock() { return Tagged("FaceDown").OrderByDescending(g => g.transform.position.y).ToList(); }

    /// <summary>A column's cards from the bottom to the top; the face-down ones are tagged Positioned.</summary>
    static List<GameObject> Column(int c)
    {
        // The screen y > 200 filter leaves out the top row, where the stock lies at y 87 and the
        // first pile at (511, 87); sorting by world y puts the lowest card first, so the last
        // entry is the top.
        return Engine.Objects.Where(g => Prop(g) != null && (g.tag == "Positioned" || g.tag == "FaceUp" || g.tag == "IntTop")
                && Math.Abs(TestHost.ScreenOf(g).x - ColumnX[c]) < 30 && TestHost.ScreenOf(g).y > 200)
            .OrderBy(g => g.transform.position.y).ToList();
    }

    static GameObject Top(int c) { return Column(c).LastOrDefault(); }
    /// <summary>
    /// Without the Positioned cards, this is the face-up part of the column from its deepest card
    /// up to the top.
    /// </summary>
    static List<GameObject> Run(int c) { return Column(c).Where(g => g.tag != "Positioned").ToList(); }
    static IEnumerable<int> Columns { get { return Enumerable.Range(0, 7); } }
    /// <summary>
    /// Several waste cards lie face up at once; only those with an enabled collider can be taken,
    /// and the highest of them is used.
    /// </summary>
    static GameObject WasteTop() { return Tagged("FaceUpDeck").Where(g => g.collider.enabled).OrderBy(g => g.transform.position.y).LastOrDefault(); }
    /// <summary>
    /// Ordered by stacking height, so Count is how many cards of the suit are up and Last is the
    /// pile's top card.
    /// </summary>
    static List<GameObject> Pile(char suit) { return Tagged("Dest").Where(g => g.name[0] == suit).OrderBy(g => g.transform.position.y).ToList(); }
    /// <summary>
    /// An empty column has no top, so drops go to its marker point at screen y 275.
    /// </summary>
    static Vector2 DropOn(int c) { GameObject t = Top(c); return t != null ? TestHost.ScreenOf(t) : new Vector2(ColumnX[c], 275); }
    static bool Fits(GameObject card, int c)
    {
        GameObject t = Top(c);
        // An empty column takes only a king (13); otherwise the card must be one rank lower and of
        // the other colour, so a heart 10 fits on a club jack (11).
        return t == null ? Rank(card) == 13 : Rank(t) == Rank(card) + 1 && Red(t) != Red(card);
    }
    /// <summary>
    /// With three hearts up the heart 4 is next; null cards, from an empty column or an empty
    /// waste, never qualify.
    /// </summary>
    static bool NextForPile(GameObject card) { return card != null && Rank(card) == Pile(card.name[0]).Count + 1; }

    /// <summary>A covered face-up card shows only its top strip.</summary>
    static void Drag(GameObject g, Vector2 to)
    {
        Vector2 p = TestHost.ScreenOf(g);
        // A covered face-up card is grabbed 66 units off its position, so the press lands on its
        // visible strip and not on the card over it.
        if (g.tag == "FaceUp") p.y -= 66;
        Program.Drag(p.x, p.y, to.x, to.y);
    }

    static void ClickStock() { Program.Click(StockAt.x, StockAt.y); }

    /// <summary>The table as the cards hold it: tags, places (waste and pile heights aside), columns and rows.</summary>
    static string Table(bool heights = true)
    {
        CardGen cg = GameObject.Find("CardGenObj").GetComponent<CardGen>();
        // Each card becomes name:tag:x,y,z:column.row in invariant format. Waste and pile cards
        // always have y written as 0, so their heights never count; Table(false) also zeroes every
        // y and the rows of stock cards, for comparisons that must ignore heights.
        return string.Join(" ", Engine.Objects.Where(g => Prop(g) != null).OrderBy(g => g.name).Select(g => FormattableString.Invariant(
                $"{g.name}:{g.tag}:{g.transform.position.x:0.00},{(!heights || g.tag == "FaceUpDeck" || g.tag == "Dest" ? 0 : g.transform.position.y):0.00},{g.transform.position.z:0.00}:{Prop(g).currentColumn}.{(heights || g.tag != "FaceDown" ? Prop(g).currentRow : 0)}")))
            + " " + string.Join(",", cg.i1Top, cg.i2Top, cg.i3Top, cg.i4Top, cg.i5Top, cg.i6Top, cg.i7Top, cg.fddTop)
            + " " + string.Join(",", Game.spadeCards, Game.heartCards, Game.clubCards, Game.diamondCards) + " waste top " + WasteTop()?.name;
    }

    /// <summary>One move of a simple player: to a pile, a run that uncovers a card, the waste onto a column, the stock.</summary>
    static bool PlayOne(ref int idle)
    {
        // Append adds the waste top to the column tops, and the first of them that is next for its
        // pile is clicked up.
        foreach (GameObject g in Columns.Select(Top).Append(WasteTop()))
            if (NextForPile(g)) { TestHost.ClickOn(g); idle = 0; return true; }
        foreach (int from in Columns)
        {
            List<GameObject> run = Run(from);
            // A king run that already fills its whole column is skipped, since moving it would
            // uncover nothing.
            if (run.Count == 0 || (run.Count == Column(from).Count && Rank(run[0]) == 13)) continue;
            foreach (int to in Columns)
                if (to != from && Fits(run[0], to)) { Drag(run[0], DropOn(to)); idle = 0; return true; }
        }
        GameObject w = WasteTop();
        foreach (int to in Columns)
            if (w != null && Fits(w, to)) { Drag(w, DropOn(to)); idle = 0; return true; }
        // With no takeable waste card and an empty stock there is nothing left to click, so the
        // player stops.
        if (w == null && Stock().Count == 0) return false;
        ClickStock();
        // The 40th stock click in a row without a move returns false; one round of a 24-card stock
        // is 8 turns of three plus one turn back, 9 clicks, so that is over four rounds.
        return ++idle < 40;
    }

    static bool Plays(Func<bool> done, int moves = 300)
    {
        // Consistent runs after every move, so a broken table fails at the move that broke it; the
        // loop ends on done, gameOver, an exhausted move budget, or PlayOne giving up.
        int idle = 0;
        while (!done() && !Game.gameOver && moves-- > 0 && PlayOne(ref idle)) Consistent();
        // done is checked again after the loop, so a goal reached by the last move still counts.
        return done();
    }

    static void PlayUntil(Func<bool> done, int moves = 300) { Assert.True(Plays(done, moves), "not reached:\n" + Table()); }

    /// <summary>Deals seeded games, one after another, until one is played to `done`.</summary>
    static void DealUntil(Func<bool> done, int moves = 300)
    {
        // Seeds 1 to 40 are dealt in turn, and the first deal that reaches done ends the search
        // with its game still on the table for the caller to use.
        for (int seed = 1; seed <= 40; seed++)
        {
            NewGame(seed);
            if (Plays(done, moves)) return;
        }
        Assert.Fail("no deal reached it");
    }

    /// <summary>Each column's cards hold their column and row, face-down ones under an alternating run with the top
    /// tagged IntTop; the counters match the stock and waste; the waste has one card to take.</summary>
    static void Consistent()
    {
        // The CardGen counters i1Top to i7Top must equal the cards found in each column;
        // currentColumn counts from 1 and currentRow from 0.
        CardGen cg = GameObject.Find("CardGenObj").GetComponent<CardGen>();
        int[] tops = { cg.i1Top, cg.i2Top, cg.i3Top, cg.i4Top, cg.i5Top, cg.i6Top, cg.i7Top };
        foreach (int c in Columns)
        {
            List<GameObject> col = Column(c);
            Assert.True(tops[c] == col.Count, "column " + (c + 1) + "\n" + Table());
            for (int r = 0; r < col.Count; r++)
            {
                Assert.True(Prop(col[r]).currentColumn == c + 1 && Prop(col[r]).currentRow == r, col[r].name + "\n" + Table());
                Assert.Equal(r == col.Count - 1, col[r].tag == "IntTop");
                // A card lying on a face-up card must be one rank lower and of the other colour; a
                // card lying on a face-down card is not checked.
                if (r > 0 && col[r - 1].tag != "Positioned") Assert.True(Rank(col[r - 1]) == Rank(col[r]) + 1 && Red(col[r - 1]) != Red(col[r]));
            }
        }
        // fddTop counts the stock cards, and StockCardDT.fudTop the waste cards.
        Assert.Equal(cg.fddTop, Stock().Count);
        Assert.Equal(GameObject.Find("PlayerObj").GetComponent<StockCardDT>().fudTop, Tagged("FaceUpDeck").Count);
        Assert.Equal(Tagged("FaceUpDeck").Count > 0, WasteTop() != null);
    }

    [Fact]
    public void StockTurnsUpThreeAtATimeAndItsBaseTurnsTheWasteBack()
    {
        NewGame(1);
        // The stock is recorded in turning order, so stock[3 * i] is the takeable card after the
        // turn of index i.
        List<string> stock = Stock().Select(g => g.name).ToList();
        Assert.Equal(24, stock.Count);

        // The first click turns up stock[0] to stock[2], and only stock[0] is takeable.
        ClickStock();
        Assert.Equal(stock.Take(3).OrderBy(n => n), Tagged("FaceUpDeck").Select(g => g.name).OrderBy(n => n));
        Assert.Single(Tagged("FaceUpDeck"), g => g.collider.enabled);
        Assert.Equal(stock[0], WasteTop().name);

        // Ten full rounds: eight clicks of three empty the 24-card stock (the first round's first
        // click was made above), and the next click turns the waste back in the original order; on
        // the fourth click of a round, for example, stock[9] becomes takeable.
        for (int pass = 0; pass < 10; pass++)
        {
            for (int i = pass == 0 ? 1 : 0; i < 8; i++)
            {
                ClickStock();
                Assert.Equal(stock[3 * i], WasteTop().name);
                Consistent();
            }
            Assert.Empty(Stock());
            Assert.Equal(24, Tagged("FaceUpDeck").Count);
            ClickStock();
            Assert.Equal(stock, Stock().Select(g => g.name));
            Assert.Empty(Tagged("FaceUpDeck"));
        }
        TestHost.NoErrors();
    }

    [Fact]
    public void ColumnAndWasteCardsMoveOntoTheNextHigherOtherColourAndUncoverTheCardBelow()
    {
        NewGame(1);
        // Seed 1 deals h10 over h2, the only other card of column index 1, and c11 on top of
        // column index 5.
        GameObject h10 = Top(1), c11 = Top(5), h2 = Column(1)[0];
        Assert.Equal(new[] { "h10", "c11", "h2" }, new[] { h10.name, c11.name, h2.name });
        // Dropping h10 on c11 leaves c11 face up but covered, and h2 becomes the column's top,
        // tagged IntTop.
        Drag(h10, DropOn(5));
        Assert.Equal(h10, Top(5));
        Assert.Equal("FaceUp", c11.tag);
        Assert.Equal(h2, Top(1));
        Assert.Equal("IntTop", h2.tag);

        // A king fits only an empty column, so excluding kings makes the waste card land on
        // another card.
        PlayUntil(() => WasteTop() != null && Columns.Any(c => Fits(WasteTop(), c)) && Rank(WasteTop()) != 13);
        GameObject w = WasteTop();
        int to = Columns.First(c => Fits(w, c));
        Drag(w, DropOn(to));
        Assert.Equal(w, Top(to));
        Assert.Equal("IntTop", w.tag);
        Assert.NotEqual(w, WasteTop());
        TestHost.NoErrors();
    }

    [Fact]
    public void WrongDropsPutTheCardBack()
    {
        NewGame(1);
        string before = Table();
        Drag(Top(0), DropOn(5));                                 // s7 onto c11: wrong rank and colour
        Drag(Top(2), DropOn(5));                                 // s10 onto c11: same colour
        Drag(Top(1), new Vector2(ColumnX[3], 600));              // h10 below column 4: no column there
        Assert.Equal(before, Table());
        ClickStock();
        GameObject w = WasteTop();
        before = Table();
        // The waste card is dropped on the first column it does not fit, and the table must stay
        // as it was.
        Drag(w, DropOn(Columns.First(c => !Fits(w, c))));
        Assert.Equal(before, Table());
        TestHost.NoErrors();
    }

    [Fact]
    public void TheWasteGivesItsCardsInTheOrderTheyLieAlsoAfterContinue()
    {
        NewGame(16);
        PlayUntil(() => Top(4)?.name == "d5");                  // the second turn (d5, c1, h2) played away
        GameObject c4 = TestHost.Card("c4");                    // turned last of c10, c3, c4 by the first turn
        Drag(c4, DropOn(4));
        Assert.Equal(c4, Top(4));
        Assert.Equal("c3", WasteTop().name);

        // Going back to the menu and pressing Continue reloads the game; afterwards c3 must still
        // lie highest in the waste and be its only takeable card.
        TestHost.Press("backStyle");
        Engine.RunSeconds(0.5f);
        TestHost.Press("continueStyle");
        Engine.RunSeconds(1.5f);
        Assert.Equal("c3", Tagged("FaceUpDeck").OrderBy(g => g.transform.position.y).Last().name);
        Assert.Equal(new[] { "c3" }, Tagged("FaceUpDeck").Where(g => g.collider.enabled).Select(g => g.name));
        TestHost.NoErrors();
    }

    [Fact]
    public void RunsMoveWholeAndKingsGoToEmptyColumns()
    {
        NewGame(16);
        // A column is movable when its face-up run has at least two cards and its deepest card
        // fits on another column.
        Func<int, bool> movable = f => Run(f).Count > 1 && Columns.Any(t => t != f && Fits(Run(f)[0], t));
        PlayUntil(() => Columns.Any(movable));
        int from = Columns.First(movable);
        List<GameObject> run = Run(from);
        int to = Columns.First(t => t != from && Fits(run[0], t));
        int height = Column(to).Count;
        Drag(run[0], DropOn(to));
        // The run must arrive whole and in order above the cards the target held, with its last
        // card as the new top.
        Assert.Equal(run, Column(to).Skip(height));
        Assert.Equal("IntTop", run.Last().tag);

        // A king counts only if it heads a run over hidden cards or lies on the waste, so moving
        // it to an empty column uncovers a card or empties a waste slot.
        Func<GameObject> king = () => Columns.Where(c => Column(c).Any(g => g.tag == "Positioned")).Select(c => Run(c).FirstOrDefault())
            .Append(WasteTop()).FirstOrDefault(g => g != null && Rank(g) == 13);
        PlayUntil(() => Columns.Any(c => Top(c) == null) && king() != null);
        GameObject k = king();
        // A waste king moves alone, while a column king carries its whole run with it.
        run = Tagged("FaceUpDeck").Contains(k) ? new List<GameObject> { k } : Run(Columns.First(c => Run(c).Contains(k)));
        int empty = Columns.First(c => Top(c) == null);
        Drag(k, DropOn(empty));
        Assert.Equal(run, Column(empty));
        Assert.Equal(new Vector2(ColumnX[empty], 275), TestHost.ScreenOf(k), new Near());
        TestHost.NoErrors();
    }

    [Fact]
    public void CardsNextForTheirSuitGoToThePilesByClickOrDragAndComeBackByDrag()
    {
        NewGame(16);
        PlayUntil(() => Tagged("Dest").Any());
        GameObject ace = Tagged("Dest").Single();
        Assert.Equal(1, Rank(ace));
        Assert.Equal(new Vector2(511, 87), TestHost.ScreenOf(ace), new Near());     // the first empty pile

        // This takes a column top above an ace that is next for its pile, moved by a drag this
        // time rather than by the click PlayOne uses.
        Func<GameObject> next = () => Columns.Select(Top).FirstOrDefault(g => g != null && Rank(g) > 1 && NextForPile(g));
        PlayUntil(() => next() != null);
        GameObject card = next();
        GameObject under = Pile(card.name[0]).Last();
        Drag(card, TestHost.ScreenOf(under));
        Assert.Equal(card, Pile(card.name[0]).Last());
        Assert.Equal(TestHost.ScreenOf(under), TestHost.ScreenOf(card), new Near());

        // Play continues until some pile's top card fits on a column top; empty columns are
        // excluded, since there Fits would mean only a king.
        PlayUntil(() => Tagged("Dest").Any(g => g == Pile(g.name[0]).Last() && Columns.Any(c => Top(c) != null && Fits(g, c))));
        GameObject back = Tagged("Dest").First(g => g == Pile(g.name[0]).Last() && Columns.Any(c => Top(c) != null && Fits(g, c)));
        int to = Columns.First(c => Top(c) != null && Fits(back, c));
        int onPile = Pile(back.name[0]).Count;
        Drag(back, DropOn(to));
        Assert.Equal(back, Top(to));
        Assert.Equal(onPile - 1, Pile(back.name[0]).Count);
        TestHost.NoErrors();
    }

    [Fact]
    public void OnlyTheNextCardOfASuitGoesToThePiles()
    {
        NewGame(1);
        string before = Table();
        // Every column top of the deal that is not next for its pile is clicked, and none may move
        // or score.
        foreach (GameObject g in Columns.Select(Top).Where(g => !NextForPile(g)).ToList()) TestHost.ClickOn(g);
        Assert.Equal(before, Table());
        Assert.Equal(0, Game.score);
        TestHost.NoErrors();
    }

    [Fact]
    public void UndoTakesBackEveryMoveAndTheSameMoveThenGivesTheSameTable()
    {
        NewGame(16);
        var kinds = new HashSet<string>();
        int idle = 0;
        for (int i = 0; i < 250 && !Game.gameOver; i++)
        {
            // The table and the counts used to class the move are kept first; again copies idle,
            // so the replay after undo starts from the same idle count.
            string before = Table(), waste = WasteTop()?.name;
            int stock = Stock().Count, piles = Tagged("Dest").Count, score = Game.score, again = idle;
            if (!PlayOne(ref idle)) break;
            string after = Table(false);
            // Steps that changed nothing, and the move that ends the game, are not undone.
            if (Table() == before || Game.gameOver) continue;
            // A move is classed by what it changed: fewer stock cards is a stock turn, more is a
            // turn back, more pile cards is a pile move, a new takeable waste card is a waste
            // move, and anything else is a column move.
            string kind = Stock().Count < stock ? "stock" : Stock().Count > stock ? "turn back" : Tagged("Dest").Count > piles ? "pile"
                : WasteTop()?.name != waste ? "waste" : "column";
            kinds.Add(kind);
            // The press must restore the whole table, and after a column move the score too.
            TestHost.Press("myStyle");
            Assert.Equal(before, Table());
            if (kind == "column") Assert.Equal(score, Game.score);
            // Replaying from the restored table with the same idle count must make a move and
            // reach the same table, heights aside.
            Assert.True(PlayOne(ref again));
            Assert.Equal(after, Table(false));
        }
        // Over the game, all five kinds of move must have been undone.
        Assert.Equal(5, kinds.Count);
        TestHost.NoErrors();
    }

    [Fact]
    public void TimeRunsFromTheFirstMoveAndScoreFollowsTheMoves()
    {
        NewGame(1);
        ScoreDisplayDT sd = GameObject.Find("PlayerObj").GetComponent<ScoreDisplayDT>();
        Engine.RunSeconds(3);
        Assert.Equal(0, sd.curGameTime);
        Drag(Top(1), DropOn(5));                                // h10 onto c11 uncovers h2: 5 points
        Assert.Equal(5, Game.score);
        Engine.RunSeconds(5);
        Assert.InRange(sd.curGameTime, 4, 6);
        // Once the first move has been made the clock runs; 5 seconds later it reads 4 to 6.
        Engine.RunSeconds(7);                                   // ten idle seconds cost 2 points
        Assert.Equal(3, Game.score);

        // A fresh deal is searched for a column top that can go up at once, and clicking it must
        // add 15 to that deal's score.
        DealUntil(() => Columns.Select(Top).Any(NextForPile));
        int score = Game.score;
        TestHost.ClickOn(Columns.Select(Top).First(NextForPile));
        Assert.Equal(score + 15, Game.score);
        TestHost.NoErrors();
    }

    [Fact]
    public void AllCardsOnThePilesWinAndNewGameDealsAgain()
    {
        // Seeds are searched for a deal that the simple player wins within 200 moves.
        DealUntil(() => Tagged("Dest").Count == 52, 200);
        Engine.RunSeconds(0.5f);
        Assert.True(Game.gameOver);
        Assert.NotNull(TestHost.Drawn("youWin"));
        Assert.True(GameObject.Find("PlayerObj").GetComponent<ScoreDisplayDT>().win);
        foreach (string key in new[] { "OverallPlayed", "OverallWon", "OverallNormalWon", "ManualWon" }) Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Equal(Game.score, PlayerPrefs.GetInt("NormalHighScore1"));
        // 52 pile moves at 15 points each give 780, which the score must exceed.
        Assert.True(Game.score > 52 * 15);
        Assert.Equal(PlayerPrefs.GetInt("GameBestTime"), PlayerPrefs.GetInt("OverallBestTime"));
        Assert.True(PlayerPrefs.GetInt("OverallBestTime") > 0);

        TestHost.Press("newGameStyle");
        Engine.RunSeconds(1.5f);
        Assert.False(Game.gameOver);
        Assert.Equal(7, Tagged("IntTop").Count);
        Assert.Equal(24, Stock().Count);
        TestHost.NoErrors();
    }

    [Fact]
    public void NoMoveLeftLosesAndNewGameDealsAgain()
    {
        NewGame(28);
        Drag(Top(5), DropOn(1));                                // c2 onto h3; then nothing can move
        // The loss must be detected right after that single drag, with no further play.
        Assert.True(Game.gameOver);
        Assert.NotNull(TestHost.Drawn("youLose"));
        Assert.Null(TestHost.Drawn("youWin"));
        Assert.Equal(1, PlayerPrefs.GetInt("OverallPlayed"));
        Assert.Equal(0, PlayerPrefs.GetInt("OverallWon"));

        TestHost.Press("newGameStyle");
        Engine.RunSeconds(1.5f);
        Assert.False(Game.gameOver);
        Assert.Null(TestHost.Drawn("youLose"));
        Assert.Equal(24, Stock().Count);
        TestHost.NoErrors();
    }

    class Near : IEqualityComparer<Vector2>
    {
        /// <summary>
        /// Two vectors match when each coordinate differs by less than 2.
        /// </summary>
        public bool Equals(Vector2 a, Vector2 b) { return Math.Abs(a.x - b.x) < 2 && Math.Abs(a.y - b.y) < 2; }
        /// <summary>
        /// Every vector hashes to 0, so any two vectors that Equals calls near also hash alike, as
        /// a comparer requires.
        /// </summary>
        public int GetHashCode(Vector2 v) { return 0; }
    }
}
