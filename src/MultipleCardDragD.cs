/*
 * Moves a run of cards onto another of seven columns when a drag ends, and records every step so
 * the move can be undone. The run starts at the dragged card and goes up to the top of its column.
 * MultipleDragD reads the dragged card and the drop point from DrawTwo on the same object and
 * finds the card lying just beneath the run. It then tests the drop point against screen windows
 * around each column anchor taken from CardGen. Without king, it accepts the first column whose
 * top card is one rank higher and of the other colour; with king, the first empty column. On a
 * match it moves the cards one by one from the source column's top, updating CardGen's counts and
 * slot positions, each card's CardProperty and UndoMoveD's tables, then turns over and retags the
 * card left exposed and stamps score and move times. Start must run before the first call, because
 * it sets the pixel scales and the UndoMoveD reference.
 */
using UnityEngine;

/// <summary>
/// Lasting changes go into CardGen, DrawTwo, CardProperty and UndoMoveD rather than into this
/// component's own fields, which MultipleDragD reloads or resets on each call.
/// </summary>
public class MultipleCardDragD : MonoBehaviour {
	
	/// <summary>
	/// Only its CardGen component is used. It is fetched anew at the start of every MultipleDragD
	/// call, so obj1 must be set before the first drag.
	/// </summary>
	public GameObject obj1;		//AllCards
	/// <summary>
	/// Column state shared with the rest of the game. For column k, ikTop is the number of cards
	/// stacked there and ikDetails[r] is the world position of row r, so ikDetails[ikTop - 1] is
	/// the top card's slot and ikTop 0 means empty.
	/// </summary>
	private CardGen cg;
	/// <summary>
	/// Supplies the dragged card (curCard) and the drop point endPos, used as a screen point. It
	/// also receives the score, the success flag and the move-time stamps written at the end of a
	/// committed move.
	/// </summary>
	private DrawTwo dt;	//curCard
	/// <summary>
	/// Its currentColumn and currentRow give the source column and the bottom row of the run. Its
	/// no and toc give the rank and suit letter checked by the stacking rule.
	/// </summary>
	private CardProperty cp;  //controlled card

	/// <summary>
	/// Card the run is dropped onto in a non-king move, found by raycast. It stays null for king
	/// moves, and after a commit it is tagged FaceUp with its currentTag synced.
	/// </summary>
	private GameObject temp;
	/// <summary>
	/// Scratch array reused for each tag lookup whose colliders are switched on.
	/// </summary>
	private GameObject[] gos;
	/// <summary>
	/// Number of cards in the run, from the dragged card up to the top of its column. It is set
	/// while looking for lastPos and counted down to zero by the move loop, so it must be computed
	/// before any move block runs.
	/// </summary>
	private int noc;

	/// <summary>
	/// Source and target columns, numbered 1 to 7. 0 means not set, and the commit test refuses a 0
	/// in either one or two equal values.
	/// </summary>
	private int prevColumn;
	private int nextColumn;
	/// <summary>
	/// True once a target column is accepted. Each later column test starts with !next, so when
	/// drop windows overlap the lowest-numbered matching column wins.
	/// </summary>
	private bool next;
	/// <summary>
	/// World position of the card directly beneath the run, which is turned up and retagged after
	/// the move. It stays zero when the run starts at row 0.
	/// </summary>
	private Vector3 lastPos;
	/// <summary>
	/// World position from which the run's stacking offsets are measured. For a normal move it is
	/// just above and in front of the target's top card; for a king move it is the empty column's
	/// row-0 slot.
	/// </summary>
	private Vector3 nextPos;

	/// <summary>
	/// Screen-space positions of the seven column anchors cg.i1 to cg.i7, recomputed on each call.
	/// They are the centres of the drop windows.
	/// </summary>
	private Vector3 i1Pos;
	private Vector3 i2Pos;
	private Vector3 i3Pos;
	private Vector3 i4Pos;
	private Vector3 i5Pos;
	private Vector3 i6Pos;
	private Vector3 i7Pos;
	/// <summary>
	/// Drop-window units in pixels, scaled by screen size in Start. On a 1280 by 720 screen valX is
	/// 58.88 and valY is 59.76.
	/// </summary>
	private float valX;
	private float valY;

	/// <summary>
	/// All-zero vector used to reset lastPos and nextPos.
	/// </summary>
	private Vector3 zero;
	/// <summary>
	/// Set when the dragged card sits at row 0, so no card is left exposed. It skips the
	/// flip-and-retag raycast at the end.
	/// </summary>
	private bool noRay;

	/// <summary>
	/// Undo log on the same GameObject. whichMove records the kind of each move, mDetails holds one
	/// entry per multi-card move, and mMove holds one entry per moved card.
	/// </summary>
	private UndoMoveD uM;

	private int prevRow;

