/*
 * Moves a single dragged card onto an empty one of seven columns when it is released near that
 * column, and records the move for undo. SingleKingDragDT reads the card and release point from
 * the DrawThree on the same object, and the column positions and top counters from the CardGen on
 * obj1. It picks the first empty column, other than the source, whose screen box holds the release
 * point, then updates both columns' counters, the card's CardProperty, the score and the suit
 * counts. Last it raycasts at the slot left beneath the card and turns that card up if it is
 * tagged Positioned.
 */
using UnityEngine;

public class KingCardDragDT : MonoBehaviour {
	
	/// <summary>
	/// Carries the CardGen whose per-column position arrays (i1Details to i7Details) and top
	/// counters (i1Top to i7Top) are read and changed here.
	/// </summary>
	public GameObject obj1;
	CardGen cg;
	CardProperty cp;
	DrawThree dt;
	/// <summary>
	/// prevColumn is the source (1 to 7, or 10 to 13) and nextColumn the target (1 to 7); 0 means
	/// none.
	/// </summary>
	int prevColumn;
	int nextColumn;
	/// <summary>
	/// Screen-space positions of the seven column anchors, recomputed on each call.
	/// </summary>
	Vector3 i1Pos;
	Vector3 i2Pos;
	Vector3 i3Pos;
	Vector3 i4Pos;
	Vector3 i5Pos;
	Vector3 i6Pos;
	Vector3 i7Pos;
	/// <summary>
	/// Set by the first matching target column so that the later column checks are skipped.
	/// </summary>
	bool next;
	/// <summary>
	/// World position where the raycast looks for the card left exposed in the source column.
	/// </summary>
	Vector3 lastPos;
	Vector3 nextPos;
	GameObject[] gos;
	
	float valX;
	float valY;
	Vector3 zero;
	
	/// <summary>
	/// Skips the raycast when the source column has fewer than two entries or the card came from
	/// columns 10 to 13.
	/// </summary>
	bool noRay;
	
	UndoMoveDT uM;
	int prevRow;
	
