/*
 * Checks whether any move remains in a draw-two game, reading foundation counts and card state
 * from DrawTwo. StockWasteD tests only some cards, chosen by row parity: stock cards on rows of
 * one parity, waste cards on even rows, stock cards of the other parity when the waste count is
 * odd, and finally the card now on top of the waste. It returns false at the first card that could
 * go to a foundation, to an empty column as a king, or onto a tableau top card of the other
 * colour, leaving that card in DrawTwo.myNextMoveCard. It returns true when none of them can move.
 */
using UnityEngine;

public class StockWasteMoveD : MonoBehaviour {

	public GameObject obj1;
	public GameObject obj2;
	CardGen cg;
	DrawTwo dt;
	public GameObject WastePile;
	// Use this for initialization
	void Start () {
		cg = obj1.GetComponent <CardGen> ();
		dt = obj2.GetComponent <DrawTwo> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public bool StockWasteD(){
		GameObject[] gos;
		gos=GameObject.FindGameObjectsWithTag ("FaceDown");
		for(int i=0;i<gos.Length;i++){
			
			CardProperty cp=gos[i].GetComponent <CardProperty> ();
			char color = gos[i].name[0];
			dt.myNextMoveCard = gos[i];
			// Only stock rows with the parity of the top index fddTop-1 are tested: fddTop 7 gives
			// 0, so rows 0, 2, 4 and 6. With fddTop 0 the C# remainder is -1, which no row
			// matches, so this pass tests nothing.
			int rowNo = (cg.fddTop - 1) % 2;
			if(cp.currentRow % 2 == rowNo){
				// The card's first name letter gives its suit; a card one above its suit's DrawTwo
				// foundation count can go there.
				if(color == 's'){
					if(cp.no == dt.spadeCards+1){

						return false;
					}
				}
				if(color == 'h'){
					if(cp.no == dt.heartCards+1){
						
						return false;
					}
				}
				if(color == 'c'){
					if(cp.no == dt.clubCards+1){
						
						return false;
					}
				}
				if(color == 'd'){
					if(cp.no == dt.diamondCards+1){
						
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
						if(cp.no == cp1.no-1){
							
							
							return false;
						}
					}
				}
			}
		}
		
		gos = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
		for(int i=0;i<gos.Length;i++){
			CardProperty cp=gos[i].GetComponent <CardProperty> ();
			char color = gos[i].name[0];
			print(gos[i].name);
			dt.myNextMoveCard = gos[i];
			// Only waste cards on even rows are tested in this pass.
			if(cp.currentRow % 2 == 0){
			if(color == 's'){
				if(cp.no == dt.spadeCards+1){
					
					return false;
				}
			}
			if(color == 'h'){
				if(cp.no == dt.heartCards+1){
					
					return false;
				}
			}
			if(color == 'c'){
				if(cp.no == dt.clubCards+1){
					
					return false;
				}
			}
			if(color == 'd'){
				if(cp.no == dt.diamondCards+1){
					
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
			
		}
		gos = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
		// With an odd number of waste cards (r = 1), the turn-around shifts the pairs by one, so
		// the stock cards on the rows the first pass skipped are checked. If r is 0, this pass
		// checks nothing.
		int r = gos.Length%2;
		gos=GameObject.FindGameObjectsWithTag ("FaceDown");
		for(int i=0;i<gos.Length;i++){
			
			CardProperty cp=gos[i].GetComponent <CardProperty> ();
			char color = gos[i].name[0];
			Debug.Log(gos[i].name);
			dt.myNextMoveCard = gos[i];
			
			// Here the parity is that of fddTop itself, the rows the first pass left out: fddTop 7
			// gives rows 1, 3 and 5.
			if(cp.currentRow % 2 == cg.fddTop % 2 && r != 0){
				
				GameObject[] go = GameObject.FindGameObjectsWithTag("IntTop");
				for(int j = 0;j < go.Length;j++){
					char color1 = go[j].name[0];
					CardProperty cp1 = go[j].GetComponent <CardProperty> ();
					// Same fit test as before, written with the tableau card's colour first: a
					// black IntTop 7 accepts a red 6.
					if(color1 == 's' || color1 == 'c'){
						if(color == 'h' || color == 'd'){
							if(cp1.no == cp.no +1){
								return false;
							}
						}
					}
					if(color1 == 'h' || color1 == 'd'){
						if(color == 's' || color == 'c'){
							if(cp1.no == cp.no +1){
								return false;
							}
						}
					}
				}
					if(color == 's'){
						if(cp.no == dt.spadeCards+1){
							
							return false;
						}
					}
					if(color == 'h'){
						if(cp.no == dt.heartCards+1){
							
							return false;
						}
					}
					if(color == 'c'){
						if(cp.no == dt.clubCards+1){
							
							
							return false;
						}
					}
				if(color == 'd'){
					if(cp.no == dt.diamondCards+1){
						
						
						return false;
					}
				}
					if(cp.no == 13){
						if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0){
							return false;
						}
					}
				
				
			}
		}
		// The card last shown on the waste is checked too, even if it lies on a row the passes
		// above skipped.
		if(dt.theCurrentCard != null){
			print ("Name  : " + dt.theCurrentCard.name);
			// If it no longer carries the FaceUpDeck tag, a ray from the camera through the waste
			// pile's screen point picks the card now lying on top there.
			if(dt.theCurrentCard.tag != "FaceUpDeck"){
				Vector3 pos=Camera.main.WorldToScreenPoint(WastePile.transform.position);
				Ray ray=Camera.main.ScreenPointToRay(pos);
				RaycastHit hit;
				if(Physics.Raycast(ray,out hit)){
					dt.theCurrentCard = hit.collider.gameObject ;
				}
			}
			print ("Name  : " + dt.theCurrentCard.name);
				dt.myNextMoveCard = dt.theCurrentCard;
				CardProperty cp=dt.theCurrentCard.GetComponent <CardProperty> ();
				char color = dt.theCurrentCard.name[0];
				// The same king, tableau and foundation tests are applied to this card, with the
				// tableau test checked before the foundations.
				if(cp.no == 13){
					if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0){
						return false;
					}
				}
				GameObject[] go = GameObject.FindGameObjectsWithTag("IntTop");
				for(int j = 0;j < go.Length;j++){
					print("Name :: "+ go[j].name);
					char color1 = go[j].name[0];
					CardProperty cp1 = go[j].GetComponent <CardProperty>();
					if(((color == 's' || color == 'c') && (color1 == 'h' || color1 == 'd')) || ((color == 'h' || color == 'd') && (color1 == 's' || color1 == 'c'))){
						if(cp.no+1 == cp1.no){
							return false;
						}
					}
				}
				if(color == 's'){
					if(cp.no == dt.spadeCards+1){
						return false;
					}
				}
				if(color == 'h'){
					if(cp.no == dt.heartCards+1){
						return false;
					}
				}
				if(color == 'c'){
					if(cp.no == dt.clubCards+1){
						return false;
					}
				}
				if(color == 'd'){
					if(cp.no == dt.diamondCards+1){
						return false;
					}
				}
				
			}
		
		// Reached only when none of the tested cards has a move.
		return true;
	}

}
