/*
 * Drives a menu scene drawn with immediate-mode GUI. The curState field picks which screen OnGUI
 * draws each frame, and LOAD_UI swaps the full-screen background texture to match. Handlers that
 * change screens set curState first and then call LOAD_UI. Button rectangles are percentages of
 * the screen size through sw1p and sh1p, which Start computes. Starting a game writes its settings
 * and counters into PlayerPrefs, switches music through audioManager and loads scene 1. The
 * high-score screen reads those PlayerPrefs back and draws each number with digit textures.
 */
using UnityEngine;
using System.Collections;
using System;
using VoxelBusters.Utility;


public class MenuScript : MonoBehaviour 
{
	private WebCamTexture webcamtexture;
	private string devicename;
	public bool isMusicOn = true;
	public bool isSound = true;
	/// <summary>
	/// Selects both the OnGUI block that runs and the background texture LOAD_UI loads, so it must
	/// be set before LOAD_UI is called.
	/// </summary>
	private state curState;

	float fadeTimer;
	float tempTime;
	float alphaFadeValue;
	
	public Texture2D blackTexture;

	public GUIStyle newGameStyle, 
					cutomizedStyle, 
					continueStyle, 
					continueDisabledStyle, 
					scoreStyle, 
					optionsStyle, 
					howToPlayStyle, 
					deckOneStyle, 
					deckTwoStyle, 
					deckThreeStyle, 
					achievementStyle, 
					leaderboardStyle, 
					highscoreStyle, 
					detailStyle, 
					creditsStyle, 
					soundLevelStyle, 
					musicLevelStyle,
					levelStyle_music,
					levelStyle_sound, 
					cardPlayStyle, 
					changeThemeStyle, 
					selectTheme,
					deckStyle,
					backGroundStyle,
					frameStyle,
					backStyle,
					facebookStyle,
					twitterStyle;
				
	
	public GUISkin soundSkin,musicSkin;

	
	public	Texture2D onOff_music;
	public	Texture2D onOff_sound;
	public Texture2D sound;

	public Texture2D music;

    
	public bool isiPad;
	public Texture2D drawMenu;
     public float sw1p;
     public float sh1p;
	/// <summary>
	/// Text of each high-score value: 0–4 normal top five, 5–9 CTL top five, 10 best time, 11 games
	/// played, 12/13, 14/15 and 16/17 the integer and decimal parts of the normal, CTL and overall
	/// win rates, 18 CTL games played.
	/// </summary>
	public string[] detail = new string[19];
	/// <summary>
	/// Right-hand anchor of each entry in detail, by the same index; the first visit to the
	/// high-score screen shifts these in place according to each value's length.
	/// </summary>
	public Vector2[] position = new Vector2[19];
	public static float musicValue = 0;
	public static float soundValue;
	
	public AudioClip musicClip;
	public AudioClip soundClip;

	public Texture2D zero,one,two,three,four,five,six,seven,eight,nine;
	
	private ImageFont imf;

	public GameObject HighScoreBasePlate;

	bool disp;
	float hsTime;

	public GUIStyle buyButton;

	public Texture2D[] numTextures;
	public Texture2D dot, percentage;

	public GUIStyle style1;

	public GUIStyle dummyStyle1, dummyStyle2, dummyStyle3, dummyStyle;
	Rect facebookRect;
	Rect twitterRect;

	public Texture2D buttonTexture0;
	public Texture2D buttonTexture1;
	public Texture2D buttonTexture2;

	public  GUIStyle nextStyle,cancelStyle;

	Rect cancelRect;
	Rect infoRect;
	Rect creditRect;

	public GUIStyle info;

	int firstTime;
	int played;

	public GUIStyle Style_card1, 
	Style_card2,
	Style_card3,
	Style_card4,
	Style_card5,
	Style_card6,
	
	Style_bg1,
	Style_bg2,
	Style_bg3,
	
	Style_frame1,
	Style_frame2;

	
	/// <summary>
	/// These are static, so they belong to the class rather than this menu object; this class only
	/// ever sets them to true.
	/// </summary>
	public static bool card1, card2, card3, card4, card5, card6;
	public static bool bg1, bg2, bg3;
	public static bool frame1, frame2;
	
	public GUIStyle exit;
	
	GameObject loadingObject;
	
	float startWaitAnim;
	
	/// <summary>
	/// Static so that stopWaitAnimation on any instance knows whether a loader clone exists.
	/// </summary>
	static bool isloader = false;

	/// <summary>
	/// Horizontal position of the music toggle knob, in percent of screen width: 54.38 while music
	/// is on and 44.41 while it is muted. These fields start in the on position whatever
	/// audioManager's actual mute state is.
	/// </summary>
	float xpos_music = 54.38f;
	bool xpos_flag_music = true;

