/*
 * Runs the same single-card move search against a DrawTwo component on obj2 and a CardGen on obj1.
 * TableauSingleD returns false as soon as a card tagged IntTop can go to its suit pile, or a king
 * off row 0 has an empty column to go to. It also returns false when an opposite-colour pair one
 * number apart would expose such a card. Otherwise it returns true. Row 0 checks come before the
 * raycasts here, so a row 0 card that isn't a king stops the search whatever lies beneath it.
 */
using UnityEngine;

public class TableauSingleMoveD : MonoBehaviour {
	public GameObject obj1;
	public GameObject obj2;
	private CardGen cg;
	private DrawTwo dt;
	
	void Start() {
		cg = obj1.GetComponent<CardGen>();
		dt = obj2.GetComponent<DrawTwo>();	
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	public bool TableauSingleD() {
		// These colliders must be re-enabled because each raycast below switches one card's
		// collider off, and nothing turns it back on before the method returns.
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
			
			print(aSelectedCards[i].name);
			// dt.myNextMoveCard follows every card examined: the selected cards here and the
			// compared cards in the inner loop.
			dt.myNextMoveCard = aSelectedCards[i];
			
						
			// The suit is the name's first letter. For example, a heart of no 1 while
			// dt.heartCards is 0 returns false.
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
			
			// No 13 is the king. Outside row 0 it ends the search if any column top count in
			// CardGen is 0.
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
				
				Debug.Log(comparedCards[j].name);
				Debug.Log(aSelectedCards[i].name);
				
				// Pairs must differ in colour (s and c against h and d), so a card is never paired
				// with itself.
				if (((c1 == 's' || c1 == 'c') && (c2 == 'h' || c2 == 'd')) || ((c1 == 'h' || c1 == 'd') && (c2 == 's' || c2 == 'c'))) {
					CardProperty uncoveredCard = null;
					char cValue = 'z';
					
					if (cP.no == (cP2.no-1)) {
						// This test runs before any ray is cast, so a row 0 selected card other
						// than a king ends the search even when something lies beneath it.
						if (cP.currentRow == 0) {
							if (cP.no != 13) {
								return false;								
							}
						}
						
						// With the selected card's collider off, the camera ray through its
						// position hits the card it covers. A Positioned hit returns false.
						aSelectedCards[i].collider.enabled = false;
						Vector3 nP1 = Camera.main.WorldToScreenPoint(aSelectedCards[i].transform.position);
						Ray ray1 = Camera.main.ScreenPointToRay(nP1);
						RaycastHit hitInfo1;
						if (Physics.Raycast(ray1, out hitInfo1)) {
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
						
						// Here the compared card is one lower. If it sits in row 0 and is not a
						// king, the search ends before its ray is cast.
						if (cP2.currentRow == 0) {
							if (cP2.no != 13) {
								return false;								
							}
						}
						
						// If the ray misses, uncoveredCard keeps the compared card and cValue
						// stays 'z', so only the king test below can fire.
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
							// This miss branch tests the selected card's row and number, not the
							// compared card's.
							if (cP.currentRow == 0) {
								if (cP.no != 13) {
									return false;								
								}
							}
						}
					}
					else {
						uncoveredCard = null;
					}
					
					// For example, an exposed club of no 2 while dt.clubCards is 1 returns false.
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
	
		// True means no single card and no pair met any stopping condition above.
		return true;
	}
}
