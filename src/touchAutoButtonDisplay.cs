/*
 * Tells whether at least one card can go straight to a suit pile. Mode 1 reads the suit counts
 * from a GameHandler on this GameObject, mode 2 from a DrawTwo and mode 3 from a DrawThree. Each
 * mode first scans the cards tagged IntTop, then checks one waste card. In mode 1 the waste card
 * is whatever a camera ray through WastePile hits. In modes 2 and 3 it is theCurrentCard itself
 * when that card is tagged FaceUpDeck, otherwise the ray hit, and no card at all when
 * theCurrentCard is null.
 */
using UnityEngine;

public class TouchAutoButtonDisplay : MonoBehaviour {
	public GameObject WastePile;
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Returns true as soon as one tableau top or the waste card is the next card for its suit
	/// pile. Any other value of mode returns false.
	/// </summary>
	public bool RingForAuto(int mode) {
		if (mode == 1) {
			// The component is fetched on every call, so mode 1 needs a GameHandler on this same
			// GameObject.
			GameHandler gh = GetComponent<GameHandler>();
			GameObject[] mySelectedCards = GameObject.FindGameObjectsWithTag("IntTop");
			
			for (int i = 0; i < mySelectedCards.Length; i++) {
				CardProperty cP = mySelectedCards[i].GetComponent<CardProperty>();	
				// The name's first letter gives the suit. For example, a card starting with c,
				// with no 1 while gh.clubCards is 0, returns true.
				char c = mySelectedCards[i].name[0];
				
				if (c == 's') {
					if (cP.no == (gh.spadeCards+1)) {
						return true;	
					}
				}
				else if (c == 'h') {
					if (cP.no == (gh.heartCards+1)) {
						return true;	
					}
				}
				else if (c == 'c') {
					if (cP.no == (gh.clubCards+1)) {
						return true;	
					}
				}
				else if (c == 'd') {
					if (cP.no == (gh.diamondCards+1)) {
						return true;	
					}
				}
			}
			
			// The ray from the camera through WastePile's position yields the frontmost collider
			// there. MC stays null when nothing is hit, which skips the waste check.
			Vector3 ringNP = Camera.main.WorldToScreenPoint(WastePile.transform.position);
			Ray ringNR = Camera.main.ScreenPointToRay(ringNP);
			RaycastHit ringHI;
			GameObject MC;
			
			if (Physics.Raycast(ringNR, out ringHI)) {
				MC = ringHI.collider.gameObject;	
			}
			else {
				MC = null;	
			}
			
			if (MC != null) {
				// The hit object is read as a card, using the first letter of its name as the suit
				// and CardProperty.no as its number.
				CardProperty cP = MC.GetComponent<CardProperty>();	
				char c = MC.name[0];
				
				if (c == 's') {
					if (cP.no == (gh.spadeCards+1)) {
						return true;	
					}
				}
				else if (c == 'h') {
					if (cP.no == (gh.heartCards+1)) {
						return true;	
					}
				}
				else if (c == 'c') {
					if (cP.no == (gh.clubCards+1)) {
						return true;	
					}
				}
				else if (c == 'd') {
					if (cP.no == (gh.diamondCards+1)) {
						return true;	
					}
				}
			}
		}
		else if (mode == 2) {
			// Mode 2 repeats the mode 1 scan with the counts held by a DrawTwo on this GameObject.
			DrawTwo dtwo = GetComponent<DrawTwo>();
			GameObject[] mySelectedCards = GameObject.FindGameObjectsWithTag("IntTop");
			
			for (int i = 0; i < mySelectedCards.Length; i++) {
				CardProperty cP = mySelectedCards[i].GetComponent<CardProperty>();	
				char c = mySelectedCards[i].name[0];
				
				if (c == 's') {
					if (cP.no == (dtwo.spadeCards+1)) {
						return true;	
					}
				}
				else if (c == 'h') {
					if (cP.no == (dtwo.heartCards+1)) {
						return true;	
					}
				}
				else if (c == 'c') {
					if (cP.no == (dtwo.clubCards+1)) {
						return true;	
					}
				}
				else if (c == 'd') {
					if (cP.no == (dtwo.diamondCards+1)) {
						return true;	
					}
				}
			}
			
			GameObject otherCard = null;
			
			// With no current card, only the tableau tops above can make this mode return true.
			if (dtwo.theCurrentCard != null) {
				// A current card tagged FaceUpDeck is tested directly. With any other tag, the
				// card tested is the one found by the ray through WastePile.
				if (dtwo.theCurrentCard.tag != "FaceUpDeck") {
					Vector3 movingNP2 = Camera.main.WorldToScreenPoint(WastePile.transform.position);
					Ray movingNR2 = Camera.main.ScreenPointToRay(movingNP2);
					RaycastHit movingHI2;
					if (Physics.Raycast(movingNR2, out movingHI2)) {	
						otherCard = movingHI2.collider.gameObject;	
					}	
					else {
						otherCard = null;
					}
				}
				else {
					otherCard = dtwo.theCurrentCard;	
				}
			}
			
			// For example, a heart of no 3 while dtwo.heartCards is 2 returns true.
			if (otherCard != null) {
				CardProperty cP = otherCard.GetComponent<CardProperty>();	
				char c = otherCard.name[0];
				
				if (c == 's') {
					if (cP.no == (dtwo.spadeCards+1)) {
						return true;	
					}
				}
				else if (c == 'h') {
					if (cP.no == (dtwo.heartCards+1)) {
						return true;	
					}
				}
				else if (c == 'c') {
					if (cP.no == (dtwo.clubCards+1)) {
						return true;	
					}
				}
				else if (c == 'd') {
					if (cP.no == (dtwo.diamondCards+1)) {
						return true;	
					}
				}
			}
		}
		else if (mode == 3) {
			// Mode 3 follows mode 2 step by step, reading a DrawThree on this GameObject instead.
			DrawThree dthree = GetComponent<DrawThree>();
			GameObject[] mySelectedCards = GameObject.FindGameObjectsWithTag("IntTop");
			
			for (int i = 0; i < mySelectedCards.Length; i++) {
				CardProperty cP = mySelectedCards[i].GetComponent<CardProperty>();	
				char c = mySelectedCards[i].name[0];
				
				if (c == 's') {
					if (cP.no == (dthree.spadeCards+1)) {
						return true;	
					}
				}
				else if (c == 'h') {
					if (cP.no == (dthree.heartCards+1)) {
						return true;	
					}
				}
				else if (c == 'c') {
					if (cP.no == (dthree.clubCards+1)) {
						return true;	
					}
				}
				else if (c == 'd') {
					if (cP.no == (dthree.diamondCards+1)) {
						return true;	
					}
				}
			}
			
			GameObject otherCard = null;
			
			// The waste card is chosen the same way as in mode 2.
			if (dthree.theCurrentCard != null) {
				if (dthree.theCurrentCard.tag != "FaceUpDeck") {
					Vector3 movingNP2 = Camera.main.WorldToScreenPoint(WastePile.transform.position);
					Ray movingNR2 = Camera.main.ScreenPointToRay(movingNP2);
					RaycastHit movingHI2;
					if (Physics.Raycast(movingNR2, out movingHI2)) {	
						otherCard = movingHI2.collider.gameObject;	
					}	
					else {
						otherCard = null;
					}
				}
				else {
					otherCard = dthree.theCurrentCard;	
				}
			}
			
			if (otherCard != null) {
				CardProperty cP = otherCard.GetComponent<CardProperty>();	
				char c = otherCard.name[0];
				
				if (c == 's') {
					if (cP.no == (dthree.spadeCards+1)) {
						return true;	
					}
				}
				else if (c == 'h') {
					if (cP.no == (dthree.heartCards+1)) {
						return true;	
					}
				}
				else if (c == 'c') {
					if (cP.no == (dthree.clubCards+1)) {
						return true;	
					}
				}
				else if (c == 'd') {
					if (cP.no == (dthree.diamondCards+1)) {
						return true;	
					}
				}
			}
		}
		// Reached for a mode other than 1, 2 or 3, or when neither a tableau top nor the waste
		// card matched.
		return false;
	}
}
