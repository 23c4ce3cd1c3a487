/*
 * Moves the dragged card from DrawTwo onto an empty table column when its drop point falls inside
 * that column's screen box, and logs the move into the UndoMoveD arrays. SingleKingDragD takes the
 * card and drop point from the DrawTwo on the same object, and the column counters and slot
 * positions from the CardGen on obj1. After the card is placed, it adjusts DrawTwo's single score
 * for sources 10 to 13, then raycasts at the slot beneath the old position to turn over and retag
 * the exposed card. Start must run first so valX, valY and uM exist.
 */
using UnityEngine;

public class KingCardDragD : MonoBehaviour {

	public GameObject obj1;
	private CardGen cg;
	private CardProperty cp;
	private DrawTwo dt;
	/// <summary>
	/// Values 1 to 7 select cg.i1 to cg.i7; sources 10 to 13 get score and suit handling, and 0
	/// means no column.
	/// </summary>
	private int prevColumn;
	private int nextColumn;

	private Vector3 i1Pos;
	private Vector3 i2Pos;
	private Vector3 i3Pos;
	private Vector3 i4Pos;
	private Vector3 i5Pos;
	private Vector3 i6Pos;
	private Vector3 i7Pos;

	private bool next;

	/// <summary>
	/// Slot under the dragged card in its source column, used as the raycast target.
	/// </summary>
	private Vector3 lastPos;
	private Vector3 nextPos;
	
	private GameObject[] gos;
	
	/// <summary>
	/// Pixel tolerances from the screen size; at 1280 by 720, valX is 58.88 and valY is 59.76.
	/// </summary>
	private float valX;
	private float valY;
	
	private Vector3 zero;

	private bool noRay;
	private UndoMoveD uM;
	/// <summary>
	/// Row of the dragged card before it moves, kept for the undo entry because cp.currentRow is
	/// overwritten with the target row.
	/// </summary>
	private int prevRow;
	
