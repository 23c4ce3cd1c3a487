/*
 * Decides whether any face-down card or waste card can still move. StockWaste returns false at the
 * first such card that could go to its foundation, to an empty column as a king, or onto a tableau
 * top card; it returns true only if none can. The card under test is written into
 * GameHandler.myNextMoveCard, so after a false result it names the card that can move. Start must
 * run first to fetch CardGen and GameHandler.
 */
using UnityEngine;

public class StockWasteMove : MonoBehaviour {

	public GameObject obj1;
	public GameObject obj2;
	CardGen cg;
	GameHandler gh;
	// Use this for initialization
	void Start () {
		cg = obj1.GetComponent <CardGen> ();
		gh = obj2.GetComponent <GameHandler> ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public bool StockWaste(){
		GameObject[] gos;
		gos=GameObject.FindGameObjectsWithTag ("FaceDown");
		for(int i=0;i<gos.Length;i++){
			
			CardProperty cp=gos[i].GetComponent <CardProperty> ();
			// The first letter of the card's name is taken as its suit, s, h, c or d; spades and
			// clubs form one colour and hearts and diamonds the other.
			char color = gos[i].name[0];
			gh.myNextMoveCard = gos[i];
			if(color == 's'){
				// A foundation holding three spades (spadeCards 3) accepts the spade numbered 4.
				if(cp.no == gh.spadeCards+1){
					return false;
				}
			}
			if(color == 'h'){
				if(cp.no == gh.heartCards+1){
					return false;
				}
			}
			if(color == 'c'){
				if(cp.no == gh.clubCards+1){
					return false;
				}
			}
			if(color == 'd'){
				if(cp.no == gh.diamondCards+1){
					return false;
				}
			}
			if(cp.no == 13){
				// A king can move when any of the seven column counts i1Top to i7Top is zero.
				if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0){
					return false;
				}
			}
			GameObject[] go = GameObject.FindGameObjectsWithTag("IntTop");
			for(int j = 0;j < go.Length;j++){
				CardProperty cp1 = go[j].GetComponent <CardProperty>();
				char color1 = go[j].name[0];
				if(((color == 's' || color == 'c') && (color1 == 'h' || color1 == 'd')) || ((color == 'h' || color == 'd') && (color1 == 's' || color1 == 'c'))){
					// A card fits onto an IntTop card of the other colour whose number is one
					// higher, for example a red 6 on a black 7.
					if(cp.no == cp1.no-1){
						return false;
					}
				}
			}
		}
		
		// The waste cards face the same three tests.
		gos = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
		for(int i=0;i<gos.Length;i++){
			CardProperty cp=gos[i].GetComponent <CardProperty> ();
			char color = gos[i].name[0];
			gh.myNextMoveCard = gos[i];
			if(color == 's'){
				if(cp.no == gh.spadeCards+1){
					return false;
				}
			}
			if(color == 'h'){
				if(cp.no == gh.heartCards+1){
					return false;
				}
			}
			if(color == 'c'){
				if(cp.no == gh.clubCards+1){
					return false;
				}
			}
			if(color == 'd'){
				if(cp.no == gh.diamondCards+1){
					return false;
				}
			}
			if(cp.no == 13){
				if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0){
					return false;
				}
			}
			GameObject[] go = GameObject.FindGameObjectsWithTag("IntTop");
			for(int j = 0;j < go.Length;j++){
				CardProperty cp1 = go[j].GetComponent <CardProperty>();
				char color1 = go[j].name[0];
				if(((color == 's' || color == 'c') && (color1 == 'h' || color1 == 'd')) || ((color == 'h' || color == 'd') && (color1 == 's' || color1 == 'c'))){
					if(cp.no == cp1.no-1){
						return false;
					}
				}
			}
		}
		return true;
	}

}
