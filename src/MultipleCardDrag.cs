/*
 * Moves a run of cards from one of seven columns to another when a drag ends, and logs the move so
 * it can be undone. MultipleDrag reads the column anchors, slot arrays and top counts from the
 * CardGen on obj1, the dragged card from GameHandler.curCard and the release point from
 * GameHandler.endPos. It then picks the first other column whose screen region holds the release
 * point and that accepts the run. Next it lifts cards one at a time off the source column by ray
 * cast, places them, and updates both columns' slot arrays and top counts. Before-and-after
 * details go into the UndoMove and UndoDrawOne logs, and the RedoMove history is cleared.
 */
using UnityEngine;

/// <summary>
/// Expects GameHandler, UndoMove, RedoMove and UndoDrawOne on the same GameObject, because all four
/// are fetched with GetComponent on this object rather than from obj1.
/// </summary>
public class MultipleCardDrag : MonoBehaviour
{
	/// <summary>
	/// Holder of the CardGen component; its seven anchors i1..i7, the matching slot-position arrays
	/// and top counts describe every column this script reads and rewrites.
	/// </summary>
	public GameObject obj1;
	/// <summary>
	/// Re-fetched from obj1 at the start of every MultipleDrag call, so it never carries state
	/// between calls.
	/// </summary>
	private CardGen cg;
	/// <summary>
	/// GameHandler on this object; supplies the dragged card (curCard), the release point (endPos),
	/// score fields, move timers and the success flag.
	/// </summary>
	private GameHandler gh;
	/// <summary>
	/// CardProperty of the dragged card; its currentColumn and currentRow decide which cards move,
	/// and its no and toc decide whether a target accepts them.
	/// </summary>
	private CardProperty cp;
	/// <summary>
	/// Top card of the target column found by ray cast. It is null for an empty target, it is
	/// cleared at the start of the king branch, and it is cleared again after a finished move.
	/// </summary>
	private GameObject temp;
	/// <summary>
	/// Scratch array reused for each FindGameObjectsWithTag result; it keeps no meaning between
	/// those calls.
	/// </summary>
	private GameObject[] gos;
	/// <summary>
	/// noc is the number of cards in the dragged run and is counted down to zero while they move.
	/// prevColumn and nextColumn are column numbers 1..7, and 0 means not chosen.
	/// </summary>
	private int noc, prevColumn, nextColumn;
	/// <summary>
	/// lastPos is the stored slot position of the card directly beneath the run in the source
	/// column, used after the move to find and expose that card. nextPos is the base position the
	/// moved run is stacked from.
	/// </summary>
	private Vector3 lastPos, nextPos;
	/// <summary>
	/// Screen-space positions of the seven column anchors. They are recomputed on every call, so
	/// camera or resolution changes since the last drop are picked up.
	/// </summary>
	private Vector3 i1Pos, i2Pos, i3Pos, i4Pos, i5Pos, i6Pos, i7Pos;
	/// <summary>
	/// Screen-proportional units for drop regions, set once in Start; a later change of screen size
	/// is not reflected.
	/// </summary>
	private float valX, valY;
	/// <summary>
	/// next turns true once a target column is accepted and stops every later column test. noRay is
	/// set when no card lies beneath the run, so the final ray cast is skipped.
	/// </summary>
	private bool next, noRay;
	/// <summary>
	/// All-zero vector used to reset lastPos and nextPos at the start and end of a call.
	/// </summary>
	private Vector3 zero;
	/// <summary>
	/// Per-move undo log; its moveDetails, mulMoveDet and mMove arrays are indexed by its own
	/// running counters.
	/// </summary>
	private UndoMove uMove;
	/// <summary>
	/// Redo state; any successful drag here empties it, because a new move invalidates the redo
	/// history.
	/// </summary>
	private RedoMove rMove;
	/// <summary>
	/// A second undo log filled in parallel with uMove. Its card index is advanced together with
	/// uMove's counter, and its own move and run counters are kept alongside.
	/// </summary>
	private UndoDrawOne uM;
	/// <summary>
	/// Row of the dragged card captured at the start of the call, before the move changes it.
	/// </summary>
	private int previousRowValue;	
	