	void Start () {
		valX = 0.046f * Screen.width;
		valY = 0.083f * Screen.height;
		zero.x = zero.y = zero.z = 0;
		uM = GetComponent<UndoMoveD>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Returns true in every case; dt.success is set only when a move was actually made.
	/// </summary>
	public bool SingleKingDragD() {
		dt = gameObject.GetComponent<DrawTwo>();
		cp = dt.curCard.GetComponent<CardProperty>();
		cg = obj1.GetComponent<CardGen>();
		prevColumn = nextColumn = 0;
		lastPos = nextPos = zero;
		next = false;
		noRay = false;
		
		i1Pos = Camera.main.WorldToScreenPoint(cg.i1.transform.position);
		i2Pos = Camera.main.WorldToScreenPoint(cg.i2.transform.position);
		i3Pos = Camera.main.WorldToScreenPoint(cg.i3.transform.position);
		i4Pos = Camera.main.WorldToScreenPoint(cg.i4.transform.position);
		i5Pos = Camera.main.WorldToScreenPoint(cg.i5.transform.position);
		i6Pos = Camera.main.WorldToScreenPoint(cg.i6.transform.position);
		i7Pos = Camera.main.WorldToScreenPoint(cg.i7.transform.position);

		prevColumn = cp.currentColumn;
		prevRow = cp.currentRow;
		// A source outside 1 to 7 has no table slot beneath it, so the raycast is ruled out from
		// the start; for 1 to 7 it depends on how many cards the column holds.
		noRay = (prevColumn < 1 || prevColumn > 7);
		
		if(prevColumn==1) {
			// With Top 2, the card beneath is at row 0; with Top 1, the dragged card is alone and
			// nothing will be revealed.
			if(cg.i1Top-2>=0) {
				lastPos = cg.i1Details[((cg.i1Top)-2)];
			}
			else
				noRay = true;
		}
		if(prevColumn==2) {
			if(cg.i2Top-2>=0) {			
				lastPos = cg.i2Details[((cg.i2Top)-2)];
			}
			else 
				noRay =true;
		}
		if(prevColumn==3) {
			if(cg.i3Top-2>=0) {						
				lastPos = cg.i3Details[((cg.i3Top)-2)];
			}
			else
				noRay = true;
		}
		if(prevColumn==4) {
			if(cg.i4Top-2>=0) {
								
				lastPos = cg.i4Details[((cg.i4Top)-2)];
			}
			else 
				noRay = true;
		}
		if(prevColumn==5) {
			if(cg.i5Top-2>=0) {			
				lastPos = cg.i5Details[((cg.i5Top)-2)];
			}
			else 
				noRay = true;
		}
		if(prevColumn==6) {
			if(cg.i6Top-2>=0) {
				
				lastPos = cg.i6Details[((cg.i6Top)-2)];
			}
			else 
				noRay = true;
		}
		if(prevColumn==7) {
			if(cg.i7Top-2>=0) {
				
				lastPos = cg.i7Details[((cg.i7Top)-2)];
			}
			else 
				noRay = true;
		}
		
		
		// The first empty column other than the source whose box holds the drop point wins. The
		// box reaches 2.5*valX either side of the column's screen x and 2*valY above and below its
		// y.
		if (!next && prevColumn!=1 && cg.i1Top==0)
			if ((dt.endPos.x>(i1Pos.x-2.5*valX)) && 
				(dt.endPos.x<(i1Pos.x + 2.5*valX)))
				if ((dt.endPos.y>(i1Pos.y-(2*valY+0.7*cg.i1Top*valY))) && 
					(dt.endPos.y<(i1Pos.y+2*valY))) {
					nextPos = cg.i1Details[0];
					nextColumn = 1;
					next = true;
				}


		if (!next && prevColumn!=2 && cg.i2Top==0)
			if ((dt.endPos.x>(i2Pos.x-2.5*valX)) && 
				(dt.endPos.x<(i2Pos.x + 2.5*valX)))
				if ((dt.endPos.y>(i2Pos.y-(2*valY+0.7*cg.i2Top*valY))) && 
					(dt.endPos.y<(i2Pos.y+2*valY))) {
					nextPos = cg.i2Details[0];
					nextColumn = 2;
					next = true;
				}

		if (!next && prevColumn!=3 && cg.i3Top==0)
			if ((dt.endPos.x>(i3Pos.x-2.5*valX)) && 
				(dt.endPos.x<(i3Pos.x + 2.5*valX)))
				if ((dt.endPos.y>(i3Pos.y-(2*valY+0.7*cg.i3Top*valY))) && 
					(dt.endPos.y<(i3Pos.y+2*valY))) {
					nextPos = cg.i3Details[0];
					nextColumn = 3;
					next = true;
				}
		

		if (!next && prevColumn!=4 && cg.i4Top==0)
			if ((dt.endPos.x>(i4Pos.x-2.5*valX)) && 
				(dt.endPos.x<(i4Pos.x + 2.5*valX)))
				if ((dt.endPos.y>(i4Pos.y-(2*valY+0.7*cg.i4Top*valY))) && 
					(dt.endPos.y<(i4Pos.y+2*valY))) {
					nextPos = cg.i4Details[0];
					nextColumn = 4;
					next = true;
				}
		

		if (!next && prevColumn!=5 && cg.i5Top==0)
			if ((dt.endPos.x>(i5Pos.x-2.5*valX)) && 
				(dt.endPos.x<(i5Pos.x + 2.5*valX)))
				if ((dt.endPos.y>(i5Pos.y-(2*valY+0.7*cg.i5Top*valY))) && 
					(dt.endPos.y<(i5Pos.y+2*valY))) {
					nextPos = cg.i5Details[0];
					nextColumn = 5;
					next = true;
				}

		if (!next && prevColumn!=6 && cg.i6Top==0)
			if ((dt.endPos.x>(i6Pos.x-2.5*valX)) && 
				(dt.endPos.x<(i6Pos.x + 2.5*valX)))
				if ((dt.endPos.y>(i6Pos.y-(2*valY+0.7*cg.i6Top*valY))) && 
					(dt.endPos.y<(i6Pos.y+2*valY))) {
					nextPos = cg.i6Details[0];
					nextColumn = 6;
					next = true;
				}
		
		if (!next && prevColumn!=7 && cg.i7Top==0)
			if ((dt.endPos.x>(i7Pos.x-2.5*valX)) && 
				(dt.endPos.x<(i7Pos.x + 2.5*valX)))
				if ((dt.endPos.y>(i7Pos.y-(2*valY+0.7*cg.i7Top*valY))) && 
					(dt.endPos.y<(i7Pos.y+2*valY))) {
					nextPos = cg.i7Details[0];
					nextColumn = 7;
					next = true;
				}
		
		if (next) {
			if (prevColumn!=nextColumn) {
				
				// The undo entry is written before anything moves, so its p fields hold the card's
				// old column, row, position and tag.
				if(prevColumn!=0 && nextColumn!=0) {
					uM.whichMove[uM.noOfMoves] = 1;	
					uM.noOfMoves = uM.noOfMoves + 1;
					uM.sDetails[uM.noOfSingleCardMoves].cCard = dt.curCard;
					uM.sDetails[uM.noOfSingleCardMoves].pCol = prevColumn;
					uM.sDetails[uM.noOfSingleCardMoves].pRow = prevRow;
					uM.sDetails[uM.noOfSingleCardMoves].cCol = nextColumn;
					
					uM.sDetails[uM.noOfSingleCardMoves].pPos = dt.curCard.transform.position;
					uM.sDetails[uM.noOfSingleCardMoves].pTag = dt.curCard.tag;
					uM.sDetails[uM.noOfSingleCardMoves].nCard = null;
					
				
					cp.currentColumn = nextColumn;
					
					dt.curCard.tag = "IntTop";
					
					// The card's row becomes the target's old Top, which is 0 here, and the target
					// count rises to 1.
					if (nextColumn == 1) {
						cp.currentRow = cg.i1Top;
						cg.i1Top = cg.i1Top + 1;
					}
					if (nextColumn == 2) {
						cp.currentRow = cg.i2Top;
						cg.i2Top = cg.i2Top + 1;
					}
					if (nextColumn == 3) {
						cp.currentRow = cg.i3Top;
						cg.i3Top = cg.i3Top + 1;
					}
					if (nextColumn == 4) {
						cp.currentRow = cg.i4Top;
						cg.i4Top = cg.i4Top + 1;
					}
					if (nextColumn == 5) {
						cp.currentRow = cg.i5Top;
						cg.i5Top = cg.i5Top + 1;
					}
					if (nextColumn == 6) {
						cp.currentRow = cg.i6Top;
						cg.i6Top = cg.i6Top + 1;
					}
					if (nextColumn == 7) {
						cp.currentRow = cg.i7Top;
						cg.i7Top = cg.i7Top + 1;
					}

					uM.sDetails[uM.noOfSingleCardMoves].cRow = cp.currentRow;
						
					dt.curCard.transform.position = nextPos;
					
					// Only sources 1 to 7 have a count to lower; other sources leave every column
					// counter alone.
					if (prevColumn == 1) 
						cg.i1Top = cg.i1Top - 1;
					if (prevColumn == 2) 
						cg.i2Top = cg.i2Top - 1;
					if (prevColumn == 3)
						cg.i3Top = cg.i3Top - 1;
					if (prevColumn == 4) 
						cg.i4Top = cg.i4Top - 1;
					if (prevColumn == 5) 
						cg.i5Top = cg.i5Top - 1;
					if (prevColumn == 6)
						cg.i6Top = cg.i6Top - 1;
					if (prevColumn == 7)
						cg.i7Top = cg.i7Top - 1;
					// Moving off sources 10 to 13 costs 15 points and lowers the suit counter
					// matching the name's first letter.
					if (prevColumn == 10 || prevColumn == 11 || prevColumn == 12
					|| prevColumn == 13) {
						dt.score = dt.score - 15;
						char v = dt.curCard.name[0];
						if (v=='s')
							dt.spadeCards = dt.spadeCards - 1;
						if (v=='h')
							dt.heartCards = dt.heartCards - 1;
						if (v=='c')
							dt.clubCards = dt.clubCards - 1;
						if (v=='d')
							dt.diamondCards = dt.diamondCards - 1;
					}
					// Colliders are enabled so the ray can hit both face-up and not-yet-visible
					// cards.
					gos = GameObject.FindGameObjectsWithTag("Positioned");
					for (int i=0;i<gos.Length;i++)
						gos[i].collider.enabled = true;
					gos = GameObject.FindGameObjectsWithTag("FaceUp");
					for (int i=0;i<gos.Length;i++)
						gos[i].collider.enabled = true;

					uM.sDetails[uM.noOfSingleCardMoves].cPos = dt.curCard.transform.position;
					uM.sDetails[uM.noOfSingleCardMoves].cTag = dt.curCard.tag;
					cp.currentPosition = dt.curCard.transform.position;
					cp.currentTag = dt.curCard.tag;
			
					
					// The ray is built from lastPos even when noRay is set, but it is cast only
					// when there is a card to reveal.
					Vector3 ScreenDownPos = Camera.main.WorldToScreenPoint(lastPos);
					Ray ray = Camera.main.ScreenPointToRay(ScreenDownPos);
					if(!noRay) {
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit)) {
							
							uM.sDetails[uM.noOfSingleCardMoves].pCard = hit.collider.gameObject;
							uM.sDetails[uM.noOfSingleCardMoves].prevCardTag = hit.collider.gameObject.tag;
							CardProperty cpTemp = hit.collider.gameObject.GetComponent<CardProperty>();
							// A Positioned card is flipped 180 degrees, made visible, and adds 5
							// to dt.score before being retagged as the column's top.
							if (hit.collider.gameObject.tag=="Positioned") {
								GameObject.Find("CardFlip").audio.Play();
								hit.collider.gameObject.transform.Rotate(0,0,180);
								cpTemp.visible = true;
								dt.score = dt.score + 5;
							}
							hit.collider.gameObject.tag = "IntTop";
							cpTemp.currentTag = hit.collider.tag;
						}
					else
						print ("No ray");
					}	
					// Positioned cards lose their colliders again once the raycast is done.
					gos = GameObject.FindGameObjectsWithTag("Positioned");
					for (int i=0;i<gos.Length;i++)
						gos[i].collider.enabled = false;
					dt.success = true;
					// The entry index advances after all fields of the move, including pCard, have
					// been filled.
					uM.noOfSingleCardMoves = uM.noOfSingleCardMoves + 1;
					
					// While lastMoveFlag is set, the current time is stored rounded down, and on
					// the first move it is also stored rounded up in firstMoveTime.
					if (dt.lastMoveFlag) {
						dt.lastMoveTime = Mathf.Floor(Time.time);
						dt.lastMoveFlag = false;
						if(dt.firstMoveFlag) {
							dt.firstMoveTime = Mathf.Ceil(Time.time);
							dt.firstMoveFlag = false;
						}
					}
					// noRay is not cleared here, but every call resets it at entry before use.
					prevColumn = nextColumn = 0;
					lastPos = nextPos = zero;
					next = false;
				}
		      }
		     }
		return true;
	}
}
