/*
 * Moves a run of face-up cards onto another of seven columns when a drag ends. The run goes from
 * the card held in DrawThree.curCard up to the top of that card's column. MultipleDragDT reads
 * that card and the drop point (dt.endPos) from DrawThree, works out the source column and run
 * length, then tests each other column's screen-space drop zone in order 1 to 7; the first column
 * that accepts wins. A column accepts when its top card, found by raycast, is one higher and of
 * the other color, or, when king is true, when the column is empty. An accepted move shifts the
 * cards one at a time by raycasting the source column's top, logs before and after state in
 * UndoMoveDT, and turns over the card left exposed, keeping CardGen's column arrays, each card's
 * CardProperty, and DrawThree's score and timing fields in step. Start must run before the first
 * call, since it sets the screen units and the undo component used here.
 */
using UnityEngine;

/// <summary>
/// Uses GetComponent on its own GameObject for both DrawThree and UndoMoveDT, so it must share a
/// GameObject with those two components. obj1 must be set in the inspector to an object carrying
/// CardGen.
/// </summary>
public class MultipleCardDragDT : MonoBehaviour {

	/// <summary>
	/// Holds the CardGen component; it is fetched again at the start of every MultipleDragDT call
	/// rather than cached in Start.
	/// </summary>
	public GameObject obj1	;

	/// <summary>
	/// cg, dt and cp are refreshed on each call: the column data, the drag state, and the
	/// properties of the card at the bottom of the dragged run.
	/// </summary>
	CardGen cg				;
	DrawThree dt			;
	CardProperty cp			;
	
	/// <summary>
	/// Top card of the target column as found by the drop-zone raycast; it is set in the non-king
	/// path only and is reset to null at the start and end of each call.
	/// </summary>
	GameObject temp			;
	/// <summary>
	/// Scratch array reused for each tag lookup that re-enables colliders.
	/// </summary>
	GameObject[] gos		;
	
	/// <summary>
	/// Number of cards in the dragged run, from the dragged card to the source column's top; the
	/// move loop counts it down to 0.
	/// </summary>
	int noc					;
	/// <summary>
	/// prevColumn and nextColumn use 1 to 7 for the columns and 0 for none; the move runs only when
	/// both are non-zero and differ.
	/// </summary>
	int prevColumn			;
	int nextColumn			;
	/// <summary>
	/// Set once a target column accepts; every later column test starts with !next, so the
	/// lowest-numbered accepting column wins.
	/// </summary>
	bool next				;
	/// <summary>
	/// True when the dragged card sits at row 0, so nothing lies beneath it to turn over and the
	/// final lastPos raycast is skipped.
	/// </summary>
	bool noRay				;
	
	/// <summary>
	/// Row of the dragged card when the call began.
	/// </summary>
	int prevRow				;
	
	/// <summary>
	/// World position of the card directly beneath the run in the source column; the last step
	/// raycasts it to expose that card.
	/// </summary>
	Vector3 lastPos			;
	/// <summary>
	/// Base world position for the landing run: the target's top card lifted slightly in the
	/// non-king path, or slot 0 of an empty column in king mode.
	/// </summary>
	Vector3 nextPos			;
	/// <summary>
	/// Screen-space positions of the seven column anchors, recomputed on every call so the drop
	/// zones follow the camera.
	/// </summary>
	Vector3 i1Pos			;
	Vector3 i2Pos			;
	Vector3 i3Pos			;
	Vector3 i4Pos			;
	Vector3 i5Pos			;
	Vector3 i6Pos			;
	Vector3 i7Pos			;
	/// <summary>
	/// All-zero vector used to reset lastPos and nextPos between calls.
	/// </summary>
	Vector3 zero			;

	/// <summary>
	/// Screen-proportional units for the drop zones; see Start for a worked value.
	/// </summary>
	float valX				;
	float valY				;
	
	/// <summary>
	/// Undo recorder; mDetails holds one entry per multi-card move and mMove one entry per card
	/// moved.
	/// </summary>
	UndoMoveDT uM			;

