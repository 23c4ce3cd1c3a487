/*
 * Moves the dragged card onto an empty table column when the drop point lands near that column,
 * and records the move for undo. SingleKingDrag reads the dragged card and the drop point from the
 * GameHandler on the same object. It reads column counters and slot positions from the CardGen on
 * obj1, and opens an UndoDrawOne entry before any counter changes. After the card is placed, it
 * adjusts score, stock or suit counters by source, then raycasts at the slot under the old
 * position to turn over and retag the card left exposed. Start must have run first so valX, valY
 * and uM are set.
 */
using UnityEngine;

public class KingCardDrag : MonoBehaviour {

	public GameObject obj1;
	public CardGen cg;
	public CardProperty cp;
	public GameHandler gh;
	public StockCard sc;
	/// <summary>
	/// Column numbers 1 to 7 select cg.i1 to cg.i7 and their counters. The code also gives source 9
	/// and sources 10 to 13 their own bookkeeping, and treats 0 as no column.
	/// </summary>
	public int prevColumn;
	public int nextColumn;

	/// <summary>
	/// Screen-space positions of cg.i1 to cg.i7, recomputed on every call so they follow the
	/// current camera and resolution.
	/// </summary>
	public Vector3 i1Pos;
	public Vector3 i2Pos;
	public Vector3 i3Pos;
	public Vector3 i4Pos;
	public Vector3 i5Pos;
	public Vector3 i6Pos;
	public Vector3 i7Pos;

	/// <summary>
	/// Set by the first target column whose drop box contains the drop point; once it is true,
	/// later columns are not tested.
	/// </summary>
	public bool next;

	/// <summary>
	/// World position of the slot below the dragged card in its source column; the raycast aims
	/// here to find the card that becomes exposed.
	/// </summary>
	public Vector3 lastPos;
	public Vector3 nextPos;
	
	public GameObject[] gos;
	
	/// <summary>
	/// Drop tolerances in pixels, fixed from the screen size at Start; on a 1000 by 600 screen valX
	/// is 46 and valY is 49.8.
	/// </summary>
	public float valX;
	public float valY;
	
	public Vector3 zero;

	/// <summary>
	/// True when the source column holds no card beneath the dragged one, so there is nothing to
	/// reveal.
	/// </summary>
	public bool noRay;
	public UndoDrawOne uM;
	/// <summary>
	/// Row at the start of the call; the undo entry reads cp.currentRow directly, which still holds
	/// the same value at that point.
	/// </summary>
	public int previousRowValue;
	
