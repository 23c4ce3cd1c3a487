/*
 * Moves one dragged card onto a different tableau column when the drop is legal, and updates every
 * piece of game state the move touches. SingleCardDrag reads the dragged card from GameHandler and
 * the column stacks from CardGen. It tests the release point gh.endPos against a screen box around
 * each column, then raycasts at that column's top card to check for one rank lower and the
 * opposite color. On a legal drop it pushes the card onto the target stack and pops it from its
 * source, which may be a tableau column, source 9 or a suit pile. It then adjusts score and pile
 * state, flips any card it uncovers, and writes one entry into UndoDrawOne so the move can be
 * undone. Start must have run first, and gh.curCard and gh.endPos must be set before each call.
 */
using UnityEngine;

public class TableauSingleCardDrag : MonoBehaviour {
	private GameHandler gh;
	private CardProperty cp;
	private AutoMove am;

	/// <summary>
	/// Must carry the CardGen component that holds the seven column stacks (the iNDetails position
	/// arrays and the iNTop card counts); it is read again on every call.
	/// </summary>
	public GameObject obj1;
	private CardGen cg;
	private StockCard sc;

	/// <summary>
	/// Column codes used here: 1 to 7 are tableau columns, 9 is handled as the stock and 10 to 13
	/// as the suit piles; 0 means no column has been chosen.
	/// </summary>
	private int prevColumn = 0, nextColumn = 0;
	/// <summary>
	/// lastPos is the world position of the card just under the dragged card in its source column;
	/// nextPos is where the dragged card will be placed.
	/// </summary>
	private Vector3 lastPos, nextPos;
	/// <summary>
	/// Screen-space positions of the seven column anchors, recomputed on every call.
	/// </summary>
	private Vector3 i1Pos, i2Pos, i3Pos, i4Pos, i5Pos, i6Pos, i7Pos;

	/// <summary>
	/// Base objects of the four suit piles; their colliders are switched on only while the pile
	/// emptiness raycasts run.
	/// </summary>
	public GameObject Spade, Heart, Club, Diamond;

	/// <summary>
	/// Card hit by the raycast at a target column's top; it is assigned before the rank and color
	/// check and cleared only at the end of a completed move.
	/// </summary>
	private GameObject temp;

	/// <summary>
	/// Drop tolerances in pixels, scaled to the screen size in Start.
	/// </summary>
	private float valX, valY;
	/// <summary>
	/// next turns true once a legal target is found, which makes the remaining column tests skip;
	/// noRay marks that the dragged card has nothing beneath it in its source column.
	/// </summary>
	private bool next, noRay;
	private Vector3 zero;

	private GameObject [] gos;

	//Undo Variables
	private int previousRowValue;
	/// <summary>
	/// Undo log on this same GameObject; each completed move writes one code into whichMove and one
	/// entry into sDetails.
	/// </summary>
	private UndoDrawOne uM;

	/// <summary>
	/// With a 1920x1080 screen, valX = 0.046 * 1920 = 88.32 pixels and valY = 0.083 * 1080 = 89.64
	/// pixels. UndoDrawOne must sit beside this component for uM to be found.
	/// </summary>
	void Start () {
		valX = 0.046f * Screen.width;
		valY = 0.083f * Screen.height;

		zero.x = 0;	zero.y = 0; zero.z = 0;

		uM = GetComponent<UndoDrawOne>();
	}

	void Update () {
	}

