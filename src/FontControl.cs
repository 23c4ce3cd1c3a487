using UnityEngine;

/// <summary>
/// Draws the running game's time and score with digit images, over the in-game frame. The values
/// come from whichever score display script is enabled on this object; the score display turns
/// this script off when the win screen fades.
/// </summary>
public class FontControl : MonoBehaviour {
	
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
	
	private ScoreDisplay sd;
	private ScoreDisplayD sdD;
	private ScoreDisplayDT sdDT;
	private GameHandler gh;
	private DrawTwo dt;
	private DrawThree dtt;
	
	// Use this for initialization
	void Start () {
		sd = GetComponent<ScoreDisplay>();
		sdD = GetComponent<ScoreDisplayD>();
		sdDT = GetComponent<ScoreDisplayDT>();
		gh = GetComponent<GameHandler>();
		dt = GetComponent<DrawTwo>();
		dtt = GetComponent<DrawThree>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI () {
		string time;
		string score;
		
		if(sd.enabled){
			time = sd.curGameTime.ToString();
			score = gh.score.ToString();
		}else if(sdD.enabled){
			time = sdD.curGameTime.ToString();
			score = dt.score.ToString();
		}else if(sdDT.enabled){
			time = sdDT.curGameTime.ToString();
			score = dtt.score.ToString();
		}else{
			return;
		}
		
		// Digits run left to right, 20 pixels apart, in the bottom panel: the time from x=150 and
		// the score from x=450.
		for(int i = 0; i < time.Length; i++){
			display(time[i], 150 + i * 20, 700);
		}
		for(int i = 0; i < score.Length; i++){
			display(score[i], 450 + i * 20, 700);
		}
	}
	
	/// <summary>
	/// Draws the 32x32 digit image for one character at the given spot. A character other than '0'
	/// to '9' (a score's '-') draws nothing.
	/// </summary>
	private void display (char ind, int posX, int posY){
		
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
