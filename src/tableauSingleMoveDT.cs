/*
 * Searches the tableau for a useful single-card move using a DrawThree component on obj2 and a
 * CardGen on obj1. TableauSingleDT returns false at the first hit and true when there is none. A
 * hit is a card tagged IntTop that is next for its suit, or a king off row 0 while a column count
 * is 0. It is also a move of one card onto an opposite-colour card one higher that exposes a card
 * meeting those tests. Exposed cards are found by switching a card's collider off and raycasting
 * from the camera through it.
 */
using UnityEngine;

public class TableauSingleMoveDT : MonoBehaviour {
	public GameObject obj1;
	public GameObject obj2;
	private CardGen cg;
	private DrawThree dt;
	
	// Use this for initialization
	void Start() {
		cg = obj1.GetComponent<CardGen>();
		dt = obj2.GetComponent<DrawThree>();	
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	public bool TableauSingleDT() {
		// Every collider is switched on first, since raycasts in earlier calls may have left some
		// turned off.
		GameObject[] cards = GameObject.FindGameObjectsWithTag("Positioned");
		
		// Turning on collider of all the moveable cards - Start
		for (int i = 0; i < cards.Length; i++) {
			cards[i].collider.enabled = true;	
		}
		
		cards = GameObject.FindGameObjectsWithTag("IntTop");
		
		for (int i = 0; i < cards.Length; i++) {
			cards[i].collider.enabled = true;	
		}
		
		cards = GameObject.FindGameObjectsWithTag("FaceUp");
		
		for (int i = 0; i < cards.Length; i++) {
			cards[i].collider.enabled = true;	
		}
		// Turning on moveable cards colliders - End
		
		
		GameObject[] aSelectedCards = GameObject.FindGameObjectsWithTag("IntTop");
	
		for (int i = 0; i < aSelectedCards.Length; i++) {
			CardProperty cP = aSelectedCards[i].GetComponent<CardProperty>();	
			char c1 = aSelectedCards[i].name[0];
			
			// dt.myNextMoveCard ends up naming the last card examined when the method returns.
			dt.myNextMoveCard = aSelectedCards[i];
						
			
			// For example, with dt.diamondCards at 5, a diamond of no 6 can go to its suit pile,
			// so the search ends with false.
			if (c1 == 's') {
				if (cP.no == (dt.spadeCards+1)) {
					return false;	
				}
			}
			else if (c1 == 'h') {
				if (cP.no == (dt.heartCards+1)) {
					return false;	
				}
			}
			else if (c1 == 'c') {
				if (cP.no == (dt.clubCards+1)) {
					return false;	
				}
			}
			else if (c1 == 'd') {
				if (cP.no == (dt.diamondCards+1)) {
					return false;	
				}
			}
			
			// Any of the seven column top counts at 0 lets a king outside row 0 move, which ends
			// the search.
			if (cP.no == 13 && cP.currentRow != 0) {
				if ((cg.i1Top == 0) || (cg.i2Top == 0) || (cg.i3Top == 0) || (cg.i4Top == 0) || (cg.i5Top == 0) || (cg.i6Top == 0) || (cg.i7Top == 0)) {
					return false;
				}
			}
			
			
			GameObject[] comparedCards = GameObject.FindGameObjectsWithTag("IntTop");
			
			for (int j = 0; j < comparedCards.Length; j++) {
				CardProperty cP2 = comparedCards[j].GetComponent<CardProperty>();	
				char c2 = comparedCards[j].name[0];
				
				print(comparedCards[j].name);
				dt.myNextMoveCard = comparedCards[j];
				
				// s and c are one colour and h and d the other. A card is therefore never compared
				// with itself.
				if (((c1 == 's' || c1 == 'c') && (c2 == 'h' || c2 == 'd')) || ((c1 == 'h' || c1 == 'd') && (c2 == 's' || c2 == 'c'))) {
					CardProperty uncoveredCard = null;
					char cValue = 'z';
					
					// The selected card can go onto the compared one, for example a 9 onto a 10.
					// Its collider is turned off so the ray finds the card it covers.
					if (cP.no == (cP2.no-1)) {
						aSelectedCards[i].collider.enabled = false;
						Vector3 nP1 = Camera.main.WorldToScreenPoint(aSelectedCards[i].transform.position);
						Ray ray1 = Camera.main.ScreenPointToRay(nP1);
						RaycastHit hitInfo1;
						if (Physics.Raycast(ray1, out hitInfo1)) {
							// A Positioned card underneath returns false. If the ray hits nothing,
							// a row 0 card other than a king also returns false.
							if (hitInfo1.collider.gameObject.tag == "Positioned") {
								return false;	
							}
							
							print (hitInfo1.collider.gameObject.name);
							uncoveredCard = hitInfo1.collider.gameObject.GetComponent<CardProperty>();
							cValue = hitInfo1.collider.gameObject.name[0];
						}
						else {
							if (cP.currentRow == 0) {
								if (cP.no != 13) {
									return false;								
								}
							}
							else {
								uncoveredCard = null;
							}
						}
					}
					else if ((cP.no-1) == cP2.no) {
						// Reverse case: the compared card is one lower, so the look goes beneath
						// it. On a miss, uncoveredCard remains the compared card and cValue stays
						// 'z'.
						uncoveredCard = comparedCards[j].GetComponent<CardProperty>();
						comparedCards[j].collider.enabled = false;
						Vector3 nP2 = Camera.main.WorldToScreenPoint(comparedCards[j].transform.position);
						Ray ray2 = Camera.main.ScreenPointToRay(nP2);
						RaycastHit hitInfo2;
						if (Physics.Raycast(ray2, out hitInfo2)) {
							if (hitInfo2.collider.gameObject.tag == "Positioned") {
								return false;	
							}
							
							print (hitInfo2.collider.gameObject.name);
							uncoveredCard = hitInfo2.collider.gameObject.GetComponent<CardProperty>();
							cValue = hitInfo2.collider.gameObject.name[0];
						}
						else {
							if (cP2.currentRow == 0) {
								if (cP2.no != 13) {
									return false;								
								}
							}
						}
					}
					else {
						uncoveredCard = null;
					}
					
					// The card found is checked like a top card: a king off row 0 with some column
					// count at 0, or the next card for its suit, returns false. cValue 'z' skips
					// the suit tests.
					if (uncoveredCard != null) {
						if (uncoveredCard.no == 13 && uncoveredCard.currentRow != 0) {
							if ((cg.i1Top == 0) || (cg.i2Top == 0) || (cg.i3Top == 0) || (cg.i4Top == 0) || (cg.i5Top == 0) || (cg.i6Top == 0) || (cg.i7Top == 0)) {
								return false;
							}
						}
											
						if (cValue == 's') {
							if (uncoveredCard.no == (dt.spadeCards+1)) {
								return false;	
							}
						}
						else if (cValue == 'h') {
							if (uncoveredCard.no == (dt.heartCards+1)) {
								return false;	
							}
						}
						else if (cValue == 'c') {
							if (uncoveredCard.no == (dt.clubCards+1)) {
								return false;	
							}
						}
						else if (cValue == 'd') {
							if (uncoveredCard.no == (dt.diamondCards+1)) {
								return false;	
							}
						}
					}
				}	
			}
		}
	
		// Reached only when no card or pair met any condition above.
		return true;
	}
}
