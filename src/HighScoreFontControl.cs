/*
 * Draws a saved-statistics screen from Unity PlayerPrefs, using ten digit textures in place of
 * text. HighScoreManager reads each stored integer and turns it into a string, then hands each
 * character to display along with a fixed slot number. display turns the slot into screen
 * coordinates and the character into one of the digit textures, then draws it with
 * GUI.DrawTexture. Each value owns a consecutive run of slots, and its leftmost character always
 * takes the first slot of that run. Nothing is kept between calls, so each call reads and draws
 * every value afresh.
 */
using UnityEngine;
using System;

public class HighScoreFontControl : MonoBehaviour {
	
	/// <summary>
	/// The ten digit images, chosen by display from the characters '0' to '9'. Each is stretched
	/// into a 32 by 32 pixel box whatever its own size.
	/// </summary>
	public Texture2D zero;
	public Texture2D one;
	public Texture2D two;
	public Texture2D three;
	public Texture2D four;
	public Texture2D five;
	public Texture2D six;
	public Texture2D seven;
	public Texture2D eight;
	public Texture2D nine;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Unity's GUI.DrawTexture draws only during an OnGUI pass, and nothing in this class calls
	/// this method, so another script's OnGUI has to. Each stored value gets one block: read it,
	/// turn it into text, then pick the branch that matches the text's length, which sets how many
	/// slots of that value's run are filled.
	/// </summary>
	public void HighScoreManager (){
		
		// PlayerPrefs.GetInt gives 0 for a key that was never saved, so an empty record shows a
		// single '0' in slot 0. A best score of 347 becomes "347" and takes slots 0, 1 and 2, at x
		// 400, 420 and 440 on row y 247.
		string overallBestScore = PlayerPrefs.GetInt("NormalHighScore1").ToString();
		
		if(overallBestScore.Length == 1){
			display(overallBestScore[0], 0);
		}else if(overallBestScore.Length == 2){
			// Boxes are 32 pixels wide but slots are only 20 apart, so neighbours overlap by 12
			// pixels. Drawing the last character first lets each character to its left paint over
			// that overlap. Text of five or more characters matches no branch and leaves its row
			// blank, and this holds in every integer block here.
			display(overallBestScore[1], 1);	
			display(overallBestScore[0], 0);
		}else if(overallBestScore.Length == 3){
			display(overallBestScore[2], 2);
			display(overallBestScore[1], 1);	
			display(overallBestScore[0], 0);			
		}else if(overallBestScore.Length == 4){
			display(overallBestScore[3], 3);
			display(overallBestScore[2], 2);
			display(overallBestScore[1], 1);	
			display(overallBestScore[0], 0);
		}
		
		// The five normal-mode rows share the columns x 400 to 460 and step down 35 pixels per
		// row, from y 247 for slots 0 to 3 to y 387 for slots 16 to 19.
		String normalHighScore2 = PlayerPrefs.GetInt("NormalHighScore2").ToString();
			
		if(normalHighScore2.Length == 1){
			display(normalHighScore2[0], 4);
		}else if(normalHighScore2.Length == 2){
			// This row and the rows below it run left to right like the first one.
			display(normalHighScore2[1], 5);	
			display(normalHighScore2[0], 4);
		}else if(normalHighScore2.Length == 3){
			display(normalHighScore2[2], 6);
			display(normalHighScore2[1], 5);	
			display(normalHighScore2[0], 4);			
		}else if(normalHighScore2.Length == 4){
			display(normalHighScore2[3], 7);
			display(normalHighScore2[2], 6);
			display(normalHighScore2[1], 5);	
			display(normalHighScore2[0], 4);
		}
		
		String normalHighScore3 = PlayerPrefs.GetInt("NormalHighScore3").ToString();
			
		if(normalHighScore3.Length == 1){
			display(normalHighScore3[0], 8);
		}else if(normalHighScore3.Length == 2){
			display(normalHighScore3[1], 9);	
			display(normalHighScore3[0], 8);
		}else if(normalHighScore3.Length == 3){
			display(normalHighScore3[2], 10);
			display(normalHighScore3[1], 9);	
			display(normalHighScore3[0], 8);			
		}else if(normalHighScore3.Length == 4){
			display(normalHighScore3[3], 11);
			display(normalHighScore3[2], 10);
			display(normalHighScore3[1], 9);	
			display(normalHighScore3[0], 8);
		}
		
		string normalHighScore4 = PlayerPrefs.GetInt("NormalHighScore4").ToString();
			
		if(normalHighScore4.Length == 1){
			display(normalHighScore4[0], 12);
		}else if(normalHighScore4.Length == 2){
			display(normalHighScore4[1], 13);	
			display(normalHighScore4[0], 12);
		}else if(normalHighScore4.Length == 3){
			display(normalHighScore4[2], 14);
			display(normalHighScore4[1], 13);	
			display(normalHighScore4[0], 12);			
		}else if(normalHighScore4.Length == 4){
			display(normalHighScore4[3], 15);
			display(normalHighScore4[2], 14);
			display(normalHighScore4[1], 13);	
			display(normalHighScore4[0], 12);
		}
		
		string normalHighScore5 = PlayerPrefs.GetInt("NormalHighScore5").ToString();
			
		if(normalHighScore5.Length == 1){
			display(normalHighScore5[0], 16);
		}else if(normalHighScore5.Length == 2){
			display(normalHighScore5[1], 17);	
			display(normalHighScore5[0], 16);
		}else if(normalHighScore5.Length == 3){
			display(normalHighScore5[2], 18);
			display(normalHighScore5[1], 17);	
			display(normalHighScore5[0], 16);			
		}else if(normalHighScore5.Length == 4){
			display(normalHighScore5[3], 19);
			display(normalHighScore5[2], 18);
			display(normalHighScore5[1], 17);	
			display(normalHighScore5[0], 16);
		}
		
		// The five CTL rows repeat the normal-mode layout in a second column starting at x 650,
		// using slots 20 to 39 in runs of four.
		string cTLHighScore1 = PlayerPrefs.GetInt("CTLHighScore1").ToString();
			
		if(cTLHighScore1.Length == 1){
			display(cTLHighScore1[0], 20);
		}else if(cTLHighScore1.Length == 2){
			display(cTLHighScore1[1], 21);	
			display(cTLHighScore1[0], 20);
		}else if(cTLHighScore1.Length == 3){
			display(cTLHighScore1[2], 22);
			display(cTLHighScore1[1], 21);	
			display(cTLHighScore1[0], 20);			
		}else if(cTLHighScore1.Length == 4){
			display(cTLHighScore1[3], 23);
			display(cTLHighScore1[2], 22);
			display(cTLHighScore1[1], 21);	
			display(cTLHighScore1[0], 20);
		}
		
		string cTLHighScore2 = PlayerPrefs.GetInt("CTLHighScore2").ToString();
			
		if(cTLHighScore2.Length == 1){
			display(cTLHighScore2[0], 24);
		}else if(cTLHighScore2.Length == 2){
			display(cTLHighScore2[1], 25);	
			display(cTLHighScore2[0], 24);
		}else if(cTLHighScore2.Length == 3){
			display(cTLHighScore2[2], 26);
			display(cTLHighScore2[1], 25);	
			display(cTLHighScore2[0], 24);			
		}else if(cTLHighScore2.Length == 4){
			display(cTLHighScore2[3], 27);
			display(cTLHighScore2[2], 26);
			display(cTLHighScore2[1], 25);	
			display(cTLHighScore2[0], 24);
		}

		string cTLHighScore3 = PlayerPrefs.GetInt("CTLHighScore3").ToString();
			
		if(cTLHighScore3.Length == 1){
			display(cTLHighScore3[0], 28);
		}else if(cTLHighScore3.Length == 2){
			display(cTLHighScore3[1], 29);	
			display(cTLHighScore3[0], 28);
		}else if(cTLHighScore3.Length == 3){
			display(cTLHighScore3[2], 30);
			display(cTLHighScore3[1], 29);	
			display(cTLHighScore3[0], 28);			
		}else if(cTLHighScore3.Length == 4){
			display(cTLHighScore3[3], 31);
			display(cTLHighScore3[2], 30);
			display(cTLHighScore3[1], 29);	
			display(cTLHighScore3[0], 28);
		}
		
		string cTLHighScore4 = PlayerPrefs.GetInt("CTLHighScore4").ToString();
			
		if(cTLHighScore4.Length == 1){
			display(cTLHighScore4[0], 32);
		}else if(cTLHighScore4.Length == 2){
			display(cTLHighScore4[1], 33);	
			display(cTLHighScore4[0], 32);
		}else if(cTLHighScore4.Length == 3){
			display(cTLHighScore4[2], 34);
			display(cTLHighScore4[1], 33);	
			display(cTLHighScore4[0], 32);			
		}else if(cTLHighScore4.Length == 4){
			display(cTLHighScore4[3], 35);
			display(cTLHighScore4[2], 34);
			display(cTLHighScore4[1], 33);	
			display(cTLHighScore4[0], 32);
		}
		
		string cTLHighScore5 = PlayerPrefs.GetInt("CTLHighScore5").ToString();
			
		if(cTLHighScore5.Length == 1){
			display(cTLHighScore5[0], 36);
		}else if(cTLHighScore5.Length == 2){
			display(cTLHighScore5[1], 37);	
			display(cTLHighScore5[0], 36);
		}else if(cTLHighScore5.Length == 3){
			display(cTLHighScore5[2], 38);
			display(cTLHighScore5[1], 37);	
			display(cTLHighScore5[0], 36);			
		}else if(cTLHighScore5.Length == 4){
			display(cTLHighScore5[3], 39);
			display(cTLHighScore5[2], 38);
			display(cTLHighScore5[1], 37);	
			display(cTLHighScore5[0], 36);
		}
			
		// This run has only three slots, 40 to 42 on row y 430, and only lengths 1 to 3 are
		// handled, so a value of 1000 or more draws nothing.
		string overallBestTime = PlayerPrefs.GetInt("OverallBestTime").ToString();
			
		if(overallBestTime.Length == 1){
			display(overallBestTime[0], 40);
		}else if(overallBestTime.Length == 2){
			display(overallBestTime[1], 41);	
			display(overallBestTime[0], 40);
		}else if(overallBestTime.Length == 3){
			display(overallBestTime[2], 42);
			display(overallBestTime[1], 41);	
			display(overallBestTime[0], 40);			
		}		

		// Slots 45 and 46 sit 24 and 22 pixels apart, not 20 like the others.
		string overallPlayed = PlayerPrefs.GetInt("OverallPlayed").ToString();
			
		// This run covers slots 43 to 46 on row y 467; a count of 1234 puts '1' at x 440 and '4'
		// at x 506.
		if(overallPlayed.Length == 1){
			display(overallPlayed[0], 43);
		}else if(overallPlayed.Length == 2){
			display(overallPlayed[1], 44);	
			display(overallPlayed[0], 43);
		}else if(overallPlayed.Length == 3){
			display(overallPlayed[2], 45);
			display(overallPlayed[1], 44);	
			display(overallPlayed[0], 43);			
		}else if(overallPlayed.Length == 4){
			display(overallPlayed[3], 46);
			display(overallPlayed[2], 45);
			display(overallPlayed[1], 44);	
			display(overallPlayed[0], 43);
		}		
		
		// For 2 won of 3 played, 200.0 / 3 = 66.67, and the text becomes "66.67".
		double overallNormalPercentage;
		
		// Won is multiplied by 100.0 before dividing, so the division is done in double rather
		// than integer arithmetic. With a played count of 0 the division is skipped and the rate
		// stays 0.
		if(PlayerPrefs.GetInt("OverallNormalPlayed") > 0)
			overallNormalPercentage = ((PlayerPrefs.GetInt("OverallNormalWon") * 100.0) / PlayerPrefs.GetInt("OverallNormalPlayed"));
		else 
			overallNormalPercentage = 0;
        
		string overallNormalDecimalPercentage;
				
		// When won equals played, the text is "0" if both are 0, or "100" for a perfect record.
		// Otherwise "00.00" gives five characters for 10 to 99 (for example "66.67"), and a padded
		// "05.00" for 5 percent.
		if(PlayerPrefs.GetInt("OverallNormalWon") != PlayerPrefs.GetInt("OverallNormalPlayed"))
		    overallNormalDecimalPercentage = overallNormalPercentage.ToString("00.00");
		else if(overallNormalPercentage == 0)
			overallNormalDecimalPercentage = "0";
		else
			overallNormalDecimalPercentage = "100";
			
		// display draws nothing for '.', so the decimal point's slot stays empty. In
		// five-character text, slots 49 and 48 are only 5 pixels apart, and the dot character sits
		// in slot 49. "100" has no dot and skips that slot.
		if(overallNormalDecimalPercentage.Length == 1){
			// Only the "0" shown when won and played are both 0 has length one, because "00.00"
			// always gives at least five characters; it is drawn at slot 47, x 615 on row y 506.
			display(overallNormalDecimalPercentage[0], 47);
		}else if(overallNormalDecimalPercentage.Length == 2){
			display(overallNormalDecimalPercentage[1], 48);	
			display(overallNormalDecimalPercentage[0], 47);
		}else if(overallNormalDecimalPercentage.Length == 3){
			// Only "100" is three characters long: '1' goes to x 615, the first '0' to x 635 and
			// the last '0' to slot 50 at x 660.
			display(overallNormalDecimalPercentage[2], 50);
			display(overallNormalDecimalPercentage[1], 48);	
			display(overallNormalDecimalPercentage[0], 47);			
		}else if(overallNormalDecimalPercentage.Length == 4){
			display(overallNormalDecimalPercentage[3], 50);
			display(overallNormalDecimalPercentage[2], 49);
			display(overallNormalDecimalPercentage[1], 48);	
			display(overallNormalDecimalPercentage[0], 47);
		}else if(overallNormalDecimalPercentage.Length == 5){
			// Tracing "66.67": '6' lands at x 615, '6' at 635, the dot at 640 (which draws
			// nothing), '6' at 660 and '7' at 680.
			display(overallNormalDecimalPercentage[4], 51);
			display(overallNormalDecimalPercentage[3], 50);
			display(overallNormalDecimalPercentage[2], 49);	
			display(overallNormalDecimalPercentage[1], 48);
			display(overallNormalDecimalPercentage[0], 47);
		}		
		
		double overallCTLPercentage;
		
		// The CTL rate follows the same rules as the normal-mode rate, using the CTL won and
		// played keys and the slots 52 to 56 on row y 542.
		if(PlayerPrefs.GetInt("OverallCTLPlayed") > 0)
			overallCTLPercentage = ((PlayerPrefs.GetInt("OverallCTLWon") * 100.0) / PlayerPrefs.GetInt("OverallCTLPlayed"));
		else 
			overallCTLPercentage = 0;
        
		string overallCTLDecimalPercentage;
				
		if(PlayerPrefs.GetInt("OverallCTLWon") != PlayerPrefs.GetInt("OverallCTLPlayed"))
		    overallCTLDecimalPercentage = overallCTLPercentage.ToString("00.00");
		else if(overallCTLPercentage == 0)
			overallCTLDecimalPercentage = "0";
		else
			overallCTLDecimalPercentage = "100";
		
		if(overallCTLDecimalPercentage.Length == 1){
			display(overallCTLDecimalPercentage[0], 52);
		}else if(overallCTLDecimalPercentage.Length == 2){
			display(overallCTLDecimalPercentage[1], 53);	
			display(overallCTLDecimalPercentage[0], 52);
		}else if(overallCTLDecimalPercentage.Length == 3){
			display(overallCTLDecimalPercentage[2], 55);
			display(overallCTLDecimalPercentage[1], 53);	
			display(overallCTLDecimalPercentage[0], 52);			
		}else if(overallCTLDecimalPercentage.Length == 4){
			display(overallCTLDecimalPercentage[3], 55);
			display(overallCTLDecimalPercentage[2], 54);
			display(overallCTLDecimalPercentage[1], 53);	
			display(overallCTLDecimalPercentage[0], 52);
		}else if(overallCTLDecimalPercentage.Length == 5){
			display(overallCTLDecimalPercentage[4], 56);
			display(overallCTLDecimalPercentage[3], 55);
			display(overallCTLDecimalPercentage[2], 54);	
			display(overallCTLDecimalPercentage[1], 53);
			display(overallCTLDecimalPercentage[0], 52);
		}				

		double overallOverallPercentage;
		
		// The played count here is the same OverallPlayed key drawn in slots 43 to 46, so this
		// rate and that count come from one stored value.
		if(PlayerPrefs.GetInt("OverallPlayed") > 0)
			overallOverallPercentage = ((PlayerPrefs.GetInt("OverallWon") * 100.0) / PlayerPrefs.GetInt("OverallPlayed"));
		else 
			overallOverallPercentage = 0;
        
		string overallDecimalPercentage;
				
		if(PlayerPrefs.GetInt("OverallWon") != PlayerPrefs.GetInt("OverallPlayed"))
		    overallDecimalPercentage = overallOverallPercentage.ToString("00.00");
		else if(overallOverallPercentage == 0)
			overallDecimalPercentage = "0";
		else
			overallDecimalPercentage = "100";
		
		// This run covers slots 57 to 61 on row y 581; as in the other rates, slot 59 sits 5
		// pixels to the right of slot 58 to hold the decimal point.
		if(overallDecimalPercentage.Length == 1){
			display(overallDecimalPercentage[0], 57);
		}else if(overallDecimalPercentage.Length == 2){
			display(overallDecimalPercentage[1], 58);	
			display(overallDecimalPercentage[0], 57);
		}else if(overallDecimalPercentage.Length == 3){
			display(overallDecimalPercentage[2], 60);
			display(overallDecimalPercentage[1], 58);	
			display(overallDecimalPercentage[0], 57);			
		}else if(overallDecimalPercentage.Length == 4){
			display(overallDecimalPercentage[3], 60);
			display(overallDecimalPercentage[2], 59);
			display(overallDecimalPercentage[1], 58);	
			display(overallDecimalPercentage[0], 57);
		}else if(overallDecimalPercentage.Length == 5){
			display(overallDecimalPercentage[4], 61);
			display(overallDecimalPercentage[3], 60);
			display(overallDecimalPercentage[2], 59);	
			display(overallDecimalPercentage[1], 58);
			display(overallDecimalPercentage[0], 57);
		}	
			
		// The CTL played count takes slots 62 to 65 on row y 623, the lowest row of the screen.
		string overallCTLPlayed = PlayerPrefs.GetInt("OverallCTLPlayed").ToString();
			
		if(overallCTLPlayed.Length == 1){
			display(overallCTLPlayed[0], 62);
		}else if(overallCTLPlayed.Length == 2){
			display(overallCTLPlayed[1], 63);	
			display(overallCTLPlayed[0], 62);
		}else if(overallCTLPlayed.Length == 3){
			display(overallCTLPlayed[2], 64);
			display(overallCTLPlayed[1], 63);	
			display(overallCTLPlayed[0], 62);			
		}else if(overallCTLPlayed.Length == 4){
			display(overallCTLPlayed[3], 65);
			display(overallCTLPlayed[2], 64);
			display(overallCTLPlayed[1], 63);	
			display(overallCTLPlayed[0], 62);
		}
	}
	
