using UnityEngine;
using System.Collections;

//... ADDED .. DATE 14 SEP 2012

// ADDED Video Playing functionality while game is over and win.
// Date : 7 Feb 2013

/// <summary>
/// This script runs the in game UI including timer, scoring , win and lose logic and goes on
/// </summary>
public class ScoreDisplayD : MonoBehaviour
{
  	
	GameObject[] gos;	// array to hold all details of game objects
	public GameObject obj1;			
	private CardGen cg;	//Cardgen script ref for deck one
	private DrawTwo dt;	//Drawtwo script ref for deck one
	private StockCardD sc;	//StockcardD script ref
	private MouseDragD dragScript;	//MouseDragD script ref
	public GUIStyle scoreStyle;		//variable to store the In game UI font properties

	public int curGameTime;			//Variable to store current game time

    private int bTime; //Variable to store current game time which changes only by one par second.
	private float ctlTime;			// CTL is clicked time
	private float gameoverTime;		//variable which indicates the time which game is over
    private int totalScore = 0;		// variable which contained the total score of the game
    private int bonus = 0;			// CTL bonus variable which is added to total final score

    private bool ctlDisplay = false;	// If CTL is activated
    public bool chooseToLoose = false;	// Choose to loose true or false.
    private int stage = 0;		//Local  variable
	public bool win = false;		//if game is won then true else false
	public bool ctlWin = false;		// if choose to loose button is activated 

	private bool playOnce = true;	// if flag is true then play the video else start a coroutine

    private float gTime;
    private float fadeTimer;
	private float alphaFadeValue;	// fade value for the texture of the win and lose screens
    public Texture2D blackTexture;	// texture for the black background image
	private GoBack gb;		// Goback script ref

    public Texture2D buttonTexture;		// Temp button textures
    public GUIStyle myStyle;			// cutom style ie used as a reset button
    public GUIStyle winStyle;			// custom style is used for the winning texture
    public Texture2D youWin;			// texture for youwin
    public Texture2D youLose;			// texture for youlose
    public Texture2D bonusMsg;			//texture for bonus message
    // 30-July-2011
    private bool isiPhoneiPod;		// If iphone or ipod is selected it is true else false	
    private bool isiPad;			// If ipad is selected then true else false
    public Texture2D inGameFrame;		// Texture used to dispaly the in game frame
    public Texture2D inGameButtonPanel;	// Texture used to dispaly the inGame ButtonPanel
    public GUIStyle newGameStyle;		// Custom style for the newgame
    public GUIStyle resetStyle;			// Custom style for the Resert button
    public GUIStyle CTLStyle;			// Custom style for the CTL button

    public GameObject iPadInGamePanel;		// iPad inGamePanel refernce
    public GameObject iPhoneInGamePanel;	// iPhone inGamePanel refernce

    public Texture2D mm;				// Texture for the mm panel shown after a win
	
    // CTL indication textures
	public Texture2D ctlIsActivated;		// Texture indiactes CTL is activated
	public Texture2D ctlIsNotActivated;		// Texture indiactes CTL is not activated
	public Texture2D ctlIsAlreadyActive;	// Texture indiactes CTL is already activated  
	
	private float ctlActivatedTime = 0;		// variable stores the ctl activated time or indiactor time
	private float ctlDeactivatedTime = 0;	// variable stores the ctl deactivated time or indiactor time.
	private float ctlAlreadyActivatedTime = 0; // variable stores the ctl already activated time or indiactor time
	
	private bool noCtlDisplay = false;		// logic bool variable
	private bool repeatCTLActive  = false;  // logic bool variable which enables to display ctl is already activated or not
	
	private bool stopAudio = true ; 	// able play the audio
	private bool playResultClip = true;	// lets the win or lose clip play only once
	
	public int finalScore;		// final score score before bonus is added to this variable.
	public int finalTime;		// current game play time
    string timeDisplay = string.Empty;  // string to display in the game play

	// Script ref
	private FontControl fc;		// Font control script ref

