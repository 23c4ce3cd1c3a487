/*
 * Handles dropping a single dragged card onto one of the four foundation piles.
 * FoundationCardDragD reads the dragged card and drop point from DrawTwo and the tableau column
 * stacks from CardGen. It checks that the card is the next rank for its suit and, while that suit
 * has no pile yet, that the drop point lies over an empty pile. On a move it records undo data in
 * UndoMoveD, pops the source column, places the card and plays a particle effect. It then raycasts
 * at the card that lay beneath it to turn it face up and retag it. The foundation colliders are
 * enabled only while the call runs.
 */
using UnityEngine;

public class FoundationDragD : MonoBehaviour {
	
	DrawTwo dt;
	CardProperty cp;
	
	/// <summary>
	/// Source column of the dragged card and the target code; targets 10 to 13 are chosen by the
	/// card's suit, in the order spade, heart, club, diamond.
	/// </summary>
	int prevColumn = 0;
	int nextColumn = 0;
	
	public GameObject obj1;
	GameObject [] gos;
	
	CardGen cg;
	
	public GameObject Spade;
	public GameObject Heart;
	public GameObject Club;
	public GameObject Diamond;	
	
	/// <summary>
	/// Screen-space centres of the four foundation piles, recomputed at each call so they can be
	/// compared with dt.endPos.
	/// </summary>
	Vector3 spPos;
	Vector3 hePos;
	Vector3 clPos;
	Vector3 diPos;
	
	/// <summary>
	/// World position of the card beneath the dragged one in its source column; the raycast after a
	/// move aims at it.
	/// </summary>
	Vector3 lastPos = new Vector3();
	
	/// <summary>
	/// next is set once a foundation target is chosen; noRay is set when the source column holds
	/// nothing under the dragged card, so the raycast is skipped.
	/// </summary>
	bool next = false;
	bool noRay = false;
	
	/// <summary>
	/// First character of the dragged card's name, matched against 's', 'h', 'c' and 'd' to pick
	/// the suit branch.
	/// </summary>
	char toc;
	Vector3 zero;
	
	/// <summary>
	/// Screen-size units for the drop box, which reaches twice these values either side of a pile
	/// centre.
	/// </summary>
	float valX;
	float valY;
	
	int prevRow = 0;
	public ParticleEmitter spadeParticle;
	public ParticleEmitter heartParticle;
	public ParticleEmitter clubParticle;
	public ParticleEmitter diamondParticle;
	ParticleEmitter pEm;
	
	UndoMoveD uM;
	
	void Start () {
		// On a 1000 by 600 screen valX is 46 and valY is 49.8, so a drop counts within 92 pixels
		// across and 99.6 pixels up or down of a pile centre.
		valX = 0.046f * Screen.width;
		valY = 0.083f * Screen.height;
		zero.x = 0;
		zero.y = 0;
		zero.z = 0;
	
		// UndoMoveD must sit on the same GameObject, because every move is recorded through uM.
		uM = GetComponent<UndoMoveD>();
	}
	
	void Update () {
	
	}
	