    void Awake()
    {
        // Forced on here, which enables the layout used by the main and high-score screens
        // whatever the inspector holds.
        isiPad = true;
        curState = state.main;
        // Runs with curState already set to main, so the logo background is loaded before the
        // first OnGUI call.
        LOAD_UI();

        buttonTexture0 = ((Texture2D)Resources.Load("Main Screen/Cutomizes Screem/Sol_GS_DecksTitle_113012_AE_v01"));
        buttonTexture1 = ((Texture2D)Resources.Load("Main Screen/Cutomizes Screem/Sol_GS_BackgroundsTitle_113012_AE_v01"));
        buttonTexture2 = ((Texture2D)Resources.Load("Main Screen/Cutomizes Screem/Sol_GS_FrameTitle_113012_AE_v01"));

        soundClip = Resources.Load("Audio/ButtonClick") as AudioClip;
        
    }
    
	// Use this for initialization
    void Start()
    {
        curState = state.main;


       // Starts a Flurry analytics session and requests an ad in the top placement, using the
       // arguments exactly as written.
       FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", true, true);

        FlurryAndroid.displayAd("space", FlurryAdPlacement.TOP, 1000);
        
        // Arms the one-time shift of the high-score anchors in OnGUI.
        disp = true;

        // One percent of the screen's size. On a 1920-pixel-wide screen sw1p is 19.2, so a button
        // at 40.8 percent starts at x = 783.36.
        sw1p = Screen.width / 100f;
        sh1p = Screen.height / 100f;


        // Needs an object named exactly GameObject that carries an ImageFont; OnGUI disables that
        // component on every screen except the high-score screen.
        imf = GameObject.Find("GameObject").GetComponent<ImageFont>();
        firstTime = PlayerPrefs.GetInt("isForFirstTime");
    }
        
    void Update()
    {
        
    }

    private void waitAnimation()
    {
        isloader = true;
        // Renaming the loaded prefab makes its instance come out as "loader(Clone)", the exact
        // name stopWaitAnimation searches for.
        loadingObject = (GameObject) Resources.Load("Prefab/loader");
        loadingObject.name = "loader";
        Instantiate(loadingObject);
		
        // Records when the loader appeared.
        startWaitAnim = Time.time;
    }

    public void stopWaitAnimation()
    {
        // Does nothing unless a loader was created, so it is safe to call every frame, as the
        // deck-selection screen does.
        if (isloader)
        {
            isloader = false;
            Destroy(GameObject.Find("loader(Clone)"));
        }
    }

    private void LOAD_UI()
    {
        // Each screen change first releases assets that nothing references anymore, which lets the
        // previous background be freed.
        Resources.UnloadUnusedAssets();

        // selectDeck and gameCenter load nothing, so those screens keep drawing whatever texture
        // the previous state left in drawMenu.
        if (curState == state.main)
        {
            this.drawMenu = ((Texture2D)Resources.Load("Main Screen/Solitaire Logo/solitaire_logo"));
            print("main");
        }

        else if (curState == state.credits)
            this.drawMenu = ((Texture2D)Resources.Load("Howtoplay/About us"));

        else if (curState == state.howToPlay)
            this.drawMenu = ((Texture2D)Resources.Load("Howtoplay/Help_refs"));

        else if (curState == state.customized)
            this.drawMenu = ((Texture2D)Resources.Load("iPadBasePlate/CTL_option_baseplate_Ipad"));

        else if (curState == state.options)
            this.drawMenu = ((Texture2D)Resources.Load("Main Screen/Option Screen/optionscreen"));

        else if (curState == state.selectDeck || curState == state.gameCenter)
        {
        }

        else if (curState == state.highScore)
            this.drawMenu = ((Texture2D)Resources.Load("iPadBasePlate/CTL_HighScore_baseplate_Ipad"));
    }

    /// <summary>
    /// Digit textures on the high-score screen are drawn at half their size.
    /// </summary>
    float sizeScale = 0.5f;
	