	/// <summary>
	/// Draws one character into one numbered slot. The first if chain turns the slot id into fixed
	/// pixel coordinates, then the second chain picks the digit texture and draws a 32 by 32 box
	/// whose top-left corner is at that point.
	/// </summary>
	private void display (char ind, int id){
			
		int posX, posY;
		
		 // Slot ids 0 to 19 and 20 to 39 form two grids of five rows by four columns, 20 pixels
		 // apart across and 35 pixels down; ids 40 to 65 are single rows below them, each with its
		 // own starting x and spacing.
		 if(id == 0){
			posX = 400;
			posY = 247;		
		}else if(id == 1){
			posX = 420;
			posY = 247;		
		}else if(id == 2){
			posX = 440;
			posY = 247;		
		}else if(id == 3){
			posX = 460;
			posY = 247;		
		}else if(id == 4){
			posX = 400;
			posY = 282;		
		}else if(id == 5){
			posX = 420;
			posY = 282;		
		}else if(id == 6){
			posX = 440;
			posY = 282;		
		}else if(id == 7){
			posX = 460;
			posY = 282;		
		}else if(id == 8){
			posX = 400;
			posY = 317;		
		}else if(id == 9){
			posX = 420;
			posY = 317;		
		}else if(id == 10){
			posX = 440;
			posY = 317;		
		}else if(id == 11){
			posX = 460;
			posY = 317;		
		}else if(id == 12){
			posX = 400;
			posY = 352;		
		}else if(id == 13){
			posX = 420;
			posY = 352;		
		}else if(id == 14){
			posX = 440;
			posY = 352;		
		}else if(id == 15){
			posX = 460;
			posY = 352;		
		}else if(id == 16){
			posX = 400;
			posY = 387;		
		}else if(id == 17){
			posX = 420;
			posY = 387;		
		}else if(id == 18){
			posX = 440;
			posY = 387;		
		}else if(id == 19){
			posX = 460;
			posY = 387;		
		} else if(id == 20){
			posX = 650;
			posY = 247;		
		}else if(id == 21){
			posX = 670;
			posY = 247;		
		}else if(id == 22){
			posX = 690;
			posY = 247;		
		}else if(id == 23){
			posX = 710;
			posY = 247;		
		}else if(id == 24){
			posX = 650;
			posY = 282;		
		}else if(id == 25){
			posX = 670;
			posY = 282;		
		}else if(id == 26){
			posX = 690;
			posY = 282;		
		}else if(id == 27){
			posX = 710;
			posY = 282;		
		}else if(id == 28){
			posX = 650;
			posY = 317;		
		}else if(id == 29){
			posX = 670;
			posY = 317;		
		}else if(id == 30){
			posX = 690;
			posY = 317;		
		}else if(id == 31){
			posX = 710;
			posY = 317;		
		}else if(id == 32){
			posX = 650;
			posY = 352;		
		}else if(id == 33){
			posX = 670;
			posY = 352;		
		}else if(id == 34){
			posX = 690;
			posY = 352;		
		}else if(id == 35){
			posX = 710;
			posY = 352;		
		}else if(id == 36){
			posX = 650;
			posY = 387;		
		}else if(id == 37){
			posX = 670;
			posY = 387;		
		}else if(id == 38){
			posX = 690;
			posY = 387;		
		}else if(id == 39){
			posX = 710;
			posY = 387;		
		}else if(id == 40){
			posX = 480;
			posY = 430;		
		}else if(id == 41){
			posX = 500;
			posY = 430;		
		}else if(id == 42){
			posX = 520;
			posY = 430;		
		}else if(id == 43){
			posX = 440;
			posY = 467;		
		}else if(id == 44){
			posX = 460;
			posY = 467;		
		}else if(id == 45){
			posX = 484;
			posY = 467;		
		}else if(id == 46){
			posX = 506;
			posY = 467;		
		}else if(id == 47){
			posX = 615;
			posY = 506;		
		}else if(id == 48){
			posX = 635;
			posY = 506;		
		}else if(id == 49){
			posX = 640;
			posY = 506;		
		}else if(id == 50){
			posX = 660;
			posY = 506;		
		}else if(id == 51){
			posX = 680;
			posY = 506;		
		}else if(id == 52){
			posX = 535;
			posY = 542;		
		}else if(id == 53){
			posX = 555;
			posY = 542;		
		}else if(id == 54){
			posX = 560;
			posY = 542;		
		}else if(id == 55){
			posX = 580;
			posY = 542;		
		}else if(id == 56){
			posX = 600;
			posY = 542;		
		}else if(id == 57){
			posX = 542;
			posY = 581;		
		}else if(id == 58){
			posX = 562;
			posY = 581;		
		}else if(id == 59){
			posX = 567;
			posY = 581;		
		}else if(id == 60){
			posX = 587;
			posY = 581;		
		}else if(id == 61){
			posX = 607;
			posY = 581;		
		}else if(id == 62){
			posX = 450;
			posY = 623;		
		}else if(id == 63){
			posX = 470;
			posY = 623;		
		}else if(id == 64){
			posX = 490;
			posY = 623;		
		}else if(id == 65){
			posX = 510;
			posY = 623;		
		}else{
			// Any id outside 0 to 65 falls back to x 0 and y 0, so a digit given such an id is
			// drawn at the top-left corner of the GUI area.
			posX = 0;
			posY = 0;		
		}	
		
		// Characters other than '0' to '9', such as the decimal point, draw nothing.
		// ToString("00.00") uses the current culture's decimal separator, so a comma in its place
		// is skipped the same way.
		if(ind == '0'){
			GUI.DrawTexture(new Rect(posX, posY, 32, 32), zero);
		}else if(ind == '1'){
			GUI.DrawTexture(new Rect(posX, posY, 32, 32), one);	
		}else if(ind == '2'){
			GUI.DrawTexture(new Rect(posX, posY, 32, 32), two);			
		}else if(ind == '3'){
			GUI.DrawTexture(new Rect(posX, posY, 32, 32), three);	
		}else if(ind == '4'){
			GUI.DrawTexture(new Rect(posX, posY, 32, 32), four);			
		}else if(ind == '5'){
			GUI.DrawTexture(new Rect(posX, posY, 32, 32), five);			
		}else if(ind == '6'){
			GUI.DrawTexture(new Rect(posX, posY, 32, 32), six);			
		}else if(ind == '7'){
			GUI.DrawTexture(new Rect(posX, posY, 32, 32), seven);																					
		}else if(ind == '8'){
			GUI.DrawTexture(new Rect(posX, posY, 32, 32), eight);			
		}else if(ind == '9'){
			GUI.DrawTexture(new Rect(posX, posY, 32, 32), nine);			
		}
	}
}
