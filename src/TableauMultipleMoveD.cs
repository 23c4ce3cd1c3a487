using UnityEngine;

/// <summary>
/// Works the same way as TableauMultipleMove, but in draw-two mode: foundation counts come from
/// DrawTwo, and the found card is stored in dt.myNextMoveCard.
/// </summary>
public class TableauMultipleMoveD : MonoBehaviour
{
  	public GameObject obj1;

	public GameObject obj2;

	CardGen cg;

	DrawTwo dt;

	// Use this for initialization
	void Start ()
	{
		cg = obj1.GetComponent<CardGen> ();
		// obj1 must carry a CardGen and obj2 a DrawTwo; if either is missing, TableauMultipleD
		// fails with a null reference.
		dt = obj2.GetComponent<DrawTwo> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Returns false on the first face-up card that can move onto an alternating-colour card one
	/// higher, or a king that can move to an empty column. Colliders switched off by the raycasts
	/// are switched back on at each inner step.
	/// </summary>
	public bool TableauMultipleD ()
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
		
		try {
		GameObject[] faceUpCards = GameObject.FindGameObjectsWithTag ("FaceUp");
		
		for (int outer=0; outer<faceUpCards.Length; outer++) {
			
			CardProperty myCardPropertyOne = faceUpCards [outer].GetComponent<CardProperty> ();
			char movingSuit = faceUpCards [outer].name [0];
			print (faceUpCards[outer].name);
			dt.myNextMoveCard = faceUpCards [outer];
			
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
				// A king that is not at row 0 can move while any column top index is 0.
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
				// Colliders are restored before testing each target. Otherwise cards switched off
				// on an earlier pass would be skipped by the rays.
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
				
				if ((movingSuit == 's' || movingSuit == 'c') && (targetSuit == 'h' || targetSuit == 'd') || (movingSuit == 'h' || movingSuit == 'd') && (targetSuit == 's' || targetSuit == 'c')) {
					
					string movingCardName = faceUpCards [outer].name;
					Vector3 vectorOne = new Vector3 (0, 0, 0);
					if (myCardPropertyOne.no == (myCardPropertyTwo.no - 1)) {
						
						
						if (myCardPropertyOne.currentColumn == 1) {
							if (myCardPropertyOne.currentRow > 0) {
								// Switches off the colliders of the cards stacked over the moving
								// card, from the top down, so the ray can reach lower cards. The
								// loop stops at the moving card.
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
								// The position one row under the moving card is the card the move
								// would uncover.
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
						// A move counts only if the uncovered card is a Positioned card, a king
						// able to reach an empty column, or the next card for its suit's
						// foundation.
						if (Physics.Raycast (r2, out hit2)) {
							if(hit2.collider.gameObject.tag == "Positioned"){
								return false;
							}
							CardProperty uncoveredCard = hit2.collider.gameObject.GetComponent<CardProperty> ();
							char uncoveredSuit = hit2.collider.gameObject.name [0];
							
							if (uncoveredCard.no == 13 && uncoveredCard.currentRow != 0) {
								if (cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
									return false;
								}
							}
							if (uncoveredSuit == 's' && uncoveredCard.no == (dt.spadeCards + 1)) {
								return false;
							}
							else if (uncoveredSuit == 'h' && uncoveredCard.no == (dt.heartCards + 1)) {
								return false;
							}
							else if (uncoveredSuit == 'c' && uncoveredCard.no == (dt.clubCards + 1)) {
								return false;
							}
							else if (uncoveredSuit == 'd' && uncoveredCard.no == (dt.diamondCards + 1)) {
								return false;
							}
						} 
					}
				}
			}
		}
		// No qualifying stack move was found. Colliders switched off during the checks are
		// switched back on before returning.
		return true;
		} finally {
			RestoreColliders ();
		}
	}

	private void RestoreColliders ()
	{
		string[] tags = { "Positioned", "IntTop", "FaceUp" };
		foreach (string t in tags) {
			GameObject[] gos = GameObject.FindGameObjectsWithTag (t);
			for (int i=0; i<gos.Length; i++) {
				gos [i].collider.enabled = true;
			}
		}
	}
}