	// rects and texture to handle the UI in different reso devices ie either iphone , ipod or ipad
    private Rect newGameRect;	//newgame button bounding rect
    private Rect resetRect;		//reset button bounding rect
    private Rect CTLRect;		// CTL button bounding rect
    private Rect sparkRect;		// Sparkle texture rect
    private Rect mmRect;		// Rect for the mm texture
    private Rect winRect;		// you win texture rect
    private Rect loseRect;		// you lose texture rect
	
    private Rect notActiveRect; // Activated Red light bulb rect
    private Rect bonusMsgRect;	// Bonus message rect
    public Texture2D spark;		// Sparkle texture 
    private bool animateUI = false; // bool to animate the light bulb
    public Texture2D reset;			//reset textrure for deactivated CTL button
    public Texture2D notActive;		// Activated Red light bulb texture
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
    void Awake() 
    {
        //Determine which device is the game playing on and load the resources accordingly
        if (SystemInfo.deviceModel == "iPad" || Screen.width == 1024) {
        
        isiPhoneiPod = false;
        isiPad = true;
		}
        else if (SystemInfo.deviceModel == "iPhone touch" ||
            SystemInfo.deviceModel == "iPod touch" ||
            Screen.width == 960 ||
            Screen.width == 480) {

        isiPhoneiPod = true;
        isiPad = false;
		
		}
        LOAD_UI();
    }

    // if device detected is ipad then display ipad uis or 
    // if device detected is iphone or ipod then display iphone or iphone uis.
    /// <summary>
    /// Loads the UI appropriately depending the device iphone , ipod or ipad.
    /// </summary>
    void LOAD_UI() {

        // Frees the textures of the other device before the new ones load.
        Resources.UnloadUnusedAssets();
        if (isiPad) {
			
            inGameFrame = (Texture2D)Resources.Load("iPadInGameFrame/CTL_Ingameframe_Ipad");
            inGameButtonPanel = (Texture2D)Resources.Load("iPadInGameFrame/CTL_Ingameframe_Buttonpanel_Ipad");
			return;
        }
        if (isiPhoneiPod) {
  
            inGameFrame = (Texture2D)Resources.Load("iPhoneInGameFrame/CTL_Ingameframe_Iphone");
            inGameButtonPanel = (Texture2D)Resources.Load("iPhoneInGameFrame/CTL_Ingameframe_Buttonpanel_Iphone");
        }
    }

	/// <summary>
	/// Start this instance.
	/// Initialises the essential game variables to default.
	/// </summary>
    void Start() 
    {
        bTime = 0; totalScore = 0; bonus = 0;
        ctlDisplay = false;
        chooseToLoose = false; win = false;
        ctlWin = false; playOnce = true;
        gTime = 0;
        noCtlDisplay = false;
        repeatCTLActive = false;
        stopAudio = true;
        animateUI = false;
		
		// getting all the ref class components
        gb = GameObject.Find("CardGenObj").GetComponent<GoBack>();
        fc = this.GetComponent<FontControl>();
		
		// okay now match screen resolution and positions of ui elements
        if (isiPad) {
            winRect = new Rect(0, 0, Screen.width, Screen.height);
            loseRect = new Rect(0, 0, Screen.width, Screen.height);
            iPadInGamePanel.active = true;
			return;
        }
        if (isiPhoneiPod) {

            newGameRect = new Rect(14f, 563f, 97f, 55f); // Rect for new-game button
            resetRect = new Rect(125f, 571f, 108f, 37f); // Rect for reset button
            CTLRect = new Rect(401f, 499f, 163f, 163f); // Rect for CTL button
            sparkRect = new Rect(396f, 492f, 155f, 155f); // Rect for sparkle 

            mmRect = new Rect(842f, 570f, 106f, 41f); // Rect for mm button
            winRect = new Rect(0f, 230f, 960f, 174f); // Rect for win panel
            loseRect = new Rect(224f, 266f, 512f, 87f); // Rect for lose panel

            notActiveRect = new Rect(140f, 550f, 80f, 80f); // Rect for not active bulb
            bonusMsgRect = new Rect(360, 260, 250, 250); // Rect bonus Message

            iPhoneInGamePanel.active = true;
            return;
        }
        // default way without any ipad, iphone or ipod detecting.
        newGameRect = new Rect(0f, 0f, 0f, 0f); resetRect = new Rect(0f, 0f, 0f, 0f); CTLRect = new Rect(0f, 0f, 0f, 0f); sparkRect = new Rect(0f, 0f, 0f, 0f);
        mmRect = new Rect(0f, 0f, 0f, 0f); winRect = new Rect(0f, 0f, 0f, 0f); loseRect = new Rect(0f, 0f, 0f, 0f);
        notActiveRect = new Rect(0f, 0f, 0f, 0f); bonusMsgRect = new Rect(0, 0, 0, 0);
    }