	// Use this for initialization
	void Start ()
	{
		// Drop-region width unit: 4.6% of screen width. At 1280 px wide this is 58.88 px, so a
		// column accepts releases 147.2 px either side of its anchor.
		valX = 0.046f*Screen.width;
		// Drop-region height unit: 8.3% of screen height. At 720 px high this is 59.76 px.
		valY = 0.083f*Screen.height;
		// Explicitly zeroed; the value is copied into lastPos and nextPos as a "nothing chosen"
		// position.
		zero.x = 0;
		zero.y = 0;
		zero.z = 0;
		// The three log components are fetched only here, so Start must have run before the first
		// call to MultipleDrag, or the log writes fail on null references.
		uMove = GetComponent<UndoMove>();
		rMove = GetComponent<RedoMove>();
		uM = GetComponent<UndoDrawOne>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Performs one drop of a multi-card run. When king is false, only non-empty columns whose top
	/// card is one higher in no and of the opposite toc group are candidates. When king is true,
	/// only empty columns are candidates. It returns true on every path; a completed move is
	/// signalled by setting gh.success instead.
	/// </summary>
	public bool MultipleDrag(bool king)
	{			
		// Fetched per call, so the column counters read below are the live values at drop time.
		cg = obj1.GetComponent<CardGen>();
		// Anchors are converted to screen pixels because they are compared directly with
		// gh.endPos, so endPos has to be in the same screen space.
		i1Pos = Camera.main.WorldToScreenPoint(cg.i1.transform.position);
		i2Pos = Camera.main.WorldToScreenPoint(cg.i2.transform.position);
		i3Pos = Camera.main.WorldToScreenPoint(cg.i3.transform.position);
		i4Pos = Camera.main.WorldToScreenPoint(cg.i4.transform.position);
		i5Pos = Camera.main.WorldToScreenPoint(cg.i5.transform.position);
		i6Pos = Camera.main.WorldToScreenPoint(cg.i6.transform.position);
		i7Pos = Camera.main.WorldToScreenPoint(cg.i7.transform.position);
		// GameHandler and the dragged card's properties are looked up on each call; curCard has to
		// be set before this method runs.
		gh = gameObject.GetComponent<GameHandler>();
		cp = gh.curCard.GetComponent<CardProperty>();
		
		// Every piece of per-call state is reset first, so values left over from an earlier drop
		// never leak into this one.
		prevColumn = 0;
		nextColumn = 0;
		next = false;
		noRay = false;
		temp = null;
		lastPos = zero;
		nextPos = zero;
		
		// The source column and the dragged card's row come from the card itself, not from the
		// release position.
		prevColumn = cp.currentColumn;
		previousRowValue = cp.currentRow;
		// noc is the top count minus the dragged card's row: the number of cards from the dragged
		// card to the top. Example: i1Top 6 (slots 0..5) with the card at row 3 gives noc 3,
		// covering slots 3, 4 and 5.
		if(prevColumn == 1)
		{
			noc = cg.i1Top - cp.currentRow;
			// top - noc - 1 is the row just below the dragged card. A negative value means the
			// card sits at row 0, so nothing lies beneath it.
			if(cg.i1Top - noc - 1 >= 0)
			{
				// With i1Top 6 and noc 3 this reads i1Details[2], the slot whose card will be
				// exposed after the move.
				lastPos = cg.i1Details[cg.i1Top-noc-1];
			}
			else
			{
				// Dragging from row 0 empties the column, so no card needs revealing afterwards.
				noRay = true;
			}
		}
		// Same calculation for column 2. With i2Top 2 and the card at row 1, noc is 1 and lastPos
		// is i2Details[0].
		if(prevColumn == 2)
		{
			// A card at the top row gives noc 1, so a drag of only the top card still passes
			// through this method.
			noc = cg.i2Top - cp.currentRow;
			if(cg.i2Top - noc - 1 >= 0)
			{
				lastPos = cg.i2Details[cg.i2Top-noc-1];
			}
			else
			{
				noRay = true;
			}
		}
		// Column 3 case. With i3Top 4 and the card at row 0, noc 4 and the index is -1, so noRay
		// is set.
		if(prevColumn == 3)
		{
			noc = cg.i3Top - cp.currentRow;
			if(cg.i3Top - noc - 1 >= 0)
			{
				lastPos = cg.i3Details[cg.i3Top-noc-1];
			}
			else
			{
				noRay = true;
			}
		}
		// Column 4 case; the guard prevents reading i4Details at a negative index.
		if(prevColumn == 4)
		{
			noc = cg.i4Top - cp.currentRow;	
			if(cg.i4Top - noc - 1 >= 0)
			{
				lastPos = cg.i4Details[cg.i4Top-noc-1];
			}
			else
			{
				noRay = true;
			}
		}
		// Column 5 case. With i5Top 7 and row 5 the run is 2 cards and lastPos comes from slot 4.
		if(prevColumn == 5)
		{
			noc = cg.i5Top - cp.currentRow;
			if(cg.i5Top - noc - 1 >= 0)
			{
				lastPos = cg.i5Details[cg.i5Top-noc-1];
			}
			else
			{
				noRay = true;
			}
		}
		// Column 6 case, with the same rule: the run always extends from the dragged card to the
		// column top.
		if(prevColumn == 6)
		{
			noc = cg.i6Top - cp.currentRow;
			if(cg.i6Top - noc - 1 >= 0)
			{
				lastPos = cg.i6Details[cg.i6Top-noc-1];
			}
			else
			{
				noRay = true;
			}
		}
		// Column 7 case. Since each if tests a different prevColumn, at most one block here sets
		// noc; for any other value noc keeps its previous contents.
		if(prevColumn == 7)
		{
			noc = cg.i7Top - cp.currentRow;
			if(cg.i7Top - noc - 1 >= 0)
			{
				lastPos = cg.i7Details[cg.i7Top-noc-1];
			}
			else
			{
				noRay = true;
			}
		}
		
		// Non-king drop: columns 1 to 7 are tested in order, the source column is skipped, and the
		// first one that accepts sets next and ends the search.
		if(!king)
		{
			// Drop test for column 1. endPos must lie within 2.5*valX either side of the anchor,
			// no more than 2*valY above it, and less than 2*valY plus 0.7*valY per card below it,
			// so taller columns get taller targets. At 1280x720 with i1Top 4 that is ±147.2 px
			// across, 119.52 px above and 286.85 px below.
			if(!next && (prevColumn != 1) && gh.endPos.x > (i1Pos.x-2.5*valX) && gh.endPos.x < (i1Pos.x+2.5*valX) && (gh.endPos.y > (i1Pos.y-(2*valY + 0.7*cg.i1Top*valY))) && (gh.endPos.y < (i1Pos.y+2*valY)))
			{
				// An empty column cannot take a non-king run, so it only reaches the "Empty"
				// print.
				if(cg.i1Top > 0)
				{
					
					// The ray is aimed through the stored position of the column's top slot (index
					// i1Top-1) to find the card currently lying there.
					Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);	
					Ray ray = Camera.main.ScreenPointToRay(shootPos);
					RaycastHit hit;
					if(Physics.Raycast(ray,out hit,Mathf.Infinity))
					{								
						// temp is assigned before the rule check, so a rejected column can leave
						// it set; it is only acted on once next is true.
						temp = hit.collider.gameObject;
						CardProperty cp2 = temp.GetComponent<CardProperty>();
						// t1 requires the dragged card's no to be exactly one less than the
						// target's. For example, 6 is accepted on 7, while 6 on 8 or on 6 is
						// rejected.
						bool t1 = (cp.no == (cp2.no-1));
						// t2 and t3 accept only mixed groups: one card from 's'/'c' and the other
						// from 'd'/'h'. Two cards from the same group fail t4.
						bool t2 = (cp.toc == 's' || cp.toc == 'c') && (cp2.toc == 'd' || cp2.toc == 'h');
						bool t3 = (cp.toc == 'd' || cp.toc == 'h') && (cp2.toc == 's' || cp2.toc == 'c');
						bool t4 = ((t2||t3));
						if(t1 && t4)
						{
							// The run is based on the target's own slot, lifted 0.01 in y and
							// moved 0.17 back in z, so the dragged card sits one step past the
							// card it covers.
							nextPos = cg.i1Details[cg.i1Top -1];
							nextPos.y = nextPos.y+0.01f;
							nextPos.z = nextPos.z-0.17f;
							// Recording the column number selects one of the 42 move blocks
							// further down.
							nextColumn = 1;
							next = true;					

						}
					}
					else
					{
						// A miss leaves next false, so the search falls through to the next
						// column.
						print("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
			// Column 2 test, with the same region formula; it only runs if column 1 did not
			// already accept and the run did not come from column 2.
			if(!next && (prevColumn != 2) && gh.endPos.x > (i2Pos.x-2.5*valX) && gh.endPos.x < (i2Pos.x+2.5*valX) && (gh.endPos.y > (i2Pos.y-(2*valY + 0.7*cg.i2Top*valY))) && (gh.endPos.y < (i2Pos.y+2*valY)))
			{
				// i2Top 0 means column 2 is empty, and only a king drop may use it.
				if(cg.i2Top > 0)
				{
					
					// Aims at i2Details[i2Top-1]. With i2Top 5, that is slot 4.
					Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);	
					Ray ray = Camera.main.ScreenPointToRay(shootPos);
					RaycastHit hit;
					if(Physics.Raycast(ray,out hit,Mathf.Infinity))
					{								
						temp = hit.collider.gameObject;
						CardProperty cp2 = temp.GetComponent<CardProperty>();
						// Same acceptance rule as column 1: one step lower in no and the opposite
						// toc group.
						bool t1 = (cp.no == (cp2.no-1));
						bool t2 = (cp.toc == 's' || cp.toc == 'c') && (cp2.toc == 'd' || cp2.toc == 'h');
						bool t3 = (cp.toc == 'd' || cp.toc == 'h') && (cp2.toc == 's' || cp2.toc == 'c');
						bool t4 = ((t2||t3));
						if(t1 && t4)
						{
							// The target's top slot plus the fixed step becomes the base for the
							// whole moved run.
							nextPos = cg.i2Details[cg.i2Top-1];
							nextPos.y = nextPos.y+0.01f;
							nextPos.z = nextPos.z-0.17f;
							nextColumn = 2;
							next = true;
						}
					}
					else
					{
						print("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
			// Column 3 test. With i3Top 0 the lower bound is just 2*valY below the anchor; each
			// card already in the column extends it by 0.7*valY.
			if(!next && (prevColumn != 3) && gh.endPos.x > (i3Pos.x-2.5*valX) && gh.endPos.x < (i3Pos.x+2.5*valX) && (gh.endPos.y > (i3Pos.y-(2*valY + 0.7*cg.i3Top*valY))) && (gh.endPos.y < (i3Pos.y+2*valY)))
			{
				if(cg.i3Top > 0)
				{
					
					// Ray for the column 3 top card. The result drives both the rule check and, on
					// success, which card is covered.
					Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);	
					Ray ray = Camera.main.ScreenPointToRay(shootPos);
					RaycastHit hit;
					if(Physics.Raycast(ray,out hit,Mathf.Infinity))
					{								
						temp = hit.collider.gameObject;
						CardProperty cp2 = temp.GetComponent<CardProperty>();
						
						// The same rank comparison is repeated here on this column's top card.
						bool t1 = (cp.no == (cp2.no-1));
						bool t2 = (cp.toc == 's' || cp.toc == 'c') && (cp2.toc == 'd' || cp2.toc == 'h');
						bool t3 = (cp.toc == 'd' || cp.toc == 'h') && (cp2.toc == 's' || cp2.toc == 'c');
						bool t4 = ((t2||t3));
						if(t1 && t4)
						{							
							// Base for column 3: slot i3Top-1, shifted by 0.01 up and 0.17 back.
							nextPos = cg.i3Details[cg.i3Top-1];
							nextPos.y = nextPos.y+0.01f;
							nextPos.z = nextPos.z-0.17f;
							nextColumn = 3;
							next = true;
						}
					}
					else
					{
						print("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
			// Column 4 test; reached only when columns 1 to 3 all failed or were the source.
			if(!next && (prevColumn != 4) && gh.endPos.x > (i4Pos.x-2.5*valX) && gh.endPos.x < (i4Pos.x+2.5*valX) && (gh.endPos.y > (i4Pos.y-(2*valY + 0.7*cg.i4Top*valY))) && (gh.endPos.y < (i4Pos.y+2*valY)))
			{

				if(cg.i4Top > 0)
				{
					
					// Ray for the column 4 top card.
					Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);	
					Ray ray = Camera.main.ScreenPointToRay(shootPos);
					RaycastHit hit;
					if(Physics.Raycast(ray,out hit,Mathf.Infinity))
					{								
						temp = hit.collider.gameObject;
						CardProperty cp2 = temp.GetComponent<CardProperty>();
						
						// The target must be exactly one higher in no than the dragged card and in
						// the other toc group.
						bool t1 = (cp.no == (cp2.no-1));
						bool t2 = (cp.toc == 's' || cp.toc == 'c') && (cp2.toc == 'd' || cp2.toc == 'h');
						bool t3 = (cp.toc == 'd' || cp.toc == 'h') && (cp2.toc == 's' || cp2.toc == 'c');
						bool t4 = ((t2||t3));
						if(t1 && t4)
						{
							// Base for column 4 placement.
							nextPos = cg.i4Details[cg.i4Top -1];
							nextPos.y = nextPos.y+0.01f;
							nextPos.z = nextPos.z-0.17f;
							nextColumn = 4;
							next = true;
						}
					}
					else
					{
						print("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
			// Column 5 test. With i5Top 10 the region reaches 2*valY + 7*valY = 9*valY below the
			// anchor.
			if(!next && (prevColumn != 5) && gh.endPos.x > (i5Pos.x-2.5*valX) && gh.endPos.x < (i5Pos.x+2.5*valX) && (gh.endPos.y > (i5Pos.y-(2*valY + 0.7*cg.i5Top*valY))) && (gh.endPos.y < (i5Pos.y+2*valY)))
			{
				if(cg.i5Top > 0)
				{
					
					// Ray for the column 5 top card.
					Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);	
					Ray ray = Camera.main.ScreenPointToRay(shootPos);
					RaycastHit hit;
					if(Physics.Raycast(ray,out hit,Mathf.Infinity))
					{								
						temp = hit.collider.gameObject;
						CardProperty cp2 = temp.GetComponent<CardProperty>();
						
						// The same acceptance rule for column 5.
						bool t1 = (cp.no == (cp2.no-1));
						bool t2 = (cp.toc == 's' || cp.toc == 'c') && (cp2.toc == 'd' || cp2.toc == 'h');
						bool t3 = (cp.toc == 'd' || cp.toc == 'h') && (cp2.toc == 's' || cp2.toc == 'c');
						bool t4 = ((t2||t3));
						if(t1 && t4)
						{
							// Base for column 5 placement.
							nextPos = cg.i5Details[cg.i5Top -1];
							nextPos.y = nextPos.y+0.01f;
							nextPos.z = nextPos.z-0.17f;
							nextColumn = 5;
							next = true;
						}
					}
					else
					{
						print("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
			// Column 6 test, following the same first-match order.
			if(!next && (prevColumn != 6) && gh.endPos.x > (i6Pos.x-2.5*valX) && gh.endPos.x < (i6Pos.x+2.5*valX) && (gh.endPos.y > (i6Pos.y-(2*valY + 0.7*cg.i6Top*valY))) && (gh.endPos.y < (i6Pos.y+2*valY)))
			{
				if(cg.i6Top > 0)
				{
					
					// Ray for the column 6 top card.
					Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);	
					Ray ray = Camera.main.ScreenPointToRay(shootPos);
					RaycastHit hit;
					if(Physics.Raycast(ray,out hit,Mathf.Infinity))
					{								
						temp = hit.collider.gameObject;
						CardProperty cp2 = temp.GetComponent<CardProperty>();
						
						// The same acceptance rule for column 6.
						bool t1 = (cp.no == (cp2.no-1));
						bool t2 = (cp.toc == 's' || cp.toc == 'c') && (cp2.toc == 'd' || cp2.toc == 'h');
						bool t3 = (cp.toc == 'd' || cp.toc == 'h') && (cp2.toc == 's' || cp2.toc == 'c');
						bool t4 = ((t2||t3));
						if(t1 && t4)
						{
							// Base for column 6 placement.
							nextPos = cg.i6Details[cg.i6Top -1];
							nextPos.y = nextPos.y+0.01f;
							nextPos.z = nextPos.z-0.17f;
							nextColumn = 6;
							next = true;
						}
					}
					else
					{
						print("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
			// Column 7 test; the last candidate, so if it also fails, next stays false and nothing
			// is moved.
			if(!next && (prevColumn != 7) && gh.endPos.x > (i7Pos.x-2.5*valX) && gh.endPos.x < (i7Pos.x+2.5*valX) && (gh.endPos.y > (i7Pos.y-(2*valY + 0.7*cg.i7Top*valY))) && (gh.endPos.y < (i7Pos.y+2*valY)))
			{
				if(cg.i7Top > 0)
				{
					
					// Ray for the column 7 top card.
					Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);	
					Ray ray = Camera.main.ScreenPointToRay(shootPos);
					RaycastHit hit;
					if(Physics.Raycast(ray,out hit,Mathf.Infinity))
					{								
						temp = hit.collider.gameObject;
						CardProperty cp2 = temp.GetComponent<CardProperty>();							
						
						// The same acceptance rule for column 7.
						bool t1 = (cp.no == (cp2.no-1));
						bool t2 = (cp.toc == 's' || cp.toc == 'c') && (cp2.toc == 'd' || cp2.toc == 'h');
						bool t3 = (cp.toc == 'd' || cp.toc == 'h') && (cp2.toc == 's' || cp2.toc == 'c');
						bool t4 = ((t2||t3));
						if(t1 && t4)
						{
							// Base for column 7 placement.
							nextPos = cg.i7Details[cg.i7Top -1];
							nextPos.y = nextPos.y+0.01f;
							nextPos.z = nextPos.z-0.17f;
							nextColumn = 7;
							next = true;
						}
					}
					else
					{
						print("No Ray");
					}
				}
				else
				{
					print("Empty");
				}
			}
		}
		// King drop: only empty columns qualify, no card rule is checked, and no covered card
		// exists.
		if(king)
		{		
			// Cleared so that no target card is retagged or logged as covered.
			temp = null;
			// Requires i1Top 0. Because the 0.7*top term is then zero, the region is simply
			// ±2*valY around the anchor vertically.
			if(!next && (prevColumn != 1) && cg.i1Top == 0 && gh.endPos.x > (i1Pos.x-2.5*valX) && gh.endPos.x < (i1Pos.x+2.5*valX) && (gh.endPos.y > (i1Pos.y-(2*valY + 0.7*cg.i1Top*valY))) && (gh.endPos.y < (i1Pos.y+2*valY)))
			{
				// The base is slot 0 of the empty column with no offset, so the dragged card later
				// sits at that slot plus 0.01 in y.
				nextPos = cg.i1Details[0];
				nextColumn = 1;
				next = true;
			}
			// Column 2 as an empty target; skipped once an earlier column matched.
			if(!next && (prevColumn != 2) && cg.i2Top == 0 && gh.endPos.x > (i2Pos.x-2.5*valX) && gh.endPos.x < (i2Pos.x+2.5*valX) && (gh.endPos.y > (i2Pos.y-(2*valY + 0.7*cg.i2Top*valY))) && (gh.endPos.y < (i2Pos.y+2*valY)))
			{
				// Base is i2Details[0].
				nextPos = cg.i2Details[0];
				nextColumn = 2;
				next = true;
			}
			// Column 3 as an empty target.
			if(!next && (prevColumn != 3) && cg.i3Top == 0 && gh.endPos.x > (i3Pos.x-2.5*valX) && gh.endPos.x < (i3Pos.x+2.5*valX) && (gh.endPos.y > (i3Pos.y-(2*valY + 0.7*cg.i3Top*valY))) && (gh.endPos.y < (i3Pos.y+2*valY)))
			{
				nextPos = cg.i3Details[0];
				nextColumn = 3;
				next = true;
			}
			// Column 4 as an empty target.
			if(!next && (prevColumn != 4) && cg.i4Top == 0 && gh.endPos.x > (i4Pos.x-2.5*valX) && gh.endPos.x < (i4Pos.x+2.5*valX) && (gh.endPos.y > (i4Pos.y-(2*valY + 0.7*cg.i4Top*valY))) && (gh.endPos.y < (i4Pos.y+2*valY)))
			{
				nextPos = cg.i4Details[0];
				nextColumn = 4;
				next = true;
			}
			// Column 5 as an empty target.
			if(!next && (prevColumn != 5) && cg.i5Top == 0 && gh.endPos.x > (i5Pos.x-2.5*valX) && gh.endPos.x < (i5Pos.x+2.5*valX) && (gh.endPos.y > (i5Pos.y-(2*valY + 0.7*cg.i5Top*valY))) && (gh.endPos.y < (i5Pos.y+2*valY)))
			{
				nextPos = cg.i5Details[0];
				nextColumn = 5;
				next = true;
			}
			// Column 6 as an empty target.
			if(!next && (prevColumn != 6) && cg.i6Top == 0 && gh.endPos.x > (i6Pos.x-2.5*valX) && gh.endPos.x < (i6Pos.x+2.5*valX) && (gh.endPos.y > (i6Pos.y-(2*valY + 0.7*cg.i6Top*valY))) && (gh.endPos.y < (i6Pos.y+2*valY)))
			{
				nextPos = cg.i6Details[0];
				nextColumn = 6;
				next = true;
			}
			// Column 7 as an empty target; the last chance before the drop is ignored.
			if(!next && (prevColumn != 7) && cg.i7Top == 0 && gh.endPos.x > (i7Pos.x-2.5*valX) && gh.endPos.x < (i7Pos.x+2.5*valX) && (gh.endPos.y > (i7Pos.y-(2*valY + 0.7*cg.i7Top*valY))) && (gh.endPos.y < (i7Pos.y+2*valY)))
			{
				nextPos = cg.i7Details[0];
				nextColumn = 7;
				next = true;
			}
		}
			
		// The move runs only when a target was accepted and source and target are distinct columns
		// 1..7. Otherwise nothing is changed and the method still returns true.
		if(next && prevColumn != 0 && nextColumn != 0 && prevColumn != nextColumn)
		{
			
			// Colliders on every IntTop and FaceUp object are switched on so the ray casts below
			// can hit them; Physics.Raycast ignores disabled colliders.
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
			// placePos starts as the base and has its y and z rewritten per card; x stays that of
			// the target slot.
			Vector3 placePos;
			placePos = nextPos;			
			
			// The move record is written at the current index and the index advanced. It marks a
			// multi-card drag that is not a stock reset.
			uMove.moveDetails[uMove.noOfMoves].multipleCardDrag = true;
			uMove.moveDetails[uMove.noOfMoves].stockResetMove = false;
			uMove.noOfMoves++;
			// A new move empties the redo history: both redo counters go back to zero.
			rMove.lastMoveIsUndo = false;	
			rMove.noOfMoves = 0;
			rMove.noOfMulCardMoves = 0;
			// UndoDrawOne tags this move kind with the value 2 in its own move list.
			uM.whichMove[uM.noOfMoves] = 2;
			uM.noOfMoves++;
			
			// In the non-king case the covered card and its tag before retagging are saved, so
			// undo can restore that tag.
			if(temp != null)
			{
				if(!king)
				{
					uM.mDetails[uM.noOfMulCardMoves].nCard = temp;
					uM.mDetails[uM.noOfMulCardMoves].nTag = temp.tag;
				}
				else
				{
					// Records "no covered card" for a king drop.
					uM.mDetails[uM.noOfMulCardMoves].nCard = null;
				}
			}					
			//Multiple Card Drag to all the other columns start
			if(prevColumn == 1)
			{				
				// Column 1 onto column 2. Both logs take their start index from the current card
				// counters, and those counters advance once per card, so startIndex..endIndex
				// brackets exactly this move's entries. The run length is stored before the loop
				// counts noc down.
				if(nextColumn == 2)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					// x counts passes from 1. Together with the rising destination top and the
					// falling noc, it makes the slot index drop by one per pass.
					int x = 1;
					// The target card is now covered, so it is retagged FaceUp and stored as
					// otherCard for undo; CardProperty.currentTag is kept equal to the GameObject
					// tag.
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					// One pass per card, starting from the top of the run; noc doubles as the pass
					// counter and as the height above the base.
					while(noc > 0)
					{
						// endIndex is overwritten on every pass, so after the loop it holds the
						// index of the last card logged.
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						// Height and depth scale with noc, so the first card lifted (the topmost)
						// lands highest and furthest back. For a 3-card run, passes land at
						// +0.03/-0.34, +0.02/-0.17 and +0.01/0 in y/z from nextPos.
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Aims at column 1's current top slot. Because i1Top falls by one each
						// pass, successive rays reach successively lower cards of the run.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							// The lifted card's column, row, tag and position are read here,
							// before they are changed.
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							// Both logs store the card and its pre-move state at their own running
							// index; the two indices advance together.
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							// The card is moved immediately, and its stored slot position follows
							// on the next line.
							hit.collider.gameObject.transform.position = placePos;
							// The index is destination top + noc - x. With i2Top 4 and a 3-card
							// run: 4+3-1=6, then 5+2-2=5, then 6+1-3=4, so the run keeps its order
							// in slots 4..6.
							cg.i2Details[cg.i2Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							// currentRow is set to the same slot index, so the card's row always
							// names its entry in i2Details.
							cpTmp.currentRow = cg.i2Top+noc-x;
							cpTmp.currentPosition = placePos;

							// The post-move state is logged so redo or undo can apply either end
							// of the move.
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;							
							
						}
						else
						{
							// On a miss nothing is logged or moved for this pass, but the counters
							// below still advance.
							print("No Ray");
						}
						// The log counters, the two column tops and noc all change by one per
						// pass, whether or not the ray hit.
						uMove.noOfCards++;
						uM.noOfCards++;
						cg.i2Top++;
						cg.i1Top--;
						noc--;
						x++;
					}					
				}
				// Column 1 onto column 3; the same steps, with i3 arrays and counters on the
				// receiving side.
				if(nextColumn == 3)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// With i1Top 5 and a 2-card run, the rays aim at i1Details[4] and then
						// i1Details[3].
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// Onto an empty column 3 (king drop, i3Top 0), a 2-card run fills slot
							// 1 (0+2-1) and then slot 0 (1+1-2).
							cg.i3Details[cg.i3Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i3Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i3Top++;
						uM.noOfCards++;
						cg.i1Top--;
						noc--;
						x++;
					}
				}
				// Column 1 onto column 4.
				if(nextColumn == 4)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					// Writes the recorded run length to the console.
					print(uMove.mulMoveDet[uMove.noOfMulCardMoves].noc);
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Each ray is aimed after the previous card has been moved away, so it
						// reaches the next card of the run.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();														
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i4Top 7 and a single card, the card goes to 7+1-1 = slot 7 and
							// i4Top becomes 8.
							cg.i4Details[cg.i4Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i4Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i4Top++;
						cg.i1Top--;
						uM.noOfCards++;
						noc--;
						x++;
					}
				}
				// Column 1 onto column 5.
				if(nextColumn == 5)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					// Console output of the recorded run length.
					print(uMove.mulMoveDet[uMove.noOfMulCardMoves].noc);
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// The source slot is read from i1Details, which still holds the positions
						// of the cards being lifted.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i5Top 2 and a 4-card run, the slots filled are 5, 4, 3 and 2 in
							// that order.
							cg.i5Details[cg.i5Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i5Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i5Top++;
						uM.noOfCards++;
						cg.i1Top--;
						noc--;
						x++;
					}
				}
				// Column 1 onto column 6.
				if(nextColumn == 6)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					// Console output of the recorded run length.
					print(uMove.mulMoveDet[uMove.noOfMulCardMoves].noc);
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 1; if noc exceeds i1Top, the index here goes
						// negative.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();							
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i6Top 3 and a 2-card run, the top card goes to slot 4 and the
							// dragged card to slot 3.
							cg.i6Details[cg.i6Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i6Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i6Top++;
						uM.noOfCards++;
						cg.i1Top--;
						noc--;
						x++;
					}
				}
				// Column 1 onto column 7.
				if(nextColumn == 7)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;					
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Rays continue down column 1 from its top.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i7Top 6 and a 3-card run, slots 8, 7 and 6 are filled; i7Top
							// ends at 9 and i1Top falls by 3.
							cg.i7Details[cg.i7Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i7Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i7Top++;
						uM.noOfCards++;
						cg.i1Top--;
						noc--;
						x++;
					}
				}
			}
			//start 2
			if(prevColumn == 2)
			{				
				// Column 2 onto column 1; only the source arrays change to i2 and the destination
				// to i1.
				if(nextColumn == 1)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;					
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;					
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Lifts from column 2's top slot on each pass.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i1Top 1 and a 2-card run, slots 2 and then 1 are filled.
							cg.i1Details[cg.i1Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i1Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i1Top++;
						uM.noOfCards++;
						cg.i2Top--;
						noc--;
						x++;
					}
				}
				// Column 2 onto column 3.
				if(nextColumn == 3)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 2.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i3Top 5 and one card, it goes to slot 5.
							cg.i3Details[cg.i3Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i3Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i3Top++;
						uM.noOfCards++;
						cg.i2Top--;
						noc--;
						x++;
					}
				}
				// Column 2 onto column 4.
				if(nextColumn == 4)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 2; after the pass, i2Top is one lower.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();														
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i4Top 2 and a 3-card run: slots 4, 3, 2.
							cg.i4Details[cg.i4Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i4Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i4Top++;
						uM.noOfCards++;
						cg.i2Top--;
						noc--;
						x++;
					}
				}
				// Column 2 onto column 5.
				if(nextColumn == 5)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;						
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 2.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i5Top 6 and a 2-card run, slots 7 and 6 are filled and i5Top
							// ends at 8.
							cg.i5Details[cg.i5Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i5Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i5Top++;
						// Here the source top falls before the UndoDrawOne counter rises; the two
						// are independent, so the order has no effect.
						cg.i2Top--;
						uM.noOfCards++;
						noc--;
						x++;
					}
				}
				// Column 2 onto column 6.
				if(nextColumn == 6)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 2.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;							
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i6Top 0 (king drop) and a 4-card run, slots 3, 2, 1, 0 are
							// filled.
							cg.i6Details[cg.i6Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i6Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i6Top++;
						uM.noOfCards++;
						cg.i2Top--;
						noc--;
						x++;
					}
				}
				// Column 2 onto column 7.
				if(nextColumn == 7)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;						
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 2.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i7Top 8 and one card, it goes to slot 8.
							cg.i7Details[cg.i7Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i7Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i7Top++;
						uM.noOfCards++;
						cg.i2Top--;
						noc--;
						x++;
					}
				}
			}
			//end 2
			//start 3
			if(prevColumn == 3)
			{				
				// Column 3 onto column 1.
				if(nextColumn == 1)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Lifts from column 3's top slot.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i1Top 3 and a 2-card run: slots 4 then 3.
							cg.i1Details[cg.i1Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i1Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i1Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						x++;
					}
				}
				// Column 3 onto column 2.
				if(nextColumn == 2)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 3.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i2Top 5 and a 3-card run, slots 7, 6, 5 are filled.
							cg.i2Details[cg.i2Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i2Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i2Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						x++;
					}
				}
				// Column 3 onto column 4.
				if(nextColumn == 4)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 3.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i4Top 1 and a 2-card run: slots 2 then 1.
							cg.i4Details[cg.i4Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i4Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i4Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						x++;
					}
				}
				// Column 3 onto column 5.
				if(nextColumn == 5)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 3.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i5Top 4 and one card, it goes to slot 4.
							cg.i5Details[cg.i5Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i5Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i5Top++;
						cg.i3Top--;
						uM.noOfCards++;
						noc--;
						x++;
					}
				}
				// Column 3 onto column 6.
				if(nextColumn == 6)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 3.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i6Top 6 and a 2-card run: slots 7 then 6.
							cg.i6Details[cg.i6Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i6Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i6Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						x++;
					}
				}
				// Column 3 onto column 7.
				if(nextColumn == 7)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;				
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 3.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i7Top 0 (king drop) and a 3-card run: slots 2, 1, 0.
							cg.i7Details[cg.i7Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i7Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i7Top++;
						uM.noOfCards++;
						cg.i3Top--;
						noc--;
						x++;
					}
				}
			}
			//end 3
			//start 4
			if(prevColumn == 4)
			{				
				// Column 4 onto column 1.
				if(nextColumn == 1)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Lifts from column 4's top slot.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i1Top 2 and one card, it goes to slot 2.
							cg.i1Details[cg.i1Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i1Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i1Top++;
						uM.noOfCards++;
						cg.i4Top--;
						noc--;	
						x++;
					}
				}
				// Column 4 onto column 2.
				if(nextColumn == 2)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 4.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i2Top 3 and a 4-card run: slots 6, 5, 4, 3.
							cg.i2Details[cg.i2Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i2Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i2Top++;
						uM.noOfCards++;
						cg.i4Top--;
						noc--;
						x++;
					}
				}
				// Column 4 onto column 3.
				if(nextColumn == 3)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 4.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i3Top 7 and a 2-card run: slots 8 then 7.
							cg.i3Details[cg.i3Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i3Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i3Top++;
						uM.noOfCards++;
						cg.i4Top--;
						noc--;
						x++;
					}
				}
				// Column 4 onto column 5.
				if(nextColumn == 5)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 4.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i5Top 0 (king drop) and a 2-card run: slots 1 then 0.
							cg.i5Details[cg.i5Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i5Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i5Top++;
						uM.noOfCards++;
						cg.i4Top--;
						noc--;
						x++;
					}
				}
				// Column 4 onto column 6.
				if(nextColumn == 6)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 4.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i6Top 5 and one card, it goes to slot 5.
							cg.i6Details[cg.i6Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i6Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i6Top++;
						uM.noOfCards++;						
						cg.i4Top--;
						noc--;
						x++;
					}
				}
				// Column 4 onto column 7.
				if(nextColumn == 7)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 4.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i7Top 4 and a 3-card run: slots 6, 5, 4.
							cg.i7Details[cg.i7Top+noc-x] = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i7Top+noc-x;
							cpTmp.currentPosition = placePos;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i7Top++;
						uM.noOfCards++;
						cg.i4Top--;
						noc--;
						x++;
					}
				}
			}
			//end 4
			//start 5
			if(prevColumn == 5)
			{				
				// Column 5 onto column 1; from here on currentPosition is set before
				// currentColumn, and the order does not matter.
				if(nextColumn == 1)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Lifts from column 5's top slot.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i1Top 6 and a 2-card run: slots 7 then 6.
							cg.i1Details[cg.i1Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i1Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i1Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						x++;
					}
				}
				// Column 5 onto column 2.
				if(nextColumn == 2)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 5.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i2Top 0 (king drop) and one card, it goes to slot 0.
							cg.i2Details[cg.i2Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i2Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i2Top++;
						cg.i5Top--;
						uM.noOfCards++;
						noc--;
						x++;
					}
				}
				// Column 5 onto column 3.
				if(nextColumn == 3)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 5.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i3Top 2 and a 3-card run: slots 4, 3, 2.
							cg.i3Details[cg.i3Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i3Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i3Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						x++;
					}
				}
				// Column 5 onto column 4.
				if(nextColumn == 4)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 5.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i4Top 9 and one card, it goes to slot 9.
							cg.i4Details[cg.i4Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i4Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i4Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						x++;
					}
				}
				// Column 5 onto column 6.
				if(nextColumn == 6)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 5.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i6Top 1 and a 2-card run: slots 2 then 1.
							cg.i6Details[cg.i6Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i6Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i6Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						x++;
					}
				}
				// Column 5 onto column 7.
				if(nextColumn == 7)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 5.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i7Top 3 and a 4-card run: slots 6, 5, 4, 3.
							cg.i7Details[cg.i7Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i7Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i7Top++;
						uM.noOfCards++;
						cg.i5Top--;
						noc--;
						x++;
					}
				}
			}
			//end 5
			//start 6
			if(prevColumn == 6)
			{				
				// Column 6 onto column 1.
				if(nextColumn == 1)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Lifts from column 6's top slot.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i1Top 0 (king drop) and a 3-card run: slots 2, 1, 0.
							cg.i1Details[cg.i1Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i1Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i1Top++;
						uM.noOfCards++;
						cg.i6Top--;
						noc--;
						x++;
					}
				}
				// Column 6 onto column 2.
				if(nextColumn == 2)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 6.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i2Top 7 and one card, it goes to slot 7.
							cg.i2Details[cg.i2Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i2Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i2Top++;
						uM.noOfCards++;
						cg.i6Top--;
						noc--;
						x++;
					}
				}
				// Column 6 onto column 3.
				if(nextColumn == 3)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 6.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i3Top 4 and a 2-card run: slots 5 then 4.
							cg.i3Details[cg.i3Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i3Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i3Top++;
						uM.noOfCards++;
						cg.i6Top--;
						noc--;
						x++;
					}
				}
				// Column 6 onto column 4.
				if(nextColumn == 4)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 6.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i4Top 5 and a 3-card run: slots 7, 6, 5.
							cg.i4Details[cg.i4Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i4Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i4Top++;
						uM.noOfCards++;
						cg.i6Top--;
						noc--;
						x++;
					}
				}
				// Column 6 onto column 5.
				if(nextColumn == 5)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 6.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i5Top 8 and one card, it goes to slot 8.
							cg.i5Details[cg.i5Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i5Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i5Top++;
						cg.i6Top--;
						uM.noOfCards++;
						noc--;
						x++;
					}
				}
				// Column 6 onto column 7.
				if(nextColumn == 7)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 6.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i7Top 2 and a 2-card run: slots 3 then 2.
							cg.i7Details[cg.i7Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i7Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i7Top++;
						uM.noOfCards++;
						cg.i6Top--;
						noc--;
						x++;
					}
				}
			}
			//end 6
			//start 7
			if(prevColumn == 7)
			{				
				// Column 7 onto column 1.
				if(nextColumn == 1)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Lifts from column 7's top slot.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i1Top 4 and a 2-card run: slots 5 then 4.
							cg.i1Details[cg.i1Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i1Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i1Top++;
						uM.noOfCards++;
						cg.i7Top--;
						noc--;
						x++;
					}
				}
				// Column 7 onto column 2.
				if(nextColumn == 2)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 7.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i2Top 1 and a 3-card run: slots 3, 2, 1.
							cg.i2Details[cg.i2Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i2Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i2Top++;
						uM.noOfCards++;
						cg.i7Top--;
						noc--;
						x++;
					}
				}
				// Column 7 onto column 3.
				if(nextColumn == 3)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 7.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i3Top 0 (king drop) and one card, it goes to slot 0.
							cg.i3Details[cg.i3Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i3Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i3Top++;
						cg.i7Top--;
						uM.noOfCards++;
						noc--;
						x++;
					}
				}
				// Column 7 onto column 4.
				if(nextColumn == 4)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;					
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 7.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i4Top 6 and a 2-card run: slots 7 then 6.
							cg.i4Details[cg.i4Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i4Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i4Top++;
						uM.noOfCards++;
						cg.i7Top--;
						noc--;
						x++;
					}
				}
				// Column 7 onto column 5.
				if(nextColumn == 5)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 7.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i5Top 3 and a 4-card run: slots 6, 5, 4, 3.
							cg.i5Details[cg.i5Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i5Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i5Top++;
						cg.i7Top--;
						uM.noOfCards++;
						noc--;
						x++;
					}
				}
				// Column 7 onto column 6.
				if(nextColumn == 6)
				{
					uM.mDetails[uM.noOfMulCardMoves].startIndex = uM.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = uMove.noOfCards;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = noc;
					int x = 1;
					if(temp != null)
					{
						temp.tag = "FaceUp";
						uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
						CardProperty cpTmp = temp.GetComponent<CardProperty>();
						cpTmp.currentTag = temp.tag;
					}
					while(noc > 0)
					{
						uM.mDetails[uM.noOfMulCardMoves].endIndex = uM.noOfCards;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = uMove.noOfCards;
						placePos.y = nextPos.y+noc*(0.01f);
						placePos.z = nextPos.z-(noc-1)*(0.17f);						
						// Source ray for column 7.
						Vector3 shootPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);	
						Ray ray = Camera.main.ScreenPointToRay(shootPos);
						RaycastHit hit;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							CardProperty cpTmp = hit.collider.gameObject.GetComponent<CardProperty>();
							
							uM.mMove[uM.noOfCards].cCard = hit.collider.gameObject;
							uM.mMove[uM.noOfCards].pCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].pRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].pTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].pPos = hit.collider.gameObject.transform.position;
							uMove.mMove[uMove.noOfCards].theCard = hit.collider.gameObject;
							uMove.mMove[uMove.noOfCards].pCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].pRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].pTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].pPos = hit.collider.gameObject.transform.position;
							
							hit.collider.gameObject.transform.position = placePos;
							// With i6Top 9 and one card, it goes to slot 9.
							cg.i6Details[cg.i6Top+noc-x] = placePos;
							cpTmp.currentPosition = placePos;
							cpTmp.currentColumn = nextColumn;
							cpTmp.currentRow = cg.i6Top+noc-x;
							
							uMove.mMove[uMove.noOfCards].cCol = cpTmp.currentColumn;
							uMove.mMove[uMove.noOfCards].cRow = cpTmp.currentRow;
							uMove.mMove[uMove.noOfCards].cTag = hit.collider.gameObject.tag;
							uMove.mMove[uMove.noOfCards].cPos = hit.collider.gameObject.transform.position;
							uM.mMove[uM.noOfCards].cCol = cpTmp.currentColumn;
							uM.mMove[uM.noOfCards].cRow = cpTmp.currentRow;
							uM.mMove[uM.noOfCards].cTag = hit.collider.gameObject.tag;
							uM.mMove[uM.noOfCards].cPos = hit.collider.gameObject.transform.position;
							
						}
						else
						{
							print("No Ray");
						}
						uMove.noOfCards++;
						cg.i6Top++;
						cg.i7Top--;
						uM.noOfCards++;
						noc--;
						x++;
					}
				}
			}
			//end 7
			gos = GameObject.FindGameObjectsWithTag("Positioned");
			// Colliders on every Positioned object are enabled too, so the ray at lastPos below
			// can hit a card that has not been turned over yet.
			for(int i = 0; i < gos.Length; i++)
			{
				gos[i].collider.enabled = true;
			}
			// FaceUp colliders are enabled again after the move, which covers the target card
			// retagged during it.
			gos = GameObject.FindGameObjectsWithTag("FaceUp");
			for(int i = 0; i < gos.Length; i++)
			{
				gos[i].collider.enabled = true;
			}
			// The run record index has not advanced yet, so this writes otherCard into the same
			// record the move block used.
			if(temp != null)
			{
				temp.tag = "FaceUp";
				uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = temp;
				CardProperty cpTmp = temp.GetComponent<CardProperty>();
				cpTmp.currentTag = temp.tag;
			}
			// Aims at the slot beneath the run, recorded before any card moved; the cards that
			// covered it have now left, so the ray reaches the exposed card.
			Vector3 shootPos1 = Camera.main.WorldToScreenPoint(lastPos);
			Ray ray1 = Camera.main.ScreenPointToRay(shootPos1);
			// Skipped when the run started at row 0, because the source column is now empty.
			if(!noRay)
			{
				RaycastHit hit1;
				if(Physics.Raycast(ray1,out hit1,Mathf.Infinity))
				{
					// The exposed card and its tag before this step are logged, so undo can
					// restore a card that gets turned over here.
					uM.mDetails[uM.noOfMulCardMoves].pCard = hit1.collider.gameObject;					
					uM.mDetails[uM.noOfMulCardMoves].pTag = hit1.collider.gameObject.tag;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].prevCard = hit1.collider.gameObject;
					uMove.mulMoveDet[uMove.noOfMulCardMoves].prevCardPTag = hit1.collider.gameObject.tag;	
					CardProperty cPTmp = hit1.collider.gameObject.GetComponent<CardProperty>();
					// A card still tagged Positioned is turned over: the flip sound plays, it
					// rotates 180 degrees about z, and it is marked visible.
					if(hit1.collider.gameObject.tag == "Positioned")
					{
						GameObject.Find("CardFlip").audio.Play();
						hit1.collider.gameObject.transform.Rotate(0,0,180);
						cPTmp.visible = true;
						// Turning a card over adds 5 points to whichever score bucket gh.CTL
						// selects.
						if(!gh.CTL)
						{
							gh.scoreBeforeCTL += 5;
						}
						else
						{
							gh.scoreInCTL += 5;
						}
					}
					// The exposed card becomes the column's IntTop card whether or not it was just
					// turned over.
					hit1.collider.gameObject.tag = "IntTop";
					cPTmp.currentTag = hit1.collider.tag;
				}
				else
				{
					print("No ray");
				}
			}
			// Both run counters and the UndoMove index advance only here, after every field of
			// this move's records has been written.
			uM.noOfMulCardMoves++;
			uMove.noOfMulCardMoves++;
			uMove.currentIndex++;
			// The only signal of a completed move; the return value below is true either way.
			gh.success = true;
			// Move timing: lastMoveTime takes the floor of Time.time. firstMoveTime, rounded up,
			// is set only when both flags are still set, so it is recorded at most once.
			if(gh.lastMoveFlag)
			{
				gh.lastMoveTime = Mathf.Floor(Time.time);
				gh.lastMoveFlag = false;
				if(gh.firstMoveFlag)
				{
					gh.firstMoveTime = Mathf.Ceil(Time.time);
					gh.firstMoveFlag = false;
				}
			}
			// State is reset so a later call starts clean; temp is cleared after its retag and
			// logging are done.
			prevColumn = 0;
			nextColumn = 0;
			lastPos = zero;
			nextPos = zero;
			next = false;
			noRay = false;
			temp = null;
		}
		// Returned on every path, including drops that moved nothing.
		return true;
	}
}