	void OnGUI()
	{
		if (curState == state.main)
		{
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),drawMenu);
			if(isiPad)
			{
                // New Game unloads the current background and then starts LevelChange by name.
                // Renaming that method would break this call at run time without a compile error.
                if (GUI.Button(new Rect(sw1p * 40.8f, sh1p * 37.15f, sw1p * 21.71f, sh1p * 15.57f), string.Empty, newGameStyle))
				{
					AudioSource.PlayClipAtPoint(soundClip, transform.position);
					Resources.UnloadUnusedAssets();
					Resources.UnloadAsset(drawMenu);
                    StartCoroutine("LevelChange");
				}
				
                if (GUI.Button(new Rect(sw1p * 39f, sh1p * 50.48f, sw1p * 25.57f, sh1p * 16.57f), string.Empty, cutomizedStyle))
				{
					AudioSource.PlayClipAtPoint(soundClip, transform.position);
					curState = state.customized;
					LOAD_UI();
					
				}
				
                // Quits the application; on platforms where Quit does nothing, LOAD_UI simply
                // reloads the main background.
                if (GUI.Button(new Rect(sw1p * 40.3f, sh1p * 64.48f, sw1p * 23.08f, sh1p * 14.55f), string.Empty, exit))
				{
					AudioSource.PlayClipAtPoint(soundClip, transform.position);
					Application.Quit();
					LOAD_UI();
				}

                // Continue is offered only while a game left through its back button is saved.
                if (GUI.Button(new Rect(sw1p * 40.8f, sh1p * 79.03f, sw1p * 21.71f, sh1p * 15.57f), string.Empty, PlayerPrefs.GetInt("Continue") == 1 ? continueStyle : continueDisabledStyle) && PlayerPrefs.GetInt("Continue") == 1)
				{
					// Reaching this needs both a press and Continue equal to 1. The button call
					// comes first in the condition, so the button is still drawn in its disabled
					// style when Continue is not 1.
					AudioSource.PlayClipAtPoint(soundClip, transform.position);
					// The game is back in play: it is counted when it ends or is left again.
					PlayerPrefs.SetInt("PlayerHitMenu", 0);
					audioManager.AudioClipChanger("Ingame_BGmusic01");
					Application.LoadLevel(1);
				}

                // Options and score are the small buttons in the top-right and top-left corners.
                if (GUI.Button(new Rect(sw1p * 93.23f, sh1p * 2.63f, sw1p * 5.17f, sh1p * 7.9f), string.Empty, optionsStyle))
				{
					AudioSource.PlayClipAtPoint(soundClip, transform.position);
					curState = state.options;
					LOAD_UI();
					
				}	

                if (GUI.Button(new Rect(sw1p * 1.6f, sh1p * 2.63f, sw1p * 5.17f, sh1p * 7.9f), string.Empty, scoreStyle))
				{
					AudioSource.PlayClipAtPoint(soundClip, transform.position);
					curState = state.gameCenter;
					LOAD_UI();
				}
			}
		}
		
		else if (curState == state.selectDeck)
		{
            // This state is reached through LevelChange once New Game is pressed. It waits for a
            // deck button (Game 1 draw one, 3 draw two, 2 draw three), then runs once and leaves.
            // The menu object is deactivated before scene 1 loads, so OnGUI does not run this block again.
            stopWaitAnimation();
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),drawMenu);
            // game stays 0 unless a deck button is pressed in this GUI event. The checks run in
            // order, so a later button would overwrite an earlier one.
            int game = GUI.Button(new Rect(sw1p * 14.8f, sh1p * 55f, sw1p * 21.71f, sh1p * 15.57f), string.Empty, deckOneStyle) ? 1 : 0;
            if (GUI.Button(new Rect(sw1p * 40.8f, sh1p * 55f, sw1p * 21.71f, sh1p * 15.57f), string.Empty, deckTwoStyle))
                game = 3;
            if (GUI.Button(new Rect(sw1p * 66.8f, sh1p * 55f, sw1p * 21.71f, sh1p * 15.57f), string.Empty, deckThreeStyle))
                game = 2;
            if (game == 0)
                return;
            // Clearing Continue disables the main screen's Continue button, and LastLevel is reset
            // for the new game.
            PlayerPrefs.SetInt("Game", game);
            PlayerPrefs.SetInt("Continue", 0);
            PlayerPrefs.SetInt("LastLevel", 0);
            // A game still marked by PlayerHitMenu is counted once now and the flag cleared, so it
            // is never counted twice; OverallPlayed 4 becomes 5.
            if (PlayerPrefs.GetInt("PlayerHitMenu") == 1)
            {
                played = PlayerPrefs.GetInt("OverallPlayed") + 1;
                PlayerPrefs.SetInt("OverallPlayed", played);
                PlayerPrefs.SetInt("PlayerHitMenu", 0);
            }
            // Stored as 1 whenever a game is started from this menu.
            PlayerPrefs.SetInt("isForFirstTime", 1);

            this.gameObject.SetActive(false);

            audioManager.AudioClipChanger("Ingame_BGmusic01");
            Application.LoadLevel(1);
        }
		
		else if (curState == state.options)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),drawMenu);

            detail[10] = PlayerPrefs.GetInt("OverallBestTime").ToString();		
			
			GUI.DrawTexture(new Rect(sw1p * 23.9f, sh1p * 43.15f,sw1p *  17.57f, sh1p *  6.57f),music);
			GUI.DrawTexture(new Rect(sw1p * 44.41f, sh1p * 43.15f,sw1p *  17.57f, sh1p *  6.57f),onOff_music);
			
			// The knob's x is a screen percentage minus a fixed 5 pixels. Each press flips between
			// on (54.38, unmuted) and off (44.41, muted), and both branches clear
			// ScoreDisplayDT.setting_flag.
			if(GUI.Button(new Rect(sw1p * xpos_music - 5f, sh1p * 43.15f, sw1p * 8.78f, sh1p *  6.57f),"",levelStyle_music))
			{
				if(!xpos_flag_music)
				{
                    xpos_music = 54.38f;
					xpos_flag_music = true;
					
					//Sound off and on
					audioManager.Mute(false);
                    ScoreDisplayDT.setting_flag = false;


					
				}
				else if(xpos_flag_music)
				{
					xpos_music = 44.41f;
					xpos_flag_music = false;
					
					audioManager.Mute(true);
                    ScoreDisplayDT.setting_flag = false;

				}
				
			}
			
			
			if(GUI.Button(new Rect(sw1p * 23.03f, sh1p * 69.68f, sw1p * 18.57f, sh1p * 13.21f),"",howToPlayStyle))
			{
				AudioSource.PlayClipAtPoint(soundClip, transform.position);
				print("play");
				curState = state.howToPlay;
				LOAD_UI();
				
			}
			
			
			
			if(GUI.Button(new Rect(sw1p * 53.03f, sh1p * 69.68f, sw1p * 18.57f, sh1p * 13.21f),"",creditsStyle))
			{
				AudioSource.PlayClipAtPoint(soundClip, transform.position);
				curState = state.credits;
                LOAD_UI();

			}

            if (GUI.Button(new Rect(sw1p * 80.23f, sh1p * 2.63f, sw1p * 18.23f, sh1p * 13.1f), "", backStyle))
			{
				AudioSource.PlayClipAtPoint(soundClip, transform.position);
				curState = state.main;
				LOAD_UI();
				
			}
			
			
			
			
			
		}
		else if (curState == state.gameCenter)
		{
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),drawMenu);
			
			if(isiPad)
			{
				// This rectangle is in fixed pixels, not screen percentages, so it only lines up
				// on the screen size it was laid out for.
				if(GUI.Button(new Rect (352,530,348,74),"",highscoreStyle))
				{
					curState = state.highScore;
					LOAD_UI();
				}			
			}
			
			// Only the position scales with the screen; the 178 by 128 size is in pixels.
			if (GUI.Button(new Rect(sw1p * 83.01f, sh1p * 1.3f, 178, 128), "", backStyle))
			{
				AudioSource.PlayClipAtPoint(soundClip, transform.position);
				curState = state.main;
				LOAD_UI();
				
			}		
		}
		else if (curState == state.howToPlay)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),drawMenu);

            if (GUI.Button(new Rect(sw1p * 80.23f, sh1p * 2.63f, sw1p * 18.23f, sh1p * 13.1f), "", backStyle))
			{
				AudioSource.PlayClipAtPoint(soundClip, transform.position);
				curState = state.main;
				LOAD_UI();
				
			}		
		}
		else if (curState == state.credits)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),drawMenu);

            if (GUI.Button(new Rect(sw1p * 80.22f, sh1p * 2.63f, sw1p * 18.23f, sh1p * 13.1f), "", backStyle))
			{
				AudioSource.PlayClipAtPoint(soundClip, transform.position);
				curState = state.main;
				LOAD_UI();
				
			}
			
			

			
			
			
		}
		else if (curState == state.customized)
		{
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),drawMenu);
			
			
			// drawMenu was already drawn above with no null check, so this guard only protects the
			// titles and buttons.
			if(drawMenu!=null)
			{
                GUI.DrawTexture(new Rect(sw1p * 3.9f, sh1p * 6.57f, sw1p * 27.83f, sh1p * 9.21f), buttonTexture0);
                GUI.DrawTexture(new Rect(sw1p * 3.9f, sh1p * 39.47f, sw1p * 27.83f, sh1p * 9.21f), buttonTexture1);
                GUI.DrawTexture(new Rect(sw1p * 3.9f, sh1p * 65.78f, sw1p * 27.83f, sh1p * 9.21f), buttonTexture2);

                // The base plate is drawn a second time over the three titles, so the titles show
                // only where that texture is transparent.
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), drawMenu);

				//DECKS
                if (GUI.Button(new Rect(sw1p * 59.97f, sh1p * 15.15f, sw1p * 7.81f, sh1p * 13.15f), "", Style_card1))
				{
                    PlayerPrefs.SetInt("Game", 2);
                    PlayerPrefs.SetInt("Continue", 0);
                    PlayerPrefs.SetInt("LastLevel", 0);
                    if (PlayerPrefs.GetInt("PlayerHitMenu") == 1)
                    {
                        played = PlayerPrefs.GetInt("OverallPlayed") + 1;
                        PlayerPrefs.SetInt("OverallPlayed", played);
                        PlayerPrefs.SetInt("PlayerHitMenu", 0);
                    }
					Application.LoadLevel(1);
					audioManager.AudioClipChanger("Ingame_BGmusic01");
                    PlayerPrefs.SetInt("isForFirstTime", 1);

                    // The flag is static, so it is not tied to this menu object.
                    card1 = true;
					
				}
				
                if (GUI.Button(new Rect(sw1p * 69.74f, sh1p * 15.15f, sw1p * 7.81f, sh1p * 13.15f), "", Style_card2))
				{
					
                    PlayerPrefs.SetInt("Game", 2);
                    PlayerPrefs.SetInt("Continue", 0);
                    PlayerPrefs.SetInt("LastLevel", 0);
                    if (PlayerPrefs.GetInt("PlayerHitMenu") == 1)
                    {
                        played = PlayerPrefs.GetInt("OverallPlayed") + 1;
                        PlayerPrefs.SetInt("OverallPlayed", played);
                        PlayerPrefs.SetInt("PlayerHitMenu", 0);
                    }
					Application.LoadLevel(1);
					audioManager.AudioClipChanger("Ingame_BGmusic01");
                    PlayerPrefs.SetInt("isForFirstTime", 1);

                    card2 = true;
					
				}
				
                if (GUI.Button(new Rect(sw1p * 20.5f, sh1p * 15.15f, sw1p * 7.81f, sh1p * 13.15f), "", Style_card3))
				{
                    PlayerPrefs.SetInt("Game", 2);
                    PlayerPrefs.SetInt("Continue", 0);
                    PlayerPrefs.SetInt("LastLevel", 0);
                    if (PlayerPrefs.GetInt("PlayerHitMenu") == 1)
                    {
                        played = PlayerPrefs.GetInt("OverallPlayed") + 1;
                        PlayerPrefs.SetInt("OverallPlayed", played);
                        PlayerPrefs.SetInt("PlayerHitMenu", 0);
                    }
					Application.LoadLevel(1);
					audioManager.AudioClipChanger("Ingame_BGmusic01");
                    PlayerPrefs.SetInt("isForFirstTime", 1);

                    card3 = true;
					
				}
				
                if (GUI.Button(new Rect(sw1p * 30.27f, sh1p * 15.15f, sw1p * 7.81f, sh1p * 13.15f), "", Style_card4))
				{
					
                    PlayerPrefs.SetInt("Game", 2);
                    PlayerPrefs.SetInt("Continue", 0);
                    PlayerPrefs.SetInt("LastLevel", 0);
                    if (PlayerPrefs.GetInt("PlayerHitMenu") == 1)
                    {
                        played = PlayerPrefs.GetInt("OverallPlayed") + 1;
                        PlayerPrefs.SetInt("OverallPlayed", played);
                        PlayerPrefs.SetInt("PlayerHitMenu", 0);
                    }
					Application.LoadLevel(1);
					audioManager.AudioClipChanger("Ingame_BGmusic01");
                    PlayerPrefs.SetInt("isForFirstTime", 1);

                    card4 = true;
					
				}
				
                if (GUI.Button(new Rect(sw1p * 40.03f, sh1p * 15.15f, sw1p * 7.81f, sh1p * 13.15f), "", Style_card5))
				{
					
                    PlayerPrefs.SetInt("Game", 2);
                    PlayerPrefs.SetInt("Continue", 0);
                    PlayerPrefs.SetInt("LastLevel", 0);
                    if (PlayerPrefs.GetInt("PlayerHitMenu") == 1)
                    {
                        played = PlayerPrefs.GetInt("OverallPlayed") + 1;
                        PlayerPrefs.SetInt("OverallPlayed", played);
                        PlayerPrefs.SetInt("PlayerHitMenu", 0);
                    }
					Application.LoadLevel(1);
					audioManager.AudioClipChanger("Ingame_BGmusic01");
                    PlayerPrefs.SetInt("isForFirstTime", 1);

                    card5 = true;
					
				}
				
                if (GUI.Button(new Rect(sw1p * 49.8f, sh1p * 15.15f, sw1p * 7.81f, sh1p * 13.15f), "", Style_card6))
				{
					
                    PlayerPrefs.SetInt("Game", 2);
                    PlayerPrefs.SetInt("Continue", 0);
                    PlayerPrefs.SetInt("LastLevel", 0);
                    if (PlayerPrefs.GetInt("PlayerHitMenu") == 1)
                    {
                        played = PlayerPrefs.GetInt("OverallPlayed") + 1;
                        PlayerPrefs.SetInt("OverallPlayed", played);
                        PlayerPrefs.SetInt("PlayerHitMenu", 0);
                    }
					Application.LoadLevel(1);
					audioManager.AudioClipChanger("Ingame_BGmusic01");
                    PlayerPrefs.SetInt("isForFirstTime", 1);

                    card6 = true;
					
				}

                //FRAMES
                if (GUI.Button(new Rect(sw1p * 38.97f, sh1p * 71.05f, sw1p * 7.81f, sh1p * 13.15f), "", Style_frame1))
				{
					
                    // Frame buttons follow the deck sequence, setting frame1 or frame2.
                    PlayerPrefs.SetInt("Game", 2);
                    PlayerPrefs.SetInt("Continue", 0);
                    PlayerPrefs.SetInt("LastLevel", 0);
                    if (PlayerPrefs.GetInt("PlayerHitMenu") == 1)
                    {
                        played = PlayerPrefs.GetInt("OverallPlayed") + 1;
                        PlayerPrefs.SetInt("OverallPlayed", played);
                        PlayerPrefs.SetInt("PlayerHitMenu", 0);
                    }
					Application.LoadLevel(1);
					audioManager.AudioClipChanger("Ingame_BGmusic01");
                    PlayerPrefs.SetInt("isForFirstTime", 1);

                    frame1 = true;

				}
				
                if (GUI.Button(new Rect(sw1p * 50.76f, sh1p * 71.05f, sw1p * 9.76f, sh1p * 13.15f), "", Style_frame2))
				{
					
                    PlayerPrefs.SetInt("Game", 2);
                    PlayerPrefs.SetInt("Continue", 0);
                    PlayerPrefs.SetInt("LastLevel", 0);
                    if (PlayerPrefs.GetInt("PlayerHitMenu") == 1)
                    {
                        played = PlayerPrefs.GetInt("OverallPlayed") + 1;
                        PlayerPrefs.SetInt("OverallPlayed", played);
                        PlayerPrefs.SetInt("PlayerHitMenu", 0);
                    }
					Application.LoadLevel(1);
					audioManager.AudioClipChanger("Ingame_BGmusic01");
                    PlayerPrefs.SetInt("isForFirstTime", 1);

                    frame2 = true;

				}

                //BACKGROUNDS
                if (GUI.Button(new Rect(sw1p * 62.97f, sh1p * 44.73f, sw1p * 9.76f, sh1p * 13.15f), "", Style_bg1))
				{
					
                    // Background buttons follow the same sequence, setting bg1, bg2 or bg3.
                    PlayerPrefs.SetInt("Game", 2);
                    PlayerPrefs.SetInt("Continue", 0);
                    PlayerPrefs.SetInt("LastLevel", 0);
                    if (PlayerPrefs.GetInt("PlayerHitMenu") == 1)
                    {
                        played = PlayerPrefs.GetInt("OverallPlayed") + 1;
                        PlayerPrefs.SetInt("OverallPlayed", played);
                        PlayerPrefs.SetInt("PlayerHitMenu", 0);
                    }
					Application.LoadLevel(1);
					audioManager.AudioClipChanger("Ingame_BGmusic01");
                    PlayerPrefs.SetInt("isForFirstTime", 1);

                    bg1 = true;

				}
				
                if (GUI.Button(new Rect(sw1p * 45.64f, sh1p * 44.73f, sw1p * 9.76f, sh1p * 13.15f), "", Style_bg2))
				{
					
                    PlayerPrefs.SetInt("Game", 2);
                    PlayerPrefs.SetInt("Continue", 0);
                    PlayerPrefs.SetInt("LastLevel", 0);
                    if (PlayerPrefs.GetInt("PlayerHitMenu") == 1)
                    {
                        played = PlayerPrefs.GetInt("OverallPlayed") + 1;
                        PlayerPrefs.SetInt("OverallPlayed", played);
                        PlayerPrefs.SetInt("PlayerHitMenu", 0);
                    }
					Application.LoadLevel(1);
					audioManager.AudioClipChanger("Ingame_BGmusic01");
                    PlayerPrefs.SetInt("isForFirstTime", 1);

                    bg2 = true;

				}
				
                if (GUI.Button(new Rect(sw1p * 28.32f, sh1p * 44.73f, sw1p * 9.76f, sh1p * 13.15f), "", Style_bg3))
				{
                    PlayerPrefs.SetInt("Game", 2);
                    PlayerPrefs.SetInt("Continue", 0);
                    PlayerPrefs.SetInt("LastLevel", 0);
                    if (PlayerPrefs.GetInt("PlayerHitMenu") == 1)
                    {
                        played = PlayerPrefs.GetInt("OverallPlayed") + 1;
                        PlayerPrefs.SetInt("OverallPlayed", played);
                        PlayerPrefs.SetInt("PlayerHitMenu", 0);
                    }
					Application.LoadLevel(1);
					audioManager.AudioClipChanger("Ingame_BGmusic01");
                    PlayerPrefs.SetInt("isForFirstTime", 1);

                    bg3 = true;
					
				}


			}			

            // The back button sits outside the null guard, so it stays usable even without a base
            // plate.
            if (GUI.Button(new Rect(sw1p * 80.23f, sh1p * 2.63f, sw1p * 18.23f, sh1p * 13.1f), "", backStyle))
			{
				AudioSource.PlayClipAtPoint(soundClip, transform.position);
				curState = state.main;
				LOAD_UI();

			}
			
		}
		
		
		
		
		else if (curState == state.highScore)
		{
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),drawMenu);
			
            // All values are re-read from PlayerPrefs on every OnGUI call, so this screen always
            // shows the stored numbers.
            detail[0] = PlayerPrefs.GetInt("NormalHighScore1").ToString();
            detail[1] = PlayerPrefs.GetInt("NormalHighScore2").ToString();
            detail[2] = PlayerPrefs.GetInt("NormalHighScore3").ToString();
            detail[3] = PlayerPrefs.GetInt("NormalHighScore4").ToString();
            detail[4] = PlayerPrefs.GetInt("NormalHighScore5").ToString();
            
            detail[5] = PlayerPrefs.GetInt("CTLHighScore1").ToString();
            detail[6] = PlayerPrefs.GetInt("CTLHighScore2").ToString();
            detail[7] = PlayerPrefs.GetInt("CTLHighScore3").ToString();
            detail[8] = PlayerPrefs.GetInt("CTLHighScore4").ToString();
            detail[9] = PlayerPrefs.GetInt("CTLHighScore5").ToString();
            
            detail[10] = PlayerPrefs.GetInt("OverallBestTime").ToString();
            detail[11] = PlayerPrefs.GetInt("OverallPlayed").ToString();

			string percent;
			string[] temp;
			float percent1;
			if (PlayerPrefs.GetInt("OverallNormalPlayed")>0)
			{
                // The rate is split only when it is not a whole percentage, that is when won * 100
                // modulo played is nonzero. With 1 won of 3 played, 100 % 3 is 1, percent1 is
                // 33.333… and it becomes "33" and "33" in detail[12] and detail[13].
                if (PlayerPrefs.GetInt("OverallNormalWon") * 100f % PlayerPrefs.GetInt("OverallNormalPlayed") != 0f)
				{
                    percent1 = (float)(PlayerPrefs.GetInt("OverallNormalWon") * 100) / (float)PlayerPrefs.GetInt("OverallNormalPlayed");

					// Invariant culture makes the separator a dot, so Split('.') always finds it.
					// The 00.00 format pads to two integer digits, so 1 of 30 becomes "03.33".
					percent = percent1.ToString("00.00", System.Globalization.CultureInfo.InvariantCulture);
                    percent1 = (float)(PlayerPrefs.GetInt("OverallNormalWon") * 100) / (float)PlayerPrefs.GetInt("OverallNormalPlayed");
					
					temp = percent.Split('.');
					for(int x =0; x< temp.Length; x++)
					{
						detail[12+x] = temp[x];
					}
				}
				else 
				{
                    percent1 = (float)(PlayerPrefs.GetInt("OverallNormalWon") * 100) / (float)PlayerPrefs.GetInt("OverallNormalPlayed");
                    // A whole rate such as 1 of 2 goes into detail[12] as "50". The empty
                    // detail[13] tells the drawing loop to draw the percent sign without a dot.
                    detail[12] = ((float)(PlayerPrefs.GetInt("OverallNormalWon") * 100) / (float)PlayerPrefs.GetInt("OverallNormalPlayed")).ToString();
					
					detail[13] = "";
				}
			}
			else
			{
				percent1 = 0f;
				detail[12] = "0";
				detail[13] = "";
			}

			// The CTL rate uses the same scheme and writes into detail[14] and detail[15].
			if (PlayerPrefs.GetInt("OverallCTLPlayed") > 0)
			{
                if (PlayerPrefs.GetInt("OverallCTLWon") * 100f % PlayerPrefs.GetInt("OverallCTLPlayed") != 0f)
				{
                    percent1 = (float)(PlayerPrefs.GetInt("OverallCTLWon") * 100) / (float)PlayerPrefs.GetInt("OverallCTLPlayed");


					percent = percent1.ToString("00.00", System.Globalization.CultureInfo.InvariantCulture);
                    percent1 = (float)(PlayerPrefs.GetInt("OverallCTLWon") * 100) / (float)PlayerPrefs.GetInt("OverallCTLPlayed");

					
					temp = percent.Split('.');
					for(int x =0; x< temp.Length; x++)
					{
						detail[14+x] = temp[x];
					}
				}
				else 
				{
                    detail[14] = ((float)(PlayerPrefs.GetInt("OverallCTLWon") * 100) / (float)PlayerPrefs.GetInt("OverallCTLPlayed")).ToString();
                    percent1 = (float)(PlayerPrefs.GetInt("OverallCTLWon") * 100) / (float)PlayerPrefs.GetInt("OverallCTLPlayed");

					detail[15] = "";
				}
			}
			else
			{
				percent1 = 0f;
				detail[14] = "0";
				detail[15] = "";
			}
			
            // The overall rate divides OverallWon by normal plus CTL games played. With 3 won of 2
            // + 2 played, 300 % 4 is 0, so detail[16] is "75" and detail[17] is empty.
            if (PlayerPrefs.GetInt("OverallNormalPlayed") + PlayerPrefs.GetInt("OverallCTLPlayed") > 0)
			{
                if (PlayerPrefs.GetInt("OverallWon") * 100f % (PlayerPrefs.GetInt("OverallNormalPlayed") + PlayerPrefs.GetInt("OverallCTLPlayed")) != 0f)
				{
                    percent1 = (float)(PlayerPrefs.GetInt("OverallWon") * 100) / (float)(PlayerPrefs.GetInt("OverallNormalPlayed") + PlayerPrefs.GetInt("OverallCTLPlayed"));


					percent = percent1.ToString("00.00", System.Globalization.CultureInfo.InvariantCulture);
										
					temp = percent.Split('.');
					for(int x =0; x< temp.Length; x++)
					{
						detail[16+x] = temp[x];
					}
				}
				else 
				{
                    detail[16] = ((float)(PlayerPrefs.GetInt("OverallWon") * 100) / (float)(PlayerPrefs.GetInt("OverallNormalPlayed") + PlayerPrefs.GetInt("OverallCTLPlayed"))).ToString();

					detail[17] = "";
				}
			}
			else
			{
				detail[16] = "0";
				detail[17] = "";
			}

			detail[18] = PlayerPrefs.GetInt("OverallCTLPlayed").ToString();
						
						
			if(isiPad)
			{


				// Runs once after Start arms disp. Each anchor's x is shifted by its value's
				// length in steps of 20.5: length 1 moves by −61.5, length 4 stays put, length 5
				// moves by +20.5, and longer values are not moved. The shift edits position in
				// place, so repeating it every frame would keep moving the numbers. Values that
				// change length later keep the old shift.
				if(disp)
				{
					disp = false;
					for(int i = 0;i < 19 ;i ++)
					{
						if(detail[i].Length == 1)
						position[i].x -= 61.5f;
					
						else if(detail[i].Length == 2)
						position[i].x -= 41f;
					
						else if(detail[i].Length == 3)
						position[i].x -= 20.5f;
					
						else if(detail[i].Length == 4)
						position[i].x -= 0;
					
						else if(detail[i].Length == 5)
						position[i].x += 20.5f;
					}
				}


			
				// Each value is drawn right to left. The last character's scaled texture ends at
				// the anchor, then the anchor moves left by 0.7 of that scaled width so digits
				// overlap. A 60-pixel digit drawn at scale 0.5 is 30 wide, and the next digit
				// starts 21 pixels further left.
				for (int j = 0; j < 19; j++) 
				{
					char[] c = detail[j].ToCharArray();
					
					Vector2 pos = position[j];
					for(int i = c.Length-1; i >=0;i--)
					{
						// Every character must be 0–9, because it is parsed and then used as the
						// index into numTextures.
						int num = int.Parse(""+c[i]);
						float x = pos.x - (numTextures[num].width * sizeScale);
						float y = pos.y - (numTextures[num].height * sizeScale);
						Rect r = new Rect(x, y, numTextures[num].width * sizeScale, numTextures[num].height * sizeScale );
						GUI.DrawTexture(r, numTextures[num]);
						pos.x = pos.x - (numTextures[num].width * sizeScale * 0.7f);
					}			
				}

			
				// j takes the values 12, 14 and 16, one per rate. With a decimal part, a dot is
				// drawn at the integer part's anchor and the percent sign after the decimal part.
				// A whole rate gets only the percent sign after its integer part.
				for(int j=12;j+1 < 19;j+=2)
				{
					Vector2 prevpos = position[j];
					Vector2 postpos = position[j+1];


				
					if(detail[j+1] != "")
					{
					GUI.DrawTexture(new Rect(prevpos.x -15f ,prevpos.y-20f,30,30),dot);
					GUI.DrawTexture(new Rect(postpos.x-2f,postpos.y-33f,30,30),percentage);
					}
					else 
					GUI.DrawTexture(new Rect(prevpos.x-2f,prevpos.y-33f,30,30),percentage);
				}
			}
			


			
			// Back from the high-score screen returns to gameCenter, not to the main screen.
			if (GUI.Button(new Rect(sw1p * 83.01f, sh1p * 1.3f, 178, 128), "", backStyle))
			{
				AudioSource.PlayClipAtPoint(soundClip, transform.position);
				curState = state.gameCenter;
                LOAD_UI();
				
			}
			print("Facebook");
            string facebookMsg = "";
            // The label and score are chosen by the stored CTLGame value: 1 gives the normal top
            // score, 2 gives the CTL top score, and anything else gives an empty label and 0.
            if (PlayerPrefs.GetInt("CTLGame") == 1)
            {
                facebookMsg = "Normal Game Play";
            }
            else if (PlayerPrefs.GetInt("CTLGame") == 2)
            {
                facebookMsg = "CTL Game Play";
            }
            int Temp;
            if (PlayerPrefs.GetInt("CTLGame") == 1)
            {
                Temp = PlayerPrefs.GetInt("NormalHighScore1");
            }
            else if (PlayerPrefs.GetInt("CTLGame") == 2)
            {
                Temp = PlayerPrefs.GetInt("CTLHighScore1");
            }
            else
            {
                Temp = 0;
            }
				
			// Pressing this button repeats the same CTLGame choice of label and top score inside
			// its own scope.
			if (GUI.Button(twitterRect, "", twitterStyle))
            {
                string twitterMsg = "";
                if (PlayerPrefs.GetInt("CTLGame") == 1)
                {
                    twitterMsg = "Normal Game Play";
                }
                else if (PlayerPrefs.GetInt("CTLGame") == 2)
                {
                    twitterMsg = "CTL Game Play";
                }
                int Temp1;
                if (PlayerPrefs.GetInt("CTLGame") == 1)
                {
                    Temp1 = PlayerPrefs.GetInt("NormalHighScore1");
                }
                else if (PlayerPrefs.GetInt("CTLGame") == 2)
                {
                    Temp1 = PlayerPrefs.GetInt("CTLHighScore1");
                }
                else
                {
                    Temp1 = 0;
                }

            }
				

			
		}
		
		
		// The base plate object stays active only on the high-score and gameCenter screens; any
		// other screen deactivates it every frame.
		if(curState != state.highScore && curState != state.gameCenter)
		{
			HighScoreBasePlate.active = false;
		}
		
		if(curState != state.highScore)
		{
			// The ImageFont found in Start is switched off on every screen except the high-score
			// screen.
			imf.enabled = false;
		}
		
	}
	
	/// <summary>
	/// After a tenth of a second this clears disp, which stops the one-time anchor shift from
	/// running.
	/// </summary>
	IEnumerator HSBase()
	{
		yield return new WaitForSeconds(.1f);
		disp = false;
		yield break;
	}

    /// <summary>
    /// This switches to selectDeck, whose OnGUI block loads the game once a deck is chosen.
    /// </summary>
    IEnumerator LevelChange()
    {
        // StartCoroutine runs this body immediately up to the first yield, so the state and
        // texture change during the same button press; the yield only ends the coroutine one frame
        // later.
        curState = state.selectDeck;
        LOAD_UI();
        yield return null;
    }
	
}