	// Use this for initialization
	void Start () {
		// Drop zones scale with the screen. On a 1920x1080 screen valX = 0.046 * 1920 = 88.32 and
		// valY = 0.083 * 1080 = 89.64 pixels. These are read once here, so a later resolution
		// change is not picked up.
		valX = 0.046f * Screen.width;
		valY = 0.083f * Screen.height;
		// Sets every component to 0 explicitly; zero is only read to clear positions later.
		zero.x = 0.0f; zero.y = 0.0f; zero.z = 0.0f;
		// Must be set before MultipleDragDT runs, since every accepted move writes to uM's arrays.
		uM = GetComponent<UndoMoveDT>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Tries to place the run that starts at dt.curCard onto the column under dt.endPos. With king
	/// false the target needs a top card one higher and of the other color; with king true the
	/// target must be empty. It always returns true; a completed move is signalled only by setting
	/// dt.success to true, which this method never sets back to false.
	/// </summary>
	public bool MultipleDragDT(bool king)
	{
		// All column state is read from and written to this CardGen: iNTop counts the cards in
		// column N and iNDetails holds their world positions by row.
		cg = obj1.GetComponent<CardGen>();
		// Anchor positions are projected to screen space so they can be compared directly with
		// dt.endPos, which the tests below treat as a screen point.
		i1Pos = Camera.main.WorldToScreenPoint(cg.i1.transform.position);
        i2Pos = Camera.main.WorldToScreenPoint(cg.i2.transform.position);
        i3Pos = Camera.main.WorldToScreenPoint(cg.i3.transform.position);
        i4Pos = Camera.main.WorldToScreenPoint(cg.i4.transform.position);
		i5Pos = Camera.main.WorldToScreenPoint(cg.i5.transform.position);
		i6Pos = Camera.main.WorldToScreenPoint(cg.i6.transform.position);
		i7Pos = Camera.main.WorldToScreenPoint(cg.i7.transform.position);
		// curCard is taken as the bottom card of the run; its column and row decide which cards
		// move.
		dt = gameObject.GetComponent<DrawThree>();
		cp = dt.curCard.GetComponent<CardProperty>();

		// Clears everything left from a previous call before the source column is read.
		prevColumn = 0; nextColumn = 0; next = false; noRay = false; temp = null; lastPos = zero; nextPos = zero;

		// The run's source column and row come from the card's own CardProperty, so those fields
		// must match CardGen's arrays for the arithmetic below to hold.
		prevColumn = cp.currentColumn;
		prevRow = cp.currentRow;

		// The run length is top minus row, and lastPos is the slot just below the run. With i1Top
		// 5 and currentRow 2, noc = 3 and the index 5 - 3 - 1 = 1 gives i1Details[1], the card
		// under the run.
		if(prevColumn == 1)
		{
			noc = cg.i1Top - cp.currentRow;
			// The index top - noc - 1 equals currentRow - 1, so it is negative only when the run
			// starts at row 0; then noRay marks that nothing lies beneath.
			if(cg.i1Top - noc - 1 >= 0)
				lastPos = cg.i1Details[cg.i1Top - noc - 1];
			else
				noRay = true;
		}
		// Same computation for column 2; exactly one of these seven blocks matches prevColumn, and
		// if none does, noc keeps its old value and the move gate below rejects prevColumn 0.
		if(prevColumn == 2)
		{
			noc = cg.i2Top - cp.currentRow;
			if(cg.i2Top - noc - 1 >= 0)
				lastPos = cg.i2Details[cg.i2Top - noc - 1];
			else
				noRay = true;
		}
		// Column 3 version of the run-length and below-card lookup.
		if(prevColumn == 3)
		{
			noc = cg.i3Top - cp.currentRow;
			if(cg.i3Top - noc - 1 >= 0)
				lastPos = cg.i3Details[cg.i3Top - noc - 1];
			else
				noRay = true;
		}
		// Column 4 version of the run-length and below-card lookup.
		if(prevColumn == 4)
		{
			noc = cg.i4Top - cp.currentRow;
			if(cg.i4Top - noc - 1 >= 0)
				lastPos = cg.i4Details[cg.i4Top - noc - 1];
			else
				noRay = true;
		}
		// Column 5 version of the run-length and below-card lookup.
		if(prevColumn == 5)
		{
			noc = cg.i5Top - cp.currentRow;
			if(cg.i5Top - noc - 1 >= 0)
				lastPos = cg.i5Details[cg.i5Top - noc - 1];
			else
				noRay = true;
		}
		// Column 6 version of the run-length and below-card lookup.
		if(prevColumn == 6)
		{
			noc = cg.i6Top - cp.currentRow;
			if(cg.i6Top - noc - 1 >= 0)
				lastPos = cg.i6Details[cg.i6Top - noc - 1];
			else
				noRay = true;
		}
		// Column 7 version of the run-length and below-card lookup.
		if(prevColumn == 7)
		{
			noc = cg.i7Top - cp.currentRow;
			if(cg.i7Top - noc - 1 >= 0)
				lastPos = cg.i7Details[cg.i7Top - noc - 1];
			else
				noRay = true;
		}
		// Ordinary placement: the run must land on a face-up card one higher and of the other
		// color. Each column is tested in turn, skipping the source column.
		if(!king)
		{
			// The drop zone is a box around the anchor that grows downward with the column. With
			// valX 88.32 and valY 89.64 it is 2 * 2.5 * 88.32 = 441.6 pixels wide; it reaches
			// 179.28 pixels above the anchor and, with i1Top 4, 179.28 + 0.7 * 4 * 89.64 = 430.27
			// pixels below it.
			if(!next && prevColumn != 1 && dt.endPos.x > i1Pos.x - 2.5 * valX && dt.endPos.x < i1Pos.x + 2.5 * valX && dt.endPos.y > i1Pos.y - ( 2 * valY + 0.7 * cg.i1Top * valY)   && dt.endPos.y < i1Pos.y + 2 * valY)
			{
				// A column with no cards can't take a non-king run; it only prints "Empty" and
				// leaves next false so later columns are still tested.
				if(cg.i1Top > 0)
				{
					// Casts from the camera through the world position of the column's top card;
					// the first collider hit is taken as that card.
					Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);
					Ray ray = Camera.main.ScreenPointToRay(screenPos);
					RaycastHit hit;
					if(Physics.Raycast(ray, out hit))
					{
							// temp is set on any hit, even when the card then fails the rules; a
							// later column that accepts overwrites it, and if none accepts the
							// move gate never reads it.
							temp = hit.collider.gameObject;
							CardProperty cp2 = temp.GetComponent<CardProperty>();
							// Rank rule: the dragged card's no must be exactly one less than the
							// target's, e.g. a 6 onto a 7.
							bool c1 = cp.no == cp2.no - 1;
							// Color rule: the toc characters 's' and 'c' form one group and 'd'
							// and 'h' the other; c2 and c3 cover the two ways of pairing across
							// groups, and c4 accepts either.
							bool c2 = ( cp.toc == 's' || cp.toc == 'c' ) && ( cp2.toc == 'd' || cp2.toc == 'h' );
							bool c3 = ( cp.toc == 'd' || cp.toc == 'h' ) && ( cp2.toc == 's' || cp2.toc == 'c' );
							bool c4 = c2 || c3;
							
							if(c1 && c4)
							{
								// The run's base sits just off the target card: 0.01 higher in y
								// and 0.17 lower in z. The move loop adds its own per-card offsets
								// on top of this.
								nextPos = cg.i1Details[cg.i1Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z - 0.17f;
								nextColumn = 1;
								next = true;
							}
					}
					else
					{
						// A miss leaves next false, so the remaining columns are still tested.
						print ("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
			// Column 2 test, same zone formula with i2Pos and i2Top.
			if(!next && prevColumn != 2 && dt.endPos.x > i2Pos.x - 2.5 * valX && dt.endPos.x < i2Pos.x + 2.5 * valX && dt.endPos.y > i2Pos.y - ( 2 * valY + 0.7 * cg.i2Top * valY) && dt.endPos.y < i2Pos.y + 2 * valY)
			{
				// An empty column 2 rejects a non-king run.
				if(cg.i2Top > 0)
				{
					// Rays through column 2's top card to read its rank and suit.
					Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);
					Ray ray = Camera.main.ScreenPointToRay(screenPos);
					RaycastHit hit;
					if(Physics.Raycast(ray, out hit))
					{
							temp = hit.collider.gameObject;
							CardProperty cp2 = temp.GetComponent<CardProperty>();
							// Same rank and color rules against column 2's top card.
							bool c1 = cp.no == cp2.no - 1;
							bool c2 = ( cp.toc == 's' || cp.toc == 'c' ) && ( cp2.toc == 'd' || cp2.toc == 'h' );
							bool c3 = ( cp.toc == 'd' || cp.toc == 'h' ) && ( cp2.toc == 's' || cp2.toc == 'c' );
							bool c4 = c2 || c3;
							if(c1 && c4)
							{
								// Column 2 accepts; the base is lifted off its top card as for
								// column 1.
								nextPos = cg.i2Details[cg.i2Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z - 0.17f;
								nextColumn = 2;
								next = true;
							}
					}
					else
					{
						print ("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
			// Column 3 test. Because of !next, it only runs if columns 1 and 2 did not accept.
			if(!next && prevColumn != 3 && dt.endPos.x > i3Pos.x - 2.5 * valX && dt.endPos.x < i3Pos.x + 2.5 * valX && dt.endPos.y > i3Pos.y - ( 2 * valY + 0.7 * cg.i3Top * valY)   && dt.endPos.y < i3Pos.y + 2 * valY)
			{
				if(cg.i3Top > 0)
				{
					// Rays through column 3's top card.
					Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);
					Ray ray = Camera.main.ScreenPointToRay(screenPos);
					RaycastHit hit;
					if(Physics.Raycast(ray, out hit))
					{
							temp = hit.collider.gameObject;
							CardProperty cp2 = temp.GetComponent<CardProperty>();
							// Rank and color rules against column 3's top card.
							bool c1 = cp.no == cp2.no - 1;
							bool c2 = ( cp.toc == 's' || cp.toc == 'c' ) && ( cp2.toc == 'd' || cp2.toc == 'h' );
							bool c3 = ( cp.toc == 'd' || cp.toc == 'h' ) && ( cp2.toc == 's' || cp2.toc == 'c' );
							bool c4 = c2 || c3;
							
							if(c1 && c4)
							{
								// Column 3 accepts with the same 0.01 and -0.17 offsets.
								nextPos = cg.i3Details[cg.i3Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z - 0.17f;
								nextColumn = 3;
								next = true;
							}
					}
					else
					{
						print ("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
			// Column 4 test with i4Pos and i4Top.
			if(!next && prevColumn != 4 && dt.endPos.x > i4Pos.x - 2.5 * valX && dt.endPos.x < i4Pos.x + 2.5 * valX && dt.endPos.y > i4Pos.y - ( 2 * valY + 0.7 * cg.i4Top * valY)   && dt.endPos.y < i4Pos.y + 2 * valY)
			{
				if(cg.i4Top > 0)
				{
					// Rays through column 4's top card.
					Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);
					Ray ray = Camera.main.ScreenPointToRay(screenPos);
					RaycastHit hit;
					if(Physics.Raycast(ray, out hit))
					{
							temp = hit.collider.gameObject;
							CardProperty cp2 = temp.GetComponent<CardProperty>();
							// Rank and color rules against column 4's top card.
							bool c1 = cp.no == cp2.no - 1;
							bool c2 = ( cp.toc == 's' || cp.toc == 'c' ) && ( cp2.toc == 'd' || cp2.toc == 'h' );
							bool c3 = ( cp.toc == 'd' || cp.toc == 'h' ) && ( cp2.toc == 's' || cp2.toc == 'c' );
							bool c4 = c2 || c3;
							
							if(c1 && c4)
							{
								// Column 4 accepts with the same offsets.
								nextPos = cg.i4Details[cg.i4Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z - 0.17f;
								nextColumn = 4;
								next = true;
							}		
					}
					else
					{
						print ("No Ray");
					}
				}
				else
				{
					print("Empty");
				}			
			}
			// Column 5 test with i5Pos and i5Top.
			if(!next && prevColumn != 5 && dt.endPos.x > i5Pos.x - 2.5 * valX && dt.endPos.x < i5Pos.x + 2.5 * valX && dt.endPos.y > i5Pos.y - ( 2 * valY + 0.7 * cg.i5Top * valY)   && dt.endPos.y < i5Pos.y + 2 * valY)
			{
				if(cg.i5Top > 0)
				{
					// Rays through column 5's top card.
					Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);
					Ray ray = Camera.main.ScreenPointToRay(screenPos);
					RaycastHit hit;
					if(Physics.Raycast(ray, out hit))
					{
							temp = hit.collider.gameObject;
							CardProperty cp2 = temp.GetComponent<CardProperty>();
							// Rank and color rules against column 5's top card.
							bool c1 = cp.no == cp2.no - 1;
							bool c2 = ( cp.toc == 's' || cp.toc == 'c' ) && ( cp2.toc == 'd' || cp2.toc == 'h' );
							bool c3 = ( cp.toc == 'd' || cp.toc == 'h' ) && ( cp2.toc == 's' || cp2.toc == 'c' );
							bool c4 = c2 || c3;
							
							if(c1 && c4)
							{
								// Column 5 accepts with the same offsets.
								nextPos = cg.i5Details[cg.i5Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z - 0.17f;
								nextColumn = 5;
								next = true;
							}
					}
					else
					{
						print ("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
			// Column 6 test with i6Pos and i6Top.
			if(!next && prevColumn != 6 && dt.endPos.x > i6Pos.x - 2.5 * valX && dt.endPos.x < i6Pos.x + 2.5 * valX && dt.endPos.y > i6Pos.y - ( 2 * valY + 0.7 * cg.i6Top * valY)   && dt.endPos.y < i6Pos.y + 2 * valY)
			{
				if(cg.i6Top > 0)
				{
					// Rays through column 6's top card.
					Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);
					Ray ray = Camera.main.ScreenPointToRay(screenPos);
					RaycastHit hit;
					if(Physics.Raycast(ray, out hit))
					{
							temp = hit.collider.gameObject;
							CardProperty cp2 = temp.GetComponent<CardProperty>();
							// Rank and color rules against column 6's top card.
							bool c1 = cp.no == cp2.no - 1;
							bool c2 = ( cp.toc == 's' || cp.toc == 'c' ) && ( cp2.toc == 'd' || cp2.toc == 'h' );
							bool c3 = ( cp.toc == 'd' || cp.toc == 'h' ) && ( cp2.toc == 's' || cp2.toc == 'c' );
							bool c4 = c2 || c3;	
							if(c1 && c4)
							{
								// Column 6 accepts with the same offsets.
								nextPos = cg.i6Details[cg.i6Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z - 0.17f;
								nextColumn = 6;
								next = true;
							}
					}
					else
					{
						print ("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
			// Column 7 test; the last chance for a non-king run to find a target.
			if(!next && prevColumn != 7 && dt.endPos.x > i7Pos.x - 2.5 * valX && dt.endPos.x < i7Pos.x + 2.5 * valX && dt.endPos.y > i7Pos.y - (2*valY + 0.7 * cg.i7Top * valY)   && dt.endPos.y < i7Pos.y + 2 * valY)
			{
				if(cg.i7Top > 0)
				{
					// Rays through column 7's top card.
					Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);
					Ray ray = Camera.main.ScreenPointToRay(screenPos);
					RaycastHit hit;
					if(Physics.Raycast(ray, out hit))
					{
							temp = hit.collider.gameObject;
							CardProperty cp2 = temp.GetComponent<CardProperty>();
							// Rank and color rules against column 7's top card.
							bool c1 = cp.no == cp2.no - 1;
							bool c2 = ( cp.toc == 's' || cp.toc == 'c' ) && ( cp2.toc == 'd' || cp2.toc == 'h' );
							bool c3 = ( cp.toc == 'd' || cp.toc == 'h' ) && ( cp2.toc == 's' || cp2.toc == 'c' );
							bool c4 = c2 || c3;
							
							if(c1 && c4)
							{
								// Column 7 accepts with the same offsets.
								nextPos = cg.i7Details[cg.i7Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z - 0.17f;
								nextColumn = 7;
								next = true;
							}
					}
					else
					{
						print ("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
		}//King if end
		// King placement: only an empty column accepts and no raycast is made, so temp stays null
		// for the rest of the call.
		if(king)
		{
			// With i1Top required to be 0, the 0.7 * top term vanishes and the zone is 2 * valY
			// above and below the anchor, e.g. 179.28 pixels each way at valY 89.64.
			if(!next && prevColumn != 1 && cg.i1Top == 0 && dt.endPos.x > i1Pos.x - 2.5 * valX && dt.endPos.x < i1Pos.x + 2.5 * valX && dt.endPos.y > i1Pos.y - ( 2 * valY + 0.7 * cg.i1Top * valY)   && dt.endPos.y < i1Pos.y + 2 * valY)
			{
				// The base is slot 0 of the empty column with no extra offset, unlike the non-king
				// path.
				nextPos = cg.i1Details[0];
				nextColumn = 1;
				next = true;
			}
			// Column 2 splits the same test into an outer emptiness check and an inner zone check;
			// the result is the same as for the other columns.
			if(!next && prevColumn != 2 && cg.i2Top == 0)
			{
				// Logs "2" whenever column 2 is empty and not the source, whether or not the drop
				// falls in its zone.
				Debug.Log("2");
				if(dt.endPos.x > i2Pos.x - 2.5 * valX && dt.endPos.x < i2Pos.x + 2.5 * valX && dt.endPos.y > i2Pos.y - ( 2 * valY + 0.7 * cg.i2Top * valY) && dt.endPos.y < i2Pos.y + 2 * valY)
				{
					// Empty column 2 accepts the king run at slot 0.
					nextPos = cg.i2Details[0];
					nextColumn = 2;
					next = true;
				}
			}
			// Empty column 3 test.
			if(!next && prevColumn != 3 && cg.i3Top == 0 && dt.endPos.x > i3Pos.x - 2.5 * valX && dt.endPos.x < i3Pos.x + 2.5 * valX && dt.endPos.y > i3Pos.y - ( 2 * valY + 0.7 * cg.i3Top * valY)   && dt.endPos.y < i3Pos.y + 2 * valY)
			{
				nextPos = cg.i3Details[0];
				nextColumn = 3;
				next = true;
			}
			// Empty column 4 test.
			if(!next && prevColumn != 4 && cg.i4Top == 0 && dt.endPos.x > i4Pos.x - 2.5 * valX && dt.endPos.x < i4Pos.x + 2.5 * valX && dt.endPos.y > i4Pos.y - ( 2 * valY + 0.7 * cg.i4Top * valY)   && dt.endPos.y < i4Pos.y + 2 * valY)
			{
				nextPos = cg.i4Details[0];
				nextColumn = 4;
				next = true;
			}			
			// Empty column 5 test.
			if(!next && prevColumn != 5 && cg.i5Top == 0 && dt.endPos.x > i5Pos.x - 2.5 * valX && dt.endPos.x < i5Pos.x + 2.5 * valX && dt.endPos.y > i5Pos.y - ( 2 * valY + 0.7 * cg.i5Top * valY)   && dt.endPos.y < i5Pos.y + 2 * valY)
			{
				nextPos = cg.i5Details[0];
				nextColumn = 5;
				next = true;
			}
			// Empty column 6 test.
			if(!next && prevColumn != 6 && cg.i6Top == 0 && dt.endPos.x > i6Pos.x - 2.5 * valX && dt.endPos.x < i6Pos.x + 2.5 * valX && dt.endPos.y > i6Pos.y - ( 2 * valY + 0.7 * cg.i6Top * valY)   && dt.endPos.y < i6Pos.y + 2 * valY)
			{
				nextPos = cg.i6Details[0];
				nextColumn = 6;
				next = true;
			}
			// Empty column 7 test.
			if(!next && prevColumn != 7 && cg.i7Top == 0 && dt.endPos.x > i7Pos.x - 2.5 * valX && dt.endPos.x < i7Pos.x + 2.5 * valX && dt.endPos.y > i7Pos.y - (2*valY + 0.7 * cg.i7Top * valY)   && dt.endPos.y < i7Pos.y + 2 * valY)
			{
				nextPos = cg.i7Details[0];
				nextColumn = 7;
				next = true;
			}
		}//King if end
		// Everything below runs only for an accepted move between two different real columns;
		// otherwise the fields keep this call's values until the next call resets them.
		if(next && prevColumn != 0 && nextColumn != 0 && prevColumn != nextColumn)
		{
			// Physics.Raycast does not report disabled colliders, so the colliders on IntTop and
			// FaceUp cards are switched on before the per-card rays below try to hit them.
			gos = GameObject.FindGameObjectsWithTag("IntTop");
			for(int i = 0; i < gos.Length; i++)
			{
				gos[i].collider.enabled = true;
			}
			gos = GameObject.FindGameObjectsWithTag("FaceUp");
			for(int i = 0; i < gos.Length; i++)
			{
				gos[i].collider.enabled = true;
			}
			// halfPos starts as nextPos; each pass overwrites its y and z, and x stays that of
			// nextPos.
			Vector3 halfPos = nextPos;
			// Logs the value 2 in uM.whichMove for this move. The mDetails writes below all go to
			// index noOfMulCardMoves, which is advanced only at the end, so they share one entry.
			uM.whichMove[uM.noOfMoves] = 2; uM.noOfMoves++;
			
			// Records the card the run was placed on and its tag before the tag is changed below.
			if(temp != null)
			{
				if(!king)
				{
					uM.mDetails[uM.noOfMulCardMoves].nCard = temp;
					uM.mDetails[uM.noOfMulCardMoves].nTag = temp.tag;
				}
				else
					uM.mDetails[uM.noOfMulCardMoves].nCard = null;
			}
			// One of the six inner blocks runs, chosen by nextColumn. Each copy differs only in
			// which Top counters and Details arrays it reads and writes.
			if(prevColumn == 1)
			{
				// Column 1 to column 2, the pattern for every copy: cards leave column 1 from the
				// top down, one per pass, and fill column 2 from the highest new slot down, so the
				// run keeps its order.
				if(nextColumn == 2)
				{
					// First mMove slot this move will fill; with endIndex it lets undo find every
					// card of this move.
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					// grip counts passes from 1. In the index cg.i2Top + noc - grip it cancels the
					// rise of i2Top and the fall of noc, so each pass lands one slot lower. With
					// i2Top 4 and noc 3 the slots are 6, 5, then 4.
					int grip = 1;
					// Once the run lands on it, the target's top card is no longer the top of its
					// column.
					if(temp != null)	{	temp.tag = "FaceUp";	}
					// One pass per card of the run; the loop leaves noc at 0, so no other block
					// can move cards again in this call.
					while(noc > 0)
					{
						// Overwritten every pass, so after the loop it holds the mMove index of
						// the last card moved.
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						// The first card moved (largest noc) gets the largest y lift and most
						// negative z. With noc 3: y = nextPos.y + 0.03 and z = nextPos.z - 0.34.
						// With noc 1: y + 0.01 and z = nextPos.z.
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through the current top slot of column 1. After each pass i1Top
						// drops and the moved card has left that spot, so the next ray hits the
						// card one lower.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							// The before state (column, row, tag, world position) goes into
							// mMove[noOfCards] before anything is changed, so undo can restore it.
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							// Moves the card, then stores its landing point in column 2's Details
							// at the slot it now holds.
							hit1.collider.gameObject.transform.position = halfPos;
							cg.i2Details[cg.i2Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							// currentRow must equal the Details slot just written, or a later drag
							// of this card would compute the wrong run length and lastPos.
							cp5.currentRow = cg.i2Top + noc - grip;
							cp5.currentPosition = halfPos;
							// The after state goes into the same mMove slot as the before state.
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							// On a miss the counters below still advance, so this mMove slot keeps
							// whatever it held before.
							print ("No Ray");
						}
						// These counters move the card between columns in CardGen: column 2 gains
						// one, column 1 loses one. They must change before the next pass, since
						// both the ray target and the landing slot read them.
						uM.noOfCards++;
						cg.i2Top++;
						cg.i1Top--;
						noc--;
						grip++;
					}
				}
				// Column 1 to column 3. Landing slots are i3Top + noc - grip; with i3Top 0 and noc
				// 2 they are 1 then 0.
				if(nextColumn == 3)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 1's top slot, which moves down one per pass.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 3's Details.
							cg.i3Details[cg.i3Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i3Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 3 grows and column 1 shrinks by one per pass.
						uM.noOfCards++;
						cg.i3Top++;
						cg.i1Top--;
						noc--;
						grip++;
					}
				}
				// Column 1 to column 4, same per-card steps with column 4's arrays.
				if(nextColumn == 4)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 1's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 4's Details at i4Top + noc - grip.
							cg.i4Details[cg.i4Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i4Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 4 grows and column 1 shrinks by one per pass.
						uM.noOfCards++;
						cg.i4Top++;
						cg.i1Top--;
						noc--;
						grip++;
					}
				}
				// Column 1 to column 5, same per-card steps with column 5's arrays.
				if(nextColumn == 5)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 1's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 5's Details.
							cg.i5Details[cg.i5Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i5Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 5 grows and column 1 shrinks by one per pass.
						uM.noOfCards++;
						cg.i5Top++;
						cg.i1Top--;
						noc--;
						grip++;
					}
				}
				// Column 1 to column 6. With i6Top 5 and noc 4 the slots are 8, 7, 6, then 5.
				if(nextColumn == 6)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 1's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;	
							// Landing point stored in column 6's Details.
							cg.i6Details[cg.i6Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i6Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 6 grows and column 1 shrinks by one per pass.
						uM.noOfCards++;
						cg.i6Top++;
						cg.i1Top--;
						noc--;
						grip++;
					}
				}
				// Column 1 to column 7, same per-card steps with column 7's arrays.
				if(nextColumn == 7)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 1's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 7's Details.
							cg.i7Details[cg.i7Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i7Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 7 grows and column 1 shrinks by one per pass.
						uM.noOfCards++;
						cg.i7Top++;
						cg.i1Top--;
						noc--;
						grip++;
					}
				}
			}
			// Run leaving column 2; every copy rays through i2Details[i2Top - 1] and lowers i2Top
			// each pass.
			if(prevColumn == 2)
			{
				// Column 2 to column 1. With i1Top 2 and noc 3 the slots are 4, 3, then 2.
				if(nextColumn == 1)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 2's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;	
							// Landing point stored in column 1's Details.
							cg.i1Details[cg.i1Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i1Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 1 grows and column 2 shrinks by one per pass.
						uM.noOfCards++;
						cg.i1Top++;
						cg.i2Top--;
						noc--;
						grip++;
					}
				}
				// Column 2 to column 3, same per-card steps.
				if(nextColumn == 3)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 2's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 3's Details.
							cg.i3Details[cg.i3Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i3Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 3 grows and column 2 shrinks by one per pass.
						uM.noOfCards++;
						cg.i3Top++;
						cg.i2Top--;
						noc--;
						grip++;
					}
				}
				// Column 2 to column 4, same per-card steps.
				if(nextColumn == 4)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 2's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 4's Details.
							cg.i4Details[cg.i4Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i4Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 4 grows and column 2 shrinks by one per pass.
						uM.noOfCards++;
						cg.i4Top++;
						cg.i2Top--;
						noc--;
						grip++;
					}
				}
				// Column 2 to column 5, same per-card steps.
				if(nextColumn == 5)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 2's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 5's Details.
							cg.i5Details[cg.i5Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i5Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 5 grows and column 2 shrinks by one per pass.
						uM.noOfCards++;
						cg.i5Top++;
						cg.i2Top--;
						noc--;
						grip++;
					}
				}
				// Column 2 to column 6, same per-card steps.
				if(nextColumn == 6)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 2's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 6's Details.
							cg.i6Details[cg.i6Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i6Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// These three counters are independent, so their order within the pass
						// doesn't matter; all must change before the next pass.
						cg.i6Top++;
						uM.noOfCards++;
						cg.i2Top--;
						noc--;
						grip++;
					}
				}
				// Column 2 to column 7, same per-card steps.
				if(nextColumn == 7)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 2's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 7's Details.
							cg.i7Details[cg.i7Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i7Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 7 grows and column 2 shrinks by one per pass.
						cg.i7Top++;
						uM.noOfCards++;
						cg.i2Top--;
						noc--;
						grip++;
					}
				}
			}
			// Run leaving column 3; every copy rays through i3Details[i3Top - 1] and lowers i3Top
			// each pass.
			if(prevColumn == 3)
			{
				// Column 3 to column 1. With i1Top 6 and noc 1 a single card lands in slot 6, at
				// nextPos.y + 0.01 and z = nextPos.z.
				if(nextColumn == 1)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 3's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 1's Details.
							cg.i1Details[cg.i1Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i1Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 1 grows and column 3 shrinks by one per pass.
						cg.i1Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						grip++;
					}
				}
				// Column 3 to column 2, same per-card steps.
				if(nextColumn == 2)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 3's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 2's Details.
							cg.i2Details[cg.i2Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i2Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 2 grows and column 3 shrinks by one per pass.
						cg.i2Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						grip++;
					}
				}
				// Column 3 to column 4, same per-card steps.
				if(nextColumn == 4)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 3's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 4's Details.
							cg.i4Details[cg.i4Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i4Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 4 grows and column 3 shrinks by one per pass.
						cg.i4Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						grip++;
					}
				}
				// Column 3 to column 5, same per-card steps.
				if(nextColumn == 5)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 3's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 5's Details.
							cg.i5Details[cg.i5Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i5Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 5 grows and column 3 shrinks by one per pass.
						cg.i5Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						grip++;
					}
				}
				// Column 3 to column 6, same per-card steps.
				if(nextColumn == 6)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 3's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 6's Details.
							cg.i6Details[cg.i6Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i6Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 6 grows and column 3 shrinks by one per pass.
						uM.noOfCards++;
						cg.i6Top++;
						cg.i3Top--;
						noc--;
						grip++;
					}
				}
				// Column 3 to column 7, same per-card steps.
				if(nextColumn == 7)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 3's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 7's Details.
							cg.i7Details[cg.i7Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i7Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 7 grows and column 3 shrinks by one per pass.
						cg.i7Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						grip++;
					}
				}
			}
			// Run leaving column 4; every copy rays through i4Details[i4Top - 1] and lowers i4Top
			// each pass.
			if(prevColumn == 4)
			{
				// Column 4 to column 1. With i1Top 0 (a king run) and noc 2 the slots are 1 then
				// 0, and the bottom card sits at i1Details[0] lifted 0.01 in y.
				if(nextColumn == 1)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 4's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 1's Details.
							cg.i1Details[cg.i1Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i1Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 1 grows and column 4 shrinks by one per pass.
						uM.noOfCards++;
						cg.i1Top++;
						cg.i4Top--;
						noc--;
						grip++;
					}
				}
				// Column 4 to column 2, same per-card steps.
				if(nextColumn == 2)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 4's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 2's Details.
							cg.i2Details[cg.i2Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i2Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 2 grows and column 4 shrinks by one per pass.
						uM.noOfCards++;
						cg.i2Top++;
						cg.i4Top--;
						noc--;
						grip++;
					}
				}
				// Column 4 to column 3, same per-card steps.
				if(nextColumn == 3)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 4's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 3's Details; here currentPosition is
							// set before column and row, which has the same result since the three
							// are independent.
							cg.i3Details[cg.i3Top + noc - grip] = halfPos;
							cp5.currentPosition = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i3Top + noc - grip;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 3 grows and column 4 shrinks by one per pass.
						cg.i3Top++;
						uM.noOfCards++;
						cg.i4Top--;
						noc--;
						grip++;
					}
				}
				// Column 4 to column 5, same per-card steps.
				if(nextColumn == 5)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 4's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 5's Details.
							cg.i5Details[cg.i5Top + noc - grip] = halfPos;
							cp5.currentPosition = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i5Top + noc - grip;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 5 grows and column 4 shrinks by one per pass.
						uM.noOfCards++;
						cg.i5Top++;
						cg.i4Top--;
						noc--;
						grip++;
					}
				}
				// Column 4 to column 6, same per-card steps.
				if(nextColumn == 6)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 4's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 6's Details.
							cg.i6Details[cg.i6Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i6Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 6 grows and column 4 shrinks by one per pass.
						cg.i6Top++;
						uM.noOfCards++;
						cg.i4Top--;
						noc--;
						grip++;
					}
				}
				// Column 4 to column 7, same per-card steps.
				if(nextColumn == 7)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 4's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 7's Details.
							cg.i7Details[cg.i7Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i7Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 7 grows and column 4 shrinks by one per pass.
						cg.i7Top++;
						cg.i4Top--;
						uM.noOfCards++;
						noc--;
						grip++;
					}
				}
			}
			// Run leaving column 5; every copy rays through i5Details[i5Top - 1] and lowers i5Top
			// each pass.
			if(prevColumn == 5)
			{
				// Column 5 to column 1. With i1Top 3 and noc 2 the slots are 4 then 3.
				if(nextColumn == 1)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;	
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 5's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 1's Details.
							cg.i1Details[cg.i1Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i1Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 1 grows and column 5 shrinks by one per pass.
						cg.i1Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						grip++;
					}
				}
				// Column 5 to column 2, same per-card steps.
				if(nextColumn == 2)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 5's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 2's Details.
							cg.i2Details[cg.i2Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i2Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 2 grows and column 5 shrinks by one per pass.
						cg.i2Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						grip++;
					}
				}
				// Column 5 to column 3, same per-card steps.
				if(nextColumn == 3)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 5's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 3's Details.
							cg.i3Details[cg.i3Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i3Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 3 grows and column 5 shrinks by one per pass.
						uM.noOfCards++;
						cg.i3Top++;
						cg.i5Top--;
						noc--;
						grip++;
					}
				}
				// Column 5 to column 4, same per-card steps.
				if(nextColumn == 4)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 5's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 4's Details.
							cg.i4Details[cg.i4Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i4Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 4 grows and column 5 shrinks by one per pass.
						cg.i4Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						grip++;
					}
				}
				// Column 5 to column 6, same per-card steps.
				if(nextColumn == 6)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 5's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 6's Details.
							cg.i6Details[cg.i6Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i6Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 6 grows and column 5 shrinks by one per pass.
						cg.i6Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						grip++;
					}
				}
				// Column 5 to column 7, same per-card steps.
				if(nextColumn == 7)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 5's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 7's Details.
							cg.i7Details[cg.i7Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i7Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 7 grows and column 5 shrinks by one per pass.
						cg.i7Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						grip++;
					}
				}
			}
			// Run leaving column 6; every copy rays through i6Details[i6Top - 1] and lowers i6Top
			// each pass.
			if(prevColumn == 6)
			{
				// Column 6 to column 1. With i1Top 1 and noc 3 the slots are 3, 2, then 1.
				if(nextColumn == 1)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 6's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 1's Details.
							cg.i1Details[cg.i1Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i1Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 1 grows and column 6 shrinks by one per pass.
						cg.i1Top++;
						uM.noOfCards++;
						cg.i6Top--;
						noc--;
						grip++;
					}
				}
				// Column 6 to column 2, same per-card steps.
				if(nextColumn == 2)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 6's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 2's Details.
							cg.i2Details[cg.i2Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i2Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 2 grows and column 6 shrinks by one per pass.
						uM.noOfCards++;
						cg.i2Top++;
						cg.i6Top--;
						noc--;
						grip++;
					}
				}
				// Column 6 to column 3, same per-card steps.
				if(nextColumn == 3)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 6's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 3's Details.
							cg.i3Details[cg.i3Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i3Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 3 grows and column 6 shrinks by one per pass.
						cg.i3Top++;
						uM.noOfCards++;
						cg.i6Top--;
						noc--;
						grip++;
					}
				}
				// Column 6 to column 4, same per-card steps.
				if(nextColumn == 4)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 6's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 4's Details.
							cg.i4Details[cg.i4Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i4Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 4 grows and column 6 shrinks by one per pass.
						cg.i4Top++;
						uM.noOfCards++;
						cg.i6Top--;
						noc--;
						grip++;
					}
				}
				// Column 6 to column 5, same per-card steps.
				if(nextColumn == 5)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 6's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 5's Details.
							cg.i5Details[cg.i5Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i5Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 5 grows and column 6 shrinks by one per pass.
						cg.i5Top++;
						uM.noOfCards++;
						cg.i6Top--;
						noc--;
						grip++;
					}
				}
				// Column 6 to column 7, same per-card steps.
				if(nextColumn == 7)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 6's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 7's Details.
							cg.i7Details[cg.i7Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i7Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 7 grows and column 6 shrinks by one per pass.
						cg.i7Top++;
						cg.i6Top--;
						uM.noOfCards++;
						noc--;
						grip++;
					}
				}
			}
			// Run leaving column 7; every copy rays through i7Details[i7Top - 1] and lowers i7Top
			// each pass.
			if(prevColumn == 7)
			{
				// Column 7 to column 1. With i1Top 2 and noc 2 the slots are 3 then 2.
				if(nextColumn == 1)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 7's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 1's Details.
							cg.i1Details[cg.i1Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i1Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 1 grows and column 7 shrinks by one per pass.
						cg.i1Top++;
						uM.noOfCards++;
						cg.i7Top--;
						noc--;
						grip++;
					}
				}
				// Column 7 to column 2, same per-card steps.
				if(nextColumn == 2)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					// Besides retagging the target card, this copy prints the target's name.
					if(temp != null)	{	temp.tag = "FaceUp";	print("Tag Change : " + temp.name);}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 7's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);
						
						
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 2's Details.
							cg.i2Details[cg.i2Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i2Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 2 grows and column 7 shrinks by one per pass.
						uM.noOfCards++;
						cg.i2Top++;
						cg.i7Top--;
						noc--;
						grip++;
					}
				}
				// Column 7 to column 3, same per-card steps.
				if(nextColumn == 3)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 7's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 3's Details.
							cg.i3Details[cg.i3Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i3Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 3 grows and column 7 shrinks by one per pass.
						cg.i3Top++;
						uM.noOfCards++;
						cg.i7Top--;
						noc--;
						grip++;
					}
				}
				// Column 7 to column 4, same per-card steps.
				if(nextColumn == 4)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 7's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 4's Details.
							cg.i4Details[cg.i4Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i4Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 4 grows and column 7 shrinks by one per pass.
						cg.i4Top++;
						uM.noOfCards++;
						cg.i7Top--;
						noc--;
						grip++;
					}
				}
				// Column 7 to column 5, same per-card steps.
				if(nextColumn == 5)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 7's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 5's Details.
							cg.i5Details[cg.i5Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i5Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 5 grows and column 7 shrinks by one per pass.
						cg.i5Top++;
						uM.noOfCards++;
						cg.i7Top--;
						noc--;
						grip++;
					}
				}
				// Column 7 to column 6, the last pairing; after any block has run, noc is 0.
				if(nextColumn == 6)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int grip = 1;
					if(temp != null)	{	temp.tag = "FaceUp";	}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						halfPos.y = nextPos.y + noc * 0.01f;
						halfPos.z = nextPos.z - (noc - 1) * 0.17f;
						// Rays through column 7's current top slot.
						Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);
						Ray ray1 = Camera.main.ScreenPointToRay(screenPos);
						RaycastHit hit1;
						if(Physics.Raycast(ray1, out hit1))
						{
							CardProperty cp5 =  hit1.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit1.collider.gameObject.transform.position;
							hit1.collider.gameObject.transform.position = halfPos;
							hit1.collider.gameObject.transform.position = halfPos;
							// Landing point stored in column 6's Details.
							cg.i6Details[cg.i6Top + noc - grip] = halfPos;
							cp5.currentColumn = nextColumn;
							cp5.currentRow = cg.i6Top + noc - grip;
							cp5.currentPosition = halfPos;
							uM.mMove[uM.noOfCards].cCard = hit1.collider.gameObject;
							uM.mMove[uM.noOfCards].cCol = cp5.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cp5.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit1.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit1.collider.gameObject.transform.position;
						}
						else
						{
							print ("No Ray");
						}
						// Column 6 grows and column 7 shrinks by one per pass.
						uM.noOfCards++;
						cg.i6Top++;
						cg.i7Top--;
						noc--;
						grip++;
					}
				}
			}
			// Colliders on Positioned cards are switched on before the lastPos raycast, which
			// checks for that tag and must be able to hit such a card.
			gos = GameObject.FindGameObjectsWithTag("Positioned");
			for(int i = 0; i < gos.Length; i++)
			{
				gos[i].collider.enabled = true;
			}
			
			// FaceUp colliders are enabled again after the move so cards retagged during it can be
			// hit.
			gos = GameObject.FindGameObjectsWithTag("FaceUp");
			for(int i = 0; i < gos.Length; i++)
			{
				gos[i].collider.enabled = true;
			}
			
			// Keeps the target card's CardProperty.currentTag in step with its GameObject tag.
			if(temp != null)
			{
				temp.tag = "FaceUp";
				CardProperty cpt = temp.GetComponent<CardProperty>();
				cpt.currentTag = temp.tag;
			}
			
			// Rays through the slot just below the run in the source column; with the run gone,
			// the card there is the new top of that column.
			Vector3 lPos = Camera.main.WorldToScreenPoint(lastPos);
			Ray ray = Camera.main.ScreenPointToRay(lPos);
			// Skipped when the run started at row 0, leaving the source column empty.
			if(!noRay)
			{
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit))
				{
					// Records the exposed card and its tag before any flip, so undo can restore
					// both.
					uM.mDetails[uM.noOfMulCardMoves].pCard = hit.collider.gameObject;
					uM.mDetails[uM.noOfMulCardMoves].pTag = hit.collider.gameObject.tag;
					CardProperty cpp =  hit.collider.gameObject.GetComponent<CardProperty>();
					// A Positioned card is face down: it is flipped by a 180-degree turn about z,
					// marked visible, and the CardFlip object's audio plays.
					if(hit.collider.gameObject.tag == "Positioned")
					{
						GameObject.Find("CardFlip").audio.Play();
						hit.collider.gameObject.transform.Rotate(0,0,180);
						cpp.visible = true;
						// Each card turned over adds 5 points, to scoreBeforeCTL while dt.CTL is
						// false and to scoreInCTL once it is true.
						if(!dt.CTL)	{	dt.scoreBeforeCTL = dt.scoreBeforeCTL + 5;	}
						else	{	dt.scoreInCTL = dt.scoreInCTL + 5;	}
					}
					// The exposed card becomes the IntTop card of its column whether or not it was
					// flipped; the CardProperty tag is kept in step.
					hit.collider.gameObject.tag = "IntTop";
					cpp.currentTag = hit.collider.tag;
				}
				else
				{
					print ("No ray");
				}
			}
			// The only success signal for callers, since the method returns true on every path.
			dt.success = true;
			// Closes this move's mDetails entry; the next multi-card move writes the next one.
			uM.noOfMulCardMoves++;
			// The timing fields change only on a move while lastMoveFlag is set. With Time.time
			// 12.4, lastMoveTime becomes 12, and firstMoveTime becomes 13 if firstMoveFlag was
			// also set.
			if(dt.lastMoveFlag)
			{
				dt.lastMoveTime = Mathf.Floor(Time.time);
				dt.lastMoveFlag = false;
				if(dt.firstMoveFlag)
				{
					// firstMoveTime rounds up while lastMoveTime rounds down, so on the same move
					// they can differ by one second.
					dt.firstMoveTime = Mathf.Ceil(Time.time);
					dt.firstMoveFlag = false;
				}
			}
			// Clears per-move state so a stale target or position can't carry into the next call.
			prevColumn = 0; nextColumn = 0; lastPos = zero; nextPos = zero; next = false; noRay = false; temp = null;
		}
		// True whether or not any cards moved; check dt.success to tell the two apart.
		return true;
	}

}
