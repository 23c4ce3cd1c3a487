/*
 * Tracks one solitaire game from deal to finish and records it in PlayerPrefs. Start collects
 * every gameplay component on this GameObject and loads the saved high scores and counters. Update
 * first waits for the CardGen deal animation to finish. It then reads the "Game" preference and
 * enables only the component set for that variant (1, 2 or 3). After that it polls the variant's
 * game-over flag and, on the first frame it is set, updates the played, won, best-time and
 * top-five score records once. The in-memory counters are loaded once in Start and then
 * incremented and written back, so PlayerPrefs and these fields move together.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// Holds no game logic of its own: it switches the variant's components on and is the one place
/// where per-game results become lifetime statistics.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Becomes true once a variant's components have been enabled; after that the activation block
    /// in Update never runs again.
    /// </summary>
    private bool activated;
    /// <summary>
    /// Variant id read from the "Game" preference at activation; 1, 2 and 3 each select a different
    /// component set and game-over source below.
    /// </summary>
    private int game;
    /// <summary>
    /// Looked up by name in every Update call; its animStartTime decides when play may begin.
    /// </summary>
    private CardGen cg;
    /// <summary>
    /// Components for variant 1; they start disabled in the scene and are switched on together in
    /// Update.
    /// </summary>
    private GameHandler ghScript;
    private MouseDrag dragScript;
    private TableauSingleCardDrag tScript;
    private StockCard sScript;
    private FoundationMove fScript;
    private FoundationDrag fdScript;
    private KingCardDrag kScript;
    private MultipleCardDrag mdScript;
    private FoundationClick fcScript;
    private AutoMove amScript;
    private ScoreDisplay scorescript;
    private MoveHandler mhScript;
    private MoveFinder mfScript;
    private UndoMove umScript;
    private RedoMove rmScript;
    private RedoDrawOne redoScript;
    private UndoDrawOne undoScript;

    /// <summary>
    /// Components for variant 2, whose game-over flag is dtScript.gameOver.
    /// </summary>
    private DrawThree dtScript;
    private MouseDragDT dragScriptDT;
    private FoundationMoveDT fScriptDT;
    private FoundationDragDT fdScriptDT;
    private SingleCardDragDT scdScriptDT;
    private KingCardDragDT kScriptDT;
    private MultipleCardDragDT mdScriptDT;
    private FoundationClickDT fcScriptDT;
    private StockCardDT sScriptDT;
    private WasteToTableauDT wtScriptDT;
    private WasteFoundationDragDT wtdScriptDT;
    private WasteFoundationClickDT wtcScriptDT;
    private AutoMoveDT amScriptDT;

    private ScoreDisplayDT scoreScriptDT;
    private MoveHandlerDT mhScriptDT;
    private MoveFinderDT mfScriptDT;
    private UndoMoveDT umscriptDT;

    /// <summary>
    /// Components for variant 3, whose game-over flag is dtwoScript.gameOver.
    /// </summary>
    private DrawTwo dtwoScript;
    private MouseDragD dragScriptD;
    private FoundationMoveD fScriptD;
    private FoundationDragD fdScriptD;
    private SingleCardDragD scdScriptD;
    private KingCardDragD kScriptD;
    private MultipleCardDragD mdScriptD;
    private FoundationClickD fcScriptD;
    private StockCardD sScriptD;
    private WasteTableauD wtScriptD;
    private WasteFoundationDragD wtdScriptD;
    private WasteFoundationClickD wtcScriptD;
    private ScoreDisplayD scoreScriptD;
    private AutoMoveD amScriptD;

    private MoveHandlerD mhScriptD;
    private MoveFinderD mfScriptD;
    private UndoMoveD umScriptD;

    /// <summary>
    /// Shared by all three variants and enabled in each branch.
    /// </summary>
    private FontControl fontScript;

    /// <summary>
    /// In-memory copies of lifetime statistics; each one is incremented and then written straight
    /// back to its PlayerPrefs key.
    /// </summary>
    int bestTime;
    int played;
    int normalPlayed;
    int ctlPlayed;
    int normalWon;
    int ctlWon;
    int won;
    int manualWon;
    int automaticWon;
    int semiAutomaticWon;

    /// <summary>
    /// Top-five score tables kept in descending order, index 0 being the best; unset slots read as
    /// 0 because PlayerPrefs.GetInt returns 0 for a missing key.
    /// </summary>
    int[] normalHighScore = new int[5];
    int[] ctlHighScore = new int[5];

    /// <summary>
    /// Guards the statistics block so one finished game is counted once; nothing shown resets it,
    /// so this component records at most one game.
    /// </summary>
    bool scoreUpdated;
    bool isPad;

    /// <summary>
    /// Resolves all component references before any Update runs, and loads persisted statistics so
    /// later increments continue from the saved totals.
    /// </summary>
    void Start()
    {
        activated = false;
        scoreUpdated = false;

        // GetComponent returns null for any component not attached to this GameObject; enabling
        // such a field in Update would then throw a NullReferenceException, so every component
        // listed for the chosen variant must be present.
        fontScript = this.GetComponent<FontControl>();
        ghScript = this.gameObject.GetComponent<GameHandler>();
        dragScript = this.gameObject.GetComponent<MouseDrag>();
        tScript = this.gameObject.GetComponent<TableauSingleCardDrag>();
        sScript = this.gameObject.GetComponent<StockCard>();
        fScript = this.gameObject.GetComponent<FoundationMove>();
        fdScript = this.gameObject.GetComponent<FoundationDrag>();
        kScript = this.gameObject.GetComponent<KingCardDrag>();
        mdScript = this.gameObject.GetComponent<MultipleCardDrag>();
        fcScript = this.gameObject.GetComponent<FoundationClick>();
        amScript = this.gameObject.GetComponent<AutoMove>();
        scorescript = this.gameObject.GetComponent<ScoreDisplay>();
        mhScript = this.gameObject.GetComponent<MoveHandler>();
        mfScript = this.gameObject.GetComponent<MoveFinder>();
        umScript = this.gameObject.GetComponent<UndoMove>();
        rmScript = this.gameObject.GetComponent<RedoMove>();
        redoScript = this.gameObject.GetComponent<RedoDrawOne>();
        undoScript = this.gameObject.GetComponent<UndoDrawOne>();

        scoreScriptDT = this.gameObject.GetComponent<ScoreDisplayDT>();
        dtScript = this.gameObject.GetComponent<DrawThree>();
        dragScriptDT = this.gameObject.GetComponent<MouseDragDT>();
        fScriptDT = this.gameObject.GetComponent<FoundationMoveDT>();
        fdScriptDT = this.gameObject.GetComponent<FoundationDragDT>();
        scdScriptDT = this.gameObject.GetComponent<SingleCardDragDT>();
        kScriptDT = this.gameObject.GetComponent<KingCardDragDT>();
        mdScriptDT = this.gameObject.GetComponent<MultipleCardDragDT>();
        fcScriptDT = this.gameObject.GetComponent<FoundationClickDT>();
        sScriptDT = this.gameObject.GetComponent<StockCardDT>();
        wtScriptDT = this.gameObject.GetComponent<WasteToTableauDT>();
        wtdScriptDT = this.gameObject.GetComponent<WasteFoundationDragDT>();
        wtcScriptDT = this.gameObject.GetComponent<WasteFoundationClickDT>();
        amScriptDT = this.gameObject.GetComponent<AutoMoveDT>();

        scoreScriptDT = this.gameObject.GetComponent<ScoreDisplayDT>();
        mhScriptDT = this.gameObject.GetComponent<MoveHandlerDT>();
        mfScriptDT = this.gameObject.GetComponent<MoveFinderDT>();
        umscriptDT = this.gameObject.GetComponent<UndoMoveDT>();

        dtwoScript = this.gameObject.GetComponent<DrawTwo>();
        dragScriptD = this.gameObject.GetComponent<MouseDragD>();
        fScriptD = this.gameObject.GetComponent<FoundationMoveD>();
        fdScriptD = this.gameObject.GetComponent<FoundationDragD>();
        scdScriptD = this.gameObject.GetComponent<SingleCardDragD>();
        kScriptD = this.gameObject.GetComponent<KingCardDragD>();
        mdScriptD = this.gameObject.GetComponent<MultipleCardDragD>();
        fcScriptD = this.gameObject.GetComponent<FoundationClickD>();
        sScriptD = this.gameObject.GetComponent<StockCardD>();
        wtScriptD = this.gameObject.GetComponent<WasteTableauD>();
        wtdScriptD = this.gameObject.GetComponent<WasteFoundationDragD>();
        wtcScriptD = this.gameObject.GetComponent<WasteFoundationClickD>();
        scoreScriptD = this.gameObject.GetComponent<ScoreDisplayD>();
        amScriptD = this.gameObject.GetComponent<AutoMoveD>();

        mhScriptD = this.gameObject.GetComponent<MoveHandlerD>();
        mfScriptD = this.gameObject.GetComponent<MoveFinderD>();
        umScriptD = this.gameObject.GetComponent<UndoMoveD>();

        // Each table is rebuilt from five separate keys with suffixes 1 to 5 that map to indices 0
        // to 4, and it is saved back under the same keys.
        normalHighScore[0] = PlayerPrefs.GetInt("NormalHighScore1");
        normalHighScore[1] = PlayerPrefs.GetInt("NormalHighScore2");
        normalHighScore[2] = PlayerPrefs.GetInt("NormalHighScore3");
        normalHighScore[3] = PlayerPrefs.GetInt("NormalHighScore4");
        normalHighScore[4] = PlayerPrefs.GetInt("NormalHighScore5");

        ctlHighScore[0] = PlayerPrefs.GetInt("CTLHighScore1");
        ctlHighScore[1] = PlayerPrefs.GetInt("CTLHighScore2");
        ctlHighScore[2] = PlayerPrefs.GetInt("CTLHighScore3");
        ctlHighScore[3] = PlayerPrefs.GetInt("CTLHighScore4");
        ctlHighScore[4] = PlayerPrefs.GetInt("CTLHighScore5");

        // A stored best time of 0 means no win has been recorded yet; the best-time test in Update
        // relies on this.
        bestTime = PlayerPrefs.GetInt("OverallBestTime");
        played = PlayerPrefs.GetInt("OverallPlayed");
        normalPlayed = PlayerPrefs.GetInt("OverallNormalPlayed");
        ctlPlayed = PlayerPrefs.GetInt("OverallCTLPlayed");
        normalWon = PlayerPrefs.GetInt("OverallNormalWon");
        ctlWon = PlayerPrefs.GetInt("OverallCTLWon");
        won = PlayerPrefs.GetInt("OverallWon");
        manualWon = PlayerPrefs.GetInt("ManualWon");
        automaticWon = PlayerPrefs.GetInt("AutomaticWon");
        semiAutomaticWon = PlayerPrefs.GetInt("SemiAutomaticWon");

        // Set only when either screen dimension is exactly 1024 pixels; otherwise it keeps its
        // default of false.
        if (Screen.width == 1024 || Screen.height == 1024)
        {
            isPad = true;
        }
    }

    /// <summary>
    /// Runs every frame in two phases: the one-time activation of a variant, then, once activated,
    /// a poll that records statistics when the game ends.
    /// </summary>
    void Update()
    {
        // Throws if no object named "CardGenObj" exists or it lacks a CardGen component.
        cg = GameObject.Find("CardGenObj").GetComponent<CardGen>();

        // Waits half a second past the start of the deal animation; an animStartTime of 0 counts
        // as not started. For example, with animStartTime 3.0 activation happens on the first
        // frame where Time.time exceeds 3.5.
        if (Time.time > cg.animStartTime + 0.5f && cg.animStartTime != 0 && !activated)
        {
            // Read only here, at activation, so a change to "Game" during play does not switch
            // component sets.
            game = PlayerPrefs.GetInt("Game");

            // Variant 1 enables the undo/redo and draw-one components listed above, plus the
            // shared font component.
            if (game == 1)
            {
                ghScript.enabled = true;
                dragScript.enabled = true;
                tScript.enabled = true;
                sScript.enabled = true;
                fScript.enabled = true;
                fdScript.enabled = true;
                kScript.enabled = true;
                mdScript.enabled = true;
                fcScript.enabled = true;
                amScript.enabled = true;
                scorescript.enabled = true;
                mhScript.enabled = true;
                mfScript.enabled = true;
                umScript.enabled = true;
                rmScript.enabled = true;
                redoScript.enabled = true;
                fontScript.enabled = true;
                undoScript.enabled = true;
                scoreScriptDT.enabled = true;
                // Each branch sets activated itself, so a "Game" value outside 1 to 3 leaves it
                // false and this block repeats every frame without enabling anything.
                activated = true;
            }

            // Variant 2 enables the DT-suffixed set, which includes the waste-pile drag and click
            // handlers.
            if (game == 2)
            {
                dtScript.enabled = true;
                dragScriptDT.enabled = true;
                fScriptDT.enabled = true;
                fdScriptDT.enabled = true;
                scdScriptDT.enabled = true;
                kScriptDT.enabled = true;
                mdScriptDT.enabled = true;
                fcScriptDT.enabled = true;
                sScriptDT.enabled = true;
                wtScriptDT.enabled = true;
                wtdScriptDT.enabled = true;
                wtcScriptDT.enabled = true;
                amScriptDT.enabled = true;
                scoreScriptDT.enabled = true;
                mhScriptDT.enabled = true;
                mfScriptDT.enabled = true;
                umscriptDT.enabled = true;
                fontScript.enabled = true;
                activated = true;
            }

            // Variant 3 enables the D-suffixed set, which mirrors the variant 2 set.
            if (game == 3)
            {
                dtwoScript.enabled = true;
                dragScriptD.enabled = true;
                fScriptD.enabled = true;
                fdScriptD.enabled = true;
                scdScriptD.enabled = true;
                kScriptD.enabled = true;
                mdScriptD.enabled = true;
                fcScriptD.enabled = true;
                sScriptD.enabled = true;
                wtScriptD.enabled = true;
                wtdScriptD.enabled = true;
                wtcScriptD.enabled = true;
                scoreScriptD.enabled = true;
                amScriptD.enabled = true;
                mhScriptD.enabled = true;
                mfScriptD.enabled = true;
                umScriptD.enabled = true;
                fontScript.enabled = true;
                activated = true;
            }
        }

        // Recording can only start after activation, because game is not known until then.
        if (activated && !scoreUpdated)
        {
            // Each variant reads its own game-over flag and score component, but all three apply
            // the same statistics rules.
            if (game == 1)
            {
                // Polled every frame until the game-over flag becomes true.
                if (ghScript.gameOver)
                {
                    // Set before any writes, so the following frames skip the whole block even
                    // though gameOver stays true.
                    scoreUpdated = true;
                    played++;
                    PlayerPrefs.SetInt("OverallPlayed", played);

                    // A finished game counts as either a choose-to-lose game or a normal one,
                    // never both, so normalPlayed plus ctlPlayed tracks played.
                    if (scorescript.chooseToLoose)
                    {
                        ctlPlayed++;
                        PlayerPrefs.SetInt("OverallCTLPlayed", ctlPlayed);

                        if (scorescript.ctlWin)
                        {
                            // CTLGame records which kind of game was last won: 2 for
                            // choose-to-lose, 1 for normal.
                            PlayerPrefs.SetInt("CTLGame", 2);
                            ctlWon++;
                            PlayerPrefs.SetInt("OverallCTLWon", ctlWon);

                            // Inserts the value in "GameHighScore" at the first slot it strictly
                            // beats, shifting lower entries down and dropping the fifth. With
                            // [500,400,300,0,0] and 350, slot 2 is the first it beats, giving
                            // [500,400,350,300,0]. A score equal to an entry goes below it, and a
                            // score beating none leaves the table unchanged.
                            for (int k = 0; k < 5; k++)
                            {
                                if (PlayerPrefs.GetInt("GameHighScore") > ctlHighScore[k])
                                {
                                    for (int i = 4; i > k; i--)
                                    {
                                        ctlHighScore[i] = ctlHighScore[i - 1];
                                    }
                                    ctlHighScore[k] = PlayerPrefs.GetInt("GameHighScore");
                                    break;
                                }
                            }
                            // All five keys are rewritten even when the table did not change.
                            PlayerPrefs.SetInt("CTLHighScore1", ctlHighScore[0]);
                            PlayerPrefs.SetInt("CTLHighScore2", ctlHighScore[1]);
                            PlayerPrefs.SetInt("CTLHighScore3", ctlHighScore[2]);
                            PlayerPrefs.SetInt("CTLHighScore4", ctlHighScore[3]);
                            PlayerPrefs.SetInt("CTLHighScore5", ctlHighScore[4]);
                        }
                    }
                    else
                    {
                        // Normal games are counted as played whether they are won or lost.
                        normalPlayed++;
                        PlayerPrefs.SetInt("OverallNormalPlayed", normalPlayed);

                        if (scorescript.win)
                        {
                            // Only a normal win reaches this point, so a lost game leaves the
                            // CTLGame value from an earlier game in place.
                            PlayerPrefs.SetInt("CTLGame", 1);
                            normalWon++;
                            PlayerPrefs.SetInt("OverallNormalWon", normalWon);

                            // The same descending insertion as the choose-to-lose table, applied
                            // to the normal table.
                            for (int k = 0; k < 5; k++)
                            {
                                if (PlayerPrefs.GetInt("GameHighScore") > normalHighScore[k])
                                {
                                    for (int i = 4; i > k; i--)
                                    {
                                        normalHighScore[i] = normalHighScore[i - 1];
                                    }
                                    normalHighScore[k] = PlayerPrefs.GetInt("GameHighScore");
                                    break;
                                }
                            }
                            PlayerPrefs.SetInt("NormalHighScore1", normalHighScore[0]);
                            PlayerPrefs.SetInt("NormalHighScore2", normalHighScore[1]);
                            PlayerPrefs.SetInt("NormalHighScore3", normalHighScore[2]);
                            PlayerPrefs.SetInt("NormalHighScore4", normalHighScore[3]);
                            PlayerPrefs.SetInt("NormalHighScore5", normalHighScore[4]);
                        }
                    }

                    // A win of either kind counts toward the overall totals; a choose-to-lose game
                    // that lost and a normal game that lost both skip this.
                    if (scorescript.win || scorescript.ctlWin)
                    {
                        won++;
                        PlayerPrefs.SetInt("OverallWon", won);

                        // Stores a new overall best when none exists yet or this game's time is
                        // lower. For example, a stored 150 and a GameBestTime of 120 write 120,
                        // while a GameBestTime of 180 leaves 150.
                        if (bestTime == 0 || bestTime > PlayerPrefs.GetInt("GameBestTime"))
                        {
                            PlayerPrefs.SetInt("OverallBestTime", PlayerPrefs.GetInt("GameBestTime"));
                        }

                        // The win is counted under one of three assist modes by the "Auto"
                        // preference; a value other than 0, 1 or 2 counts under none of them.
                        if (PlayerPrefs.GetInt("Auto") == 0)
                        {
                            manualWon++;
                            PlayerPrefs.SetInt("ManualWon", manualWon);
                        }
                        else if (PlayerPrefs.GetInt("Auto") == 1)
                        {
                            automaticWon++;
                            PlayerPrefs.SetInt("AutomaticWon", automaticWon);
                        }
                        else if (PlayerPrefs.GetInt("Auto") == 2)
                        {
                            semiAutomaticWon++;
                            PlayerPrefs.SetInt("SemiAutomaticWon", semiAutomaticWon);
                        }
                    }

                    // Achievements
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        // Checks the value just saved to "OverallPlayed", so this flag is set when
                        // the second completed game is recorded; once set to 1 it is not written
                        // again.
                        if (PlayerPrefs.GetInt("Achievement1") == 0 && PlayerPrefs.GetInt("OverallPlayed") > 1)
                        {
                            PlayerPrefs.SetInt("Achievement1", 1);
                        }

                        // The time-based flags apply only to won games; these writes happen only
                        // on the iPhone player platform.
                        if (scorescript.win || scorescript.ctlWin)
                        {
                            // Exclusive bounds: a time below 80 sets Achievement4, one strictly
                            // between 80 and 200 sets Achievement5, and a time of exactly 80 meets
                            // neither test.
                            if (PlayerPrefs.GetInt("Achievement4") == 0 && PlayerPrefs.GetInt("GameBestTime") < 80)
                            {
                                PlayerPrefs.SetInt("Achievement4", 1);
                            }
                            if (PlayerPrefs.GetInt("Achievement5") == 0 && PlayerPrefs.GetInt("GameBestTime") > 80 && PlayerPrefs.GetInt("GameBestTime") < 200)
                            {
                                PlayerPrefs.SetInt("Achievement5", 1);
                            }
                        }
                    }
                }
            }
            else if (game == 2)
            {
                // This is the draw-three path, keyed on game == 2. It applies the same statistics
                // rules as draw-one but has no achievement step.
                if (dtScript.gameOver)
                {
                    // Setting scoreUpdated first keeps this variant's recording to a single frame,
                    // as in variant 1.
                    scoreUpdated = true;
                    played++;
                    PlayerPrefs.SetInt("OverallPlayed", played);

                    // The choose-to-lose and normal split here reads scoreScriptDT, the component
                    // that variant 2 enables.
                    if (scoreScriptDT.chooseToLoose)
                    {
                        ctlPlayed++;
                        PlayerPrefs.SetInt("OverallCTLPlayed", ctlPlayed);

                        if (scoreScriptDT.ctlWin)
                        {
                            PlayerPrefs.SetInt("CTLGame", 2);
                            ctlWon++;
                            PlayerPrefs.SetInt("OverallCTLWon", ctlWon);

                            // Same strict-greater insertion into the shared choose-to-lose table;
                            // all three variants rank in the same two tables.
                            for (int k = 0; k < 5; k++)
                            {
                                if (PlayerPrefs.GetInt("GameHighScore") > ctlHighScore[k])
                                {
                                    for (int i = 4; i > k; i--)
                                    {
                                        ctlHighScore[i] = ctlHighScore[i - 1];
                                    }
                                    ctlHighScore[k] = PlayerPrefs.GetInt("GameHighScore");
                                    break;
                                }
                            }
                            PlayerPrefs.SetInt("CTLHighScore1", ctlHighScore[0]);
                            PlayerPrefs.SetInt("CTLHighScore2", ctlHighScore[1]);
                            PlayerPrefs.SetInt("CTLHighScore3", ctlHighScore[2]);
                            PlayerPrefs.SetInt("CTLHighScore4", ctlHighScore[3]);
                            PlayerPrefs.SetInt("CTLHighScore5", ctlHighScore[4]);
                        }
                    }
                    else
                    {
                        normalPlayed++;
                        PlayerPrefs.SetInt("OverallNormalPlayed", normalPlayed);

                        if (scoreScriptDT.win)
                        {
                            PlayerPrefs.SetInt("CTLGame", 1);
                            normalWon++;
                            PlayerPrefs.SetInt("OverallNormalWon", normalWon);

                            // Normal wins from every variant compete in one normalHighScore table,
                            // since the arrays and keys are shared.
                            for (int k = 0; k < 5; k++)
                            {
                                if (PlayerPrefs.GetInt("GameHighScore") > normalHighScore[k])
                                {
                                    for (int i = 4; i > k; i--)
                                    {
                                        normalHighScore[i] = normalHighScore[i - 1];
                                    }
                                    normalHighScore[k] = PlayerPrefs.GetInt("GameHighScore");
                                    break;
                                }
                            }
                            PlayerPrefs.SetInt("NormalHighScore1", normalHighScore[0]);
                            PlayerPrefs.SetInt("NormalHighScore2", normalHighScore[1]);
                            PlayerPrefs.SetInt("NormalHighScore3", normalHighScore[2]);
                            PlayerPrefs.SetInt("NormalHighScore4", normalHighScore[3]);
                            PlayerPrefs.SetInt("NormalHighScore5", normalHighScore[4]);
                        }
                    }

                    // The overall win, best-time and assist-mode counters are shared with the
                    // other variants, so totals cover every variant together.
                    if (scoreScriptDT.win || scoreScriptDT.ctlWin)
                    {
                        won++;
                        PlayerPrefs.SetInt("OverallWon", won);

                        // Compares against the bestTime loaded in Start, the same rule as variant
                        // 1.
                        if (bestTime == 0 || bestTime > PlayerPrefs.GetInt("GameBestTime"))
                        {
                            PlayerPrefs.SetInt("OverallBestTime", PlayerPrefs.GetInt("GameBestTime"));
                        }

                        if (PlayerPrefs.GetInt("Auto") == 0)
                        {
                            manualWon++;
                            PlayerPrefs.SetInt("ManualWon", manualWon);
                        }
                        else if (PlayerPrefs.GetInt("Auto") == 1)
                        {
                            automaticWon++;
                            PlayerPrefs.SetInt("AutomaticWon", automaticWon);
                        }
                        else if (PlayerPrefs.GetInt("Auto") == 2)
                        {
                            semiAutomaticWon++;
                            PlayerPrefs.SetInt("SemiAutomaticWon", semiAutomaticWon);
                        }
                    }
                }
            }
            else if (game == 3)
            {
                // This is the draw-two path, keyed on game == 3. Here normalWon is incremented before
                // "CTLGame" is set, which has no effect because the two are independent.
                if (dtwoScript.gameOver)
                {
                    // The variant 3 block reads dtwoScript and scoreScriptD but writes the same
                    // keys as the other variants.
                    scoreUpdated = true;
                    played++;
                    PlayerPrefs.SetInt("OverallPlayed", played);

                    if (scoreScriptD.chooseToLoose)
                    {
                        ctlPlayed++;
                        PlayerPrefs.SetInt("OverallCTLPlayed", ctlPlayed);

                        // A ctlWin counts only inside a choose-to-lose game; the flag is not
                        // checked on the normal path.
                        if (scoreScriptD.ctlWin)
                        {
                            PlayerPrefs.SetInt("CTLGame", 2);
                            ctlWon++;
                            PlayerPrefs.SetInt("OverallCTLWon", ctlWon);

                            // Same top-five insertion, for example a 250 into [500,400,300,0,0]
                            // gives [500,400,300,250,0].
                            for (int k = 0; k < 5; k++)
                            {
                                if (PlayerPrefs.GetInt("GameHighScore") > ctlHighScore[k])
                                {
                                    for (int i = 4; i > k; i--)
                                    {
                                        ctlHighScore[i] = ctlHighScore[i - 1];
                                    }
                                    ctlHighScore[k] = PlayerPrefs.GetInt("GameHighScore");
                                    break;
                                }
                            }
                            PlayerPrefs.SetInt("CTLHighScore1", ctlHighScore[0]);
                            PlayerPrefs.SetInt("CTLHighScore2", ctlHighScore[1]);
                            PlayerPrefs.SetInt("CTLHighScore3", ctlHighScore[2]);
                            PlayerPrefs.SetInt("CTLHighScore4", ctlHighScore[3]);
                            PlayerPrefs.SetInt("CTLHighScore5", ctlHighScore[4]);
                        }
                    }
                    else
                    {
                        normalPlayed++;
                        PlayerPrefs.SetInt("OverallNormalPlayed", normalPlayed);

                        if (scoreScriptD.win)
                        {
                            normalWon++;
                            PlayerPrefs.SetInt("CTLGame", 1);
                            PlayerPrefs.SetInt("OverallNormalWon", normalWon);

                            // Same descending insertion into the normal table.
                            for (int k = 0; k < 5; k++)
                            {
                                if (PlayerPrefs.GetInt("GameHighScore") > normalHighScore[k])
                                {
                                    for (int i = 4; i > k; i--)
                                    {
                                        normalHighScore[i] = normalHighScore[i - 1];
                                    }
                                    normalHighScore[k] = PlayerPrefs.GetInt("GameHighScore");
                                    break;
                                }
                            }
                            PlayerPrefs.SetInt("NormalHighScore1", normalHighScore[0]);
                            PlayerPrefs.SetInt("NormalHighScore2", normalHighScore[1]);
                            PlayerPrefs.SetInt("NormalHighScore3", normalHighScore[2]);
                            PlayerPrefs.SetInt("NormalHighScore4", normalHighScore[3]);
                            PlayerPrefs.SetInt("NormalHighScore5", normalHighScore[4]);
                        }
                    }

                    // The operands are reversed compared with the other variants, which does not
                    // change which games are counted as won.
                    if (scoreScriptD.ctlWin || scoreScriptD.win)
                    {
                        won++;
                        PlayerPrefs.SetInt("OverallWon", won);

                        // Any positive GameBestTime below the loaded best becomes the new overall
                        // best, as in the other variants.
                        if (bestTime == 0 || bestTime > PlayerPrefs.GetInt("GameBestTime"))
                        {
                            PlayerPrefs.SetInt("OverallBestTime", PlayerPrefs.GetInt("GameBestTime"));
                        }

                        // Assist-mode counting matches the other variants; variant 3 has no
                        // achievement step after it.
                        if (PlayerPrefs.GetInt("Auto") == 0)
                        {
                            manualWon++;
                            PlayerPrefs.SetInt("ManualWon", manualWon);
                        }
                        else if (PlayerPrefs.GetInt("Auto") == 1)
                        {
                            automaticWon++;
                            PlayerPrefs.SetInt("AutomaticWon", automaticWon);
                        }
                        else if (PlayerPrefs.GetInt("Auto") == 2)
                        {
                            semiAutomaticWon++;
                            PlayerPrefs.SetInt("SemiAutomaticWon", semiAutomaticWon);
                        }
                    }
                }
            }
        }
    }
}
