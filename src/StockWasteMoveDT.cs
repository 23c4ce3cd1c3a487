using UnityEngine;

/// <summary>
/// Scans the board in draw-three mode and reports whether the player is stuck: true means no move
/// was found, false means some card could still be played. The first possible move ends the scan.
/// </summary>
public class StockWasteMoveDT : MonoBehaviour
{
	public GameObject obj1;

	public GameObject obj2;

	CardGen cg;

	DrawThree dt;

	public GameObject WastePile;

	// Use this for initialization
	void Start ()
	{
		// obj1 and obj2 must carry a CardGen and a DrawThree; if either is missing, the first call
		// to StockWasteDT fails with a null reference.
		cg = obj1.GetComponent<CardGen> ();
		dt = obj2.GetComponent<DrawThree> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Each candidate card is written into dt.myNextMoveCard before it is tested, so on a false
	/// return that field names the card that can move. On a true return it holds whichever card was
	/// checked last.
	/// </summary>
	public bool StockWasteDT ()
	{

		// Cards tagged FaceDown are the cards still in the stock. The first letter of each card's
		// name is read as its suit: 's', 'h', 'c' or 'd'.
		GameObject[] goAFaceDown = GameObject.FindGameObjectsWithTag ("FaceDown");				// Handles pre-stock cards
		
		for (int outer=0; outer<goAFaceDown.Length; outer++) {

			CardProperty myCardPropertyOne = goAFaceDown [outer].GetComponent<CardProperty> ();
			char cardSuit = goAFaceDown [outer].name [0];
			print (goAFaceDown[outer].name);
			dt.myNextMoveCard = goAFaceDown [outer];


			/*
			 * 
			 *  CARDS SPOTED:-
			 *  1.)	Cards on main Floor
			 *  2.) cards on the pre-stock piles (covered)
			 */

			/* 	AIM :- 	TO Check if Pre-Stock Cards can be placed back to the foundation
			 * 	CAUSE:-	Pre-Stock card that is coming can be placed to the foundation only if it is the first 
			 * 			card of that tableau PILE
			 */ 

			int myRemainder = (cg.fddTop - 1) % 3;
			
			
			// Only stock cards that line up with the draw-three cycle are tested. Example: fddTop
			// 7 gives (7-1)%3 = 0, so only cards on rows 0, 3, 6 and so on count. If fddTop is 0,
			// C# gives -1 % 3 = -1, which no row matches.
			if (myCardPropertyOne.currentRow % 3 == myRemainder) {
				
				// A card can go to its foundation when its number is one above the count already
				// stacked there for that suit.
				if (cardSuit == 's' && myCardPropertyOne.no == (dt.spadeCards + 1)) {
					return false;
				}
				else if (cardSuit == 'h' && myCardPropertyOne.no == (dt.heartCards + 1)) {
					return false;
				}
				else if (cardSuit == 'c' && myCardPropertyOne.no == (dt.clubCards + 1)) {
					return false;
				}
				else if (cardSuit == 'd' && myCardPropertyOne.no == (dt.diamondCards + 1)) {
					return false;
				}
				
				if (myCardPropertyOne.no == 13) {
					// A king (13) counts as movable while at least one of the seven tableau
					// columns is empty (its top index is 0).
					if (cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
						return false;
					}
				}
				
				GameObject[] goAInternalTop = GameObject.FindGameObjectsWithTag ("IntTop");
				
				for (int inner=0; inner<goAInternalTop.Length; inner++) {

					CardProperty myCardPropertyTwo = goAInternalTop [inner].GetComponent<CardProperty> ();
					char targetSuit = goAInternalTop [inner].name [0];
					print (goAInternalTop [inner].name);
					
					// Cards stack by alternating colour: spades and clubs are one colour, hearts
					// and diamonds the other. The moving card must also be one lower than the card
					// it lands on.
					if ((cardSuit == 's' || cardSuit == 'c') && (targetSuit == 'h' || targetSuit == 'd') || (cardSuit == 'h' || cardSuit == 'd') && (targetSuit == 's' || targetSuit == 'c')) {
						if (myCardPropertyOne.no == (myCardPropertyTwo.no - 1)) {
							return false;
						}
					}
				}
			}
		}
		
		
		/*
		*
		* 	The Below Code is for the Cards on the Floor to drag to
		* 	where we drag from pre-stocks cards
		* 	AIM :- 	TO Check if Cards on the Floors can be placed back to the foundation
		* 	CAUSE:-	Cards on the Floor that is coming can be placed to the foundation only if it is at correct row
		*			of the field.
		*/
		
		
		goAFaceDown = GameObject.FindGameObjectsWithTag ("FaceUpDeck");				// Handles post stock deck cards
		
		// Cards tagged FaceUpDeck are the waste cards. Only those on rows that are multiples of 3
		// are tested here.
		for (int outer=0; outer<goAFaceDown.Length; outer++) {
			
			CardProperty myCardPropertyOne = goAFaceDown [outer].GetComponent<CardProperty> ();
			char cardSuit = goAFaceDown [outer].name [0];
			print (goAFaceDown[outer].name);
			dt.myNextMoveCard = goAFaceDown [outer];
			if (myCardPropertyOne.currentRow % 3 == 0) {
				
				if (cardSuit == 's' && myCardPropertyOne.no == (dt.spadeCards + 1)) {
					return false;
				}
				else if (cardSuit == 'h' && myCardPropertyOne.no == (dt.heartCards + 1)) {
					return false;
				}
				else if (cardSuit == 'c' && myCardPropertyOne.no == (dt.clubCards + 1)) {
					return false;
				}
				else if (cardSuit == 'd' && myCardPropertyOne.no == (dt.diamondCards + 1)) {
					return false;
				}

				if (myCardPropertyOne.no == 13) {
					if (cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
						return false;
					}
				}

				
				GameObject[] goAInternalTop = GameObject.FindGameObjectsWithTag ("IntTop");
				
				for (int inner=0; inner<goAInternalTop.Length; inner++) {
					
					CardProperty myCardPropertyTwo = goAInternalTop [inner].GetComponent<CardProperty> ();
					char targetSuit = goAInternalTop [inner].name [0];
					print (goAInternalTop [inner].name);
					
					if ((cardSuit == 's' || cardSuit == 'c') && (targetSuit == 'h' || targetSuit == 'd') || (cardSuit == 'h' || cardSuit == 'd') && (targetSuit == 's' || targetSuit == 'c')) {
						if (myCardPropertyOne.no == (myCardPropertyTwo.no - 1)) {
							return false;
						}
					}
				}
			}
		}




		GameObject[] wasteCards = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
		// Works out how many cards would finish the last partial group of three in the waste: 2
		// left over needs 1 more, 1 left over needs 2, 0 left over needs none.
		int itemToAdd = wasteCards.Length % 3;

		if (wasteCards.Length % 3 == 2) {
			itemToAdd = 1;
		} else if (wasteCards.Length % 3 == 1) {
			itemToAdd = 2;
		} else {
			itemToAdd = 0;
		}

		goAFaceDown = GameObject.FindGameObjectsWithTag ("FaceDown");				// Handles pre-stock cards
		
		for (int outer=0; outer<goAFaceDown.Length; outer++) {
			
			CardProperty myCardPropertyOne = goAFaceDown [outer].GetComponent<CardProperty> ();
			char cardSuit = goAFaceDown [outer].name [0];
			Debug.Log(goAFaceDown[outer].name);
			dt.myNextMoveCard = goAFaceDown [outer];
			
			
			/*
			 * 
			 *  CARDS SPOTED:-
			 *  1.)	Cards on main Floor
			 *  2.) cards on the pre-stock piles (covered)
			 */
			
			/* 	AIM :- 	TO Check if Pre-Stock Cards can be placed back to the foundation
			 * 	CAUSE:-	Pre-Stock card that is coming can be placed to the foundation only if it is the first 
			 * 			card of that tableau PILE
			 */ 
			
			int myRemainder = (cg.fddTop - 1 - (itemToAdd)) % 3;
			
			
			// If subtracting the padding pushes the value below zero, the unshifted remainder is
			// used instead. Example: fddTop 2 with itemToAdd 2 gives (2-1-2)%3 = -1, so it falls
			// back to (2-1)%3 = 1.
			if (myRemainder < 0) {
				myRemainder = (cg.fddTop - 1) % 3;
			}

			if (myCardPropertyOne.currentRow % 3 == myRemainder) {
				
				GameObject[] goAInternalTop = GameObject.FindGameObjectsWithTag ("IntTop");

				for (int inner=0; inner<goAInternalTop.Length; inner++) {
					
					CardProperty myCardPropertyTwo = goAInternalTop [inner].GetComponent<CardProperty> ();
					char targetSuit = goAInternalTop [inner].name [0];
					
					// In this pass the tableau match is checked before the foundation match. Both
					// end in the same false return, so the order only changes which card is left
					// in dt.myNextMoveCard.
					if ((targetSuit == 's' || targetSuit == 'c') && (cardSuit == 'h' || cardSuit == 'd') || (targetSuit == 'h' || targetSuit == 'd') && (cardSuit == 's' || cardSuit == 'c')) {
						if (myCardPropertyOne.no == (myCardPropertyTwo.no - 1)) {
							return false;
						}
					}
				}

				if (cardSuit == 's' && myCardPropertyOne.no == (dt.spadeCards + 1)) {
					return false;
				}
				else if (cardSuit == 'h' && myCardPropertyOne.no == (dt.heartCards + 1)) {
					return false;
				}
				else if (cardSuit == 'c' && myCardPropertyOne.no == (dt.clubCards + 1)) {
					return false;
				}
				else if (cardSuit == 'd' && myCardPropertyOne.no == (dt.diamondCards + 1)) {
					return false;
				}
	
				
				if (myCardPropertyOne.no == 13) {
					if (cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
						return false;
					}
				}
			}
		}

		if (dt.theCurrentCard != null) {
			print ("Name  : " + dt.theCurrentCard.name);
			// If the current card is not a waste card, a ray is cast at the waste pile's screen
			// position to pick up whatever card lies on top there. If nothing is hit, the current
			// card is kept.
			if(dt.theCurrentCard.tag!="FaceUpDeck"){
				Vector3 v = Camera.main.WorldToScreenPoint(WastePile.transform.position);
				Ray r = Camera.main.ScreenPointToRay(v);
				RaycastHit hit;
				if (Physics.Raycast(r, out hit)) {
					dt.theCurrentCard = hit.collider.gameObject;
				}
			}
			print ("Name  : " + dt.theCurrentCard.name);
			dt.myNextMoveCard = dt.theCurrentCard;
			CardProperty myCardPropertyOne = dt.theCurrentCard.GetComponent<CardProperty> ();
			char cardSuit = dt.theCurrentCard.name [0];
			
			if (myCardPropertyOne.no == 13) {
				if (cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
					return false;
				}
			}
			
			GameObject[] goAInternalTop = GameObject.FindGameObjectsWithTag ("IntTop");
			for (int inner=0; inner<goAInternalTop.Length; inner++) {
				print("Name :: " + goAInternalTop[inner].name);
				char targetSuit = goAInternalTop [inner].name[0];

				CardProperty myCardPropertyTwo = goAInternalTop [inner].GetComponent<CardProperty> ();
				
				if ((cardSuit == 's' || cardSuit == 'c') && (targetSuit == 'h' || targetSuit == 'd') || (cardSuit == 'h' || cardSuit == 'd') && (targetSuit == 's' || targetSuit == 'c')) {
					// Same rule as the earlier passes, written as no+1 == the target's number.
					if (myCardPropertyOne.no+1 == myCardPropertyTwo.no) {
						return false;
					}
				}
			}
			if (cardSuit == 's' && myCardPropertyOne.no == (dt.spadeCards + 1)) {
				return false;
			}
			else if (cardSuit == 'h' && myCardPropertyOne.no == (dt.heartCards + 1)) {
				return false;
			}
			else if (cardSuit == 'c' && myCardPropertyOne.no == (dt.clubCards + 1)) {
				return false;
			}
			else if (cardSuit == 'd' && myCardPropertyOne.no == (dt.diamondCards + 1)) {
				return false;
			}
		}
		// Reached only when no stock, waste or current card can move.
		return true;
	}
}