	/// <summary>
	/// Runs once before the first MultipleDragD call. The pixel scales and undo reference set here
	/// serve every later drag.
	/// </summary>
	void Start () {
		// Scales come from the screen size at start only, so a later resolution change keeps the
		// old values.
		valX = 0.046f * Screen.width;
		valY = 0.083f * Screen.height;
		zero.x = 0; zero.y = 0; zero.z = 0;
		// GetComponent returns null when this object has no UndoMoveD, and every committed move
		// writes through uM.
		uM = GetComponent<UndoMoveD>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Tries to drop the run headed by dt.curCard onto the column under dt.endPos. king switches
	/// from the rank-and-colour rule to the empty-column rule. Both exits return true, so a caller
	/// learns whether the move happened only from dt.success, which this method sets only on its
	/// commit path.
	/// </summary>
	public bool MultipleDragD(bool king)	{
		// Component lookups are repeated on every call, so a new current card or a replaced
		// CardGen is picked up at the next drop.
		cg = obj1.GetComponent<CardGen>();
		// Anchors are projected to screen pixels here so they can be compared directly with
		// dt.endPos in the windows below.
		i1Pos = Camera.main.WorldToScreenPoint(cg.i1.transform.position);
		i2Pos = Camera.main.WorldToScreenPoint(cg.i2.transform.position);
		i3Pos = Camera.main.WorldToScreenPoint(cg.i3.transform.position);
		i4Pos = Camera.main.WorldToScreenPoint(cg.i4.transform.position);
		i5Pos = Camera.main.WorldToScreenPoint(cg.i5.transform.position);
		i6Pos = Camera.main.WorldToScreenPoint(cg.i6.transform.position);
		i7Pos = Camera.main.WorldToScreenPoint(cg.i7.transform.position);
		dt = gameObject.GetComponent<DrawTwo>();
		// cp must be read after dt is fetched. It describes the grabbed card, which becomes the
		// lowest card of the moving run.
		cp = dt.curCard.GetComponent<CardProperty>();
		// Resets the scratch fields so nothing from an earlier failed drop, such as next, temp or
		// a stale position, carries into this one.
		prevColumn = 0;
		nextColumn = 0;
		next = false;
		noRay = false;

		temp = null;
		lastPos = zero;
		nextPos = zero;

		// The source comes from the card itself. A value outside 1 to 7 matches none of the
		// lookups below and none of the move blocks.
		prevColumn = cp.currentColumn;
		prevRow = cp.currentRow;

		//find lastPos
		if(prevColumn == 1) {
			// Run length is the column's card count minus the dragged card's row. With i1Top 6 and
			// currentRow 3, noc is 3, covering rows 3, 4 and 5.
			noc = cg.i1Top - cp.currentRow;
			// i1Top - noc - 1 simplifies to currentRow - 1, the row just under the run: row 2 in
			// the example. At row 0 the index would be -1, so there is no card to expose.
			if(cg.i1Top - noc - 1 >= 0) {
				lastPos = cg.i1Details[cg.i1Top - noc -1];
			}
			else {
				// Marks that the final flip-and-retag step has nothing to act on.
				noRay = true;
			}
		}
		
		if(prevColumn == 2) {
			// Same lookup for column 2: noc counts the cards from currentRow up, and lastPos comes
			// from the row below if there is one.
			noc = cg.i2Top - cp.currentRow;
			if(cg.i2Top - noc - 1 >= 0) {
				lastPos = cg.i2Details[cg.i2Top - noc - 1];
			}
			else {
				noRay = true;
			}
		}
		
		if(prevColumn == 3) {
			// Column 3 repeats the lookup. With i3Top 2 and currentRow 1, noc is 1 and lastPos is
			// i3Details[0].
			noc = cg.i3Top - cp.currentRow;
			if(cg.i3Top - noc - 1 >= 0) {
				lastPos = cg.i3Details[cg.i3Top - noc - 1];
			}
			else {
				noRay = true;
			}
		}
		
		if(prevColumn == 4) {
			noc = cg.i4Top - cp.currentRow;
			if(cg.i4Top - noc - 1 >= 0) {
				lastPos = cg.i4Details[cg.i4Top - noc - 1];
			}
			else {
				noRay = true;
			}
		}
		
		if(prevColumn == 5) {
			noc = cg.i5Top - cp.currentRow;
			if(cg.i5Top - noc - 1 >= 0) {
				lastPos = cg.i5Details[cg.i5Top - noc - 1];
			}
			else {
				noRay = true;
			}
		}
		
		if(prevColumn == 6) {
			noc = cg.i6Top - cp.currentRow;
			if(cg.i6Top - noc - 1 >= 0) {
				lastPos = cg.i6Details[cg.i6Top - noc - 1];
			}
			else {
				noRay = true;
			}
		}
		
		if(prevColumn == 7) {
			// Column 7 is the last lookup. Only the matching column's branch runs, so noc and
			// lastPos come from the source column alone.
			noc = cg.i7Top - cp.currentRow;
			if(cg.i7Top - noc - 1 >= 0) {
				lastPos = cg.i7Details[cg.i7Top - noc - 1];
			}
			else {
				noRay = true;
			}
		}


		// Normal move: the target column must hold at least one card, and its top card must be one
		// rank higher and the other colour from the dragged card.
		if(king == false) {
			// Drop window for column 1, excluding the source column. x must lie within 2.5 valX of
			// the anchor, and y from 2 valY above it down to 2 valY plus 0.7 valY per card below
			// it, so taller columns catch drops further down. With valX 58.88, valY 59.76 and
			// i1Top 4, x must be within 147.2 pixels and y between the anchor minus 286.85 and the
			// anchor plus 119.52.
			if(!next && prevColumn != 1 && (dt.endPos.x > (i1Pos.x - 2.5 * valX) &&  dt.endPos.x < (i1Pos.x + 2.5 * valX) && dt.endPos.y > (i1Pos.y - (2 * valY + 0.7 * cg.i1Top * valY)) && dt.endPos.y < (i1Pos.y + 2 * valY))) {
				// An empty column cannot take a non-king run; such a drop is only logged as Empty.
				if(cg.i1Top > 0) {
					// Projects the top card's stored world slot to the screen and casts a camera
					// ray through it. The hit is the first collider along that line, expected to
					// be the top card.
					Vector3 v = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top - 1]);
					Ray ray = Camera.main.ScreenPointToRay(v); 
					RaycastHit hit;
					if(Physics.Raycast(ray, out hit)) {
						// temp takes the hit card even when the rules below fail. A later column
						// that succeeds overwrites it, and without a success no move uses it.
						temp = hit.collider.gameObject;
						CardProperty cpr = temp.GetComponent<CardProperty>();
						
						// Rank rule: the dragged card must be exactly one below the target. For
						// example, 6 on 7 passes, while 6 on 8 or 7 on 7 fails.
						bool t1 = (cp.no == cpr.no - 1);
						// Colour rule: s or c must go on d or h (t2), and d or h on s or c (t3).
						// Any other toc letter on either card fails both.
						bool t2 = ((cp.toc == 's' || cp.toc == 'c') && (cpr.toc == 'd' || cpr.toc == 'h'));
						bool t3 = ((cp.toc == 'd' || cp.toc == 'h') && (cpr.toc == 's' || cpr.toc == 'c'));
						bool t4 = t2 || t3;
						// Both rules must hold. Otherwise next stays false and the remaining
						// columns are still tested.
						if(t1 && t4) {
							// nextPos is the target's slot raised 0.01 in y and moved 0.17 toward
							// lower z, the same step the loop later applies between cards inside
							// the run.
							nextPos = cg.i1Details[cg.i1Top - 1];
							nextPos.y = nextPos.y + 0.01f;
							nextPos.z = nextPos.z - 0.17f;
							nextColumn = 1;
							next = true;
						}
					}
					else {
						// No collider lay along the ray through the stored top slot, so this
						// column is passed over.
						print ("No Ray");
					}
				}
				else {
					print("Empty");
				}
			}
			
			// Column 2 uses the same window, empty check, raycast and rules as column 1, with
			// i2Pos and i2Top. It is tested only if column 1 did not already accept.
			if(!next && prevColumn != 2 && (dt.endPos.x > (i2Pos.x - 2.5 * valX) &&  dt.endPos.x < (i2Pos.x + 2.5 * valX) && dt.endPos.y > (i2Pos.y -  (2 * valY + 0.7 * cg.i2Top * valY)) && dt.endPos.y < (i2Pos.y + 2 * valY))) {
				if(cg.i2Top > 0) {
					Vector3 v1 = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top - 1]);
					Ray ray1 = Camera.main.ScreenPointToRay(v1); 
					RaycastHit hit1;
					if(Physics.Raycast(ray1, out hit1)) {
						temp = hit1.collider.gameObject;
						CardProperty cpr1 = temp.GetComponent<CardProperty>();
						
						bool t1 = (cp.no == cpr1.no - 1);
						bool t21 = ((cp.toc == 's' || cp.toc == 'c') && (cpr1.toc == 'd' || cpr1.toc == 'h'));
						bool t31 = ((cp.toc == 'd' || cp.toc == 'h') && (cpr1.toc == 's' || cpr1.toc == 'c'));
						bool t41 = t21 || t31;
						if(t1 && t41) {
							// nextPos copies column 2's top slot, and nextColumn 2 routes the
							// commit to the blocks that write i2Details and raise i2Top.
							nextPos = cg.i2Details[cg.i2Top - 1];
							nextPos.y = nextPos.y + 0.01f;
							nextPos.z = nextPos.z - 0.17f;
							nextColumn = 2;
							next = true;
						}
					}
					else {
						print ("No Ray");
					}
				}
				else {
					print("Empty");
				}
			}
			
			// Column 3 test, same shape. Its window's lower edge drops by 0.7 valY for each card
			// already in column 3.
			if(!next && prevColumn != 3 && (dt.endPos.x > (i3Pos.x - 2.5 * valX) && dt.endPos.x < (i3Pos.x + 2.5 * valX) && dt.endPos.y > (i3Pos.y - (2 * valY + 0.7 * cg.i3Top * valY)) && dt.endPos.y < (i3Pos.y + 2 * valY))) {
				if(cg.i3Top > 0) {
					Vector3 v2 = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top - 1]);
					Ray ray2 = Camera.main.ScreenPointToRay(v2); 
					RaycastHit hit2;
					if(Physics.Raycast(ray2, out hit2)) {
						temp = hit2.collider.gameObject;
						CardProperty cpr2 = temp.GetComponent<CardProperty>();
						
						bool t1 = (cp.no == cpr2.no - 1);
						bool t22 = ((cp.toc == 's' || cp.toc == 'c') && (cpr2.toc == 'd' || cpr2.toc == 'h'));
						bool t32 = ((cp.toc == 'd' || cp.toc == 'h') && (cpr2.toc == 's' || cpr2.toc == 'c'));
						bool t42 = t22 || t32;
						if(t1 && t42) {
							nextPos = cg.i3Details[cg.i3Top - 1];
							nextPos.y = nextPos.y + 0.01f;
							nextPos.z = nextPos.z - 0.17f;
							nextColumn = 3;
							next = true;
						}
					}
					else {
						print ("No Ray");
					}
				}
				else {
					print("Empty");
				}
			}
			
			// Column 4 test. If columns 1 to 3 failed their rules, temp may still hold one of
			// their cards until a success here overwrites it.
			if(!next && prevColumn != 4 && (dt.endPos.x > (i4Pos.x - 2.5 * valX) &&  dt.endPos.x < (i4Pos.x + 2.5 * valX) && dt.endPos.y > (i4Pos.y - (2 * valY + 0.7 * cg.i4Top * valY)) && dt.endPos.y < (i4Pos.y + 2 * valY))) {
				if(cg.i4Top > 0) {
					Vector3 v3 = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top - 1]);
					Ray ray3 = Camera.main.ScreenPointToRay(v3); 
					RaycastHit hit3;
					if(Physics.Raycast(ray3, out hit3)) {
						temp = hit3.collider.gameObject;
						CardProperty cpr3 = temp.GetComponent<CardProperty>();
						
						bool t1 = (cp.no == cpr3.no - 1);
						bool t23 = ((cp.toc == 's' || cp.toc == 'c') && (cpr3.toc == 'd' || cpr3.toc == 'h'));
						bool t33 = ((cp.toc == 'd' || cp.toc == 'h') && (cpr3.toc == 's' || cpr3.toc == 'c'));
						bool t43 = t23 || t33;
						if(t1 && t43) {
							nextPos = cg.i4Details[cg.i4Top - 1];
							nextPos.y = nextPos.y + 0.01f;
							nextPos.z = nextPos.z - 0.17f;
							nextColumn = 4;
							next = true;
						}
					}
					else {
						print ("No Ray");
					}
				}
				else {
					print("Empty");
				}
			}
			
			// Column 5 test, with window and rules identical to the earlier columns apart from
			// i5Pos and i5Top.
			if(!next && prevColumn != 5 && (dt.endPos.x > (i5Pos.x - 2.5 * valX) && dt.endPos.x < (i5Pos.x + 2.5 * valX) && dt.endPos.y > (i5Pos.y - (2 * valY + 0.7 * cg.i5Top * valY)) && dt.endPos.y < (i5Pos.y + 2 * valY))) {
				if(cg.i5Top > 0) {
					Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top - 1]);
					Ray ray4 = Camera.main.ScreenPointToRay(v4); 
					RaycastHit hit4;
					if(Physics.Raycast(ray4, out hit4)) {
						temp = hit4.collider.gameObject;
						CardProperty cpr4 = temp.GetComponent<CardProperty>();
						
						bool t1 = (cp.no == cpr4.no - 1);
						bool t24 = ((cp.toc == 's' || cp.toc == 'c') && (cpr4.toc == 'd' || cpr4.toc == 'h'));
						bool t34 = ((cp.toc == 'd' || cp.toc == 'h') && (cpr4.toc == 's' || cpr4.toc == 'c'));
						bool t44 = t24 || t34;
						if(t1 && t44) {
							nextPos = cg.i5Details[cg.i5Top - 1];
							nextPos.y = nextPos.y + 0.01f;
							nextPos.z = nextPos.z - 0.17f;
							nextColumn = 5;
							next = true;
						}
					}
					else {
						print ("No Ray");
					}
				}
				else {
					print("Empty");
				}
			}
			
			// Column 6 test. Reaching here with a success sets nextColumn 6 and blocks the
			// column-7 test.
			if(!next && prevColumn != 6 && (dt.endPos.x > (i6Pos.x - 2.5 * valX) &&  dt.endPos.x < (i6Pos.x + 2.5 * valX) && dt.endPos.y > (i6Pos.y - (2 * valY + 0.7 * cg.i6Top * valY)) && dt.endPos.y < (i6Pos.y + 2 * valY))) {
				if(cg.i6Top > 0) {
					Vector3 v5 = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top - 1]);
					Ray ray5 = Camera.main.ScreenPointToRay(v5); 
					RaycastHit hit5;
					if(Physics.Raycast(ray5, out hit5)) {
						temp = hit5.collider.gameObject;
						CardProperty cpr5 = temp.GetComponent<CardProperty>();
						
						bool t1 = (cp.no == cpr5.no - 1);
						bool t25 = ((cp.toc == 's' || cp.toc == 'c') && (cpr5.toc == 'd' || cpr5.toc == 'h'));
						bool t35 = ((cp.toc == 'd' || cp.toc == 'h') && (cpr5.toc == 's' || cpr5.toc == 'c'));
						bool t45 = t25 || t35;
						if(t1 && t45) {
							nextPos = cg.i6Details[cg.i6Top - 1];
							nextPos.y = nextPos.y + 0.01f;
							nextPos.z = nextPos.z - 0.17f;
							nextColumn = 6;
							next = true;
						}
					}
					else {
						print ("No Ray");
					}
				}
				else {
					print("Empty");
				}
			}
			
			// Column 7 is the last candidate. If it also fails, next stays false, and no card,
			// counter or undo record is changed by this call.
			if(!next && prevColumn != 7 && (dt.endPos.x > (i7Pos.x - 2.5 * valX) &&  dt.endPos.x < (i7Pos.x + 2.5 * valX) && dt.endPos.y > (i7Pos.y - (2 * valY + 0.7 * cg.i7Top * valY)) && dt.endPos.y < (i7Pos.y + 2 * valY))) {
				if(cg.i7Top > 0) {
					Vector3 v6 = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top - 1]);
					Ray ray6 = Camera.main.ScreenPointToRay(v6); 
					RaycastHit hit6;
					if(Physics.Raycast(ray6, out hit6)) {
						temp = hit6.collider.gameObject;
						CardProperty cpr6 = temp.GetComponent<CardProperty>();
						
						bool t1 = (cp.no == cpr6.no - 1);
						bool t26 = ((cp.toc == 's' || cp.toc == 'c') && (cpr6.toc == 'd' || cpr6.toc == 'h'));
						bool t36 = ((cp.toc == 'd' || cp.toc == 'h') && (cpr6.toc == 's' || cpr6.toc == 'c'));
						bool t46 = t26 || t36;
						if(t1 && t46) {
							nextPos = cg.i7Details[cg.i7Top - 1];
							nextPos.y = nextPos.y + 0.01f;
							nextPos.z = nextPos.z - 0.17f;
							nextColumn = 7;
							next = true;
						}
					}
					else {
						print ("No Ray");
					}
				}
				else {
					print("Empty");
				}
			}
		}

		 //king == true
		else {
			// King move: a column qualifies only when empty. An empty column also cancels the 0.7
			// valY per card term, so the window spans 2 valY above and below the anchor: 119.52
			// pixels each way when valY is 59.76.
			if(!next && prevColumn != 1 && cg.i1Top == 0 && (dt.endPos.x > (i1Pos.x - 2.5 * valX) &&  dt.endPos.x < (i1Pos.x + 2.5 * valX) && dt.endPos.y > (i1Pos.y - (2 * valY + 0.7 * cg.i1Top * valY)) && dt.endPos.y < (i1Pos.y + 2 * valY))) {
				// nextPos is the row-0 slot itself, without the normal-move step. The loop still
				// lifts each card 0.01 per remaining card, so the dragged card lands 0.01 above
				// that slot and temp stays null.
				nextPos = cg.i1Details[0];
				nextColumn = 1;
				next = true;
			}
			// Column 2 for kings, tested only if column 1 did not qualify. The source column is
			// excluded even when it would become empty.
			if(!next && prevColumn != 2 && cg.i2Top == 0 && (dt.endPos.x > (i2Pos.x - 2.5 * valX) &&  dt.endPos.x < (i2Pos.x + 2.5 * valX) && dt.endPos.y > (i2Pos.y - (2 * valY + 0.7 * cg.i2Top * valY)) && dt.endPos.y < (i2Pos.y + 2 * valY))) {
				nextPos = cg.i2Details[0];
				nextColumn = 2;
				next = true;
			}
			if(!next && prevColumn != 3 && cg.i3Top == 0 && (dt.endPos.x > (i3Pos.x - 2.5 * valX) &&  dt.endPos.x < (i3Pos.x + 2.5 * valX) && dt.endPos.y > (i3Pos.y - (2 * valY + 0.7 * cg.i3Top * valY)) && dt.endPos.y < (i3Pos.y + 2 * valY))) {
				nextPos = cg.i3Details[0];
				nextColumn = 3;
				next = true;
			}
			if(!next && prevColumn != 4 && cg.i4Top == 0 && (dt.endPos.x > (i4Pos.x - 2.5 * valX) &&  dt.endPos.x < (i4Pos.x + 2.5 * valX) && dt.endPos.y > (i4Pos.y - (2 * valY + 0.7 * cg.i4Top * valY)) && dt.endPos.y < (i4Pos.y + 2 * valY))) {
				nextPos = cg.i4Details[0];
				nextColumn = 4;
				next = true;
			}
			if(!next && prevColumn != 5 && cg.i5Top == 0 && (dt.endPos.x > (i5Pos.x - 2.5 * valX) &&  dt.endPos.x < (i5Pos.x + 2.5 * valX) && dt.endPos.y > (i5Pos.y - (2 * valY + 0.7 * cg.i5Top * valY)) && dt.endPos.y < (i5Pos.y + 2 * valY))) {
				nextPos = cg.i5Details[0];
				nextColumn = 5;
				next = true;
			}
			if(!next && prevColumn != 6 && cg.i6Top == 0 && (dt.endPos.x > (i6Pos.x - 2.5 * valX) &&  dt.endPos.x < (i6Pos.x + 2.5 * valX) && dt.endPos.y > (i6Pos.y - (2 * valY + 0.7 * cg.i6Top * valY)) && dt.endPos.y < (i6Pos.y + 2 * valY))) {
				nextPos = cg.i6Details[0];
				nextColumn = 6;
				next = true;
			}
			// Column 7 for kings. With no empty column under the drop point, next stays false and
			// nothing is committed.
			if(!next && prevColumn != 7 && cg.i7Top == 0 && (dt.endPos.x > (i7Pos.x - 2.5 * valX) &&  dt.endPos.x < (i7Pos.x + 2.5 * valX) && dt.endPos.y > (i7Pos.y - (2 * valY + 0.7 * cg.i7Top * valY)) && dt.endPos.y < (i7Pos.y + 2 * valY))) {
				nextPos = cg.i7Details[0];
				nextColumn = 7;
				next = true;
			}
		}


		// Commits only with a target found and both columns set and different. The target tests
		// already exclude prevColumn, so this chiefly guards the zero defaults.
		if(next &&	prevColumn != 0 && nextColumn != 0 && prevColumn != nextColumn) {
			// Each move of any kind takes one whichMove slot, indexed by noOfMoves and advanced at
			// once. The per-run table mDetails and the per-card table mMove advance separately
			// below.
			uM.whichMove[uM.noOfMoves] = 2;			//2 for multiple card drag
			uM.noOfMoves++;
			
			//enable DrawTwo cards
			gos = GameObject.FindGameObjectsWithTag ("IntTop");
			for(int i = 0; i < gos.Length; i++) {
				gos[i].collider.enabled = true;
			}
			//enable faceUp cards
			gos = GameObject.FindGameObjectsWithTag ("FaceUp");
			for(int i = 0; i < gos.Length; i++) {
				gos[i].collider.enabled = true;
			}
			
			// flagPos starts as nextPos and keeps its x for every moved card; only y and z are
			// rewritten on each pass.
			Vector3 flagPos = nextPos;
			
			// Records the landing card for undo before the move blocks change its tag, so nTag
			// keeps its tag from before this move.
			if(temp != null) {
				if(king == false) {
					uM.mDetails[uM.noOfMulCardMoves].nCard = temp;		//just gives the z-axis value(req)
					uM.mDetails[uM.noOfMulCardMoves].nTag = temp.tag;

				}
				else {
					uM.mDetails[uM.noOfMulCardMoves].nCard = null;
				}
			}

			// Dispatches on the source column, then on the target. Each of the 42 ordered pairs
			// has its own copy of the same loop, differing only in the Top counters and Details
			// arrays it uses and in the order of a few independent statements.
			if(prevColumn == 1) {
				// Column 1 to column 2. Cards leave from the top of column 1, so i1Top falls by
				// noc while i2Top rises by the same amount.
				if(nextColumn == 2) {

					// First mMove slot of this run. With endIndex below, it brackets the per-card
					// records that undo replays for this mDetails entry.
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					// i counts passes from 1. Together with the rising i2Top and falling noc, it
					// moves the destination index down by one each pass.
					int i = 1;
					if(temp != null) {
						// The landing card is no longer its column's top, so it becomes FaceUp;
						// its old tag is already saved as nTag.
						temp.tag = "FaceUp";
					}
					// Runs exactly noc times, moving the run's top card first and the dragged card
					// last.
					while(noc > 0) {
						
						// Stacking offsets: with nextPos at y 1.00, z 5.00 and noc 3, the first
						// pass places the top card at y 1.03, z 4.66. Later passes use y 1.02, z
						// 4.83, then y 1.01, z 5.00 for the dragged card.
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						// Rewritten on every pass, so after the loop endIndex is the mMove slot of
						// the last card moved, startIndex + noc - 1.
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;

						// Aims at column 1's current top slot. Because i1Top falls by one each
						// pass, successive passes reach successively lower cards of the run.
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							// Snapshot of the card before it moves, covering column, row, tag and
							// world position, which undo needs to put it back.
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							// The card moves at once, so it has left column 1's top slot before
							// the next pass casts its ray there.
							hit.collider.gameObject.transform.position = flagPos;
							// The destination index equals the starting i2Top plus the run length
							// minus the pass number. With i2Top 4 and noc 3 the passes write slots
							// 6, 5 and 4, so the run keeps its order with the dragged card lowest.
							cg.i2Details[cg.i2Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							// currentRow matches the i2Details slot just written, keeping
							// CardProperty and CardGen in step.
							cpr.currentRow = cg.i2Top + noc - i;
							// After-state for undo. cTag is read after the move; the loop itself
							// does not change any moved card's tag.
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							// On a miss this mMove slot gets no card data, yet the counters below
							// still advance, so the Top counts change by noc either way.
							print ("No Ray");
						}
						// These five updates run on every pass whether or not the ray hit: target
						// count up, undo card index up, source count down, remaining run down, and
						// pass number up.
						cg.i2Top++;
						uM.noOfCards++;
						cg.i1Top--;
						noc--;
						i++;
					}
				}
				// Column 1 to column 3. This is the column-2 case with slots and counts going to
				// i3Details and i3Top.
				if(nextColumn == 3) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;

						Vector3 v = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// King example: with i3Top 0 and noc 2, slots 1 and then 0 are
							// written, and slot 0 is overwritten with the lifted position.
							cg.i3Details[cg.i3Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i3Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						uM.noOfCards++;
						cg.i3Top++;
						cg.i1Top--;
						noc--;
						i++;
					}
				}
				// Column 1 to column 4. Here i4Top rises before i1Top falls and uM.noOfCards
				// advances; the order has no effect because none is read again in the pass.
				if(nextColumn == 4) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;

						Vector3 v = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// A king run of four cards from column 1 into an empty column 4 fills
							// i4Details 3, 2, 1 and 0, in that order.
							cg.i4Details[cg.i4Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i4Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i4Top++;
						cg.i1Top--;
						uM.noOfCards++;
						noc--;
						i++;
					}
				}
				// Column 1 to column 5, same loop with i5Details and i5Top as the destination.
				if(nextColumn == 5) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;

						// Each pass re-reads i1Top, so the ray follows the shrinking source: with
						// i1Top 7 and noc 2 it aims at slot 6, then slot 5.
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							cg.i5Details[cg.i5Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i5Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i5Top++;
						uM.noOfCards++;
						cg.i1Top--;
						noc--;
						i++;
					}
				}
				// Column 1 to column 6. startIndex is taken from uM.noOfCards before any card is
				// recorded.
				if(nextColumn == 6) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;

						Vector3 v = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i6Top 5 and noc 1 only one pass runs, writing slot 5 with
							// flagPos at nextPos.y + 0.01 and nextPos.z.
							cg.i6Details[cg.i6Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i6Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i6Top++;
						uM.noOfCards++;
						cg.i1Top--;
						noc--;
						i++;
					}
				}
				// Column 1 to column 7, the last target for a column-1 source.
				if(nextColumn == 7) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;

						Vector3 v = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							cg.i7Details[cg.i7Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i7Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i7Top++;
						// After the loop i1Top equals the dragged card's old row, so the slot at
						// lastPos, row currentRow - 1, holds the new top of column 1.
						cg.i1Top--;
						uM.noOfCards++;
						noc--;
						i++;
					}
				}
			}
			
			
			
			// Source column 2. Every block below takes cards from i2Details[i2Top - 1] and lowers
			// i2Top once per pass.
			if(prevColumn == 2) {
				// Column 2 to column 1.
				if(nextColumn == 1) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;

						Vector3 v = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Into column 1: with i1Top 2 and noc 4 the passes write rows 5, 4, 3
							// and 2.
							cg.i1Details[cg.i1Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i1Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i1Top++;
						uM.noOfCards++;
						cg.i2Top--;
						noc--;
						i++;
					}
				}
				
				// Column 2 to column 3, same loop with i3 arrays as the destination.
				if(nextColumn == 3) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}

					while(noc > 0) {
						
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;

						Vector3 v = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Row and slot index agree here too: with i3Top 3 and noc 2, the top
							// card goes to row 4 and the dragged card to row 3.
							cg.i3Details[cg.i3Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i3Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						uM.noOfCards++;
						cg.i3Top++;
						cg.i2Top--;
						noc--;
						i++;
					}
				}
				
				
				// Column 2 to column 4.
				if(nextColumn == 4) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;

						Vector3 v = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// The card is placed in i4Details at the same index stored as its
							// currentRow on the next line.
							cg.i4Details[cg.i4Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i4Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i4Top++;
						uM.noOfCards++;
						cg.i2Top--;
						noc--;
						i++;
					}
				}
				
				
				// Column 2 to column 5. Here endIndex is set between the y and z updates; the
				// statements are independent, so the records match the other blocks.
				if(nextColumn == 5) {
					
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						
						flagPos.y = nextPos.y + noc * 0.01f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							cg.i5Details[cg.i5Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i5Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i5Top++;
						uM.noOfCards++;
						cg.i2Top--;
						noc--;
						i++;
					}
				}
				
				// Column 2 to column 6. endIndex is written first in each pass, still before
				// uM.noOfCards advances.
				if(nextColumn == 6) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Slot written in column 6. With i6Top 1 and noc 3 the passes fill 3,
							// 2 and 1, leaving slot 0 to the card already there.
							cg.i6Details[cg.i6Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i6Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i6Top++;
						uM.noOfCards++;
						cg.i2Top--;
						noc--;
						i++;
					}
				}
				
				// Column 2 to column 7, the last target for a column-2 source.
				if(nextColumn == 7) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					
					while(noc > 0) {
						flagPos.y = nextPos.y + noc * 0.01f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							cg.i7Details[cg.i7Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i7Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i7Top++;
						uM.noOfCards++;
						// After the loop i2Top has fallen back to the dragged card's old row.
						cg.i2Top--;
						noc--;
						i++;
					}
				}
				
			}
			
			
			// Source column 3. Rays aim at i3Details[i3Top - 1], and i3Top falls once per pass.
			if(prevColumn == 3) {
				// Column 3 to column 1.
				if(nextColumn == 1) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}

					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i1Top 0, as in a king move, and noc 3, rows 2, 1 and 0 are
							// filled and i1Top ends at 3.
							cg.i1Details[cg.i1Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i1Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i1Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						i++;
					}
				}
				
				// Column 3 to column 2.
				if(nextColumn == 2) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Destination slot in column 2, computed from the rising i2Top and the
							// falling noc.
							cg.i2Details[cg.i2Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i2Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i2Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						i++;
					}
				}
				
				// Column 3 to column 4.
				if(nextColumn == 4) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Writes i4Details before currentRow is set, from the same expression,
							// so both describe the same slot.
							cg.i4Details[cg.i4Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i4Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i4Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						i++;
					}
				}
				
				// Column 3 to column 5. i is declared before startIndex here; both are set before
				// the loop, so their order does not matter.
				if(nextColumn == 5) {
					int i = 1;
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					if(temp != null) {
						temp.tag = "FaceUp";
					}

					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i5Top 6 and noc 2, slots 7 and 6 are filled and i5Top ends at
							// 8.
							cg.i5Details[cg.i5Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i5Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i5Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						i++;
					}
				}
				
				// Column 3 to column 6.
				if(nextColumn == 6) {
					int i = 1;
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					if(temp != null) {
						temp.tag = "FaceUp";
					}

					while(noc > 0) {
						flagPos.y = nextPos.y + noc * 0.01f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// The stored position for column 6 is flagPos, so later drops and
							// raycasts on this column use the moved card's new place.
							cg.i6Details[cg.i6Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i6Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i6Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						i++;
					}
				}
				
				// Column 3 to column 7, the last target for a column-3 source.
				if(nextColumn == 7) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							cg.i7Details[cg.i7Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i7Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i7Top++;
						uM.noOfCards++;
						// i3Top falls here on every pass, so the next ray in this loop aims one
						// slot lower in column 3.
						cg.i3Top--;
						noc--;
						i++;
					}
				}
				
			}
			
			
			// Source column 4. Rays aim at i4Details[i4Top - 1], and i4Top falls once per pass.
			if(prevColumn == 4) {
				// Column 4 to column 1.
				if(nextColumn == 1) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i1Top 3 and noc 2, slots 4 and 3 in column 1 are written.
							cg.i1Details[cg.i1Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i1Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i1Top++;
						uM.noOfCards++;
						cg.i4Top--;
						noc--;
						i++;
					}
				}
				
				// Column 4 to column 2.
				if(nextColumn == 2) {
					int i = 1;
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Destination slot in column 2. As in every block, the top card of the
							// run goes to the highest slot.
							cg.i2Details[cg.i2Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i2Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i2Top++;
						uM.noOfCards++;
						cg.i4Top--;
						noc--;
						i++;
					}
				}
				
				// Column 4 to column 3.
				if(nextColumn == 3) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						flagPos.y = nextPos.y + noc * 0.01f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i3Top 2 and noc 5, slots 6 down to 2 are filled one per pass.
							cg.i3Details[cg.i3Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i3Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i3Top++;
						uM.noOfCards++;
						cg.i4Top--;
						noc--;
						i++;
					}
				}
				
				// Column 4 to column 5.
				if(nextColumn == 5) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Column 5 slot written from the same index that becomes the card's
							// currentRow.
							cg.i5Details[cg.i5Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i5Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i5Top++;
						uM.noOfCards++;
						cg.i4Top--;
						noc--;
						i++;
					}
				}
				
				// Column 4 to column 6. uM.noOfCards is advanced before i6Top here, with the same
				// result as other orders.
				if(nextColumn == 6) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Into column 6: with i6Top 4 and noc 1, only slot 4 is written.
							cg.i6Details[cg.i6Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i6Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						uM.noOfCards++;
						cg.i6Top++;
						cg.i4Top--;
						noc--;
						i++;
					}
				}
				
				// Column 4 to column 7, the last target for a column-4 source.
				if(nextColumn == 7) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i7Top 0 and noc 2, slots 1 and 0 in column 7 are written.
							cg.i7Details[cg.i7Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i7Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						uM.noOfCards++;
						cg.i7Top++;
						cg.i4Top--;
						noc--;
						i++;
					}
				}
				
			}
			
			
			// Source column 5. Rays aim at i5Details[i5Top - 1], and i5Top falls once per pass.
			if(prevColumn == 5) {
				// Column 5 to column 1.
				if(nextColumn == 1) {
					int i = 1;
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					if(temp != null) {
						temp.tag = "FaceUp";
					}

					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Destination slot in column 1, highest first.
							cg.i1Details[cg.i1Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i1Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i1Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						i++;
					}
				}
				
				// Column 5 to column 2. endIndex is set after the z update in this copy.
				if(nextColumn == 2) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i2Top 5 and noc 3, slots 7, 6 and 5 are filled.
							cg.i2Details[cg.i2Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i2Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i2Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						i++;
					}
				}
				
				// Column 5 to column 3.
				if(nextColumn == 3) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Column 3 slot, matching the row written into the card's
							// CardProperty.
							cg.i3Details[cg.i3Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i3Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						uM.noOfCards++;
						cg.i3Top++;
						cg.i5Top--;
						noc--;
						i++;
					}
				}
				
				// Column 5 to column 4.
				if(nextColumn == 4) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i4Top 2 and noc 2, slots 3 and 2 in column 4 are written.
							cg.i4Details[cg.i4Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i4Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i4Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						i++;
					}
				}
				
				// Column 5 to column 6.
				if(nextColumn == 6) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Column 6 slot: top card of the run first, dragged card last.
							cg.i6Details[cg.i6Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i6Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i6Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						i++;
					}
				}
				
				// Column 5 to column 7, the last target for a column-5 source.
				if(nextColumn == 7) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							cg.i7Details[cg.i7Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i7Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i7Top++;
						// noc is decremented before uM.noOfCards here. The loop test reads only
						// noc, after all five updates have run.
						cg.i5Top--;
						noc--;
						uM.noOfCards++;
						i++;
					}
				}
				
			}
			
			
			// Source column 6. Rays aim at i6Details[i6Top - 1], and i6Top falls once per pass.
			if(prevColumn == 6) {
				// Column 6 to column 1.
				if(nextColumn == 1) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i1Top 6 and noc 2, slots 7 and 6 in column 1 are written.
							cg.i1Details[cg.i1Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i1Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i1Top++;
						uM.noOfCards++;
						cg.i6Top--;
						noc--;
						i++;
					}
				}
				
				// Column 6 to column 2. i is set before startIndex in this copy; both are ready
				// before the loop.
				if(nextColumn == 2) {
					int i = 1;
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						flagPos.y = nextPos.y + noc * 0.01f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Column 2 slot, computed as in the other blocks.
							cg.i2Details[cg.i2Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i2Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i2Top++;
						uM.noOfCards++;
						cg.i6Top--;
						noc--;
						i++;
					}
				}
				
				// Column 6 to column 3.
				if(nextColumn == 3) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i3Top 0 and noc 4, as after a king drop, slots 3 down to 0 are
							// filled.
							cg.i3Details[cg.i3Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i3Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i3Top++;
						uM.noOfCards++;
						cg.i6Top--;
						noc--;
						i++;
					}
				}
				
				// Column 6 to column 4.
				if(nextColumn == 4) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Column 4 slot, matching the card's new currentRow.
							cg.i4Details[cg.i4Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i4Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i4Top++;
						cg.i6Top--;
						uM.noOfCards++;
						noc--;
						i++;
					}
				}
				
				// Column 6 to column 5.
				if(nextColumn == 5) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i5Top 7 and noc 1, only slot 7 in column 5 is written.
							cg.i5Details[cg.i5Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i5Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						uM.noOfCards++;
						cg.i5Top++;
						cg.i6Top--;
						noc--;
						i++;
					}
				}
				
				// Column 6 to column 7, the last target for a column-6 source.
				if(nextColumn == 7) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Column 7 slot; i7Top rises and i6Top falls after it on every pass.
							cg.i7Details[cg.i7Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i7Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						uM.noOfCards++;
						cg.i7Top++;
						cg.i6Top--;
						noc--;
						i++;
					}
				}
				
			}
			
			
			// Source column 7. Rays aim at i7Details[i7Top - 1], and i7Top falls once per pass.
			if(prevColumn == 7) {
				// Column 7 to column 1.
				if(nextColumn == 1) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i1Top 1 and noc 3, slots 3, 2 and 1 in column 1 are written.
							cg.i1Details[cg.i1Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i1Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i1Top++;
						uM.noOfCards++;
						cg.i7Top--;
						noc--;
						i++;
					}
				}
				
				// Column 7 to column 2.
				if(nextColumn == 2) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;

						Vector3 v = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Column 2 slot, highest first.
							cg.i2Details[cg.i2Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i2Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i2Top++;
						uM.noOfCards++;
						cg.i7Top--;
						noc--;
						i++;
					}
				}
				
				// Column 7 to column 3.
				if(nextColumn == 3) {
					
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;

						Vector3 v = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i3Top 4 and noc 2, slots 5 and 4 in column 3 are written.
							cg.i3Details[cg.i3Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i3Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i3Top++;
						uM.noOfCards++;
						cg.i7Top--;
						noc--;
						i++;
					}
				}
				
				// Column 7 to column 4.
				if(nextColumn == 4) {
					int i = 1;
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;

						Vector3 v = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Column 4 slot, matching the row recorded in the card's CardProperty.
							cg.i4Details[cg.i4Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i4Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i4Top++;
						cg.i7Top--;
						uM.noOfCards++;
						noc--;
						i++;
					}
				}
				
				
				// Column 7 to column 5.
				if(nextColumn == 5) {
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// With i5Top 2 and noc 3, slots 4, 3 and 2 in column 5 are written.
							cg.i5Details[cg.i5Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i5Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						cg.i5Top++;
						uM.noOfCards++;
						cg.i7Top--;
						noc--;
						i++;
					}
				}
				
				// Column 7 to column 6, the last of the 42 pair blocks.
				if(nextColumn == 6) {
					
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					int i = 1;
					if(temp != null) {
						temp.tag = "FaceUp";
					}
					while(noc > 0) {
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						flagPos.y = nextPos.y + noc * 0.01f;
						flagPos.z = nextPos.z - (noc-1) * 0.17f;
						Vector3 v = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(v); 
						RaycastHit hit;
						if(Physics.Raycast(ray, out hit)) {
							CardProperty cpr = hit.collider.gameObject.GetComponent<CardProperty>();
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							hit.collider.gameObject.transform.position = flagPos;
							// Column 6 slot; after this pass i6Top rises and i7Top falls.
							cg.i6Details[cg.i6Top + noc - i] = flagPos;
							cpr.currentColumn = nextColumn;
							cpr.currentRow = cg.i6Top + noc - i;
							uM.mMove[uM.noOfCards].cCol = cpr.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpr.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							cpr.currentPosition = flagPos;
						}
						else {
							print ("No Ray");
						}
						uM.noOfCards++;
						cg.i6Top++;
						cg.i7Top--;
						noc--;
						i++;
					}
				}
				
			}

			// Raycast ignores disabled colliders. Switching on every Positioned and FaceUp card
			// before the lastPos ray lets it reach the exposed card under either tag.
			gos = GameObject.FindGameObjectsWithTag ("Positioned");
			for(int i = 0; i < gos.Length; i++) {
				gos[i].collider.enabled = true;
			}
			gos = GameObject.FindGameObjectsWithTag ("FaceUp");
			for(int i = 0; i < gos.Length; i++) {
				gos[i].collider.enabled = true;
			}
			
			// The landing card is tagged FaceUp again, as the move blocks already did, and its
			// currentTag is brought in line with that tag.
			if(temp != null) {
				temp.tag = "FaceUp";
				CardProperty cpr6 = temp.GetComponent<CardProperty>();
				cpr6.currentTag = temp.tag;
			}
			
			// Ray through the screen projection of the slot just under the run's old bottom. It is
			// built even when noRay is set, but only cast when it is not.
			Vector3 v1 = Camera.main.WorldToScreenPoint(lastPos);
			Ray ray1 = Camera.main.ScreenPointToRay(v1);
			
			if(!noRay) {
				RaycastHit hit;
				if(Physics.Raycast(ray1, out hit)) {
					// pCard and pTag record the exposed card and its tag before it is turned or
					// retagged, so undo can restore both. With noRay they are not written for this
					// entry.
					uM.mDetails[uM.noOfMulCardMoves].pCard = hit.collider.gameObject;
					uM.mDetails[uM.noOfMulCardMoves].pTag = hit.collider.gameObject.tag;
					CardProperty cp1 = hit.collider.gameObject.GetComponent<CardProperty>();
					// A card still tagged Positioned is turned over: the CardFlip object's
					// AudioSource plays, the card rotates 180 degrees about z, becomes visible and
					// adds 5 to the score. GameObject.Find must locate an object named CardFlip
					// that has an AudioSource.
					if(hit.collider.gameObject.tag == "Positioned") {
						GameObject.Find ("CardFlip").audio.Play ();
						hit.collider.gameObject.transform.Rotate(0, 0, 180);
						cp1.visible = true;
						dt.score = dt.score + 5;
					}
					// Whatever its previous tag, the exposed card becomes IntTop, one of the tags
					// whose colliders are switched on at the start of the commit path.
					hit.collider.gameObject.tag = "IntTop";
					cp1.currentTag = hit.collider.tag;
					
				}
				else {
					print ("No ray");
				}
			}
			
			// success is the only sign here of a completed move, since both returns give true.
			dt.success = true;
			// Advanced only after every mDetails field for this move (startIndex, endIndex, nCard,
			// nTag, pCard, pTag) has been written at the old index.
			uM.noOfMulCardMoves++;

			
			// Times are stamped only while DrawTwo's flags ask for them. lastMoveTime rounds the
			// clock down, and the first-move time, rounded up, is checked only inside this branch.
			// At Time.time 12.4 they become 12 and 13.
			if(dt.lastMoveFlag) {
				dt.lastMoveTime = Mathf.Floor (Time.time);
				dt.lastMoveFlag = false;
				
				if(dt.firstMoveFlag) {
					dt.firstMoveTime = Mathf.Ceil (Time.time);
					dt.firstMoveFlag = false;
				}
			}
			
						
			// Scratch fields go back to their defaults for the next call; noc is already zero
			// because the move loop counted it down.
			prevColumn = 0;
			nextColumn = 0;
			lastPos = zero;
			nextPos = zero;
			next = false;
			noRay = false;
			
			temp = null;
			return true;
		}
	
		// Reached when no column accepted the drop. No card, count or undo record was changed, and
		// the scratch fields keep this call's values until the next call resets them.
		return true;
	}
}