	/// <summary>
	/// Returns true on every path, legal move or not; this method sets gh.success to true only when
	/// a move is applied, so callers must read gh.success to learn the outcome.
	/// </summary>
	public bool SingleCardDrag () {
		// Face-down cards tagged Positioned lose their colliders while FaceUp and IntTop cards
		// gain them, so the target raycasts below can only land on cards that are showing.
		gos = GameObject.FindGameObjectsWithTag ("Positioned");
		for (int i = 0; i < gos.Length; i++) {
			gos [i].collider.enabled = false;
		}
		gos = GameObject.FindGameObjectsWithTag ("FaceUp");
		for (int i = 0; i < gos.Length; i++) {
			gos[i].collider.enabled = true;
		}
		gos = GameObject.FindGameObjectsWithTag ("IntTop");
		for (int i = 0; i < gos.Length; i++) {
			gos[i].collider.enabled = true;
		}
		// GameHandler must be on this same GameObject.
		gh = gameObject.GetComponent<GameHandler>();
		cg = obj1.GetComponent<CardGen>();
		
		// Anchors are converted to screen space because gh.endPos is compared against them in
		// pixels.
		i1Pos = Camera.main.WorldToScreenPoint (cg.i1.transform.position);
		i2Pos = Camera.main.WorldToScreenPoint (cg.i2.transform.position);
		i3Pos = Camera.main.WorldToScreenPoint (cg.i3.transform.position);
		i4Pos = Camera.main.WorldToScreenPoint (cg.i4.transform.position);
		i5Pos = Camera.main.WorldToScreenPoint (cg.i5.transform.position);
		i6Pos = Camera.main.WorldToScreenPoint (cg.i6.transform.position);
		i7Pos = Camera.main.WorldToScreenPoint (cg.i7.transform.position);

		next = false; noRay = false;
		prevColumn = 0; nextColumn = 0;
		
		lastPos = zero; nextPos = zero;

		// The card's column and row are read before anything moves, so they still describe its
		// source position.
		cp = gh.curCard.GetComponent<CardProperty>();
		prevColumn = cp.currentColumn;
		
		//Undo Related
		previousRowValue = cp.currentRow;

		// Top counts the cards in a column, so Top-1 is the dragged card and Top-2 the card
		// beneath it. Example: i1Top = 3 gives lastPos = i1Details[1]. When Top is 1 the source
		// column will be empty after the move, so noRay is set and no card is flipped later.
		if (prevColumn == 1) {
			if(cg.i1Top-2 >= 0)
				lastPos = cg.i1Details[cg.i1Top-2];
			else
				noRay = true;
		}
		if (prevColumn == 2) {
			if(cg.i2Top-2 >= 0)
				lastPos = cg.i2Details[cg.i2Top-2];
			else
				noRay = true;
		}
		if (prevColumn == 3) {
			if(cg.i3Top-2 >= 0)
				lastPos = cg.i3Details[cg.i3Top-2];
			else
				noRay = true;
		}
		if (prevColumn == 4) {
			if(cg.i4Top-2 >= 0)
				lastPos = cg.i4Details[cg.i4Top-2];
			else
				noRay = true;
		}
		if (prevColumn == 5) {
			if(cg.i5Top-2 >= 0)
				lastPos = cg.i5Details[cg.i5Top-2];
			else
				noRay = true;
		}
		if (prevColumn == 6) {
			if(cg.i6Top-2 >= 0)
				lastPos = cg.i6Details[cg.i6Top-2];
			else
				noRay = true;
		}
		if (prevColumn == 7) {
			if(cg.i7Top-2 >= 0)
				lastPos = cg.i7Details[cg.i7Top-2];
			else
				noRay = true;
		}

		// Drop box for column 1: horizontally 2.5*valX on each side of the anchor; vertically from
		// 2*valY above it down to 2*valY plus 0.7*valY per card below it, so taller columns accept
		// lower drops. Example: valY = 89.64 and i1Top = 5 give a band from anchor.y + 179.28 down
		// to anchor.y - 493.02. The source column is skipped, and because of !next the first
		// matching column wins.
		if (!next && prevColumn != 1 && gh.endPos.x > i1Pos.x - 2.5*valX 
			 && gh.endPos.x < i1Pos.x + 2.5*valX 
			 && gh.endPos.y > i1Pos.y - (2*valY + 0.7*cg.i1Top*valY) 
			 && gh.endPos.y < i1Pos.y + 2*valY) {

				// An empty target column only logs, so this method never places a card on an empty
				// column.
				if (cg.i1Top > 0) {
					// The ray runs from the camera through the top card's screen point and reports
					// the nearest enabled collider there.
					Vector3 screenArg = Camera.main.WorldToScreenPoint (cg.i1Details[cg.i1Top-1]);
					Ray ary = Camera.main.ScreenPointToRay (screenArg); 
					RaycastHit hitY;
					if (Physics.Raycast (ary, out hitY)) {
						temp = hitY.collider.gameObject;
						CardProperty temp2 = temp.GetComponent<CardProperty>();
						// Legal only if the dragged card is one rank lower and of the other color
						// group, s and c versus d and h. Example: a 6 of 'h' (cp.no 6) onto a 7 of
						// 's' (temp2.no 7) passes; onto a 7 of 'd' it fails on color.
						bool noB = cp.no == temp2.no - 1;
						bool csD = (cp.toc == 's' || cp.toc == 'c') && (temp2.toc == 'd' || temp2.toc == 'h');
						bool dsC = (cp.toc == 'd' || cp.toc == 'h') && (temp2.toc == 's' || temp2.toc == 'c');
						bool cdorNot = csD || dsC;
						if (noB && cdorNot) {
							// The new card rests on the old top card, offset by +0.01 in y and
							// -0.17 in z, so each card stacks on the one before it.
							nextPos = cg.i1Details[cg.i1Top-1]; nextPos.y+=0.01f;nextPos.z-=0.17f;
							nextColumn = 1;
							next = true;
						}
					} else {
						print("No Ray");
					}
				} else {
					print ("Empty");
				}
		}

		// Columns 2 to 7 repeat the column 1 test with their own anchor, card count and stack.
		if (!next && prevColumn != 2 && gh.endPos.x > i2Pos.x - 2.5*valX 
			 && gh.endPos.x < i2Pos.x + 2.5*valX 
			 && gh.endPos.y > i2Pos.y - (2*valY + 0.7*cg.i2Top*valY)
			 && gh.endPos.y < i2Pos.y + 2*valY) {
			if (cg.i2Top > 0) {
				Vector3 screenArg = Camera.main.WorldToScreenPoint (cg.i2Details[cg.i2Top-1]);
				Ray ary = Camera.main.ScreenPointToRay (screenArg); 
				RaycastHit hitY;
				if (Physics.Raycast (ary, out hitY)) {
					temp = hitY.collider.gameObject;
					CardProperty temp2 = temp.GetComponent<CardProperty>();
					bool noB = cp.no == temp2.no - 1;
					bool csD = (cp.toc == 's' || cp.toc == 'c') && (temp2.toc == 'd' || temp2.toc == 'h');
					bool dsC = (cp.toc == 'd' || cp.toc == 'h') && (temp2.toc == 's' || temp2.toc == 'c');
					bool cdorNot = csD || dsC;
					if (noB && cdorNot) {
						nextPos = cg.i2Details[cg.i2Top-1]; nextPos.y+=0.01f;nextPos.z-=0.17f;
						nextColumn = 2;
						next = true;
					}
				} else {
					print("No Ray");
				}
			} else {
				print ("Empty");
			}
		}

		if (!next && prevColumn != 3 && gh.endPos.x > i3Pos.x - 2.5*valX 
			 && gh.endPos.x < i3Pos.x + 2.5*valX 
			 && gh.endPos.y > i3Pos.y - (2*valY + 0.7*cg.i3Top*valY)
			 && gh.endPos.y < i3Pos.y + 2*valY) {
			if (cg.i3Top > 0) {
				Vector3 screenArg = Camera.main.WorldToScreenPoint (cg.i3Details[cg.i3Top-1]);
				Ray ary = Camera.main.ScreenPointToRay (screenArg); 
				RaycastHit hitY;
				if (Physics.Raycast (ary, out hitY)) {
					temp = hitY.collider.gameObject;
					CardProperty temp2 = temp.GetComponent<CardProperty>();
					bool noB = cp.no == temp2.no - 1;
					bool csD = (cp.toc == 's' || cp.toc == 'c') && (temp2.toc == 'd' || temp2.toc == 'h');
					bool dsC = (cp.toc == 'd' || cp.toc == 'h') && (temp2.toc == 's' || temp2.toc == 'c');
					bool cdorNot = csD || dsC;
					if (noB && cdorNot) {
						nextPos = cg.i3Details[cg.i3Top-1]; nextPos.y+=0.01f;nextPos.z-=0.17f;
						nextColumn = 3;
						next = true;
					}
				} else {
					print("No Ray");
				}
			} else {
				print ("Empty");
			}
		}

		if (!next && prevColumn != 4 && gh.endPos.x > i4Pos.x - 2.5*valX 
			 && gh.endPos.x < i4Pos.x + 2.5*valX 
			 && gh.endPos.y > i4Pos.y - (2*valY + 0.7*cg.i4Top*valY)
			 && gh.endPos.y < i4Pos.y + 2*valY) {
			if (cg.i4Top > 0) {
				Vector3 screenArg = Camera.main.WorldToScreenPoint (cg.i4Details[cg.i4Top-1]);
				Ray ary = Camera.main.ScreenPointToRay (screenArg); 
				RaycastHit hitY;
				if (Physics.Raycast (ary, out hitY)) {
					temp = hitY.collider.gameObject;
					CardProperty temp2 = temp.GetComponent<CardProperty>();
					bool noB = cp.no == temp2.no - 1;
					bool csD = (cp.toc == 's' || cp.toc == 'c') && (temp2.toc == 'd' || temp2.toc == 'h');
					bool dsC = (cp.toc == 'd' || cp.toc == 'h') && (temp2.toc == 's' || temp2.toc == 'c');
					bool cdorNot = csD || dsC;
					if (noB && cdorNot) {
						nextPos = cg.i4Details[cg.i4Top-1]; nextPos.y+=0.01f;nextPos.z-=0.17f;
						nextColumn = 4;
						next = true;
					}
				} else {
					print("No Ray");
				}
			} else {
				print ("Empty");
			}
		}

		if (!next && prevColumn != 5 && gh.endPos.x > i5Pos.x - 2.5*valX 
			 && gh.endPos.x < i5Pos.x + 2.5*valX 
			 && gh.endPos.y > i5Pos.y - (2*valY + 0.7*cg.i5Top*valY)
			 && gh.endPos.y < i5Pos.y + 2*valY) {
			if (cg.i5Top > 0) {
				Vector3 screenArg = Camera.main.WorldToScreenPoint (cg.i5Details[cg.i5Top-1]);
				Ray ary = Camera.main.ScreenPointToRay (screenArg); 
				RaycastHit hitY;
				if (Physics.Raycast (ary, out hitY)) {
					temp = hitY.collider.gameObject;
					CardProperty temp2 = temp.GetComponent<CardProperty>();
					bool noB = cp.no == temp2.no - 1;
					bool csD = (cp.toc == 's' || cp.toc == 'c') && (temp2.toc == 'd' || temp2.toc == 'h');
					bool dsC = (cp.toc == 'd' || cp.toc == 'h') && (temp2.toc == 's' || temp2.toc == 'c');
					bool cdorNot = csD || dsC;
					if (noB && cdorNot) {
						nextPos = cg.i5Details[cg.i5Top-1]; nextPos.y+=0.01f;nextPos.z-=0.17f;
						nextColumn = 5;
						next = true;
					}
				} else {
					print("No Ray");
				}
			} else {
				print ("Empty");
			}
		}

		if (!next && prevColumn != 6 && gh.endPos.x > i6Pos.x - 2.5*valX 
			 && gh.endPos.x < i6Pos.x + 2.5*valX 
			 && gh.endPos.y > i6Pos.y - (2*valY + 0.7*cg.i6Top*valY)
			 && gh.endPos.y < i6Pos.y + 2*valY) {
			if (cg.i6Top > 0) {
				Vector3 screenArg = Camera.main.WorldToScreenPoint (cg.i6Details[cg.i6Top-1]);
				Ray ary = Camera.main.ScreenPointToRay (screenArg); 
				RaycastHit hitY;
				if (Physics.Raycast (ary, out hitY)) {
					temp = hitY.collider.gameObject;
					CardProperty temp2 = temp.GetComponent<CardProperty>();
					bool noB = cp.no == temp2.no - 1;
					bool csD = (cp.toc == 's' || cp.toc == 'c') && (temp2.toc == 'd' || temp2.toc == 'h');
					bool dsC = (cp.toc == 'd' || cp.toc == 'h') && (temp2.toc == 's' || temp2.toc == 'c');
					bool cdorNot = csD || dsC;
					if (noB && cdorNot) {
						nextPos = cg.i6Details[cg.i6Top-1]; nextPos.y+=0.01f;nextPos.z-=0.17f;
						nextColumn = 6;
						next = true;
					}
				} else {
					print("No Ray");
				}
			} else {
				print ("Empty");
			}
		}

		if (!next && prevColumn != 7 && gh.endPos.x > i7Pos.x - 2.5*valX 
			 && gh.endPos.x < i7Pos.x + 2.5*valX 
			 && gh.endPos.y > i7Pos.y - (2*valY + 0.7*cg.i7Top*valY)
			 && gh.endPos.y < i7Pos.y + 2*valY) {
				if (cg.i7Top > 0) {
					Vector3 screenArg = Camera.main.WorldToScreenPoint (cg.i7Details[cg.i7Top-1]);
					Ray ary = Camera.main.ScreenPointToRay (screenArg); 
					RaycastHit hitY;
					if (Physics.Raycast (ary, out hitY)) {
						temp = hitY.collider.gameObject;
						CardProperty temp2 = temp.GetComponent<CardProperty>();
						bool noB = cp.no == temp2.no - 1;
						bool csD = (cp.toc == 's' || cp.toc == 'c') && (temp2.toc == 'd' || temp2.toc == 'h');
						bool dsC = (cp.toc == 'd' || cp.toc == 'h') && (temp2.toc == 's' || temp2.toc == 'c');
						bool cdorNot = csD || dsC;
						if (noB && cdorNot) {
							nextPos = cg.i7Details[cg.i7Top-1]; nextPos.y+=0.01f;nextPos.z-=0.17f;
							nextColumn = 7;
							next = true;
						}
					} else {
						print("No Ray");
					}
				} else {
					print ("Empty");
				}
		}
		// A move is applied only between two different, known columns; otherwise nothing is
		// changed.
		if (next && prevColumn != 0 && nextColumn != 0 && prevColumn != nextColumn) {
			//Everytime a move is done, we set the encoding as 1 for Single Card Drag and store it in array 'whichMove' in Undo_Draw_One
			uM.whichMove[uM.noOfMoves] = 1;
			uM.noOfMoves++;

			//Storing details of the current move in the 'noOfSingleCardMoves'th location of SingleCard Moves array of UndoDrawOne script
			//Details that are stored are - Selected Card, Previous Column, Previous Row, Next Column, Previous Position and Previous Tag of that card
			uM.sDetails[uM.noOfSingleCardMoves].cCard = gh.curCard;
			// Every sDetails write in this block targets the same entry, because
			// noOfSingleCardMoves is advanced only after all of them are done.
			uM.sDetails[uM.noOfSingleCardMoves].pCol = prevColumn;
			uM.sDetails[uM.noOfSingleCardMoves].pRow = cp.currentRow;
			uM.sDetails[uM.noOfSingleCardMoves].cCol = nextColumn;
			uM.sDetails[uM.noOfSingleCardMoves].pPos = gh.curCard.transform.position;
			uM.sDetails[uM.noOfSingleCardMoves].pTag = gh.curCard.tag;

			// Pushes nextPos onto the target stack. The card's new row is the old Top, then Top
			// grows by one. Example: i4Top = 6 stores nextPos at i4Details[6], sets currentRow to
			// 6 and leaves i4Top at 7.
			cp.currentColumn = nextColumn;
			if (nextColumn == 1) {
				cg.i1Details[cg.i1Top] = nextPos;
				cp.currentRow = cg.i1Top;
				cg.i1Top++;
			}
			if (nextColumn == 2) {
				cg.i2Details[cg.i2Top] = nextPos;
				cp.currentRow = cg.i2Top;
				cg.i2Top++;
			}
			if (nextColumn == 3) {
				cg.i3Details[cg.i3Top] = nextPos;
				cp.currentRow = cg.i3Top;
				cg.i3Top++;
			}
			if (nextColumn == 4) {
				cg.i4Details[cg.i4Top] = nextPos;
				cp.currentRow = cg.i4Top;
				cg.i4Top++;
			}
			if (nextColumn == 5) {
				cg.i5Details[cg.i5Top] = nextPos;
				cp.currentRow = cg.i5Top;
				cg.i5Top++;
			}
			if (nextColumn == 6) {
				cg.i6Details[cg.i6Top] = nextPos;
				cp.currentRow = cg.i6Top;
				cg.i6Top++;
			}
			if (nextColumn == 7) {
				cg.i7Details[cg.i7Top] = nextPos;
				cp.currentRow = cg.i7Top;
				cg.i7Top++;
			}

			// The card's transform is moved before the pile raycasts and the lastPos raycast
			// below, so it no longer sits at its old place when they run.
			gh.curCard.transform.position = nextPos;

			//Details stored - The new row of the selected card is updated 
			uM.sDetails[uM.noOfSingleCardMoves].cRow = cp.currentRow;
			
			//The top of the previous column is reduced
			if (prevColumn == 1) {
				cg.i1Top--;
			}
			if (prevColumn == 2) {
				cg.i2Top--;
			}
			if (prevColumn == 3) {
				cg.i3Top--;
			}
			if (prevColumn == 4) {
				cg.i4Top--;
			}
			if (prevColumn == 5) {
				cg.i5Top--;
			}
			if (prevColumn == 6) {
				cg.i6Top--;
			}
			if (prevColumn == 7) {
				cg.i7Top--;
			}
			// Source 9 lowers fudTop by one, clamped at zero. It adds 5 to scoreBeforeCTL or
			// scoreInCTL depending on gh.CTL, and the card becomes the IntTop of its new column.
			if (prevColumn == 9) {
				sc = gameObject.GetComponent<StockCard>();
				if (sc.fudTop > 0) {
					sc.fudTop--;
				} else {
					sc.fudTop = 0;
				}
				//Score Part FromStockToTableau
				if(!gh.CTL){
					gh.scoreBeforeCTL+=5;
				} else {
					gh.scoreInCTL+=5;
				}
				gh.curCard.tag = "IntTop";
			}

			// Source 10 to 13 subtract 15 from scoreBeforeCTL but add 15 to scoreInCTL. The four
			// empty states and flags are saved into the undo entry before any of them can change.
			if (prevColumn == 10 || prevColumn == 11 || prevColumn == 12 || prevColumn == 13){
				
				//Score Part Pile to Tableau
				if(!gh.CTL){
					gh.scoreBeforeCTL-=15;
				} else{
					gh.scoreInCTL+=15;
				}

				gh.curCard.tag = "IntTop";

				uM.sDetails[uM.noOfSingleCardMoves].sE = gh.spadeEmpty;
				uM.sDetails[uM.noOfSingleCardMoves].hE = gh.heartEmpty;
				uM.sDetails[uM.noOfSingleCardMoves].cE = gh.clubEmpty;
				uM.sDetails[uM.noOfSingleCardMoves].dE = gh.diamondEmpty;
				uM.sDetails[uM.noOfSingleCardMoves].sF = gh.spadeFlag;
				uM.sDetails[uM.noOfSingleCardMoves].hF = gh.heartFlag;
				uM.sDetails[uM.noOfSingleCardMoves].cF = gh.clubFlag;
				uM.sDetails[uM.noOfSingleCardMoves].dF = gh.diamondFlag;

				// The pile colliders are enabled only for the raycasts below and disabled again
				// once they finish.
				Spade.collider.enabled = true;
				Heart.collider.enabled = true;
				Club.collider.enabled = true;
				Diamond.collider.enabled = true;

				// One ray per pile base, aimed through that base's screen point.
				var p1 = Camera.main.WorldToScreenPoint (Spade.transform.position);
				Ray a1 = Camera.main.ScreenPointToRay(p1);
				RaycastHit h1;
				var p2 = Camera.main.WorldToScreenPoint (Heart.transform.position);
				Ray a2 = Camera.main.ScreenPointToRay(p2);
				RaycastHit h2;
				var p3 = Camera.main.WorldToScreenPoint (Club.transform.position);
				Ray a3 = Camera.main.ScreenPointToRay(p3);
				RaycastHit h3;
				var p4 = Camera.main.WorldToScreenPoint (Diamond.transform.position);
				Ray a4 = Camera.main.ScreenPointToRay(p4);
				RaycastHit h4;
				// The moved card's suit count drops by one. When it reaches zero, that suit's flag
				// is set and all four piles are tested again. A pile counts as empty only when its
				// ray hits the base object itself, matched by name; a miss or any other hit sets
				// it false.
				if(cp.toc == 's'){
					gh.spadeCards--;
					if(gh.spadeCards == 0) {
						gh.spadeFlag = true;

						if (Physics.Raycast (a1, out h1)) {
							
							if (h1.collider.name == "Spade"){
								gh.spadeEmpty = true;
							} else {
								gh.spadeEmpty = false;
							}
						} else {
							gh.spadeEmpty = false;
						}

						if (Physics.Raycast(a2, out h2)){
							
							if (h2.collider.name == "Heart"){
								gh.heartEmpty = true;
							} else {
								gh.heartEmpty = false;
							}
						} else {
							gh.heartEmpty = false;
						}

						if (Physics.Raycast(a3, out h3)){

							if (h3.collider.name == "Club"){
								gh.clubEmpty = true;
							} else {
								gh.clubEmpty = false;
							}
						} else {
							gh.clubEmpty = false;
						}
						if (Physics.Raycast(a4, out h4)){

							if (h4.collider.name == "Diamond"){
								gh.diamondEmpty = true;
							} else {
								gh.diamondEmpty = false;
							}
						} else {
							gh.diamondEmpty = false;
						}
					}
				} 
				// Hearts, clubs and diamonds repeat the spade branch with their own counter and
				// flag.
				if (cp.toc == 'h') {
					gh.heartCards--;
					if(gh.heartCards == 0) {
						gh.heartFlag = true;

						if (Physics.Raycast (a1, out h1)) {
							
							if (h1.collider.name == "Spade"){
								gh.spadeEmpty = true;
							} else {
								gh.spadeEmpty = false;
							}
						} else {
							gh.spadeEmpty = false;
						}
						
						if (Physics.Raycast(a2, out h2)){
							
							if (h2.collider.name == "Heart"){
								gh.heartEmpty = true;
							} else {
								gh.heartEmpty = false;
							}
						} else {
							gh.heartEmpty = false;
						}
						
						if (Physics.Raycast(a3, out h3)){
							
							if (h3.collider.name == "Club"){
								gh.clubEmpty = true;
							} else {
								gh.clubEmpty = false;
							}
						} else {
							gh.clubEmpty = false;
						}
						if (Physics.Raycast(a4, out h4)){
							
							if (h4.collider.name == "Diamond"){
								gh.diamondEmpty = true;
							} else {
								gh.diamondEmpty = false;
							}
						} else {
							gh.diamondEmpty = false;
						}
					}
				}
				if (cp.toc == 'c') {
					gh.clubCards--;
					if(gh.clubCards == 0) {
						gh.clubFlag = true;
						
						if (Physics.Raycast (a1, out h1)) {
							
							if (h1.collider.name == "Spade"){
								gh.spadeEmpty = true;
							} else {
								gh.spadeEmpty = false;
							}
						} else {
							gh.spadeEmpty = false;
						}
						
						if (Physics.Raycast(a2, out h2)){
							
							if (h2.collider.name == "Heart"){
								gh.heartEmpty = true;
							} else {
								gh.heartEmpty = false;
							}
						} else {
							gh.heartEmpty = false;
						}
						
						if (Physics.Raycast(a3, out h3)){
							
							if (h3.collider.name == "Club"){
								gh.clubEmpty = true;
							} else {
								gh.clubEmpty = false;
							}
						} else {
							gh.clubEmpty = false;
						}
						if (Physics.Raycast(a4, out h4)){
							
							if (h4.collider.name == "Diamond"){
								gh.diamondEmpty = true;
							} else {
								gh.diamondEmpty = false;
							}
						} else {
							gh.diamondEmpty = false;
						}
					}
				}
				if (cp.toc == 'd') {
					gh.diamondCards--;
					if(gh.diamondCards == 0) {
						gh.diamondFlag = true;
						
						if (Physics.Raycast (a1, out h1)) {
							
							if (h1.collider.name == "Spade"){
								gh.spadeEmpty = true;
							} else {
								gh.spadeEmpty = false;
							}
						} else {
							gh.spadeEmpty = false;
						}
						
						if (Physics.Raycast(a2, out h2)){
							
							if (h2.collider.name == "Heart"){
								gh.heartEmpty = true;
							} else {
								gh.heartEmpty = false;
							}
						} else {
							gh.heartEmpty = false;
						}
						
						if (Physics.Raycast(a3, out h3)){
							
							if (h3.collider.name == "Club"){
								gh.clubEmpty = true;
							} else {
								gh.clubEmpty = false;
							}
						} else {
							gh.clubEmpty = false;
						}
						if (Physics.Raycast(a4, out h4)){
							
							if (h4.collider.name == "Diamond"){
								gh.diamondEmpty = true;
							} else {
								gh.diamondEmpty = false;
							}
						} else {
							gh.diamondEmpty = false;
						}
					}
				}
				Spade.collider.enabled = false;
				Heart.collider.enabled = false;
				Club.collider.enabled = false;
				Diamond.collider.enabled = false;

			}

			// Face-down cards get their colliders back before the lastPos raycast, so a face-down
			// card uncovered by the move can be hit and flipped.
			gos = GameObject.FindGameObjectsWithTag ("Positioned");
			for (int i = 0; i < gos.Length; i++) {
				gos [i].collider.enabled = true;
			}
			gos = GameObject.FindGameObjectsWithTag ("FaceUp");
			for (int i = 0; i < gos.Length; i++) {
				gos [i].collider.enabled = true;
			}

			//Storing the final positions and tags of selected cards to easily undo and redo the moves
			uM.sDetails[uM.noOfSingleCardMoves].cPos = gh.curCard.transform.position;
			uM.sDetails[uM.noOfSingleCardMoves].cTag = gh.curCard.tag;
			
			// The card's own record is kept in step with the final position and tag stored in the
			// undo entry.
			cp.currentPosition = gh.curCard.transform.position;
			cp.currentTag = gh.curCard.tag;

			//If a card was hit at the target column, store its details and change it to FaceUp tag
			if (temp != null) {
				uM.sDetails[uM.noOfSingleCardMoves].nCard = temp;
				uM.sDetails[uM.noOfSingleCardMoves].nTag = temp.tag;

				// The covered card is no longer its column's top, so it is retagged FaceUp and its
				// CardProperty tag is updated to match.
				temp.tag = "FaceUp";
				CardProperty temp2 = temp.GetComponent<CardProperty> ();
				temp2.currentTag = temp.tag;
			}

			//If the selected move was to tableau from anywhere except stock or pile, then also raycast to see if a card(Positioned) below the 
			//selected card in tableau needs to be made an IntTop
			if (prevColumn != 9 && prevColumn != 10 && prevColumn != 11 && prevColumn != 12 && prevColumn != 13) {

				// lastPos still holds the position of the card that was beneath the dragged one;
				// with the dragged card gone, this ray reaches that card. It is skipped when noRay
				// is set.
				var p11 = Camera.main.WorldToScreenPoint (lastPos);
				Ray a11 = Camera.main.ScreenPointToRay(p11);

				if (!noRay) {
					RaycastHit h11;
					if (Physics.Raycast (a11, out h11)) {
						uM.sDetails[uM.noOfSingleCardMoves].pCard = h11.collider.gameObject;
						uM.sDetails[uM.noOfSingleCardMoves].prevCardTag = h11.collider.gameObject.tag;

						CardProperty temp21 = h11.collider.gameObject.GetComponent<CardProperty>();
						// A face-down card is turned over with a 180 degree z rotation, the
						// CardFlip object's sound plays and 5 points are scored. Whether or not it
						// was face-down, the hit card becomes the source column's IntTop.
						if (h11.collider.gameObject.tag == "Positioned") {
							GameObject.Find ("CardFlip").audio.Play ();
							h11.collider.gameObject.transform.Rotate (new Vector3 (0, 0, 180));
							temp21.visible = true;

							//Score Tableau to Tableau
							if(!gh.CTL){
								gh.scoreBeforeCTL+=5;
							} else{
								gh.scoreInCTL+=5;
							}
						}
						h11.collider.gameObject.tag = "IntTop";
						temp21.currentTag = h11.collider.gameObject.tag;
					} else 
						print ("No ray");
				} 
			}
			
			//Variables needed to undo and redo are incremented
			uM.noOfSingleCardMoves++;

			// Face-down cards lose their colliders again so later raycasts pass over them.
			gos = GameObject.FindGameObjectsWithTag ("Positioned");
			for (int i = 0; i < gos.Length; i++) {
				gos [i].collider.enabled = false;
			}

			// lastMoveTime (seconds, floored) is recorded only while lastMoveFlag is set.
			// firstMoveTime (rounded up) is recorded only when both flags are set. Each flag is
			// cleared once used.
			gh.success = true;
			if(gh.lastMoveFlag){
				gh.lastMoveTime = Mathf.Floor (Time.time);
				gh.lastMoveFlag = false;
				if(gh.firstMoveFlag){
					gh.firstMoveTime = Mathf.Ceil (Time.time);
					gh.firstMoveFlag = false;
				}
			}
			// State is reset for the next call; temp must be null again because the step that
			// retags the covered card tests it.
			prevColumn = 0; nextColumn = 0; lastPos = zero; nextPos = zero;
			next = false; temp = null;
		}
				return true;
	}

}