    void Update() { }

	/// <summary>
	/// Raises the GUI event.
	/// ie. Displays and handles the UI and logic of the game
	/// </summary>
    void OnGUI() 
    {
        // The iPhone rects below are in a 960 by 640 virtual space; the matrix scales them to the
        // real screen, so on a 480 by 320 screen every rect is drawn at half its size. The iPad
        // rects are in screen pixels already.
        if (isiPhoneiPod)
            GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width / 960f, Screen.height / 640f, 1)); 

        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), inGameFrame); // Game panel texture drawing
		
        // ##### GET THE DrawTwo script component ######
        dt = gameObject.GetComponent<DrawTwo>(); // For Scoring and card movements and game completion
        // ###################################################
		
		// NEW GAME button  intialisation and logic
		if( GUI.Button(newGameRect,string.Empty,newGameStyle) ) {
			
			// New game and reset act only while play is allowed and the game is not yet won.
			if(dt.proceed && !dt.success) {
			
				
				// Reset DrawTwo script variables
				dt.firstMoveFlag = true;
				dt.lastMoveFlag = true;
				dt.firstMoveTime = 0.0f;
				dt.lastMoveTime = Time.time;
				
				
				// Clearing Continue makes the reloaded scene begin a fresh deal instead of
				// resuming the saved one.
				PlayerPrefs.SetInt ("LastLevel",0);
				PlayerPrefs.SetInt ("Continue",0);
    
				Application.LoadLevel(Application.loadedLevel);

		} }   
       /// RESET BUTTON STARTS
		
		// RESET button  intialisation and logic
		if(PlayerPrefs.GetInt ("Continue") == 0) {
		
		if( GUI.Button(resetRect,string.Empty,resetStyle) ) {
		
			if(dt.proceed && !dt.success) {
				
                print("Reset");
                // Each tag is folded into NewCard first, so the NewCard loop below can find every
                // card in one search; face-up cards are turned back by 180 degrees.
                gos = GameObject.FindGameObjectsWithTag("Positioned");
                for (int i = 0; i < gos.Length; i++)
                    gos[i].tag = "NewCard";
                gos = GameObject.FindGameObjectsWithTag("FaceUp");
                for (int i = 0; i < gos.Length; i++)
                {
                    gos[i].tag = "NewCard";
                    gos[i].transform.Rotate(0, 0, 180);
                }
                gos = GameObject.FindGameObjectsWithTag("IntTop");
                for (int i = 0; i < gos.Length; i++)
                {
                    gos[i].tag = "NewCard";
                    gos[i].transform.Rotate(0, 0, 180);
                }
                gos = GameObject.FindGameObjectsWithTag("Dest");
                for (int i = 0; i < gos.Length; i++)
                {
                    gos[i].tag = "NewCard";
                    gos[i].transform.Rotate(0, 0, 180);
                }
                gos = GameObject.FindGameObjectsWithTag("FaceDown");
                for (int i = 0; i < gos.Length; i++)
                    gos[i].tag = "NewCard";
                gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
                for (int i = 0; i < gos.Length; i++)
                {
                    gos[i].tag = "NewCard";
                    gos[i].transform.Rotate(0, 0, 180);
                }
                cg = obj1.GetComponent<CardGen>();
                // Every card returns to its initial position, tag, column, row and collider state,
                // and its position is written into the matching column table of CardGen, so the
                // column tables agree with the cards.
                gos = GameObject.FindGameObjectsWithTag("NewCard");
                for (int i = 0; i < gos.Length; i++)
                {
                    CardProperty cp = gos[i].GetComponent<CardProperty>();
                    gos[i].transform.position = cp.initialPosition;
                    gos[i].tag = cp.initialTag;
                    cp.currentColumn = cp.initialColumn;
                    cp.currentRow = cp.initialRow;
                    if (cp.initialCollider)
                        gos[i].collider.enabled = true;
                    else
                        gos[i].collider.enabled = false;
                    if (cp.initialColumn == 1)
                        cg.i1Details[cp.initialRow] = gos[i].transform.position;
                    if (cp.initialColumn == 2)
                        cg.i2Details[cp.initialRow] = gos[i].transform.position;
                    if (cp.initialColumn == 3)
                        cg.i3Details[cp.initialRow] = gos[i].transform.position;
                    if (cp.initialColumn == 4)
                        cg.i4Details[cp.initialRow] = gos[i].transform.position;
                    if (cp.initialColumn == 5)
                        cg.i5Details[cp.initialRow] = gos[i].transform.position;
                    if (cp.initialColumn == 6)
                        cg.i6Details[cp.initialRow] = gos[i].transform.position;
                    if (cp.initialColumn == 7)
                        cg.i7Details[cp.initialRow] = gos[i].transform.position;
                }
                // Reset the flip cards in the int top
                gos = GameObject.FindGameObjectsWithTag("IntTop");
                for (int i = 0; i < gos.Length; i++)
                {
                    gos[i].transform.Rotate(0, 0, 180);
                }
                
                // These tops match a fresh deal: 24 cards in the stock pile and columns one to
                // seven holding one to seven cards.
                cg.fddTop = 24;
                cg.i1Top = 1; cg.i2Top = 2; cg.i3Top = 3; cg.i4Top = 4; cg.i5Top = 5; cg.i6Top = 6; cg.i7Top = 7;
                dt.spadeCards = 0;
                dt.heartCards = 0;
                dt.clubCards = 0;
                dt.diamondCards = 0;
                dt.spadeFlag = true;
                dt.heartFlag = true;
                dt.clubFlag = true;
                dt.diamondFlag = true;

                dt.spadeEmpty =  true;
                dt.heartEmpty = true;
                dt.clubEmpty = true;
                dt.diamondEmpty = true;

                dt.success = false;
                dt.proceed = true;
                dt.curCard = null;
                dt.firstMoveFlag = true;
                dt.lastMoveFlag = true;
                dt.firstMoveTime = 0f;
                dt.lastMoveTime = 0f;
                dt.gameOver = false;
                sc = gameObject.GetComponent<StockCardD>();
                sc.fudTop = 0;
                sc.lastCard = null;
                sc.rowManager = 0;
                dragScript = gameObject.GetComponent<MouseDragD>();
                // MouseDragD may be missing, so the drag flags are only reset when it is found.
                if (dragScript != null)
                {
                    dragScript.drag = true;
                    dragScript.mulDrag = true;
                }
                dt.score = 0;
                dt.CTL = false;
                dt.autoMoveBeginning = true;
                dt.noMoves = false;
                ctlDisplay = false;
                chooseToLoose = false;
                win = false;
                ctlWin = false;
                dt.theCurrentCard = null;
                UndoMoveD um = GetComponent<UndoMoveD>();
                um.noOfMoves = 0;
                um.noOfSingleCardMoves = 0;
                um.noOfMulCardMoves = 0;
                um.noOfCards = 0;
                um.noOfWCardMoves = 0;
                um.noOfStRes = 0;
                um.noOfStResCards = 0;
            }
				
		
		} } else {
                
			GUI.DrawTexture(resetRect, reset);
			GUI.DrawTexture(notActiveRect, notActive);
		}

		// RESET BUTTON ENDS	

		
        if (!dt.gameOver) {	//if game is not over then get current game play time

            // Time runs from the first move; firstMoveTime is zero until then, which makes this
            // raw value meaningless, and the block below overwrites it.
            curGameTime = (int)(Time.time - dt.firstMoveTime);
            bTime = curGameTime;
        }
            // ELSE  IF GAME IS OVER THEN CURRENT GAME PLAY TIME IS ZERO
        else  {
                curGameTime = 0;
		
		}
		// When First move is yet to happen!
        if (dt.firstMoveTime == 0f) {
            // A continued game with no move yet shows the saved time and score instead of zero.
            if (PlayerPrefs.GetInt("Continue") == 1) {
                curGameTime = (int)PlayerPrefs.GetFloat("Time");
                dt.score = PlayerPrefs.GetInt("Score");
            } else {
                curGameTime = 0;
			}
        }
		// Incrementing the current time  continously from the time of first move
        else  {
            if (PlayerPrefs.GetInt("Continue") == 1) {

            // A continued game adds the saved time to the time played since the first move, so 40
            // saved seconds plus 15 new gives 55.
            curGameTime = (int)(PlayerPrefs.GetFloat("Time") + Time.time - dt.firstMoveTime);
        }
			}
		
		// okay where the actual game is not over the string variable holds the current game play time to convert
		// the time into string as clean formated to display in ui
        if (!dt.gameOver) {

            timeDisplay = curGameTime.ToString();
            // bTime, which the best time records compare, includes the time saved before a
            // Continue.
            bTime = curGameTime;
		}

        // ##########################################  SCORING FOR NO  MOVE PARSE ADDED HERE ################
		if(dt.firstMoveTime != 0.0f) {
			
		// Idle penalty: once more than ten seconds pass after the last recorded move, with play
		// timed past ten seconds, two points are taken and the clock restarts, so each further ten
		// idle seconds costs another two.
		if(Mathf.Ceil(Time.time) > dt.lastMoveTime + 10.0f && ! dt.gameOver && curGameTime > 10) 
			{ 				
                dt.score = dt.score - 2;

                // Restarting from the floor of the current time makes the next penalty fall ten to
                // eleven seconds later, never on the same frame.
                dt.lastMoveTime = Mathf.Floor(Time.time);
				
	} }   else   {

            // Before the first move the clock is held at the current second, so waiting before the
            // first move is never penalised.
            dt.lastMoveTime = Mathf.Ceil(Time.time);
        }
        
		// ##################################### UP TO  SCORING   FOR NO  MOVE PARSE ##########################
       
        if (!dt.gameOver) {	// if game is not over then get checked for win condition.
            
            if (!dt.CTL) {
			
                // A normal win needs all 13 cards of each suit in the foundations; this check is
                // skipped while CTL is on.
                if (dt.spadeCards == 13 && dt.heartCards == 13 &&
                    dt.clubCards == 13 && dt.diamondCards == 13) {
				
					// here game is over
                finalScore = dt.score;
                finalTime = curGameTime;
                    // win condition
                    dt.gameOver = true;
                    if (!chooseToLoose) {

                        // Only a win without choose to loose adds to the won games count and
                        // starts the fade timer.
                        int temp = PlayerPrefs.GetInt("DeckTwoWon");
                        temp++;
                        PlayerPrefs.SetInt("DeckTwoWon", temp);

                        dt.gameOver = true;
                        gTime = Time.time;
                        fadeTimer = gTime;
                        win = true;
                    }
                    // win condition with choose to loose
                    else  {

                        dt.gameOver = true;
                    }
                }
            }
            // Handling for the GAME OVER after calling choose to loose and proceeding to win condition.
            else {
                // With CTL on, the game ends once no Positioned cards are left, both stock piles
                // are empty and no cards are in the foundations.
                gos = GameObject.FindGameObjectsWithTag("Positioned");
                bool empty = false;
                if (gos.Length == 0) {
                    empty = true;
                }
                sc = gameObject.GetComponent<StockCardD>();
                cg = obj1.GetComponent<CardGen>();
                if (empty && cg.fddTop == 0 && sc.fudTop == 0 && dt.spadeCards == 0
                    && dt.heartCards == 0 && dt.clubCards == 0 && dt.diamondCards == 0) {
                    dt.gameOver = true;
                    gameoverTime = Time.time;
                    //game is over 

                    // if user takes 30 seconds to choose to loose then bonus20 is added to the 
                    // bonus variable.
                    if (gameoverTime > ctlTime + 30.0f) {
                        bonus = 20;
                    }
                }
            }
        }
        else {

	
            // The bonus source depends on the mode: the local bonus under CTL, the saved CTLBonus
            // under choose to loose, none otherwise.
            if (dt.CTL) {
                totalScore = dt.score + bonus;
            }
            else if (chooseToLoose) {

                totalScore = dt.score + PlayerPrefs.GetInt("CTLBonus");
            }
            else {
                totalScore = dt.score;
            }
            // if game is won then get the high score and best  time
					if( ! chooseToLoose) {
						if (win) {
                            if (totalScore > PlayerPrefs.GetInt("HighScoreD")) {
                                PlayerPrefs.SetInt("HighScoreD", totalScore);
							}
							
                            // A stored best time of zero means no best time yet, so the first win
                            // always records its time.
                            if (PlayerPrefs.GetInt("BestTimeD") == 0) {
                                PlayerPrefs.SetInt("BestTimeD", bTime);
                            } else if (bTime < PlayerPrefs.GetInt("BestTimeD")) {
                                PlayerPrefs.SetInt("BestTimeD", bTime);
								
							} } }
            // Necessary things to be done after game is won or game is over
            if (win || ctlWin) {

                PlayerPrefs.SetInt("GameHighScore", totalScore);

                if (PlayerPrefs.GetInt("GameBestTime") == 0) {
                    PlayerPrefs.SetInt("GameBestTime", bTime);
                } else {
                    PlayerPrefs.SetInt("GameBestTime", bTime);
                }
            }
        }
	// It is for playng win/lose audios after game is over
	        if (dt.gameOver) {
            if (win || ctlWin) {

                // stopAudio lets the win or lose sound play once, though OnGUI runs many times per
                // frame.
                if (stopAudio) {
                    stopAudio = false;


                    GameObject.Find("WinAudio").audio.Play();
                   
                }
            }
            else {
                if (stopAudio) {
                    stopAudio = false;
                    GameObject.Find("LoseAudio").audio.Play();
                }
            }
        }
	
	// Stage variable is not used any more anywhere
        if (!chooseToLoose) {
            stage = 0;
        }
	// Light bulb animation logic
        if (animateUI) {
            GUI.DrawTexture(sparkRect, spark);
        }
        if (ctlDisplay && Time.time < ctlActivatedTime + 3.0f) {

            GUI.DrawTexture(new Rect(0f, 328, 1024, 111), ctlIsActivated);
        }
		
		// Checking for CTL indication texture logic
        if (noCtlDisplay) {

            if (Time.time < ctlDeactivatedTime + 3.0f) {

                GUI.DrawTexture(new Rect(0f, 328, 1024, 111), ctlIsNotActivated);
            }
            else {
                noCtlDisplay = false;
            }
        }
		
	// CTL already activated texture indication logic
        if (repeatCTLActive) {

            if (Time.time < ctlAlreadyActivatedTime + 3.0f) {

                GUI.DrawTexture(new Rect(91f, 248, 842, 271), ctlIsAlreadyActive);
            }
            else {
                repeatCTLActive = false;
            }
        }
		
	
        if (dt.noMoves) {	// No more moves are played 
			
            // Running out of moves ends the game only once; under choose to loose it counts as a
            // CTL win with its own counter and fade timer.
            if (!dt.gameOver) {
				
            finalScore = dt.score;
            finalTime = curGameTime;
                // Lose condition 

                dt.gameOver = true;

                if (chooseToLoose) {
                    ctlWin = true;
                    win = false;

                    int temp2 = PlayerPrefs.GetInt("DeckTwoCTLWon");
                    temp2++;
                    PlayerPrefs.SetInt("DeckTwoCTLWon", temp2);

                    gTime = Time.time;
                    fadeTimer = gTime;
                }
            }
        }
		
		// Normal win case ie all cards placed into destination area
        if (dt.test) {

            dt.test = false;
            dt.gameOver = true;
            win = true;
            gTime = Time.time;
            fadeTimer = gTime;
        }
		
	   // & WIN CONDITION OR LOSE CONDITION CODE UI STARTS HERE
		
        if (dt.gameOver) {

            if (win || ctlWin) {

                GUI.DrawTexture(winRect, youWin);

                audioManager.Muteparent(true);
                if (playResultClip) {
                    playResultClip = false;
                    AudioSource.PlayClipAtPoint(ScoreDisplay.soundClip, transform.position);
                }
                ScoreDisplayDT.setting_flag = false;
               

                if (ctlWin) {
                    GUI.DrawTexture(bonusMsgRect, bonusMsg);
                    ScoreDisplayDT.setting_flag = false;
                }

                gb.enabled = false; // To Disable Goback

                GUI.DrawTexture(mmRect, mm);
				
				//performing only while game is over after winning
                fadeTimer += Time.deltaTime * 2;

                // The font overlay is turned off when the fade begins.
                if (fadeTimer > gTime + 20.0f && fc.enabled) {

                    fc.enabled = false;
                }
                if (fadeTimer > gTime + 20.0f && fadeTimer < gTime + 36f) {

                    // Alpha grows 0.3 per second over about 8 seconds, reaching roughly 2.4;
                    // colour values above one draw the same as full black.
                    alphaFadeValue += 0.3f * Time.deltaTime;

                } else if (fadeTimer > gTime + 36f) {

                    // The first frame past the fade starts the video; every later frame starts
                    // another LevelChange coroutine, and the first to finish loads level one.
                    if (playOnce) {
                        playOnce = false;
                        StartCoroutine("PlayVideo");
                    }
                    else {

                        StartCoroutine("LevelChange");
                    }
                }

                // GUI.color is left set after this, so it also tints whatever is drawn later in
                // the frame.
                GUI.color = new Color(alphaFadeValue, alphaFadeValue, alphaFadeValue, alphaFadeValue);
                GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blackTexture);

            }
            else {
				
				// if its lost condition then only display lose texture.
                GUI.DrawTexture(loseRect, youLose);
				
				
                audioManager.Muteparent(true);
                if (playResultClip) {
                    playResultClip = false;
                    AudioSource.PlayClipAtPoint(ScoreDisplay.soundClip2, transform.position);
                }
                ScoreDisplayDT.setting_flag = false;
                ScoreDisplayDT.customized_flag = false;

                // if its lost condition then levelchange immediately.
                StartCoroutine("LevelChange");
            }
        }
		
    }
	
	
	/// <summary>
	/// Plaies the video. - After win condition for release build
	/// </summary>
	/// <returns>The video.</returns>
	IEnumerator PlayVideo () {
		
        yield return new WaitForSeconds(0.03f);
        // The video is chosen by screen width; any width other than 960 or 1024 plays none.
        if (Screen.width == 960) {

            iPhoneUtils.PlayMovie("CTL_I Phone.mp4", Color.black, iPhoneMovieControlMode.Hidden);
        }
        if (Screen.width == 1024) {

            iPhoneUtils.PlayMovie("CTL_I Pad.mp4", Color.black, iPhoneMovieControlMode.Hidden);
        }
    }
	
	/// <summary>
	/// Levels the change.after win or lose condition
	/// </summary>
	/// <returns>The change.</returns>
    IEnumerator LevelChange() {
        yield return new WaitForSeconds(2.0f);
        // LastLevel 1 and Continue 0 are stored before the load so the next scene does not resume
        // this game.
        PlayerPrefs.SetInt("LastLevel", 1);
        PlayerPrefs.SetInt("Continue", 0);
        Application.LoadLevel(1);
    }
	
	/// <summary>
	/// Plaies the lose audio.
	/// </summary>
	/// <returns>The lose audio.</returns>
    IEnumerator PlayLoseAudio() {
        yield return new WaitForSeconds(2.0f);

        GameObject.Find("LoseAudio").audio.Play();
    }
	
	/// <summary>
	/// Plaies the win audio.
	/// </summary>
	/// <returns>The win audio.</returns>
	 IEnumerator PlayWinAudio() {

        yield return new WaitForSeconds(0.1f);

        GameObject.Find("WinAudio").audio.Play();
    }
	
	/// <summary>
	/// Animates the UI.
	/// </summary>
	/// <returns>The UI.</returns>
	  IEnumerator AnimateUI()
    {
        yield return new WaitForSeconds(0.02f);
        if (animateUI) 
        {
            // Loads the frames named 1 to 9 from the lightning folder, one every 0.05 seconds,
            // then ends the animation.
            for (int i = 1; i < 10; i++) 
            {

                yield return new WaitForSeconds(0.05f);
                spark = (Texture2D)Resources.Load("lightning/" + i);
            }
            yield return new WaitForSeconds(0.1f);
            animateUI = false;
        }
    }
}
