/*
 * Each OnGUI pass reads the DrawThree component on the same object and works out the elapsed time,
 * applies the idle penalty, keeps dt.score in step with its scoreBeforeCTL and scoreInCTL parts,
 * and checks whether the game has ended. A game ends on four full suits, on an emptied table in
 * CTL mode, or when dt.noMoves is set. Once the game is over, a win stores the high score and best
 * time in PlayerPrefs. The win or lose audio then plays once, and the end screen shows the time
 * and move count. After a win, a fade timer turns off FontControl and GoBack and then starts a
 * movie.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the in game UI of the draw-three game: timer, scoring, win and lose logic.
/// </summary>
public class ScoreDisplayDT : MonoBehaviour
{
	public static state1 curState;
	public static bool setting_flag;
	public static bool customized_flag;

	GameObject[] gos;
	public GameObject obj1;

	private CardGen cg;
	private DrawThree dt;
	private StockCardDT sc;

	public float sw1t;
	public float sh1t;

	public GUIStyle font1;

	public int curGameTime;
	private int bTime;
	private int oTime1;
	private int totalScore;
	private float ctlTime;
	private float gameoverTime;
	private int bonus;
	public bool chooseToLoose;
	public bool win;
	public bool ctlWin;

	private bool playOnce;

	private float gTime;
	private float fadeTimer;

	private string timeDisplay = "0";

	private GoBack gb;

	public Texture2D youWin;
	public Texture2D youLose;
	public Texture2D bonusMsg;
	public Texture2D BestTime;
	public Texture2D OldTime;
	public Texture2D Moves;

	private bool isiPad;

	public GUIStyle newGameStyle;

	public GameObject iPadInGamePanel;

	public Texture2D mm;

	private bool stopAudio;
	private bool playEndClip = true;

	public int finalScore;
	public int finalTime;

	FontControl fc;

	Rect mmRect, winRect, loseRect, bonusMsgRect, newTimeRect, oldTimeRect, movesRect;

	void Awake ()
	{
		// Because isiPad is always set true here, Start always builds the end-screen rectangles
		// and shows iPadInGamePanel.
		isiPad = true;
	}

	// Use this for initialization
	void Start ()
	{
		// sw1t and sh1t are one percent of the screen, so the rectangle numbers are percentages.
		// On a 1024x768 screen sw1t is 10.24, and newTimeRect starts at about 100 pixels.
		sw1t = Screen.width / 100f;
		sh1t = Screen.height / 100f;

		bTime = 0;
		totalScore = 0;
		bonus = 0;
		gTime = 0;

		chooseToLoose = false;
		win = false;
		ctlWin = false;

		playOnce = true;

		stopAudio = true;

		gb = GameObject.Find("CardGenObj").GetComponent<GoBack>();
		fc = GetComponent<FontControl>();

		if(isiPad){
			winRect = new Rect(0, 0, Screen.width, Screen.height);
			loseRect = new Rect(0, 0, Screen.width, Screen.height);
			newTimeRect = new Rect(sw1t * 9.76f, sh1t * 46.05f, sw1t * 29.29f, sh1t * 10.52f);
			oldTimeRect = new Rect(sw1t * 9.76f, sh1t * 61.84f, sw1t * 29.29f, sh1t * 10.52f);
			movesRect = new Rect(sw1t * 9.76f, sh1t * 73.94f, sw1t * 17.29f, sh1t * 10.52f);

			iPadInGamePanel.active = true;
		}
	}

	void OnGUI()
	{
		dt = this.gameObject.GetComponent<DrawThree>();

		if (!dt.gameOver)
		{
			// firstMoveTime stays 0 until the first move; that case is overridden just below.
			curGameTime = (int)(Time.time - dt.firstMoveTime);
			bTime = curGameTime;
		}
		else
		{
			curGameTime = 0;
		}

		if (dt.firstMoveTime == 0)
		{
			// For a continued game, the saved time is shown until the first move and then added to
			// the new elapsed time. For example, a saved 120 plus 15 seconds since the first move
			// gives 135. The saved score is reloaded on every pass until that first move.
			if(PlayerPrefs.GetInt("Continue") == 1)
			{
				curGameTime = (int)(PlayerPrefs.GetFloat("Time"));
				dt.scoreBeforeCTL = PlayerPrefs.GetInt("Score");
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
				curGameTime = (int)(PlayerPrefs.GetFloat("Time") + Time.time - dt.firstMoveTime);
			}
		}

		if (!dt.gameOver)
		{
			timeDisplay = curGameTime.ToString();
			bTime = curGameTime;
		}

		// Idle penalty: two points for every ten seconds without a move.
		if (dt.firstMoveTime != 0)
		{
			// Ceil(Time.time) is compared with lastMoveTime, and lastMoveTime is then reset to
			// Floor(Time.time). With lastMoveTime at 50, a pass at 60.2 gives 61 > 60, takes the
			// points and sets lastMoveTime to 60. Before the first move, lastMoveTime follows the
			// clock, so no penalty builds up.
			if (Mathf.Ceil(Time.time) > dt.lastMoveTime + 10 && !dt.gameOver && curGameTime > 10)
			{
				if (!dt.CTL)
				{
					dt.scoreBeforeCTL -= 2;
				}
				else
				{
					dt.scoreInCTL -= 2;
				}
				dt.lastMoveTime = Mathf.Floor(Time.time);
			}
		}
		else
		{
			dt.lastMoveTime = Mathf.Ceil(Time.time);
		}

		if (!dt.gameOver)
		{
			if (!dt.CTL)
			{
				if (dt.spadeCards == 13 && dt.heartCards == 13 && dt.clubCards == 13 && dt.diamondCards == 13)
				{
					finalScore = dt.score;
					finalTime = curGameTime;

					dt.gameOver = true;
					if (!chooseToLoose)
					{
						win = true;

						PlayerPrefs.SetInt("DeckThreeWon", PlayerPrefs.GetInt("DeckThreeWon") + 1);

						gTime = Time.time;
						fadeTimer = gTime;
					}
				}
			}
			else
			{
				gos = GameObject.FindGameObjectsWithTag("Positioned");
				bool empty = gos.Length == 0;

				sc = this.gameObject.GetComponent<StockCardDT>();
				cg = obj1.GetComponent<CardGen>();

				// CTL mode ends when no card is tagged Positioned and fddTop, fudTop and every
				// suit count are all 0. It earns a bonus of 20 if it ends more than 30 seconds
				// after ctlTime.
				if (empty && cg.fddTop == 0 && sc.fudTop == 0 && dt.spadeCards == 0 && dt.heartCards == 0 && dt.clubCards == 0 && dt.diamondCards == 0)
				{
					dt.gameOver = true;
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
			if (dt.CTL)
			{
				// Points scored in CTL mode count double. For example, scoreInCTL 15,
				// scoreBeforeCTL 40 and bonus 20 give 90.
				totalScore = dt.scoreInCTL * 2 + dt.scoreBeforeCTL + bonus;
			}
			else if (chooseToLoose)
			{
				totalScore = dt.score + PlayerPrefs.GetInt("CTLBonus");
			}
			else
			{
				totalScore = dt.score;
			}

			if (win || ctlWin)
			{
				if (totalScore > PlayerPrefs.GetInt("HighScoreDT"))
				{
					PlayerPrefs.SetInt("HighScoreDT", totalScore);
				}
				// A stored BestTimeDT of 0 means no best time yet, so the first win always records
				// one.
				if (PlayerPrefs.GetInt("BestTimeDT") == 0 || bTime < PlayerPrefs.GetInt("BestTimeDT"))
				{
					PlayerPrefs.SetInt("BestTimeDT", bTime);
				}

				PlayerPrefs.SetInt("GameHighScore", totalScore);
				PlayerPrefs.SetInt("GameBestTime", bTime);
			}
		}

		// AUDIO
		if (dt.gameOver && stopAudio)
		{
			// Clearing stopAudio makes the end audio start only once, although OnGUI keeps running
			// while the game is over.
			stopAudio = false;
			if (win || ctlWin)
			{
				GameObject.Find("WinAudio").audio.Play();
			}
			else
			{
				GameObject.Find("LoseAudio").audio.Play();
			}
		}

		if (!dt.gameOver)
		{
			if (dt.CTL)
			{
				dt.score = dt.scoreInCTL + dt.scoreBeforeCTL;
			}
			else
			{
				dt.score = dt.scoreBeforeCTL;
			}
		}
		else
		{
			if (dt.CTL)
			{
				dt.score = totalScore;
			}
			else
			{
				dt.score = dt.scoreBeforeCTL;
			}
		}

		// Running out of moves ends the game, but it counts as a CTL win only when chooseToLoose
		// is set.
		if (dt.noMoves && !dt.gameOver)
		{
			finalScore = dt.score;
			finalTime = curGameTime;

			dt.gameOver = true;
			if (chooseToLoose)
			{
				PlayerPrefs.SetInt("DeckThreeCTLWon", PlayerPrefs.GetInt("DeckThreeCTLWon") + 1);

				gTime = Time.time;
				fadeTimer = gTime;
				ctlWin = true;
			}
		}

		if (dt.gameOver)
		{
			UndoMoveDT UM = GetComponent<UndoMoveDT>();
			if (win || ctlWin)
			{
				GUI.DrawTexture(winRect, youWin);

				audioManager.Muteparent(true);
				if (playEndClip)
				{
					playEndClip = false;
					AudioSource.PlayClipAtPoint(ScoreDisplay.soundClip, transform.position);
				}
			}
			else
			{
				gb.winlose_flag = true;
				ScoreDisplayDT.customized_flag = false;

				GUI.DrawTexture(loseRect, youLose);

				audioManager.Muteparent(true);
				if (playEndClip)
				{
					playEndClip = false;
					AudioSource.PlayClipAtPoint(ScoreDisplay.soundClip2, transform.position);
				}
			}
			ScoreDisplayDT.setting_flag = false;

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

			if (win || ctlWin)
			{
				if (ctlWin)
				{
					GUI.DrawTexture(bonusMsgRect, bonusMsg);
				}

				gb.enabled = false;

				// fadeTimer starts at gTime and gains twice deltaTime on each OnGUI call. At one
				// call per frame, FontControl goes off after 10 seconds and the movie starts after
				// 18.
				fadeTimer += Time.deltaTime * 2;

				if (fadeTimer > (gTime + 20) && fc.enabled)
				{
					fc.enabled = false;
				}
				if (fadeTimer > (gTime + 36) && playOnce)
				{
					playOnce = false;
					StartCoroutine("PlayVideo");
				}
			}
		}
	}

	IEnumerator PlayVideo()
	{
		yield return new WaitForSeconds(0.03f);
		// The movie is chosen by exact screen width; any width other than 960 or 1024 plays
		// nothing.
		if(Screen.width == 960)
			iPhoneUtils.PlayMovie("CTL_I Phone.mp4", Color.black, iPhoneMovieControlMode.Hidden);
		if(Screen.width == 1024)
			iPhoneUtils.PlayMovie("CTL_I Pad.mp4", Color.black, iPhoneMovieControlMode.Hidden);
	}
}
