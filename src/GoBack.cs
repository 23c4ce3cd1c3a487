using UnityEngine;

/// <summary>
/// The game's back button. It saves the running game under the keys that CardGen's continue path
/// reads back, marks it for Continue and for the menu's played count, and loads the menu. While
/// winlose_flag is set the game is over (GameManager has counted it): nothing is saved and there is
/// nothing to continue.
/// </summary>
public class GoBack : MonoBehaviour {
	public bool winlose_flag;
	public GUIStyle backStyle;

	void OnGUI ()
	{
		// The button sits in the empty slot of the top row, between the waste and the foundations.
		if(GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.0263f, Screen.width * 0.07f, Screen.height * 0.131f), string.Empty, backStyle))
		{
			if(!winlose_flag)
			{
				Save();
				PlayerPrefs.SetInt("Continue", 1);
				PlayerPrefs.SetInt("PlayerHitMenu", 1);
			}
			else
			{
				// A game that is over leaves nothing to continue.
				PlayerPrefs.SetInt("Continue", 0);
			}
			Application.LoadLevel("menu");
		}
	}

	void Save ()
	{
		CardGen cg = GetComponent<CardGen>();
		GameObject pObj = cg.pObj;
		int game = PlayerPrefs.GetInt("Game");

		for(int cardNo=0;cardNo<cg.card.Length;cardNo++)
		{
			GameObject c = cg.card[cardNo];
			CardProperty cp = c.GetComponent<CardProperty>();
			PlayerPrefs.SetFloat(c.name+"CurPosX", c.transform.position.x);
			PlayerPrefs.SetFloat(c.name+"CurPosY", c.transform.position.y);
			PlayerPrefs.SetFloat(c.name+"CurPosZ", c.transform.position.z);
			PlayerPrefs.SetInt(c.name+"CurRow", cp.currentRow);
			PlayerPrefs.SetInt(c.name+"CurColumn", cp.currentColumn);
			PlayerPrefs.SetString(c.name+"CurTag", c.tag);
		}

		PlayerPrefs.SetInt("i1Top", cg.i1Top);
		PlayerPrefs.SetInt("i2Top", cg.i2Top);
		PlayerPrefs.SetInt("i3Top", cg.i3Top);
		PlayerPrefs.SetInt("i4Top", cg.i4Top);
		PlayerPrefs.SetInt("i5Top", cg.i5Top);
		PlayerPrefs.SetInt("i6Top", cg.i6Top);
		PlayerPrefs.SetInt("i7Top", cg.i7Top);

		PlayerPrefs.SetInt("Fdd", cg.fddTop);
		for(int i=0;i<24;i++)
		{
			PlayerPrefs.SetFloat("FDDArray"+i+"X", cg.fddDetails[i].x);
			PlayerPrefs.SetFloat("FDDArray"+i+"Y", cg.fddDetails[i].y);
			PlayerPrefs.SetFloat("FDDArray"+i+"Z", cg.fddDetails[i].z);
		}

		PlayerPrefs.SetInt("LastGame", game);

		// Each variant keeps its stock, foundations, score and time in its own scripts.
		if(game==1)
		{
			StockCard sc = pObj.GetComponent<StockCard>();
			GameHandler gh = pObj.GetComponent<GameHandler>();
			PlayerPrefs.SetInt("Fud", sc.fudTop);
			PlayerPrefs.SetInt("StockReset", sc.stockReset);
			SaveSuit("Spade", gh.spadeEmpty, gh.spadeFlag, gh.spadeCards, gh.spadePosition);
			SaveSuit("Heart", gh.heartEmpty, gh.heartFlag, gh.heartCards, gh.heartPosition);
			SaveSuit("Club", gh.clubEmpty, gh.clubFlag, gh.clubCards, gh.clubPosition);
			SaveSuit("Diamond", gh.diamondEmpty, gh.diamondFlag, gh.diamondCards, gh.diamondPosition);
			PlayerPrefs.SetFloat("Time", pObj.GetComponent<ScoreDisplay>().curGameTime);
			PlayerPrefs.SetInt("Score", gh.scoreBeforeCTL);
		}
		else if(game==2)
		{
			StockCardDT sc = pObj.GetComponent<StockCardDT>();
			DrawThree d3 = pObj.GetComponent<DrawThree>();
			PlayerPrefs.SetInt("Fud", sc.fudTop);
			PlayerPrefs.SetString("LastCardD3", sc.lastCard!=null ? sc.lastCard.name : "NULL");
			PlayerPrefs.SetString("LastCardD3P", d3.lastCard!=null ? d3.lastCard.name : "NULL");
			SaveSuit("Spade", d3.spadeEmpty, d3.spadeFlag, d3.spadeCards, d3.spadePosition);
			SaveSuit("Heart", d3.heartEmpty, d3.heartFlag, d3.heartCards, d3.heartPosition);
			SaveSuit("Club", d3.clubEmpty, d3.clubFlag, d3.clubCards, d3.clubPosition);
			SaveSuit("Diamond", d3.diamondEmpty, d3.diamondFlag, d3.diamondCards, d3.diamondPosition);
			PlayerPrefs.SetFloat("Time", pObj.GetComponent<ScoreDisplayDT>().curGameTime);
			PlayerPrefs.SetInt("Score", d3.scoreBeforeCTL);
		}
		else if(game==3)
		{
			StockCardD sc = pObj.GetComponent<StockCardD>();
			DrawTwo d2 = pObj.GetComponent<DrawTwo>();
			PlayerPrefs.SetInt("Fud", sc.fudTop);
			PlayerPrefs.SetString("LastCardD2", sc.lastCard!=null ? sc.lastCard.name : "NULL");
			SaveSuit("Spade", d2.spadeEmpty, d2.spadeFlag, d2.spadeCards, d2.spadePosition);
			SaveSuit("Heart", d2.heartEmpty, d2.heartFlag, d2.heartCards, d2.heartPosition);
			SaveSuit("Club", d2.clubEmpty, d2.clubFlag, d2.clubCards, d2.clubPosition);
			SaveSuit("Diamond", d2.diamondEmpty, d2.diamondFlag, d2.diamondCards, d2.diamondPosition);
			PlayerPrefs.SetFloat("Time", pObj.GetComponent<ScoreDisplayD>().curGameTime);
			PlayerPrefs.SetInt("Score", d2.score);
		}
	}

	/// <summary>
	/// The restore path only clears a suit's Empty and Flag when they are stored as 0, and reads
	/// the position only when the suit holds cards.
	/// </summary>
	void SaveSuit (string suit, bool empty, bool flag, int cards, Vector3 pos)
	{
		PlayerPrefs.SetInt(suit+"Empty", empty ? 1 : 0);
		PlayerPrefs.SetInt(suit+"Flag", flag ? 1 : 0);
		PlayerPrefs.SetInt(suit+"Cards", cards);
		PlayerPrefs.SetFloat(suit+"PosX", pos.x);
		PlayerPrefs.SetFloat(suit+"PosY", pos.y);
		PlayerPrefs.SetFloat(suit+"PosZ", pos.z);
	}
}