	void Start () {
		valX = 0.046f * Screen.width;
		valY = 0.083f * Screen.height;
		zero.x = zero.y = zero.z = 0;
		// The undo component is looked up on this same GameObject, and SingleKingDrag writes into
		// it on every accepted move.
		uM = GetComponent<UndoDrawOne>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Always returns true, whether or not a move happened; only the accepted path sets gh.success.
	/// All working fields are reset at entry, so each call is independent of the last.
	/// </summary>
	public bool SingleKingDrag() {
		print("1");
		// Components are fetched again on each call, so gh.curCard must already name the dragged
		// card.
		gh = gameObject.GetComponent<GameHandler>();
		cp = gh.curCard.GetComponent<CardProperty>();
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
		previousRowValue = cp.currentRow;
		
		// Top counts the cards in a column: the dragged card sits at row Top-1 and the card under
		// it at Top-2. A column with Top 4 gives lastPos = Details[2]; with Top 1 nothing lies
		// below, so noRay is set.
		if(prevColumn==1) {
			print("2");
			if(cg.i1Top-2>=0) {
				print ("3");
				lastPos = cg.i1Details[((cg.i1Top)-2)];
			}
			else {
				print("4");
				noRay = true;
			}
		}
		if(prevColumn==2) {
			print ("5");
			if(cg.i2Top-2>=0) {			
				lastPos = cg.i2Details[((cg.i2Top)-2)];
				print ("6");
			}
			else { 
				noRay =true;
				print ("7");
			}
		}
		if(prevColumn==3) {
			print("8");
			if(cg.i3Top-2>=0) {						
				lastPos = cg.i3Details[((cg.i3Top)-2)];
				print ("9");
			}
			else {
				noRay = true;
				print ("10");
			}
		}
		if(prevColumn==4) {
		print("11");
			if(cg.i4Top-2>=0) {
								
				lastPos = cg.i4Details[((cg.i4Top)-2)];
				print ("12");
			}
			else { 
				noRay = true;
				print ("13");
			}
		}
		if(prevColumn==5) {
		print("14");
			if(cg.i5Top-2>=0) {			
				lastPos = cg.i5Details[((cg.i5Top)-2)];
				print ("15");
			}
			else { 
				noRay = true;
				print ("16");
			}
		}
		if(prevColumn==6) {
		print("17");
			if(cg.i6Top-2>=0) {
				
				lastPos = cg.i6Details[((cg.i6Top)-2)];
				print ("18");
			}
			else { 
				noRay = true;
				print ("19");
			}
		}
		if(prevColumn==7) {
		print("20");
			if(cg.i7Top-2>=0) {
				
				lastPos = cg.i7Details[((cg.i7Top)-2)];
				print ("21");
			}
			else {
				noRay = true;
				print ("22");
			}
		}
		
		
		// Only an empty column (Top 0) can receive the card, and the 0.7*Top*valY term is
		// therefore zero. With valX 46 and a column at screen x 200, endPos.x must fall between 85
		// and 315, and endPos.y within 2*valY of the column's y.
		if (!next && prevColumn!=1 && cg.i1Top==0) {
		print("23");
			if ((gh.endPos.x>(i1Pos.x-2.5*valX)) && 
				(gh.endPos.x<(i1Pos.x + 2.5*valX))) {
				print ("24");
				if ((gh.endPos.y>(i1Pos.y-(2*valY+0.7*cg.i1Top*valY))) && 
					(gh.endPos.y<(i1Pos.y+2*valY))) {
					print ("25");
					nextPos = cg.i1Details[0];
					nextColumn = 1;
					next = true;
				}
			}
		}

		if (!next && prevColumn!=2 && cg.i2Top==0) {
			print ("26");
			if ((gh.endPos.x>(i2Pos.x-2.5*valX)) && 
				(gh.endPos.x<(i2Pos.x + 2.5*valX))) {
				print("27");
				if ((gh.endPos.y>(i2Pos.y-(2*valY+0.7*cg.i2Top*valY))) && 
					(gh.endPos.y<(i2Pos.y+2*valY))) {
					print ("28");
					nextPos = cg.i2Details[0];
					nextColumn = 2;
					next = true;
				}
			}
		}

		if (!next && prevColumn!=3 && cg.i3Top==0) {
			print("29");
			if ((gh.endPos.x>(i3Pos.x-2.5*valX)) && 
				(gh.endPos.x<(i3Pos.x + 2.5*valX))) {
				print ("30");
				if ((gh.endPos.y>(i3Pos.y-(2*valY+0.7*cg.i3Top*valY))) && 
					(gh.endPos.y<(i3Pos.y+2*valY))) {
					print ("31");
					nextPos = cg.i3Details[0];
					nextColumn = 3;
					next = true;
				}
			}
		}
		
		if (!next && prevColumn!=4 && cg.i4Top==0) {
			print("32");
			if ((gh.endPos.x>(i4Pos.x-2.5*valX)) && 
				(gh.endPos.x<(i4Pos.x + 2.5*valX))) {
				print("33");
				if ((gh.endPos.y>(i4Pos.y-(2*valY+0.7*cg.i4Top*valY))) && 
					(gh.endPos.y<(i4Pos.y+2*valY))) {
					print ("34");
					nextPos = cg.i4Details[0];
					nextColumn = 4;
					next = true;
				}
			}
		}
		
		if (!next && prevColumn!=5 && cg.i5Top==0) {
			print("35");
			if ((gh.endPos.x>(i5Pos.x-2.5*valX)) && 
				(gh.endPos.x<(i5Pos.x + 2.5*valX))) {
				print("36");
				if ((gh.endPos.y>(i5Pos.y-(2*valY+0.7*cg.i5Top*valY))) && 
					(gh.endPos.y<(i5Pos.y+2*valY))) {
					print("37");
					nextPos = cg.i5Details[0];
					nextColumn = 5;
					next = true;
				}
			}
		}

		if (!next && prevColumn!=6 && cg.i6Top==0) {
			print("38");
			if ((gh.endPos.x>(i6Pos.x-2.5*valX)) && 
				(gh.endPos.x<(i6Pos.x + 2.5*valX))) {
				print ("39");
				if ((gh.endPos.y>(i6Pos.y-(2*valY+0.7*cg.i6Top*valY))) && 
					(gh.endPos.y<(i6Pos.y+2*valY))) {
					print("40");
					nextPos = cg.i6Details[0];
					nextColumn = 6;
					next = true;
				}
			}
		}
		
		if (!next && prevColumn!=7 && cg.i7Top==0) {
			print("41");
			if ((gh.endPos.x>(i7Pos.x-2.5*valX)) && 
				(gh.endPos.x<(i7Pos.x + 2.5*valX))) {
				print ("42");
				if ((gh.endPos.y>(i7Pos.y-(2*valY+0.7*cg.i7Top*valY))) && 
					(gh.endPos.y<(i7Pos.y+2*valY))) {
					print ("43");
					nextPos = cg.i7Details[0];
					nextColumn = 7;
					next = true;
				}
			}
		}
		
		// Nothing changes unless a target was found, it differs from the source, and both column
		// numbers are set.
		if (next) {
			print("44");
			if (prevColumn!=nextColumn) {
				print("45");
				
				if(prevColumn!=0 && nextColumn!=0) {
					print("46");
					// The entry is filled before any counter or transform changes, so pPos, pTag
					// and pRow describe the card as it was. whichMove 1 marks the entry as one
					// stored in sDetails.
					uM.whichMove[uM.noOfMoves] = 1;	
					uM.noOfMoves = uM.noOfMoves + 1;
					uM.sDetails[uM.noOfSingleCardMoves].cCard = gh.curCard;
					uM.sDetails[uM.noOfSingleCardMoves].pCol = prevColumn;
					uM.sDetails[uM.noOfSingleCardMoves].pRow = cp.currentRow;
					uM.sDetails[uM.noOfSingleCardMoves].cCol = nextColumn;
					
					uM.sDetails[uM.noOfSingleCardMoves].pPos = gh.curCard.transform.position;
					uM.sDetails[uM.noOfSingleCardMoves].pTag = gh.curCard.tag;
					uM.sDetails[uM.noOfSingleCardMoves].nCard = null;
					
				
					cp.currentColumn = nextColumn;
					
					gh.curCard.tag = "IntTop";
					
					// The card takes the target's old Top as its row (0 for an empty column), and
					// the target count goes up by one.
					if (nextColumn == 1) {
						print("47");
						cp.currentRow = cg.i1Top;
						cg.i1Top = cg.i1Top + 1;
					}
					if (nextColumn == 2) {
						print("48");
						cp.currentRow = cg.i2Top;
						cg.i2Top = cg.i2Top + 1;
					}
					if (nextColumn == 3) {
						print("49");
						cp.currentRow = cg.i3Top;
						cg.i3Top = cg.i3Top + 1;
					}
					if (nextColumn == 4) {
						print("50");
						cp.currentRow = cg.i4Top;
						cg.i4Top = cg.i4Top + 1;
					}
					if (nextColumn == 5) {
						print("51");
						cp.currentRow = cg.i5Top;
						cg.i5Top = cg.i5Top + 1;
					}
					if (nextColumn == 6) {
						print("52");
						cp.currentRow = cg.i6Top;
						cg.i6Top = cg.i6Top + 1;
					}
					if (nextColumn == 7) {
						print("53");
						cp.currentRow = cg.i7Top;
						cg.i7Top = cg.i7Top + 1;
					}

					uM.sDetails[uM.noOfSingleCardMoves].cRow = cp.currentRow;
						
					gh.curCard.transform.position = nextPos;
					
					// The source column loses its top card; a source Top of 4 becomes 3, matching
					// the row the dragged card had.
					if (prevColumn == 1) {
						print("54");
						cg.i1Top = cg.i1Top - 1;
					}
					if (prevColumn == 2) {
						print("55");
						cg.i2Top = cg.i2Top - 1;
					}
					if (prevColumn == 3) {
						print("56");
						cg.i3Top = cg.i3Top - 1;
					}
					if (prevColumn == 4) {
						print("57");
						cg.i4Top = cg.i4Top - 1;
					}
					if (prevColumn == 5) {
						print("58");
						cg.i5Top = cg.i5Top - 1;
					}
					if (prevColumn == 6) {
						print("59");
						cg.i6Top = cg.i6Top - 1;
					}
					if (prevColumn == 7) {
						print("60");
						cg.i7Top = cg.i7Top - 1;
					}
					// Source 9 lowers fudTop but never below 0, and adds 5 to whichever score
					// gh.CTL selects.
					if (prevColumn == 9) {
						print("61");
						sc = gameObject.GetComponent<StockCard>();
						if (sc.fudTop>0) {
							print("62");
							sc.fudTop = sc.fudTop-1;
						}
						else {
							print("63");
							sc.fudTop = 0;
						}
						if(!gh.CTL) {
							print("64");
							gh.scoreBeforeCTL = gh.scoreBeforeCTL +  5;
						}
						else {
							print("65");
							gh.scoreInCTL = gh.scoreInCTL + 5;
						}
					}
					// Sources 10 to 13 take 15 from scoreBeforeCTL when gh.CTL is false but add 15
					// to scoreInCTL when it is true. They then lower the suit counter picked by
					// the first letter of the card's name; any other letter changes no counter.
					if (prevColumn == 10 || prevColumn == 11 || prevColumn == 12
					|| prevColumn == 13) {
						print ("66");
						if(!gh.CTL) {
							print("67");
							gh.scoreBeforeCTL = gh.scoreBeforeCTL - 15;
						}
						else {
							print("68");
							gh.scoreInCTL = gh.scoreInCTL + 15;
						}
						char v = gh.curCard.name[0];
						if (v=='s') {
							print("69");
							gh.spadeCards = gh.spadeCards - 1;
						}
						if (v=='h') {
							print("70");
							gh.heartCards = gh.heartCards - 1;
						}
						if (v=='c') {
							print("71");
							gh.clubCards = gh.clubCards - 1;
						}
						if (v=='d') {
							print("72");
							gh.diamondCards = gh.diamondCards - 1;
						}
					}

					uM.sDetails[uM.noOfSingleCardMoves].cPos = gh.curCard.transform.position;
					uM.sDetails[uM.noOfSingleCardMoves].cTag = gh.curCard.tag;
					cp.currentPosition = gh.curCard.transform.position;
					cp.currentTag = gh.curCard.tag;
					
					// Colliders on Positioned and FaceUp cards are turned on so the raycast below
					// can hit whichever card lies under lastPos.
					gos = GameObject.FindGameObjectsWithTag("Positioned");
					for (int i=0;i<gos.Length;i++) {
						gos[i].collider.enabled = true;
					}
					gos = GameObject.FindGameObjectsWithTag("FaceUp");
					for (int i=0;i<gos.Length;i++) {
						gos[i].collider.enabled = true;
					}
				
					// Sources 9 to 13 use no table position, and lastPos would still be zero, so
					// the raycast is skipped for them.
					if(prevColumn<9 || prevColumn>13) {
					if(!noRay) {
						print ("73");
						Vector3 ScreenDownPos = Camera.main.WorldToScreenPoint(lastPos);
							Ray ray = Camera.main.ScreenPointToRay(ScreenDownPos);
							RaycastHit hit;
							if (Physics.Raycast(ray, out hit)) {
								print ("74");
								
								// The exposed card and its tag before the change are stored in the
								// same entry so an undo can restore them.
								uM.sDetails[uM.noOfSingleCardMoves].pCard = hit.collider.gameObject;
								uM.sDetails[uM.noOfSingleCardMoves].prevCardTag = hit.collider.gameObject.tag;
								
								CardProperty cpTemp = hit.collider.gameObject.GetComponent<CardProperty>();
								// A card still tagged Positioned is not yet visible: it is turned
								// over by 180 degrees, made visible, and earns 5 points in the
								// score gh.CTL selects.
								if (hit.collider.gameObject.tag=="Positioned") {
									print ("75");
									GameObject.Find("CardFlip").audio.Play();
									hit.collider.gameObject.transform.Rotate(0,0,180);
									cpTemp.visible = true;
									
									if(!gh.CTL) {
										gh.scoreBeforeCTL = gh.scoreBeforeCTL + 5;
									}
									else {
										gh.scoreInCTL = gh.scoreInCTL + 5;
									}
								}
								// Whether or not it was turned, the exposed card is retagged
								// IntTop, the same tag the moved card received.
								hit.collider.gameObject.tag = "IntTop";
								cpTemp.currentTag = hit.collider.gameObject.tag;
							}
						else {
							print ("76");
							print ("No ray");
						}
					}
					}
					// Positioned cards lose their colliders again, while FaceUp cards keep the
					// ones enabled above.
					gos = GameObject.FindGameObjectsWithTag("Positioned");
					for (int i=0;i<gos.Length;i++) {
						gos[i].collider.enabled = false;
					}

					// The entry index advances only now, after every field of this move, including
					// pCard, has been written.
					uM.noOfSingleCardMoves = uM.noOfSingleCardMoves + 1;
					
					gh.success = true;
					
					// While lastMoveFlag is set, the current time is stored rounded down; if
					// firstMoveFlag is also still set, firstMoveTime gets the same time rounded
					// up.
					if (gh.lastMoveFlag) {
						print ("77");
						gh.lastMoveTime = Mathf.Floor(Time.time);
						gh.lastMoveFlag = false;
						if(gh.firstMoveFlag) {
							print("78");
							gh.firstMoveTime = Mathf.Ceil(Time.time);
							gh.firstMoveFlag = false;
						}
					}
					prevColumn = nextColumn = 0;
					lastPos = nextPos = zero;
					next = false;
					noRay = false;
				}
		      }
		     }
		return true;
	}
}