	//Drag and drop single card moves
	public bool FoundationCardDragD ()
	{
		// These fields persist between calls, so each drag starts from a cleared state.
		prevColumn = 0;
		nextColumn = 0;
		next = false;
		noRay = false;
		lastPos = zero;
		
		// The foundation colliders stay enabled only for this call and are disabled again at its
		// end.
		Spade.collider.enabled = true;
		Heart.collider.enabled = true;
		Club.collider.enabled = true;
		Diamond.collider.enabled = true;
		spPos = Camera.main.WorldToScreenPoint(Spade.transform.position);
		hePos = Camera.main.WorldToScreenPoint(Heart.transform.position);
		clPos = Camera.main.WorldToScreenPoint(Club.transform.position);
		diPos = Camera.main.WorldToScreenPoint(Diamond.transform.position);
		
		dt = gameObject.GetComponent<DrawTwo>();
		cg = obj1.GetComponent<CardGen>();
		cp = dt.curCard.GetComponent<CardProperty>();
		
		toc = dt.curCard.name[0];
		prevColumn = cp.currentColumn;
		prevRow = cp.currentRow;
		
		// The dragged card's collider stays off until the end of the call, so the raycast below
		// cannot hit the card itself.
		dt.curCard.collider.enabled = false;
		
		// The card under the dragged one is read at Top - 2; with i1Top at 5 that is i1Details[3].
		// A Top below 2 leaves no such entry, so noRay is set. Columns outside 1 to 7 leave
		// lastPos at zero and noRay false.
		if(prevColumn == 1)
		{
			if(cg.i1Top - 2 >= 0)
			{
				lastPos = cg.i1Details[cg.i1Top - 2];
			}
			else
			{
				noRay = true;
			}
		}
		if(prevColumn == 2)
		{
			if(cg.i2Top - 2 >= 0)
			{
				lastPos = cg.i2Details[cg.i2Top - 2];
			}
			else
			{
				noRay = true;
			}
		}
		if(prevColumn == 3)
		{
			if(cg.i3Top - 2 >= 0)
			{
				lastPos = cg.i3Details[cg.i3Top - 2];
			}
			else
			{
				noRay = true;
			}
		}
		if(prevColumn == 4)
		{
			if(cg.i4Top - 2 >= 0)
			{
				lastPos = cg.i4Details[cg.i4Top - 2];
			}
			else
			{
				noRay = true;
			}
		}
		if(prevColumn == 5)
		{
			if(cg.i5Top - 2 >= 0)
			{
				lastPos = cg.i5Details[cg.i5Top - 2];
			}
			else
			{
				noRay = true;
			}
		}
		if(prevColumn == 6)
		{
			if(cg.i6Top - 2 >= 0)
			{
				lastPos = cg.i6Details[cg.i6Top - 2];
			}
			else
			{
				noRay = true;
			}
		}
		if(prevColumn == 7)
		{
			if(cg.i7Top - 2 >= 0)
			{
				lastPos = cg.i7Details[cg.i7Top - 2];
			}
			else
			{
				noRay = true;
			}
		}
		
		// The card must be the next rank for its suit: with three spades placed, only a card whose
		// no is 4 passes.
		if(toc == 's' && dt.spadeCards == cp.no - 1)
		{
			// While spadeFlag is set, the suit has no pile yet: the first empty pile whose drop
			// box holds endPos is claimed and the flag cleared, which skips the later tests. Once
			// the flag is already clear, no position test is made and the card goes to the suit's
			// existing pile.
			if(dt.spadeFlag && dt.spadeEmpty && dt.endPos.x > spPos.x - (2 * valX) && dt.endPos.x < spPos.x + (2 * valX) && dt.endPos.y > spPos.y - (2 * valY) && dt.endPos.y < spPos.y + (2 * valY))
			{
				dt.spadePosition = Spade.transform.position;
				dt.spadeEmpty = false;
				dt.spadeFlag = false;
			}			
			if(dt.spadeFlag && dt.heartEmpty && dt.endPos.x > hePos.x - (2 * valX) && dt.endPos.x < hePos.x + (2 * valX) && dt.endPos.y > hePos.y - (2 * valY) && dt.endPos.y < hePos.y + (2 * valY))
			{
				dt.spadePosition = Heart.transform.position;
				dt.heartEmpty = false;
				dt.spadeFlag = false;
			}
			if(dt.spadeFlag && dt.clubEmpty && dt.endPos.x > clPos.x - (2 * valX) && dt.endPos.x < clPos.x + (2 * valX) && dt.endPos.y > clPos.y - (2 * valY) && dt.endPos.y < clPos.y + (2 * valY))
			{
				dt.spadePosition = Club.transform.position;
				dt.clubEmpty = false;
				dt.spadeFlag = false;
			}
			if(dt.spadeFlag && dt.diamondEmpty && dt.endPos.x > diPos.x - (2 * valX) && dt.endPos.x < diPos.x + (2 * valX) && dt.endPos.y > diPos.y - (2 * valY) && dt.endPos.y < diPos.y + (2 * valY))
			{
				dt.spadePosition = Diamond.transform.position;
				dt.diamondEmpty = false;
				dt.spadeFlag = false;
			}
			// Raising y by 0.01 puts each new card on a pile slightly above the one before it.
			if(dt.spadeFlag == false)
			{
				next = true;
				nextColumn = 10;
				dt.spadePosition.y += 0.01f;
			}
		}
		if(toc == 'h' && dt.heartCards == cp.no - 1)
		{
			if(dt.heartFlag && dt.spadeEmpty && dt.endPos.x > spPos.x - (2 * valX) && dt.endPos.x < spPos.x + (2 * valX) && dt.endPos.y > spPos.y - (2 * valY) && dt.endPos.y < spPos.y + (2 * valY))
			{
				dt.heartPosition = Spade.transform.position;
				dt.spadeEmpty = false;
				dt.heartFlag = false;
			}			
			if(dt.heartFlag && dt.heartEmpty && dt.endPos.x > hePos.x - (2 * valX) && dt.endPos.x < hePos.x + (2 * valX) && dt.endPos.y > hePos.y - (2 * valY) && dt.endPos.y < hePos.y + (2 * valY))
			{
				dt.heartPosition = Heart.transform.position;
				dt.heartEmpty = false;
				dt.heartFlag = false;
			}
			if(dt.heartFlag && dt.clubEmpty && dt.endPos.x > clPos.x - (2 * valX) && dt.endPos.x < clPos.x + (2 * valX) && dt.endPos.y > clPos.y - (2 * valY) && dt.endPos.y < clPos.y + (2 * valY))
			{
				dt.heartPosition = Club.transform.position;
				dt.clubEmpty = false;
				dt.heartFlag = false;
			}
			if(dt.heartFlag && dt.diamondEmpty && dt.endPos.x > diPos.x - (2 * valX) && dt.endPos.x < diPos.x + (2 * valX) && dt.endPos.y > diPos.y - (2 * valY) && dt.endPos.y < diPos.y + (2 * valY))
			{
				dt.heartPosition = Diamond.transform.position;
				dt.diamondEmpty = false;
				dt.heartFlag = false;
			}
			if(dt.heartFlag == false)
			{
				next = true;
				nextColumn = 11;
				dt.heartPosition.y += 0.01f;
			}
		}
		if(toc == 'c' && dt.clubCards == cp.no - 1)
		{
			if(dt.clubFlag && dt.spadeEmpty && dt.endPos.x > spPos.x - (2 * valX) && dt.endPos.x < spPos.x + (2 * valX) && dt.endPos.y > spPos.y - (2 * valY) && dt.endPos.y < spPos.y + (2 * valY))
			{
				dt.clubPosition = Spade.transform.position;
				dt.spadeEmpty = false;
				dt.clubFlag = false;
			}			
			if(dt.clubFlag && dt.heartEmpty && dt.endPos.x > hePos.x - (2 * valX) && dt.endPos.x < hePos.x + (2 * valX) && dt.endPos.y > hePos.y - (2 * valY) && dt.endPos.y < hePos.y + (2 * valY))
			{
				dt.clubPosition = Heart.transform.position;
				dt.heartEmpty = false;
				dt.clubFlag = false;
			}
			if(dt.clubFlag && dt.clubEmpty && dt.endPos.x > clPos.x - (2 * valX) && dt.endPos.x < clPos.x + (2 * valX) && dt.endPos.y > clPos.y - (2 * valY) && dt.endPos.y < clPos.y + (2 * valY))
			{
				dt.clubPosition = Club.transform.position;
				dt.clubEmpty = false;
				dt.clubFlag = false;
			}
			if(dt.clubFlag && dt.diamondEmpty && dt.endPos.x > diPos.x - (2 * valX) && dt.endPos.x < diPos.x + (2 * valX) && dt.endPos.y > diPos.y - (2 * valY) && dt.endPos.y < diPos.y + (2 * valY))
			{
				dt.clubPosition = Diamond.transform.position;
				dt.diamondEmpty = false;
				dt.clubFlag = false;
			}
			if(dt.clubFlag == false)
			{
				next = true;
				nextColumn = 12;
				dt.clubPosition.y += 0.01f;
			}
		}
		if(toc == 'd' && dt.diamondCards == cp.no - 1)
		{
			if(dt.diamondFlag && dt.spadeEmpty && dt.endPos.x > spPos.x - (2 * valX) && dt.endPos.x < spPos.x + (2 * valX) && dt.endPos.y > spPos.y - (2 * valY) && dt.endPos.y < spPos.y + (2 * valY))
			{
				dt.diamondPosition = Spade.transform.position;
				dt.spadeEmpty = false;
				dt.diamondFlag = false;
			}			
			if(dt.diamondFlag && dt.heartEmpty && dt.endPos.x > hePos.x - (2 * valX) && dt.endPos.x < hePos.x + (2 * valX) && dt.endPos.y > hePos.y - (2 * valY) && dt.endPos.y < hePos.y + (2 * valY))
			{
				dt.diamondPosition = Heart.transform.position;
				dt.heartEmpty = false;
				dt.diamondFlag = false;
			}
			if(dt.diamondFlag && dt.clubEmpty && dt.endPos.x > clPos.x - (2 * valX) && dt.endPos.x < clPos.x + (2 * valX) && dt.endPos.y > clPos.y - (2 * valY) && dt.endPos.y < clPos.y + (2 * valY))
			{
				dt.diamondPosition = Club.transform.position;
				dt.clubEmpty = false;
				dt.diamondFlag = false;
			}
			if(dt.diamondFlag && dt.diamondEmpty && dt.endPos.x > diPos.x - (2 * valX) && dt.endPos.x < diPos.x + (2 * valX) && dt.endPos.y > diPos.y - (2 * valY) && dt.endPos.y < diPos.y + (2 * valY))
			{
				dt.diamondPosition = Diamond.transform.position;
				dt.diamondEmpty = false;
				dt.diamondFlag = false;
			}
			if(dt.diamondFlag == false)
			{
				next = true;
				nextColumn = 13;
				dt.diamondPosition.y += 0.01f;
			}
		}
		
		// Moves only when a target was found; nextColumn is then 10 to 13, so it always differs
		// from a tableau column.
		if(next && prevColumn != nextColumn)
		{
			if(prevColumn != 0 || nextColumn != 0)
			{
				// Entry 1 in whichMove marks a single-card move. All sDetails writes in this block
				// share one slot, because noOfSingleCardMoves is only incremented near the end.
				uM.whichMove[uM.noOfMoves] = 1;
				uM.noOfMoves++;

				uM.sDetails[uM.noOfSingleCardMoves].cCard = dt.curCard;
				uM.sDetails[uM.noOfSingleCardMoves].cCol = nextColumn;

				uM.sDetails[uM.noOfSingleCardMoves].pPos = dt.curCard.transform.position;
				uM.sDetails[uM.noOfSingleCardMoves].pTag = dt.curCard.tag;

				// Popping the dragged card shortens the source column stack by one.
				if(prevColumn == 1)
				{
					cg.i1Top--;
				}
				if(prevColumn == 2)
				{
					cg.i2Top--;
				}
				if(prevColumn == 3)
				{
					cg.i3Top--;
				}
				if(prevColumn == 4)
				{
					cg.i4Top--;
				}
				if(prevColumn == 5)
				{
					cg.i5Top--;
				}
				if(prevColumn == 6)
				{
					cg.i6Top--;
				}
				if(prevColumn == 7)
				{
					cg.i7Top--;
				}

				// The previous column and row are copied into the undo record before they are
				// overwritten just below.
				CardProperty cp = dt.curCard.GetComponent<CardProperty>();
				uM.sDetails[uM.noOfSingleCardMoves].pCol = cp.currentColumn;
				uM.sDetails[uM.noOfSingleCardMoves].pRow = cp.currentRow;

				cp.currentColumn = nextColumn;
				cp.currentRow = 0;
				
				// Each branch moves the card onto its suit's pile, counts it, tags it "Dest" and
				// spawns that suit's particle effect at the pile.
				if(nextColumn == 10)
				{
					dt.curCard.transform.position = dt.spadePosition;
					uM.sDetails[uM.noOfSingleCardMoves].cPos = dt.curCard.transform.position;
					dt.spadeCards++;
					dt.curCard.tag = "Dest";
					pEm = (ParticleEmitter)Instantiate(spadeParticle, dt.spadePosition, spadeParticle.transform.rotation);
					pEm.emit = true;
				}
				if(nextColumn == 11)
				{
					dt.curCard.transform.position = dt.heartPosition;
					uM.sDetails[uM.noOfSingleCardMoves].cPos = dt.curCard.transform.position;
					dt.heartCards++;
					dt.curCard.tag = "Dest";
					pEm = (ParticleEmitter)Instantiate(heartParticle, dt.heartPosition, heartParticle.transform.rotation);
					pEm.emit = true;
				}
				if(nextColumn == 12)
				{
					dt.curCard.transform.position = dt.clubPosition;
					uM.sDetails[uM.noOfSingleCardMoves].cPos = dt.curCard.transform.position;
					dt.clubCards++;
					dt.curCard.tag = "Dest";
					pEm = (ParticleEmitter)Instantiate(clubParticle, dt.clubPosition, clubParticle.transform.rotation);
					pEm.emit = true;
				}
				if(nextColumn == 13)
				{
					dt.curCard.transform.position = dt.diamondPosition;
					uM.sDetails[uM.noOfSingleCardMoves].cPos = dt.curCard.transform.position;
					dt.diamondCards++;
					dt.curCard.tag = "Dest";
					pEm = (ParticleEmitter)Instantiate(diamondParticle, dt.diamondPosition, diamondParticle.transform.rotation);
					pEm.emit = true;
				}
				 

				// The post-move tag and position are stored both in the undo record and on the
				// card itself.
				uM.sDetails[uM.noOfSingleCardMoves].cTag = dt.curCard.tag;
				uM.sDetails[uM.noOfSingleCardMoves].nCard = null;
				cp.currentPosition = dt.curCard.transform.position;
				cp.currentTag = dt.curCard.tag;

				// The ray runs from the camera through the screen point of the card that was
				// beneath the dragged one.
				Vector3 screenPos = Camera.main.WorldToScreenPoint(lastPos);
				Ray ray = Camera.main.ScreenPointToRay(screenPos);
				
				// "Positioned" and "FaceUp" cards get colliders so the ray can hit them;
				// "Positioned" ones are disabled again after the raycast.
				gos = GameObject.FindGameObjectsWithTag("Positioned");
				foreach(GameObject card in gos)
				{
					card.collider.enabled = true;
				}					
				gos = GameObject.FindGameObjectsWithTag("FaceUp");
				foreach(GameObject card in gos)
				{
					card.collider.enabled = true;
				}

				RaycastHit hit;
				if(noRay == false)
				{
					// The hit card and its old tag are stored so an undo can restore them.
					if(Physics.Raycast(ray, out hit))
					{
						uM.sDetails[uM.noOfSingleCardMoves].pCard = hit.collider.gameObject;
						uM.sDetails[uM.noOfSingleCardMoves].prevCardTag = hit.collider.gameObject.tag;
						CardProperty cpp = hit.collider.gameObject.GetComponent<CardProperty>();
						// A "Positioned" card is flipped by a 180-degree turn about z, marked
						// visible and played with the flip sound.
						if(hit.collider.gameObject.tag == "Positioned")
						{
							GameObject.Find("CardFlip").audio.Play();
							hit.collider.gameObject.transform.Rotate(0,0,180);
							cpp.visible = true;
						}
						// Whatever card is hit becomes "IntTop", face-down or not.
						hit.collider.gameObject.tag = "IntTop";
						cpp.currentTag = hit.collider.tag;
					}
					else
						print ("No ray");
				}
				// Every successful foundation move adds 15 points.
				dt.score += 15;
				gos = GameObject.FindGameObjectsWithTag("Positioned");
				foreach(GameObject card in gos)
				{
					card.collider.enabled = false;
				}
				dt.success = true;
				uM.noOfSingleCardMoves++;
				// lastMoveTime is set only while lastMoveFlag is set, and firstMoveTime only
				// inside that branch, so both flags must be true for the first-move time to be
				// taken.
				if(dt.lastMoveFlag)
				{
					dt.lastMoveTime = Mathf.Floor(Time.time);
					dt.lastMoveFlag = false;
					if(dt.firstMoveFlag)
					{
						dt.firstMoveTime = Mathf.Ceil(Time.time);
						dt.firstMoveFlag = false;
					}
				}
				
				// Clearing these again leaves the next call to start from the same state.
				prevColumn = 0;
				nextColumn = 0;
				next = false;
				noRay = false;
				lastPos = zero;
			}
		}
		// Runs on every path, so a failed drop also ends with the foundation colliders off and the
		// dragged card's collider back on.
		Spade.collider.enabled = false;
		Heart.collider.enabled = false;
		Club.collider.enabled = false;
		Diamond.collider.enabled = false;
		
		dt.curCard.collider.enabled = true;
		
		// Returns true whether or not the card moved; dt.success marks a real move.
		return true;
	}
}
