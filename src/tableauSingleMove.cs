/*
 * Looks for a useful single-card move on the tableau. TableauSingle returns false at the first one
 * it finds and true if it finds none. The candidates are cards tagged IntTop. A card's suit is the
 * first letter of its GameObject name, and its number, row and column come from CardProperty. Suit
 * counts come from the GameHandler on obj2 and column top counts from the CardGen on obj1. To see
 * what lies beneath a card, the code switches that card's collider off and casts a camera ray
 * through its position.
 */
using UnityEngine;

public class TableauSingleMove : MonoBehaviour {
	public GameObject obj1;
	public GameObject obj2;
	private CardGen cg;
	private GameHandler gh;
	
	void Start() {
		cg = obj1.GetComponent<CardGen>();
		gh = obj2.GetComponent<GameHandler>();	
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	public bool TableauSingle() {
		// Colliders are switched on first because the raycasts below turn off the colliders of the
		// cards they look beneath, and returning leaves them off until this pass runs again.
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
	
		// Each IntTop card is tried as the card to move. gh.myNextMoveCard is overwritten with
		// every card examined, so after an early false it names the last card looked at.
		for (int i = 0; i < aSelectedCards.Length; i++) {
			CardProperty cP = aSelectedCards[i].GetComponent<CardProperty>();	
			char c1 = aSelectedCards[i].name[0];
			
			print(aSelectedCards[i].name);
			gh.myNextMoveCard = aSelectedCards[i];
			
						
			// Example: with gh.spadeCards at 3, a spade of no 4 is the next card for its suit, so
			// the search ends with false.
			if (c1 == 's') {
				if (cP.no == (gh.spadeCards+1)) {
					return false;	
				}
			}
			else if (c1 == 'h') {
				if (cP.no == (gh.heartCards+1)) {
					return false;	
				}
			}
			else if (c1 == 'c') {
				if (cP.no == (gh.clubCards+1)) {
					return false;	
				}
			}
			else if (c1 == 'd') {
				if (cP.no == (gh.diamondCards+1)) {
					return false;	
				}
			}
			
			// A king outside row 0 counts as a move when any of the seven column top counts is 0.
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
				gh.myNextMoveCard = comparedCards[j];
				
				// s and c form one colour and h and d the other. This test also keeps a card from
				// being paired with itself.
				if (((c1 == 's' || c1 == 'c') && (c2 == 'h' || c2 == 'd')) || ((c1 == 'h' || c1 == 'd') && (c2 == 's' || c2 == 'c'))) {
					CardProperty uncoveredCard = null;
					char cValue = 'z';
					
					// The selected card is one lower, for example a 6 going onto a 7. With its own
					// collider off, the ray hits whatever that card covers. A Positioned hit ends
					// the search.
					if (cP.no == (cP2.no-1)) {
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
						// Reverse case: the look goes beneath the compared card instead. If the
						// ray misses, uncoveredCard stays the compared card and cValue stays 'z',
						// so only the king test below applies to it.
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
					
					// cValue 'z' matches no suit letter, so a card found without a ray hit skips
					// the suit-count tests.
					if (uncoveredCard != null) {
						if (uncoveredCard.no == 13 && uncoveredCard.currentRow != 0) {
							if ((cg.i1Top == 0) || (cg.i2Top == 0) || (cg.i3Top == 0) || (cg.i4Top == 0) || (cg.i5Top == 0) || (cg.i6Top == 0) || (cg.i7Top == 0)) {
								return false;
							}
						}
											
						if (cValue == 's') {
							if (uncoveredCard.no == (gh.spadeCards+1)) {
								return false;	
							}
						}
						else if (cValue == 'h') {
							if (uncoveredCard.no == (gh.heartCards+1)) {
								return false;	
							}
						}
						else if (cValue == 'c') {
							if (uncoveredCard.no == (gh.clubCards+1)) {
								return false;	
							}
						}
						else if (cValue == 'd') {
							if (uncoveredCard.no == (gh.diamondCards+1)) {
								return false;	
							}
						}
					}
				}	
			}
		}
	
		return true;
	}
}
