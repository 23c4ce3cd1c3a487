/*
 * Drives the game end to end through its menu and game scenes with simulated clicks and drags,
 * then checks scene names, component flags, saved PlayerPrefs counters, scores and card tags.
 * NewGame goes from TestHost.ToMenu with a seed and preferences to a dealt table. The small
 * helpers read the table back from card tags, CardProperty ranks and columns, and screen
 * positions. Step combines them into one greedy move, and Play repeats it. Table turns the whole
 * table into one string, so a test can record it before each move and compare it after undo.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The deck choice on New Game, the draw-one game played with the mouse through the real
/// scenes (a simple player reads the cards' tags, CardProperty and screen positions), and AutoMove.
/// </summary>
public class DrawOneTests
{
    /// <summary>
    /// Looked up on each access, so these follow whichever PlayerObj the currently loaded scene
    /// holds.
    /// </summary>
    static GameObject Player { get { return GameObject.Find("PlayerObj"); } }
    static GameHandler Gh { get { return Player.GetComponent<GameHandler>(); } }

    /// <summary>From a new run through New Game and the deck button of this style to the dealt table.</summary>
    static void NewGame(string deck, int seed = 1, params (string key, int value)[] prefs)
    {
        // The first press must leave the menu loaded, because New Game alone deals nothing; only
        // the deck button leads to the game scene, and 1.5 seconds are run for it to load and
        // deal.
        TestHost.ToMenu(seed, prefs);
        TestHost.Press("newGameStyle");
        Assert.Equal("menu", Application.loadedLevelName);
        TestHost.Press(deck);
        Engine.RunSeconds(1.5f);
        Assert.Equal("game", Application.loadedLevelName);
    }

    // ---- the table as a player sees it ----
    static CardProperty P(GameObject g) { return g.GetComponent<CardProperty>(); }
    static IEnumerable<GameObject> Cards(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
    /// <summary>
    /// The suit is read from the first letter of the card's name, and h and d are taken as the red
    /// suits.
    /// </summary>
    static bool Red(GameObject g) { return g.name[0] == 'h' || g.name[0] == 'd'; }
    static int OnFoundation(char suit) { return Cards("Dest").Count(g => g.name[0] == suit); }
    /// <summary>
    /// A card can go up when its rank is one more than the count of its suit already on the
    /// foundations: with the heart ace up the count is 1, so only the heart 2 qualifies.
    /// </summary>
    static bool ToFoundation(GameObject g) { return P(g).no == OnFoundation(g.name[0]) + 1; }
    static bool Fits(GameObject card, GameObject onto) { return Red(card) != Red(onto) && P(onto).no == P(card).no + 1; }
    /// <summary>
    /// Of the turned stock cards, the one with the greatest world y is taken as the card lying on
    /// top; it is null when the waste is empty.
    /// </summary>
    static GameObject WasteTop { get { return Cards("FaceUpDeck").OrderByDescending(g => g.transform.position.y).FirstOrDefault(); } }
    static GameObject Top(int column) { return Cards("IntTop").FirstOrDefault(g => P(g).currentColumn == column); }
    /// <summary>
    /// Face-down column cards carry the Positioned tag, so any such card means the column still
    /// hides something.
    /// </summary>
    static bool HasHidden(int column) { return Cards("Positioned").Any(g => P(g).currentColumn == column); }
    static Vector2 At(string name) { return TestHost.ScreenOf(GameObject.Find(name)); }
    /// <summary>The face-up cards of a column, from the one highest on the screen down to its top.</summary>
    static List<GameObject> Run(int column)
    {
        // Ordering by screen y puts the deepest face-up card first, so run[0] is the card whose
        // drag carries the whole run.
        return Cards("FaceUp").Concat(Cards("IntTop")).Where(g => P(g).currentColumn == column)
            .OrderBy(g => TestHost.ScreenOf(g).y).ToList();
    }

    static void ClickStock() { Vector2 s = At("FaceDownDeck"); Program.Click(s.x, s.y); }

    /// <summary>Drags a card by what shows of it: a covered card shows only its upper edge.</summary>
    static void Drag(GameObject g, Vector2 to)
    {
        Vector2 p = TestHost.ScreenOf(g);
        // A covered face-up card is grabbed 72 units off its position, so the press lands on its
        // visible edge and not on the card lying over it; IntTop cards are grabbed at their
        // position.
        if (g.tag == "FaceUp") p.y -= 72;
        Program.Drag(p.x, p.y, to.x, to.y);
    }

    /// <summary>Where a card goes on the foundations: onto its suit, or an ace onto the first empty pile.</summary>
    static Vector2 PileFor(GameObject g)
    {
        // The highest-ranked card of the same suit already up marks that suit's pile.
        GameObject under = Cards("Dest").Where(d => d.name[0] == g.name[0]).OrderBy(d => P(d).no).LastOrDefault();
        if (under != null) return TestHost.ScreenOf(under);
        // With no pile for this suit yet, the first free marker in Spade, Heart, Club, Diamond
        // order is taken: a marker is free when no foundation card lies within 5 pixels of its x.
        return new[] { "Spade", "Heart", "Club", "Diamond" }.Select(At)
            .First(p => !Cards("Dest").Any(d => Mathf.Abs(TestHost.ScreenOf(d).x - p.x) < 5));
    }

    /// <summary>
    /// One move of a simple player: a tableau top to its foundation by a click, the waste card by a
    /// drag; a run or the waste card onto a column (kings onto an empty one); else the stock. False
    /// once it has gone round the stock without a move.
    /// </summary>
    static bool Step(ref int idle)
    {
        // The waste top is read once, because each branch makes a single move and returns; every
        // move resets idle, so idle only grows across stock clicks in a row.
        GameObject waste = WasteTop;
        foreach (GameObject g in Cards("IntTop"))
            if (ToFoundation(g)) { TestHost.ClickOn(g); idle = 0; return true; }
        if (waste != null && ToFoundation(waste)) { Drag(waste, PileFor(waste)); idle = 0; return true; }
        for (int c = 1; c <= 7; c++)
        {
            List<GameObject> run = Run(c);
            // Because && binds tighter than ||, a column is skipped when it is empty, or when a
            // king heads a run with nothing hidden below it, since moving that run would only
            // empty one column to fill another.
            if (run.Count == 0 || !HasHidden(c) && P(run[0]).no == 13) continue;
            for (int d = 1; d <= 7; d++)
            {
                GameObject top = Top(d);
                // An empty column has no IntTop, so Top is null there and only a king is accepted;
                // it is dropped on the marker named i followed by the 1-based column number.
                if (d != c && (top != null ? Fits(run[0], top) : P(run[0]).no == 13 && Run(d).Count == 0))
                { Drag(run[0], top != null ? TestHost.ScreenOf(top) : At("i" + d)); idle = 0; return true; }
            }
        }
        if (waste != null)
            for (int d = 1; d <= 7; d++)
            {
                GameObject top = Top(d);
                if (top != null ? Fits(waste, top) : P(waste).no == 13 && Run(d).Count == 0)
                { Drag(waste, top != null ? TestHost.ScreenOf(top) : At("i" + d)); idle = 0; return true; }
            }
        // After 26 stock clicks in a row without a move, the next call returns false; 26 is one
        // more than a full round of a 24-card stock, which is 24 turns plus the click that turns
        // the waste back.
        if (idle++ > 25) return false;
        ClickStock();
        return true;
    }

    static void Play(int steps = 400)
    {
        int idle = 0;
        // The body is empty because the condition itself calls Step; the loop stops at the step
        // limit, at gameOver, or when Step gives up.
        for (int i = 0; i < steps && !Gh.gameOver && Step(ref idle); i++) { }
    }

    /// <summary>Every card's tag, place and face, and which suits hold a pile, to compare before a move and after its undo.</summary>
    static string Table()
    {
        // Sorting by name makes the string independent of object order. The last value of each
        // card is true when the card's rotated up axis points up in world y, and the four
        // GameHandler suit flags are appended negated.
        return string.Join(" ", Engine.Objects.Where(g => P(g) != null).OrderBy(g => g.name).Select(g =>
            g.name + g.tag + g.transform.position + ((g.transform.rotation * new Vector3(0, 1, 0)).y > 0)))
            + " piles claimed " + !Gh.spadeFlag + !Gh.heartFlag + !Gh.clubFlag + !Gh.diamondFlag;
    }

    /// <summary>Presses the end screen's New Game (the in-game one of ScoreDisplay has an empty Rect).</summary>
    static void PressEndScreenNewGame()
    {
        // The end screen's button is the drawn newGameStyle with a nonzero width; it is clicked at
        // its centre, and 1.5 seconds are run for the new deal.
        Rect r = Engine.Drawn.First(d => d.Name == "newGameStyle" && d.Rect.width > 0).Rect;
        Program.Click(r.x + r.width / 2, r.y + r.height / 2);
        Engine.RunSeconds(1.5f);
    }

    // ---- the deck choice ----

    [Theory]
    [InlineData("deckOneStyle", 1)]
    [InlineData("deckTwoStyle", 3)]
    [InlineData("deckThreeStyle", 2)]
    public void EachDeckButtonStartsItsOwnGame(string deck, int game)
    {
        // The Game pref is 1 for deckOne, 3 for deckTwo and 2 for deckThree; GameHandler and
        // AutoMove run only for game 1, DrawThree only for 2, and DrawTwo only for 3.
        NewGame(deck);
        Assert.Equal(game, PlayerPrefs.GetInt("Game"));
        Assert.Equal(game == 1, Gh.enabled);
        Assert.Equal(game == 1, Player.GetComponent<AutoMove>().enabled);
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

    // ---- draw one ----

    [Fact]
    public void StockTurnsOneCardAndResetsCost50FromTheSecond()
    {
        NewGame("deckOneStyle");
        // Three passes through the stock: the reset ending the first pass is free, and each later
        // reset takes 50 more off scoreBeforeCTL, giving 0, -50 and -100.
        foreach (int cost in new[] { 0, 50, 100 })
        {
            for (int n = 24; n > 0; n--)
            {
                // With n cards left before the click, n-1 stay down and 25-n are up: the first
                // click of a pass leaves 23 down and 1 up.
                ClickStock();
                Assert.Equal(n - 1, Cards("FaceDown").Count());
                Assert.Equal(25 - n, Cards("FaceUpDeck").Count());
            }
            ClickStock();
            Assert.Equal(24, Cards("FaceDown").Count());
            Assert.Empty(Cards("FaceUpDeck"));
            Assert.Equal(-cost, Gh.scoreBeforeCTL);
        }
        TestHost.NoErrors();
    }

    [Fact]
    public void PlayedToAWinShowsTheEndScreenCountsItAndNewGameDealsAgain()
    {
        // Seed 13 is a deal that the simple player must win within Play's 400 steps.
        NewGame("deckOneStyle", 13);
        Play();
        Assert.Equal(52, Cards("Dest").Count());
        Engine.RunSeconds(0.5f);
        Assert.NotNull(TestHost.Drawn("youWin"));
        // 52 foundation moves at 15 points each make 780, and the score must stay above 680, so
        // deductions up to 100 are tolerated.
        Assert.True(Gh.score > 52 * 15 - 100);
        foreach (string key in new[] { "OverallPlayed", "OverallNormalPlayed", "OverallWon", "OverallNormalWon", "ManualWon", "DeckOneWon" })
            Assert.True(PlayerPrefs.GetInt(key) == 1, key);
        Assert.True(PlayerPrefs.GetInt("OverallBestTime") > 0);

        PressEndScreenNewGame();
        Assert.Equal(7, Cards("IntTop").Count());
        Assert.Equal(24, Cards("FaceDown").Count());
        Assert.Empty(Cards("Dest"));
        Assert.True(Gh.enabled);
        TestHost.NoErrors();
    }

    [Fact]
    public void NoMoveLeftShowsTheLoseScreenAndCountsTheGame()
    {
        // On seed 2, Play stops short of a win, and GameHandler must have set noMoves.
        NewGame("deckOneStyle", 2);
        Play();
        Assert.True(Gh.noMoves);
        Engine.RunSeconds(0.5f);
        Assert.NotNull(TestHost.Drawn("youLose"));
        Assert.Equal(1, PlayerPrefs.GetInt("OverallPlayed"));
        Assert.Equal(0, PlayerPrefs.GetInt("OverallWon"));
        PressEndScreenNewGame();
        Assert.Equal(24, Cards("FaceDown").Count());
        Assert.False(Gh.gameOver);
        TestHost.NoErrors();
    }

    [Fact]
    public void UndoTakesBackEveryMoveOfAGame()
    {
        NewGame("deckOneStyle", 14);
        var before = new List<string>();
        int idle = 0;
        // A snapshot is kept only when the step changed the table, so the list holds exactly the
        // states that undo must restore, newest last; Step must not give up on this seed before
        // gameOver.
        while (!Gh.gameOver)
        {
            string table = Table();
            Assert.True(Step(ref idle));
            if (Table() != table) before.Add(table);
        }
        // Undo is pressed once per recorded move, from the last move back to the first, and each
        // press must restore the snapshot taken just before that move.
        for (int k = before.Count - 1; k >= 0; k--)
        {
            TestHost.Press("undoStyle");
            Assert.True(before[k] == Table(), "undo of move " + k);
        }
        TestHost.NoErrors();
    }

    [Fact]
    public void FoundationCardGoesBackOntoAColumnAndUndoReturnsIt()
    {
        NewGame("deckOneStyle", 2);
        int idle = 0;
        GameObject card = null, onto = null;
        // Play continues until some suit's highest foundation card above an ace fits on a column
        // top; if several match, the last one scanned is used.
        while (card == null && Step(ref idle))
            foreach (GameObject top in Cards("Dest").GroupBy(g => g.name[0]).Select(s => s.OrderBy(g => P(g).no).Last()))
                foreach (GameObject t in Cards("IntTop")) if (P(top).no > 1 && Fits(top, t)) { card = top; onto = t; }
        string table = Table();
        int score = Gh.scoreBeforeCTL;
        // Moving a card back down must tag it as the top of that column and cost 15 points of
        // scoreBeforeCTL, and undo must then restore the table exactly.
        TestHost.DragTo(card, TestHost.ScreenOf(onto));
        Assert.Equal("IntTop", card.tag);
        Assert.Equal(P(onto).currentColumn, P(card).currentColumn);
        Assert.Equal(score - 15, Gh.scoreBeforeCTL);
        TestHost.Press("undoStyle");
        Assert.Equal(table, Table());
        TestHost.NoErrors();
    }

    [Fact]
    public void AfterAnUndoneFoundationMoveTheOtherSuitsStillFindTheirPiles()
    {
        NewGame("deckOneStyle", 12);
        // On seed 12, the heart ace and then the heart two are clicked up; undoing only the second
        // move must leave h2 a column top again.
        TestHost.ClickOn(TestHost.Card("h1"));
        TestHost.ClickOn(TestHost.Card("h2"));
        TestHost.Press("undoStyle");
        Assert.Equal("IntTop", TestHost.Card("h2").tag);
        Play(100);
        // The foundation cards played afterwards, in more than two suits, must each lie within 1
        // pixel (x plus y distance) of one of the four pile markers.
        Vector2[] piles = new[] { "Spade", "Heart", "Club", "Diamond" }.Select(At).ToArray();
        Assert.True(Cards("Dest").Select(g => g.name[0]).Distinct().Count() > 2);
        foreach (GameObject g in Cards("Dest"))
            Assert.Contains(piles, p => Mathf.Abs(p.x - TestHost.ScreenOf(g).x) + Mathf.Abs(p.y - TestHost.ScreenOf(g).y) < 1);
        TestHost.NoErrors();
    }

    [Fact]
    public void UndoOfAResetOfOneCardTurnsItBackUp()
    {
        // Play continues until the stock is empty and the waste holds exactly one card; that
        // single card is then turned back, and the turn is undone.
        NewGame("deckOneStyle", 9);
        int idle = 0;
        while (Cards("FaceDown").Any() || Cards("FaceUpDeck").Count() != 1) Assert.True(Step(ref idle));
        string table = Table();
        ClickStock();
        Assert.Single(Cards("FaceDown"));
        TestHost.Press("undoStyle");
        Assert.Equal(table, Table());
        TestHost.NoErrors();
    }

    [Fact]
    public void ScoreAndTimeRunFromTheFirstMove()
    {
        NewGame("deckOneStyle", 12);
        ScoreDisplay display = Player.GetComponent<ScoreDisplay>();
        // The clock does not run before the first move, so three idle seconds leave curGameTime at
        // 0.
        Engine.RunSeconds(3f);
        Assert.Equal(0, display.curGameTime);
        TestHost.ClickOn(TestHost.Card("h1"));
        Assert.Equal(15, Gh.score);
        // Once the first move has been made the clock runs; after 12 seconds in all, 2 points have
        // gone, so 15 becomes 13.
        Engine.RunSeconds(5f);
        Assert.InRange(display.curGameTime, 4, 5);
        Engine.RunSeconds(7f);
        Assert.Equal(13, Gh.score);
        // Undo takes back the 15 points of the move but not the 2-point time deduction, leaving
        // -2.
        TestHost.Press("undoStyle");
        Assert.Equal(-2, Gh.score);
        TestHost.NoErrors();
    }

    // ---- AutoMove ----

    static bool Playable(GameObject g) { return g != null && ToFoundation(g); }

    [Fact]
    public void AutomaticPlaySendsCardsUpAfterEachMoveAndHandsInputBack()
    {
        NewGame("deckOneStyle", 14, ("Auto", 1));
        // With Auto set to 1, the heart ace is already up 1.5 seconds after the deal, with no
        // input.
        Engine.RunSeconds(1.5f);
        Assert.Equal("Dest", TestHost.Card("h1").tag);
        int idle = 0;
        for (int i = 0; i < 200 && !Gh.gameOver && Step(ref idle); i++)
        {
            // After each move, the test waits up to 60 quarter seconds (15 s) for GameHandler's
            // proceed flag and for no card on the column tops or the waste to remain playable to a
            // foundation.
            for (int wait = 0; wait < 60 && (!Gh.proceed || Cards("IntTop").Any(Playable) || Playable(WasteTop)); wait++)
                Engine.RunSeconds(0.25f);
            Assert.True(Gh.proceed);
            Assert.False(Cards("IntTop").Any(Playable) || Playable(WasteTop));
        }
        Assert.Equal(52, Cards("Dest").Count());
        Assert.Equal(1, PlayerPrefs.GetInt("AutomaticWon"));
        TestHost.NoErrors();
    }

    [Fact]
    public void SemiAutomaticButtonShowsOnAPressOnEmptyTableAndMovesThem()
    {
        NewGame("deckOneStyle", 12, ("Auto", 2));
        Engine.RunSeconds(1.5f);
        Assert.Equal("IntTop", TestHost.Card("h1").tag);
        // With Auto set to 2, nothing moves by itself; a press on a spot with no card, released
        // one frame later, must bring up touchButton within 0.15 seconds.
        Engine.MouseMove(600, Screen.height - 650);
        Engine.MouseButton(true);
        Engine.Frame();
        Engine.MouseButton(false);
        Engine.RunSeconds(0.15f);
        Assert.NotNull(TestHost.Drawn("touchButton"));
        // Without further input the heart ace and two then go up and proceed is set, after which a
        // stock click turns exactly one card.
        Engine.RunSeconds(1.5f);
        Assert.Equal("Dest", TestHost.Card("h1").tag);
        Assert.Equal("Dest", TestHost.Card("h2").tag);
        Assert.True(Gh.proceed);
        ClickStock();
        Assert.Single(Cards("FaceUpDeck"));
        TestHost.NoErrors();
    }
}
