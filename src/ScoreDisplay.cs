using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScoreDisplay : MonoBehaviour 
{
	private GameObject[] gos;
	
	public GameObject obj1;

	private CardGen cg;

    private GameHandler gh;

    private StockCard sc;

    private MouseDrag dragScript;

	public float sw1t;
	public float sh1t;
	
    public GUIStyle font1;

    private DrawThree drawThree3;

    public GUIStyle scoreStyle;

	public int curGameTime;
	private int bTime;
	private int oTime1;
	private int totalScore;
	private float ctlTime;
	private float gameoverTime;
	private int bonus;
	private bool ctlDisplay;
	public bool chooseToLoose;
	
	private int stage;
	public bool win;
	public bool ctlWin;
	
	private bool playOnce;

	private float gTime;
	
	private float fadeTimer;
	private float alphaFadeValue;

	public Texture2D blackTexture;


	private string timeDisplay = "0";
	
	private GoBack gb;
	
	public Texture2D buttonTexture;
    public GUIStyle myStyle;
    public GUIStyle winStyle;
	
	public Texture2D youWin;
	public Texture2D youLose;
	public Texture2D bonusMsg;
	public Texture2D BestTime;
	public Texture2D OldTime;
	public Texture2D Moves;
	
	
	private bool isiPhoneiPod;
	private bool isiPad;
	
	public Texture2D inGameFrame;
	public Texture2D inGameButtonPanel;
	
	public GUIStyle newGameStyle;
	public GUIStyle resetStyle;
	public GUIStyle backStyle;
	
	public GameObject iPadInGamePanel, iPhoneInGamePanel;
	
	public Texture2D mm;
	
	public Texture2D ctlIsActivated;
	public Texture2D ctlIsNotActivated;
	public Texture2D ctlIsAlreadyActive;
	
	private float ctlActivatedTime;
	private float ctlDeactivatedTime;
	private float ctlAlreadyActivatedTime;
	
	private bool noCtlDisplay;
	private bool repeatCTLActive;
	
	private bool stopAudio;
	private bool playEndClip = true;
	
	public int finalScore;
	public int finalTime;

	FontControl fc;
	
	
	/*Core Game Scripting*/
	
	Rect newGameRect, resetRect, CTLRect, sparkRect, mmRect, 
		 winRect, loseRect, notActiveRect, bonusMsgRect,
		 newTimeRect, oldTimeRect, movesRect;
	
	public Texture2D spark;
	
	public static AudioClip soundClip;
	public static AudioClip soundClip2;
	
	private bool animateUI;

	private UndoDrawOne uM = null;

	public Texture2D reset;
	public Texture2D notActive;

	void Awake ()
	{
        soundClip = Resources.Load("Audio/Win") as AudioClip;
        soundClip2 = Resources.Load("Audio/Lose") as AudioClip;
		
		isiPad = true;

		LOAD_UI();
	}
	
	void LOAD_UI()
	{
		Resources.UnloadUnusedAssets();
		if(isiPad){
			inGameFrame = (Texture2D)Resources.Load("iPadInGameFrame/CTL_Ingameframe_Ipad");
			inGameButtonPanel = (Texture2D)Resources.Load("iPadInGameFrame/CTL_Ingameframe_Buttonpanel_Ipad");
		}else if(isiPhoneiPod){
			inGameFrame = (Texture2D)Resources.Load("iPhoneInGameFrame/CTL_Ingameframe_Iphone");
			inGameButtonPanel = (Texture2D)Resources.Load("iPhoneInGameFrame/CTL_Ingameframe_Buttonpanel_Iphone");
		}
		
	}
	
	
	
	// Use this for initialization
	void Start () 
	{
        sw1t = Screen.width / 100f;
        sh1t = Screen.height / 100f;
		
		bTime = 0;
        totalScore = 0;
        bonus = 0;
        gTime = 0;

		ctlDisplay = false;
		chooseToLoose = false;
        win = false;
		ctlWin = false;

        playOnce = true;
		
		noCtlDisplay = false;
		repeatCTLActive = false;
		
		stopAudio = true;

		animateUI = false;
		
		gb = GameObject.Find("CardGenObj").GetComponent<GoBack>();
		fc = GetComponent<FontControl>();
		
		//Flurry
		#if UNITY_ANDROID  
        FlurryAndroid.displayAd("space", FlurryAdPlacement.BOTTOM_OF_APPLICATION_INDEX_0,1000);
        #endif
		
		if(isiPad){
			
			print("ipa");

            resetRect = new Rect(sw1t * 1.5f, sh1t * 13.15f, sw1t * 14.5f, sh1t * 12.57f);
            winRect = new Rect(0, 0, Screen.width, Screen.height);
            loseRect = new Rect(0, 0, Screen.width, Screen.height);
			newTimeRect = new Rect(sw1t * 9.76f, sh1t * 46.05f, sw1t * 29.29f, sh1t * 10.52f); 
			oldTimeRect = new Rect(sw1t * 9.76f, sh1t * 61.84f, sw1t * 29.29f, sh1t * 10.52f);
			movesRect = new Rect(sw1t * 9.76f, sh1t * 73.94f, sw1t * 17.29f, sh1t * 10.52f);
			
			iPadInGamePanel.active = true;	
			
		}else if(isiPhoneiPod){
			
			newGameRect = new Rect(sw1t * 85.05f, sh1t * 2.47f, sw1t * 14.23f, sh1t * 12.57f);
			resetRect = new Rect(sw1t * 2, sh1t * 13.15f, sw1t * 14.5f, sh1t * 12.57f);
			CTLRect = new Rect(401, 499, 163, 163);			
			sparkRect = new Rect(396, 492, 155, 155);
			mmRect = new Rect(842,570,106,41);
			winRect = new Rect(0,230,960,174);									
			loseRect = new Rect(0,0,Screen.width,Screen.height);
			notActiveRect = new Rect(140,550,80,80);
			bonusMsgRect = new Rect(325,260,325,250);
			
			iPhoneInGamePanel.active = true;						
						
		}else{
			
			newGameRect = new Rect(0,0,0,0);
			resetRect = new Rect(0,0,0,0);
			CTLRect = new Rect(0,0,0,0);			
			sparkRect = new Rect(0,0,0,0);
			mmRect = new Rect(0,0,0,0);
			winRect = new Rect(0,0,0,0);									
			loseRect = new Rect(0,0,0,0);
			notActiveRect = new Rect(0,0,0,0);
			bonusMsgRect = new Rect(0,0,0,0);
			
		}
		
		
		
	}
	

    void Update()
    {
    }

    void OnGUI()
    {  
		gh = this.gameObject.GetComponent<GameHandler>();


		if (GUI.Button(newGameRect, string.Empty, newGameStyle) && gh.proceed == true && gh.success == false)
        {
			gh.firstMoveFlag = true;
            gh.lastMoveFlag = true;
            gh.firstMoveTime = 0f;
            gh.lastMoveTime = Time.time;
			
			PlayerPrefs.SetInt("LastLevel", 0);
			PlayerPrefs.SetInt("Continue", 0);
			
			Application.LoadLevel(Application.loadedLevel);
        }

		//SCRIPT FOR RESET
		if (ScoreDisplayDT.curState == state1.inGame)
        if (GUI.Button(resetRect, string.Empty, resetStyle) && gh.proceed == true && gh.success == false)
        {
		
			print("Reset");
			
			gos = GameObject.FindGameObjectsWithTag("Positioned");
            for (int i=0; i<gos.Length; i++)
            {
                gos[i].tag = "NewCard";
            }
            
            gos = GameObject.FindGameObjectsWithTag("FaceUp");
            for (int i=0; i<gos.Length; i++)
            {
                gos[i].tag = "NewCard";
                gos[i].transform.Rotate(0,0,180);
                
            }
            
            gos = GameObject.FindGameObjectsWithTag("IntTop");
            for (int i=0; i<gos.Length; i++)
            {
                gos[i].tag = "NewCard";
                gos[i].transform.Rotate(0,0,180);
                
            }
            
            // Destination Cards
            gos = GameObject.FindGameObjectsWithTag("Dest");
            for (int i=0; i<gos.Length; i++)
            {
                gos[i].tag = "NewCard";
                gos[i].transform.Rotate(0,0,180);
            }
            
            
            
            gos = GameObject.FindGameObjectsWithTag("FaceDown");
            for (int i=0; i<gos.Length; i++)
            {
                gos[i].tag = "NewCard";
            }
            
            
            // face Up
            gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
            for (int i=0; i<gos.Length; i++)
            {
                gos[i].tag = "NewCard";
                gos[i].transform.Rotate(0,0,180);
            }
            
            cg = obj1.GetComponent<CardGen>();
            gos = GameObject.FindGameObjectsWithTag("NewCard");
            for (int i=0; i<gos.Length; i++)
            {
                CardProperty cardScript = gos[i].GetComponent<CardProperty>();
                
                gos[i].transform.position = cardScript.initialPosition;
                gos[i].tag = cardScript.initialTag;
                cardScript.currentColumn = cardScript.initialColumn;
                cardScript.currentRow = cardScript.initialRow;
                if (cardScript.initialCollider == true)
                {
                    gos[i].collider.enabled = true;
                }
                else
                {
                    gos[i].collider.enabled = false;
                }
                
                if (cardScript.initialColumn == 1)
                {
                    cg.i1Details[cardScript.initialRow] = gos[i].transform.position;
                }
                if (cardScript.initialColumn == 2)
                {
                    cg.i2Details[cardScript.initialRow] = gos[i].transform.position;
                }
                if (cardScript.initialColumn == 3)
                {
                    cg.i3Details[cardScript.initialRow] = gos[i].transform.position;
                }
                if (cardScript.initialColumn == 4)
                {
                    cg.i4Details[cardScript.initialRow] = gos[i].transform.position;
                }
                if (cardScript.initialColumn == 5)
                {
                    cg.i5Details[cardScript.initialRow] = gos[i].transform.position;
                }
                if (cardScript.initialColumn == 6)
                {
                    cg.i6Details[cardScript.initialRow] = gos[i].transform.position;
                }
                if (cardScript.initialColumn == 7)
                {
                    cg.i7Details[cardScript.initialRow] = gos[i].transform.position;
                }
            }
            
            gos = GameObject.FindGameObjectsWithTag("IntTop");
            for (int i=0; i<gos.Length; i++)
            {
                gos[i].transform.Rotate(0,0,180);
            }
            
            
            cg.fddTop = 24;
            cg.i1Top = 1; cg.i2Top = 2; cg.i3Top = 3; cg.i4Top = 4; cg.i5Top = 5; cg.i6Top = 6; cg.i7Top = 7;
            
            gh.spadeCards = 0; gh.heartCards = 0; gh.clubCards = 0; gh.diamondCards = 0;
            gh.spadeFlag = true; gh.heartFlag = true; gh.clubFlag = true; gh.diamondFlag = true;
            gh.spadeEmpty = true; gh.heartEmpty = true; gh.clubEmpty = true; gh.diamondEmpty = true;
            gh.curCard = null; gh.success = false; gh.proceed = true;
            gh.firstMoveFlag = true; gh.lastMoveFlag = true; 
            gh.firstMoveTime = 0f; gh.lastMoveTime = 0f;
            gh.firstMoveTime = 0f; gh.lastMoveTime = 0f;
            
            
            gh.gameOver = false;
            
            
            sc = this.gameObject.GetComponent<StockCard>();
            sc.fudTop = 0; sc.stockReset = 0;
            
            
            dragScript = this.gameObject.GetComponent<MouseDrag>();
            if (dragScript != null) 
            {
                dragScript.drag = true;
                dragScript.mulDrag = true;
            }
            
            
            gh.scoreBeforeCTL = 0; gh.scoreInCTL = 0; gh.score = 0;
            gh.CTL = false;
            gh.autoMoveBeginning = true;
            gh.noMoves = false;
            ctlDisplay = false;
            chooseToLoose = false;
            win = false;
            ctlWin = false;
			
			UndoMove UM = GetComponent<UndoMove>();
			UM.noOfMoves = 0;
			
			uM = GetComponent<UndoDrawOne>();
			uM.noOfMoves = 0;	
			uM.noOfSingleCardMoves = 0;
			uM.noOfMulCardMoves = 0;
			uM.noOfCards = 0;
			uM.noOfStRes = 0; 
			uM.noOfStResCards = 0;
        }


        if (!gh.gameOver)
        {
            curGameTime = (int)(Time.time - gh.firstMoveTime);
			bTime = curGameTime;
        }
        else
        {
            curGameTime = 0;
        }




        if (gh.firstMoveTime == 0)
        {
			if(PlayerPrefs.GetInt("Continue") == 1) 
			{
            	curGameTime = (int)(PlayerPrefs.GetFloat("Time"));
				gh.scoreBeforeCTL = PlayerPrefs.GetInt("Score");
			}
			else
			{
				curGameTime = 0;
			}
        }
        else
        {
			if(PlayerPrefs.GetInt("Continue") == 1)
			{
            	curGameTime = (int)(PlayerPrefs.GetFloat("Time") + Time.time - gh.firstMoveTime);
			}
        }

        if (!gh.gameOver)
        {
            timeDisplay = curGameTime.ToString();
            bTime = curGameTime;

        }


        if (gh.firstMoveTime != 0)
        {
            if (Mathf.Ceil(Time.time) > gh.lastMoveTime + 10 && !gh.gameOver && curGameTime > 10)
            {
                if (!gh.CTL)
                {
                    gh.scoreBeforeCTL -= 2;
                }
                else
                {
                    gh.scoreInCTL -= 2;
                }
                gh.lastMoveTime = Mathf.Floor(Time.time);
            }
        }
        else
        {
            gh.lastMoveTime = Mathf.Ceil(Time.time);
        }



        if (!gh.gameOver)
        {
            if (!gh.CTL)
            {
                if (gh.spadeCards == 13 && gh.heartCards == 13 && gh.clubCards == 13 && gh.diamondCards == 13)
                {
					finalScore = gh.score;
					
					finalTime = curGameTime;
					
					print("winnnnn");
                    gh.gameOver = true;
                    if (!chooseToLoose)
                    {
						
                        win = true;
						
						PlayerPrefs.SetInt("DeckOneWon", PlayerPrefs.GetInt("DeckOneWon") + 1);
						
						gh.gameOver = true;

                        gTime = Time.time;
                        fadeTimer = gTime;
                    }
                    else
                    {
                        gh.gameOver = true;
                    }
                }
            }
            else
            {
                gos = GameObject.FindGameObjectsWithTag("Positioned");
                bool empty;
                if (gos.Length == 0)
                {
                    empty = true;
                }
                else
                {
                    empty = false;
                }
                

                sc = this.gameObject.GetComponent<StockCard>();
                cg = obj1.GetComponent<CardGen>();

                if (empty == true && cg.fddTop == 0 && sc.fudTop == 0 && gh.spadeCards == 0 && gh.heartCards == 0 && gh.clubCards == 0 && gh.diamondCards == 0)
                {
                    gh.gameOver = true;
                    gameoverTime = Time.time;

                    if (gameoverTime > ctlTime + 30)
                    {
                        bonus = 20;
                    }
                }
            }
        }
        else
        {
            if (gh.CTL)
            {
                totalScore = gh.scoreInCTL * 2 + gh.scoreBeforeCTL + bonus;
                Debug.Log("S 1 totalScore = " + totalScore);
            }
            else
            {
                Debug.Log("chooseToLoose = " + chooseToLoose);
                if (chooseToLoose)
                {
                    totalScore = gh.score + PlayerPrefs.GetInt("CTLBonus");
                }
                else
                {
                    totalScore = gh.score;
                }
                Debug.Log("S 2 totalScore = " + totalScore);
            }



            if (!chooseToLoose)
            {
                if (win)
                {

                    //================ Highscore==========
                    UndoMove UM = GetComponent<UndoMove>();
                    if (totalScore > PlayerPrefs.GetInt("HighScore"))
                    {
                        PlayerPrefs.SetInt("HighScore", totalScore);
                    }

                    if (PlayerPrefs.GetInt("BestTime") == 0)
                    {
                        PlayerPrefs.SetInt("BestTime", bTime);
                        GUI.Label(new Rect(sw1t * 46.35f, sh1t * 48.05f, sw1t * 888.28f, sh1t * 52.63f), string.Empty + bTime, font1);
                        GUI.Label(new Rect(sw1t * 46.64f, sh1t * 74.94f, sw1t * 97.65f, sh1t * 26.31f), string.Empty + UM.noOfMoves, font1);
                        GUI.Label(new Rect(sw1t * 46.35f, sh1t * 64.05f, sw1t * 888.28f, sh1t * 52.63f), string.Empty + oTime1, font1);
                    }
                    else
                    {
                        if (bTime < PlayerPrefs.GetInt("BestTime"))
                        {
                            PlayerPrefs.SetInt("BestTime", bTime);
                        }
                        GUI.Label(new Rect(sw1t * 46.35f, sh1t * 48.05f, sw1t * 888.28f, sh1t * 52.63f), string.Empty + bTime, font1);
                        GUI.Label(new Rect(sw1t * 46.35f, sh1t * 64.05f, sw1t * 888.28f, sh1t * 52.63f), string.Empty + oTime1, font1);
                        GUI.Label(new Rect(sw1t * 46.64f, sh1t * 74.94f, sw1t * 97.65f, sh1t * 26.31f), string.Empty + UM.noOfMoves, font1);
                    }
                    //================ Highscore==========
                }
            }
            else
            {
                if (ctlWin)
                {
                    //================ Highscore==========

                    if (totalScore > PlayerPrefs.GetInt("HighScore"))
                    {
                        PlayerPrefs.SetInt("HighScore", totalScore);
                    }

                    if (PlayerPrefs.GetInt("BestTime") == 0)
                    {
                        PlayerPrefs.SetInt("BestTime", bTime);
                    }
                    else if (bTime < PlayerPrefs.GetInt("BestTime"))
                    {
                        PlayerPrefs.SetInt("BestTime", bTime);
                    }

                    //================ Highscore==========
                }
            }


            if (win || ctlWin)
            {
                PlayerPrefs.SetInt("GameHighScore", totalScore);
                if (PlayerPrefs.GetInt("GameBestTime") == 0)
                {
                    PlayerPrefs.SetInt("GameBestTime", bTime);
                }
                else
                {
                    PlayerPrefs.SetInt("GameBestTime", bTime);
                }
            }
        }
		
		// AUDIO
		if(gh.gameOver)
		{
			if(win || ctlWin)
			{
				if(stopAudio)
				{
					stopAudio = false;
					print("you win");
					GameObject.Find("WinAudio").audio.Play();
				}
			}
			else
			{
				if(stopAudio)
				{
					stopAudio = false;
					GameObject.Find("LoseAudio").audio.Play();
				}
			}
		}

        if (!gh.gameOver)
        {
            if (gh.CTL)
            {
                gh.score = gh.scoreInCTL + gh.scoreBeforeCTL;
                Debug.Log("S 3 gh.score = " + gh.score);
            }
            else
            {
                gh.score = gh.scoreBeforeCTL;
            }
        }
        else
        {
            if (gh.CTL)
            {
                gh.score = totalScore;
                Debug.Log("S 5 gh.score = " + gh.score);
            }
            else
            {
                gh.score = gh.scoreBeforeCTL;
                Debug.Log("S 6 gh.score = " + gh.score); 
            }
        }


        if (!chooseToLoose)
        {
            stage = 0;
        }
        int cTot = gh.spadeCards + gh.heartCards + gh.clubCards + gh.diamondCards;
		
		
		if(animateUI)
			GUI.DrawTexture(sparkRect, spark);
		
		if(ctlDisplay && Time.time < ctlActivatedTime + 3)
		{
			GUI.DrawTexture(new Rect(0,328,1024,111), ctlIsActivated);	
		}
		
		if(noCtlDisplay)
		{
			if(Time.time < ctlDeactivatedTime + 3)
			{
				GUI.DrawTexture(new Rect(0,328,1024,111), ctlIsNotActivated);
			}
			else
			{
				noCtlDisplay = false;
			}	
		}
		
		if(repeatCTLActive)
		{
			if(Time.time < ctlAlreadyActivatedTime + 3)
			{
				GUI.DrawTexture(new Rect(91,248,842,271), ctlIsAlreadyActive);
			}
			else
			{
				repeatCTLActive = false;
			}	
		}
		
        if (gh.noMoves && !gh.gameOver)
        {
			finalScore = gh.score;
			
			finalTime = curGameTime;
			
            gh.gameOver = true;
            if (chooseToLoose)
            {

				PlayerPrefs.SetInt("DeckOneCTLWon", PlayerPrefs.GetInt("DeckOneCTLWon") + 1);
				
                gTime = Time.time;
                fadeTimer = gTime;
                ctlWin = true;
            }
        }

        if (gh.test)
        {
            gh.test = false;
            gh.gameOver = true;
            win = true;
            gTime = Time.time;
            fadeTimer = gTime;
        }

        if (gh.gameOver)
        {
            if (win || ctlWin)
            {
                UndoMove UM = GetComponent<UndoMove>();
                
                print("winnner");
                GUI.DrawTexture(winRect, youWin);

				audioManager.Muteparent(true);
				if(playEndClip)
				{
					playEndClip = false;
					AudioSource.PlayClipAtPoint(soundClip, transform.position);
				}

                GUI.DrawTexture(newTimeRect, BestTime);
                GUI.DrawTexture(oldTimeRect, OldTime);
                GUI.DrawTexture(movesRect, Moves);

                GUI.DrawTexture(mmRect, mm);
                GUI.Label(new Rect(sw1t * 46.35f, sh1t * 48.05f, sw1t * 888.28f, sh1t * 52.63f), string.Empty + bTime, font1);
                GUI.Label(new Rect(sw1t * 46.64f, sh1t * 74.94f, sw1t * 97.65f, sh1t * 26.31f), string.Empty + UM.noOfMoves, font1);
                GUI.Label(new Rect(sw1t * 46.35f, sh1t * 64.05f, sw1t * 888.28f, sh1t * 52.63f), string.Empty + oTime1, font1);

                if (GUI.Button(new Rect(sw1t * 85.05f, sh1t * 2.47f, sw1t * 14.23f, sh1t * 12.57f), string.Empty, newGameStyle))
                {
                    PlayerPrefs.SetInt("Continue", 0);
                    Application.LoadLevel(1);
                    ScoreDisplayDT.setting_flag = false;
					gb.winlose_flag = false;
                }

                ScoreDisplayDT.setting_flag = false;

                if (ctlWin)
                {
                    GUI.DrawTexture(bonusMsgRect, bonusMsg);
                    ScoreDisplayDT.setting_flag = false;
                }

                gb.enabled = false;
				
				
				fadeTimer += Time.deltaTime * 2;
				
                if (fadeTimer > (gTime + 20) && fc.enabled)
                {
                    fc.enabled = false;
                }

                if (fadeTimer > (gTime + 20) && fadeTimer < (gTime + 36))
                {
                    alphaFadeValue += 0.3f * Time.deltaTime;
                }
                else if (fadeTimer > (gTime + 36) && playOnce == true)
                {
                    playOnce = false;
                    StartCoroutine("PlayVideo");
                }
            }
            else
            {
                UndoMove UM = GetComponent<UndoMove>();
                gb.winlose_flag = true;
                ScoreDisplayDT.setting_flag = false;
                ScoreDisplayDT.customized_flag = false;
				
                GUI.DrawTexture(loseRect, youLose);
				
				audioManager.Muteparent(true);
				if(playEndClip)
				{
					playEndClip = false;
					AudioSource.PlayClipAtPoint(soundClip2, transform.position);
				}

                ScoreDisplayDT.setting_flag = false;
                ScoreDisplayDT.customized_flag = false;
                GUI.DrawTexture(newTimeRect, BestTime);
                GUI.DrawTexture(oldTimeRect, OldTime);
                GUI.DrawTexture(movesRect, Moves);
                GUI.DrawTexture(mmRect, mm);
                GUI.Label(new Rect(sw1t * 46.35f, sh1t * 48.05f, sw1t * 888.28f, sh1t * 52.63f), string.Empty + bTime, font1);
                GUI.Label(new Rect(sw1t * 46.64f, sh1t * 74.94f, sw1t * 97.65f, sh1t * 26.31f), string.Empty + UM.noOfMoves, font1);
                GUI.Label(new Rect(sw1t * 46.35f, sh1t * 64.05f, sw1t * 888.28f, sh1t * 52.63f), string.Empty + oTime1, font1);

                if (GUI.Button(new Rect(sw1t * 85.05f, sh1t * 2.47f, sw1t * 14.23f, sh1t * 12.57f), string.Empty, newGameStyle))
                {
                    PlayerPrefs.SetInt("Continue", 0);
                    Application.LoadLevel(1);
                    ScoreDisplayDT.setting_flag = false;
					gb.winlose_flag = false;
                }
            }
        }
    }
	
	
	
	
	IEnumerator PlayVideo()
	{
		yield return new WaitForSeconds(0.03f);
		if(Screen.width == 960)
			iPhoneUtils.PlayMovie("CTL_I Phone.mp4", Color.black, iPhoneMovieControlMode.Hidden);
		if(Screen.width == 1024)
			iPhoneUtils.PlayMovie("CTL_I Pad.mp4", Color.black, iPhoneMovieControlMode.Hidden);
	}
	
	IEnumerator PlayLoseAudio()
	{
		yield return new WaitForSeconds(2f);
		GameObject.Find("LoseAudio").audio.Play();
	}
	
	IEnumerator PlayWinAudio()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("WinAudio").audio.Play();
	}
	
	
		IEnumerator AnimateUI()
	{
		yield return new WaitForSeconds(0.02f);
		if(animateUI)
		{
			for(int i=1;i<10;i++)
			{
				yield return new WaitForSeconds(0.05f);
				spark = (Texture2D)Resources.Load("lightning/"+i);
			}
			
			yield return new WaitForSeconds(0.1f);
			animateUI = false;
		}
	}
	
	
}