	// Use this for initialization
	void Start () {
		// Drop tolerances scale with the screen; a 1000 by 800 screen gives valX = 46 and valY =
		// 66.4 pixels.
		valX = 0.046f * Screen.width;
		valY = 0.083f * Screen.height;
		
		zero.x = 0;
		zero.y = 0;
		zero.z = 0;
		
		// SingleKingDragDT uses uM and the tolerances, so Start must have run first.
		uM = GetComponent<UndoMoveDT>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public bool SingleKingDragDT() {
		
		// Fields are reset on every call because each call handles one drop.
		dt = this.gameObject.GetComponent<DrawThree>();
		cp = dt.curCard.GetComponent<CardProperty>();
		cg = obj1.GetComponent<CardGen>();
		prevColumn = 0;
		nextColumn = 0;
		lastPos = zero;
		nextPos = zero;
		next = false;
		noRay = false;
		
		i1Pos = Camera.main.WorldToScreenPoint(cg.i1.transform.position);
		i2Pos = Camera.main.WorldToScreenPoint(cg.i2.transform.position);
		i3Pos = Camera.main.WorldToScreenPoint(cg.i3.transform.position);
		i4Pos = Camera.main.WorldToScreenPoint(cg.i4.transform.position);
		i5Pos = Camera.main.WorldToScreenPoint(cg.i5.transform.position);
		i6Pos = Camera.main.WorldToScreenPoint(cg.i6.transform.position);
		i7Pos = Camera.main.WorldToScreenPoint(cg.i7.transform.position);
		// Read before the move overwrites currentColumn and currentRow.
		prevColumn = cp.currentColumn;
		prevRow = cp.currentRow;

		
		if(prevColumn == 1) {
			// Index top-2 is the entry under the column's last one; with i1Top = 3 it is
			// i1Details[1].
			if((cg.i1Top-2)>=0) {
				lastPos = cg.i1Details[cg.i1Top-2];
				
			}
			else {
				noRay = true;
			}
		}
		
		if(prevColumn == 2) {
			if((cg.i2Top-2)>=0) {
				lastPos = cg.i2Details[cg.i2Top-2];
			}
			else {
				noRay = true;
			}
		}
		
		if(prevColumn == 3) {
			if((cg.i3Top-2)>=0) {
				lastPos = cg.i3Details[cg.i3Top-2];
			}
			else {
				noRay = true;
			}
		}
		
		if(prevColumn == 4) {
			if((cg.i4Top-2)>=0) {
				lastPos = cg.i4Details[cg.i4Top-2];
			}
			else {
				noRay = true;
			}
		}
		
		if(prevColumn == 5) {
			if((cg.i5Top-2)>=0) {
				lastPos = cg.i5Details[cg.i5Top-2];
			}
			else {
				noRay = true;
			}
		}
		
		if(prevColumn == 6) {
			if((cg.i6Top-2)>=0) {
				lastPos = cg.i6Details[cg.i6Top-2];
			}
			else {
				noRay = true;
			}
		}
		
		if(prevColumn == 7) {
			if((cg.i7Top-2)>=0) {
				lastPos = cg.i7Details[cg.i7Top-2];
			}
			else {
				noRay = true;
			}
		}
		
		// The drop box is x strictly within 2.5 valX of the column and y within 2 valY above or
		// below; with valX = 46 that is 115 pixels each side. The 0.7 term adds nothing because
		// the column must be empty. Columns are tested 1 to 7, so the lowest one wins where boxes
		// overlap.
		if(next == false) {
			if(prevColumn != 1) {
				if((cg.i1Top == 0) && (dt.endPos.x > (i1Pos.x - (2.5 * valX)))
					&& (dt.endPos.x < (i1Pos.x + (2.5 * valX))) 
					&& (dt.endPos.y > (i1Pos.y - (2 * valY) - (0.7 * cg.i1Top * valY))) 
					&& (dt.endPos.y < (i1Pos.y + (2 * valY)))) 
				{
					nextPos = cg.i1Details[0];
					nextColumn = 1;
					next = true;
				}
			}
		}
		
		if(next == false) {
			if(prevColumn != 2) {
				if((cg.i2Top == 0) && (dt.endPos.x > (i2Pos.x - (2.5 * valX))) 
					&& (dt.endPos.x < (i2Pos.x + (2.5 * valX))) 
					&& (dt.endPos.y > (i2Pos.y - (2 * valY) - (0.7 * cg.i2Top * valY))) 
					&& (dt.endPos.y < (i2Pos.y + (2 * valY)))) 
				{
					nextPos = cg.i2Details[0];
					nextColumn = 2;
					next = true;
				}
			}
		}
		
		if(next == false) {
			if(prevColumn != 3) {
				if((cg.i3Top == 0) && (dt.endPos.x > (i3Pos.x - (2.5 * valX))) 
					&& (dt.endPos.x < (i3Pos.x + (2.5 * valX))) 
					&& (dt.endPos.y > (i3Pos.y - (2 * valY) - (0.7 * cg.i3Top * valY))) 
					&& (dt.endPos.y < (i3Pos.y + (2 * valY)))) 
				{
					nextPos = cg.i3Details[0];
					nextColumn = 3;
					next = true;
				}
			}
		}
		
		if(next == false) {
			if(prevColumn != 4) {
				if((cg.i4Top == 0) && (dt.endPos.x > (i4Pos.x - (2.5 * valX))) 
					&& (dt.endPos.x < (i4Pos.x + (2.5 * valX))) 
					&& (dt.endPos.y > (i4Pos.y - (2 * valY) - (0.7 * cg.i4Top * valY))) 
					&& (dt.endPos.y < (i4Pos.y + (2 * valY)))) 
				{
					nextPos = cg.i4Details[0];
					nextColumn = 4;
					next = true;
				}
			}
		}
		
		if(next == false) {
			if(prevColumn != 5) {
				if((cg.i5Top == 0) && (dt.endPos.x > (i5Pos.x - (2.5 * valX))) 
					&& (dt.endPos.x < (i5Pos.x + (2.5 * valX))) 
					&& (dt.endPos.y > (i5Pos.y - (2 * valY) - (0.7 * cg.i5Top * valY))) 
					&& (dt.endPos.y < (i5Pos.y + (2 * valY)))) 
				{
					nextPos = cg.i5Details[0];
					nextColumn = 5;
					next = true;
				}
			}
		}
		
		if(next == false) {
			if(prevColumn != 6) {
				if((cg.i6Top == 0) && (dt.endPos.x > (i6Pos.x - (2.5 * valX))) 
					&& (dt.endPos.x < (i6Pos.x + (2.5 * valX))) 
					&& (dt.endPos.y > (i6Pos.y - (2 * valY) - (0.7 * cg.i6Top * valY))) 
					&& (dt.endPos.y < (i6Pos.y + (2 * valY)))) 
				{
					nextPos = cg.i6Details[0];
					nextColumn = 6;
					next = true;
				}
			}
		}
		
		if(next == false) {
			if(prevColumn != 7) {
				if((cg.i7Top == 0) 
					&& (dt.endPos.x > (i7Pos.x - (2.5 * valX))) 
					&& (dt.endPos.x < (i7Pos.x + (2.5 * valX))) 
					&& (dt.endPos.y > (i7Pos.y - (2 * valY) - (0.7 * cg.i7Top * valY))) 
					&& (dt.endPos.y < (i7Pos.y + (2 * valY)))) {
					nextPos = cg.i7Details[0];
					nextColumn = 7;
					next = true;
				}
			}
		}
		
		// The move only happens if a target was found, and the source must also be known and
		// differ from it.
		if((next == true) && (prevColumn != nextColumn) && prevColumn != 0 && nextColumn != 0) {
			// Marks a single-card move; every field of this move goes to slot noOfSingleCardMoves,
			// which is only advanced at the end.
			uM.whichMove[uM.noOfMoves] = 1;
			uM.noOfMoves++;
			uM.sDetails[uM.noOfSingleCardMoves].cCard = dt.curCard;
			uM.sDetails[uM.noOfSingleCardMoves].pCol = prevColumn;
			// Captured before currentRow is overwritten below.
			uM.sDetails[uM.noOfSingleCardMoves].pRow = cp.currentRow;
			uM.sDetails[uM.noOfSingleCardMoves].cCol = nextColumn;
			uM.sDetails[uM.noOfSingleCardMoves].pPos = dt.curCard.transform.position;
			uM.sDetails[uM.noOfSingleCardMoves].pTag = dt.curCard.tag;
			uM.sDetails[uM.noOfSingleCardMoves].nCard = null;
			
			
			cp.currentColumn = nextColumn;
			dt.curCard.tag = "IntTop";
			
			// The new row is the target's old top; an empty column gives row 0 and its top becomes
			// 1.
			if(nextColumn == 1) {
				cp.currentRow = cg.i1Top;
				cg.i1Top++;
			}
			if(nextColumn == 2) {
				cp.currentRow = cg.i2Top;
				cg.i2Top++;
			}
			if(nextColumn == 3) {
				cp.currentRow = cg.i3Top;
				cg.i3Top++;
			}
			if(nextColumn == 4) {
				cp.currentRow = cg.i4Top;
				cg.i4Top++;
			}
			if(nextColumn == 5) {
				cp.currentRow = cg.i5Top;
				cg.i5Top++;
			}
			if(nextColumn == 6) {
				cp.currentRow = cg.i6Top;
				cg.i6Top++;
			}
			if(nextColumn == 7) {
				cp.currentRow = cg.i7Top;
				cg.i7Top++;
			}
			
			uM.sDetails[uM.noOfSingleCardMoves].cRow = cp.currentRow;
			
			dt.curCard.transform.position = nextPos;
			// The source column loses one entry; sources 10 to 13 have no counter here.
			if(prevColumn == 1) {
				cg.i1Top--;
			}
			if(prevColumn == 2) {
				cg.i2Top--;
			}
			if(prevColumn == 3) {
				cg.i3Top--;
			}
			if(prevColumn == 4) {
				cg.i4Top--;
			}
			if(prevColumn == 5) {
				cg.i5Top--;
			}
			if(prevColumn == 6) {
				cg.i6Top--;
			}
			if(prevColumn == 7) {
				cg.i7Top--;
			}
			
			// A card taken from columns 10 to 13 costs 15 points and reduces the suit count chosen
			// by the first letter of its name.
			if(prevColumn == 10 || prevColumn == 11 || prevColumn == 12 || prevColumn == 13) {
				noRay = true;
				if(dt.CTL==false)
					dt.scoreBeforeCTL=dt.scoreBeforeCTL-15;
				else
					dt.scoreInCTL=dt.scoreInCTL+15;
				
				char cardBelong = dt.curCard.name[0];
				if(cardBelong == 's')
					dt.spadeCards = dt.spadeCards - 1;
				if(cardBelong == 'h')
					dt.heartCards = dt.heartCards - 1;
				if(cardBelong == 'c')
					dt.clubCards = dt.clubCards - 1;
				if(cardBelong == 'd')
					dt.diamondCards = dt.diamondCards - 1;
			}
			
			// Colliders of face-down and face-up cards are enabled so the raycast below can hit
			// them.
			gos = GameObject.FindGameObjectsWithTag("Positioned");
			for(int i = 0; i < gos.Length; i++) {
				gos[i].collider.enabled = true;
			}
			
			gos = GameObject.FindGameObjectsWithTag("FaceUp");
			for(int i = 0; i < gos.Length; i++) {
				gos[i].collider.enabled = true;
			}
						
			uM.sDetails[uM.noOfSingleCardMoves].cPos = dt.curCard.transform.position;
			uM.sDetails[uM.noOfSingleCardMoves].cTag = dt.curCard.tag;
			cp.currentPosition = dt.curCard.transform.position;
			cp.currentTag = dt.curCard.tag;
			
			// The card has already moved to nextPos, so it cannot block the ray cast at lastPos.
			Vector3 ScreenDownPos = Camera.main.WorldToScreenPoint(lastPos);
			Ray ray = Camera.main.ScreenPointToRay(ScreenDownPos);
			if(noRay != true) {
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit)) {
					
					uM.sDetails[uM.noOfSingleCardMoves].pCard = hit.collider.gameObject;
					uM.sDetails[uM.noOfSingleCardMoves].prevCardTag = hit.collider.gameObject.tag;
					CardProperty cp1 = hit.collider.gameObject.GetComponent<CardProperty>();
				
					// A face-down card is turned by 180 degrees about z, marked visible and worth
					// 5 points.
					if(hit.collider.gameObject.tag == "Positioned") {
						GameObject.Find("CardFlip").audio.Play();
						hit.collider.gameObject.transform.Rotate(new Vector3(0,0,180));
						cp1.visible = true;
						if(dt.CTL==false)
							dt.scoreBeforeCTL=dt.scoreBeforeCTL + 5;
						else
							dt.scoreInCTL=dt.scoreInCTL+5;
					}
					hit.collider.gameObject.tag = "IntTop";
					cp1.currentTag = hit.collider.tag;
				}
				else {
					print ("No ray");
				}
			}
			
			// Only Positioned colliders are turned off again; FaceUp colliders stay enabled.
			gos = GameObject.FindGameObjectsWithTag("Positioned");
			for(int i = 0; i < gos.Length; i++) {
				gos[i].collider.enabled = false;
			}
			
			// success tells DrawThree a move happened, since the return value is true on every
			// path.
			uM.noOfSingleCardMoves++;
			dt.success = true;
			
			// The first-move time is only set on a call where lastMoveFlag is also set.
			if(dt.lastMoveFlag) {
				dt.lastMoveTime = Mathf.Floor(Time.time);
				dt.lastMoveFlag = false;
				if(dt.firstMoveFlag) {
					dt.firstMoveTime = Mathf.Ceil(Time.time);
					dt.firstMoveFlag = false;
				}
			}
			
			prevColumn = 0;
			nextColumn = 0;
			lastPos = zero;
			nextPos = zero;
			next = false;
		}
		
		// Returns true whether or not a column accepted the card.
		return true;
	}
}
