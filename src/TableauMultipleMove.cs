using UnityEngine;

/// <summary>
/// Checks whether any face-up tableau card, together with the cards on top of it, can move onto
/// another column or into an empty column. As a side effect this method turns card colliders off
/// and on.
/// </summary>
public class TableauMultipleMove : MonoBehaviour
{
	public GameObject obj1;
	
	public GameObject obj2;

	CardGen cg;
	
	GameHandler gh;

	// Use this for initialization
	void Start ()
	{
		cg = obj1.GetComponent<CardGen> ();
		
		gh = obj2.GetComponent<GameHandler> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Returns false as soon as a movable face-up card is found, leaving it in gh.myNextMoveCard.
	/// Returns true when none is found.
	/// </summary>
	public bool TableauMultiple ()
	{
		/* 
		 * 
		* TABLEAU LEVEL-5 POINT-1
		*
		* TABLEAU CARD DRAG(Only those)
		* WHICH CAN BE IN ONE PILE(X) AND CAN BE
		* EITHER-
		* 1.) put on top of an internal card (Y) (belonging to a different pile(i))
		* 		such that the spades and clubs are different in color from hearts 
		* 		and diamonds and the number are also consecutively one less 
		* 		than the card are to be placed.
		* 2.) put on a blank space of the Floor i.e. no ignition of cards to be turned up
		*
		*/
		
		GameObject[] faceUpCards = GameObject.FindGameObjectsWithTag ("FaceUp");
		
		for (int outer=0; outer<faceUpCards.Length; outer++) {
			
			CardProperty myCardPropertyOne = faceUpCards [outer].GetComponent<CardProperty> ();
			char movingSuit = faceUpCards [outer].name [0];
			print (faceUpCards[outer].name);
			gh.myNextMoveCard = faceUpCards [outer];
			
			// CASE 1 (PART A)
			
			/*
			* THIS IS THE CASE ONE
			* CASE-1A
			* FOR THIS we need two things
			* 		1.) value of the card to be moved (1a, 2a)
			* 
			*   	2.) also we need to check whether this card is on the first pile or not.(1b)
			* (1b)
			* (myCardPropertyOne.currentRow==0)
			* 		3.) we also need to check static variables
			* because the move could take place from STOCK/FLOOR/PRESTOCK
			* so need  4 variables referring to 13 of each column
			* 		4.) finding the pile number above which any card is to be checked
			*/
			
			if (myCardPropertyOne.no == 13 && myCardPropertyOne.currentRow != 0) {//1B
				// A king that is not already at row 0 can move into any empty column.
				if (cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
					return false;
				}
			}
			
			
			GameObject[] goAInternalTop = GameObject.FindGameObjectsWithTag ("IntTop");
			
			for (int inner=0; inner<goAInternalTop.Length; inner++) {
				
				CardProperty myCardPropertyTwo = goAInternalTop [inner].GetComponent<CardProperty> ();
				char targetSuit = goAInternalTop [inner].name [0];
				
				// CASE 1 (PART B)
				/*
				 * The way we are going about this part of the case is that first we are going to
				 * check this case for points 1a) and 2a) together. 
				 * If either of the conditions are false the for loop for checking this other
				 * until we get a true and the program enterst the main if. this handles the first
				 * choice of the case. 
				 * 
				 * For checking second case which is mainly checking of the field to see if its empty we first
				 * need to diable colliders of the field cards so that the moving of cards does not become
				 * a problem
				 */
				
				// CASE 1A PART BOTH POINTS
				
				
				GameObject[] cardsToEnable = GameObject.FindGameObjectsWithTag ("Positioned");
				// Turns colliders back on for every Positioned, IntTop and FaceUp card before each
				// check. The raycasts further down switch colliders off, and without this step
				// those cards would stay hidden from later rays.
				for (int total=0; total<cardsToEnable.Length; total++) {
					cardsToEnable [total].collider.enabled = true;
				}
				cardsToEnable = GameObject.FindGameObjectsWithTag ("IntTop");
				for (int total=0; total<cardsToEnable.Length; total++) {
					cardsToEnable [total].collider.enabled = true;
				}
				cardsToEnable = GameObject.FindGameObjectsWithTag ("FaceUp");
				for (int total=0; total<cardsToEnable.Length; total++) {
					cardsToEnable [total].collider.enabled = true;
				}
				
				// The target must be the opposite colour and exactly one higher than the card
				// being moved.
				if ((movingSuit == 's' || movingSuit == 'c') && (targetSuit == 'h' || targetSuit == 'd') || (movingSuit == 'h' || movingSuit == 'd') && (targetSuit == 's' || targetSuit == 'c')) {
					
					string movingCardName = faceUpCards [outer].name;
					Vector3 vectorOne = new Vector3 (0, 0, 0);
					if (myCardPropertyOne.no == (myCardPropertyTwo.no - 1)) {
						
						
						if (myCardPropertyOne.currentColumn == 1) {
							if (myCardPropertyOne.currentRow > 0) {
								// Walks from the top of the column down to the moving card,
								// switching off each card the ray hits. This lets the next ray
								// reach the card underneath. The walk stops early once it hits the
								// moving card.
								for (int loop=cg.i1Top - 1; loop>myCardPropertyOne.currentRow - 1; loop--) {
									Vector3 v = Camera.main.WorldToScreenPoint (cg.i1Details [loop]);
									Ray r = Camera.main.ScreenPointToRay (v);
									RaycastHit hit;
									if (Physics.Raycast (r, out hit)) {
										hit.collider.enabled = false;
										if (hit.collider.gameObject.name == movingCardName) {
											break;
										}
									} 
									else {
										print ("No Ray");
									}
								}
								// Saves the position one row below the moving card, i.e. the card
								// that would be uncovered if the stack moved.
								vectorOne = cg.i1Details [myCardPropertyOne.currentRow - 1];
							}
							else if(myCardPropertyOne.no!=13){
								return false;
							}
						}
						
						if (myCardPropertyOne.currentColumn == 2) {
							
							if (myCardPropertyOne.currentRow > 0) {
								for (int loop=cg.i2Top - 1; loop>myCardPropertyOne.currentRow - 1; loop--) {
									Vector3 v = Camera.main.WorldToScreenPoint (cg.i2Details [loop]);
									Ray r = Camera.main.ScreenPointToRay (v);
									RaycastHit hit;
									if (Physics.Raycast (r, out hit)) {
										hit.collider.enabled = false;
										if (hit.collider.gameObject.name == movingCardName) {
											break;
										}
									} 
									else {
										print ("No Ray");
									}
								}
								vectorOne = cg.i2Details [myCardPropertyOne.currentRow - 1];
							} 
							else if(myCardPropertyOne.no!=13){
								return false;
							}
						}
						if (myCardPropertyOne.currentColumn == 3) {
							if (myCardPropertyOne.currentRow > 0) {
								for (int loop=cg.i3Top - 1; loop>myCardPropertyOne.currentRow - 1; loop--) {
									Vector3 v = Camera.main.WorldToScreenPoint (cg.i3Details [loop]);
									Ray r = Camera.main.ScreenPointToRay (v);
									RaycastHit hit;
									if (Physics.Raycast (r, out hit)) {
										hit.collider.enabled = false;
										if (hit.collider.gameObject.name == movingCardName) {
											break;
										}
									} 
									else {
										print ("No Ray");
									}
								}
								vectorOne = cg.i3Details [myCardPropertyOne.currentRow - 1];
							} 
							else if(myCardPropertyOne.no!=13){
								return false;
							}
						}
						if (myCardPropertyOne.currentColumn == 4) {
							if (myCardPropertyOne.currentRow > 0) {
								for (int loop=cg.i4Top - 1; loop>myCardPropertyOne.currentRow - 1; loop--) {
									Vector3 v = Camera.main.WorldToScreenPoint (cg.i4Details [loop]);
									Ray r = Camera.main.ScreenPointToRay (v);
									RaycastHit hit;
									if (Physics.Raycast (r, out hit)) {
										hit.collider.enabled = false;
										if (hit.collider.gameObject.name == movingCardName) {
											break;
										}
									} 
									else {
										print ("No Ray");
									}
								}
								vectorOne = cg.i4Details [myCardPropertyOne.currentRow - 1];
							} 
							else if(myCardPropertyOne.no!=13){
								return false;
							}
						}
						if (myCardPropertyOne.currentColumn == 5) {
							if (myCardPropertyOne.currentRow > 0) {
								for (int loop=cg.i5Top - 1; loop>myCardPropertyOne.currentRow - 1; loop--) {
									Vector3 v = Camera.main.WorldToScreenPoint (cg.i5Details [loop]);
									Ray r = Camera.main.ScreenPointToRay (v);
									RaycastHit hit;
									if (Physics.Raycast (r, out hit)) {
										hit.collider.enabled = false;
										if (hit.collider.gameObject.name == movingCardName) {
											break;
										}
									} 
									else {
										print ("No Ray");
									}
								}
								vectorOne = cg.i5Details [myCardPropertyOne.currentRow - 1];
							} 
							else if(myCardPropertyOne.no!=13){
								return false;
							}
						}
						if (myCardPropertyOne.currentColumn == 6) {
							if (myCardPropertyOne.currentRow > 0) {
								for (int loop=cg.i6Top - 1; loop>myCardPropertyOne.currentRow - 1; loop--) {
									Vector3 v = Camera.main.WorldToScreenPoint (cg.i6Details [loop]);
									Ray r = Camera.main.ScreenPointToRay (v);
									RaycastHit hit;
									if (Physics.Raycast (r, out hit)) {
										hit.collider.enabled = false;
										if (hit.collider.gameObject.name == movingCardName) {
											break;
										}
									} 
									else {
										print ("No Ray");
									}
								}
								vectorOne = cg.i6Details [myCardPropertyOne.currentRow - 1];
							} 
							else if(myCardPropertyOne.no!=13){
								return false;
							}
						}
						if (myCardPropertyOne.currentColumn == 7) {
							if (myCardPropertyOne.currentRow > 0) {
								for (int loop=cg.i7Top - 1; loop>myCardPropertyOne.currentRow - 1; loop--) {
									Vector3 v = Camera.main.WorldToScreenPoint (cg.i7Details [loop]);
									Ray r = Camera.main.ScreenPointToRay (v);
									RaycastHit hit;
									
									if (Physics.Raycast (r, out hit)) {
										hit.collider.enabled = false;
										if (hit.collider.gameObject.name == movingCardName) {
											break;
										}
									} 
									else {
										print ("No Ray");
									}
								}
								vectorOne = cg.i7Details [myCardPropertyOne.currentRow - 1];
							} 
							else if(myCardPropertyOne.no!=13){
								return false;
							}
						}
						
						Vector3 v2 = Camera.main.WorldToScreenPoint (vectorOne);
						Ray r2 = Camera.main.ScreenPointToRay (v2);
						RaycastHit hit2;
						bool hasHit2 = Physics.Raycast (r2, out hit2);
						EnableCardColliders ();
						// The move counts only if it uncovers something useful. If nothing is hit,
						// vectorOne may still be (0,0,0) and no move is reported from this pair.
						if (hasHit2) {
							// A Positioned card is hit, which means the move would uncover a card.
							// That is treated as a move.
							if(hit2.collider.gameObject.tag == "Positioned"){
								return false;
							}
							
							CardProperty uncoveredCard = hit2.collider.gameObject.GetComponent<CardProperty> ();
							char uncoveredSuit = hit2.collider.gameObject.name [0];
							
							// The uncovered card is also checked as a king for an empty column, or
							// as the next card for its foundation.
							if (uncoveredCard.no == 13 && uncoveredCard.currentRow != 0) {
								if (cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
									return false;
								}
							}
							if (uncoveredSuit == 's' && uncoveredCard.no == (gh.spadeCards + 1)) {
								return false;
							}
							else if (uncoveredSuit == 'h' && uncoveredCard.no == (gh.heartCards + 1)) {
								return false;
							}
							else if (uncoveredSuit == 'c' && uncoveredCard.no == (gh.clubCards + 1)) {
								return false;
							}
							else if (uncoveredSuit == 'd' && uncoveredCard.no == (gh.diamondCards + 1)) {
								return false;
							}
						} 
					}
				}
			}
		}
		return true;
	}

	private void EnableCardColliders ()
	{
		string[] cardTags = { "Positioned", "IntTop", "FaceUp" };
		foreach (string cardTag in cardTags) {
			GameObject[] cards = GameObject.FindGameObjectsWithTag (cardTag);
			for (int i=0; i<cards.Length; i++) {
				cards [i].collider.enabled = true;
			}
		}
	}
}
