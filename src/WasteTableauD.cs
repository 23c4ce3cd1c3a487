/*
 * Moves the dragged card (DrawTwo.curCard) onto one of seven play columns when the drag ends over
 * a column's drop area and the move is legal. It records the move in UndoMoveD and updates the
 * column layout in CardGen and the card's CardProperty. DragD reads the drop point from DrawTwo,
 * tests columns 1 to 7 in order, and keeps the first legal one. A card of rank 13 may go only to
 * an empty column. Any other card must be one rank below the column's top card and of the other
 * colour. Start must run before DragD, since it sets the drop-area sizes and the undo component.
 */
using UnityEngine;
public class WasteTableauD : MonoBehaviour {
	
	private DrawTwo dt;
	private CardProperty cp;
	public GameObject obj1;
	private CardGen cg;
	private StockCardD sc;
	/// <summary>
	/// Screen-space anchors of the seven columns, recomputed from CardGen's i1 to i7 objects on
	/// every DragD call.
	/// </summary>
	Vector3 i1Pos, i2Pos, i3Pos, i4Pos, i5Pos, i6Pos, i7Pos;
	/// <summary>
	/// Card the ray hits in the target column; stays null when the moved card has rank 13 or when
	/// no column matched.
	/// </summary>
	GameObject temp;
	Vector3 nextPos;
	/// <summary>
	/// Source and target column numbers; 0 means none, so the move block runs only when both are
	/// found and differ.
	/// </summary>
	int prevColumn, nextColumn;
	/// <summary>
	/// Set once a legal target is found; every later column test checks it, so the first match in
	/// order 1 to 7 wins.
	/// </summary>
	bool next;
	GameObject[] gos;
	/// <summary>
	/// Drop-area units in pixels, sized from the screen once in Start.
	/// </summary>
	float valX, valY;
	Vector3 zero;
	/// <summary>
	/// Row the card held before the move, kept for the undo record and for renumbering the face-up
	/// pile.
	/// </summary>
	int previousRow;
	UndoMoveD uM;
	void Start() {
		zero.x=0;
		zero.y=0;
		zero.z=0;
		// Example: on a 1000 by 600 screen, valX is 46 and valY is 49.8, so each column's drop
		// area is 230 pixels wide (2.5*valX each side).
		valX = 0.046f*Screen.width;
		valY = 0.083f*Screen.height; 
		// DragD writes into this component's arrays, so Start must have run first.
		uM = GetComponent<UndoMoveD>();
	}
	void Update() {
	}
	/// <summary>
	/// Returns true in every case. Whether the card actually moved is shown only by dt.success,
	/// which is set to true here only when a move completes.
	/// </summary>
	public bool DragD() {
		// Fetched on each call so that cp always belongs to the card being dragged now.
		dt = gameObject.GetComponent<DrawTwo>();
		cg = obj1.GetComponent<CardGen>();
		cp = (dt.curCard).GetComponent<CardProperty>();
		sc = gameObject.GetComponent<StockCardD>();
		// Converted on every call, so the drop areas follow the camera's current view.
		i1Pos = Camera.main.WorldToScreenPoint(cg.i1.transform.position);
		i2Pos = Camera.main.WorldToScreenPoint(cg.i2.transform.position);
		i3Pos = Camera.main.WorldToScreenPoint(cg.i3.transform.position);
		i4Pos = Camera.main.WorldToScreenPoint(cg.i4.transform.position);
		i5Pos = Camera.main.WorldToScreenPoint(cg.i5.transform.position);
		i6Pos = Camera.main.WorldToScreenPoint(cg.i6.transform.position);
		i7Pos = Camera.main.WorldToScreenPoint(cg.i7.transform.position);
		// Cleared per call so a previous drag's target cannot leak into this one.
		prevColumn = 0; nextColumn = 0; next = false; temp= null;
		nextPos = zero;
		prevColumn = cp.currentColumn;
		previousRow = cp.currentRow;
		// Non-king rule: a column is a target only if its top card is one rank higher and of the
		// other colour.
		if (cp.no != 13) {
			//column 1
			if (!next && prevColumn != 1) { 
				// The area reaches 2*valY above the anchor and grows downward with the column's
				// card count. Example with valY 49.8 and 3 cards: the lower bound is anchor y
				// minus (99.6 + 104.58), about 204 pixels below.
				if (dt.endPos.x > (i1Pos.x - 2.5*valX) && dt.endPos.x < (i1Pos.x + 2.5*valX)
				    && dt.endPos.y > (i1Pos.y - (2.0f*valY + 0.7*(cg.i1Top)*valY))
				    && dt.endPos.y < (i1Pos.y + 2.0f*valY)) {
					//drawing ray for previous column to detect which is the card
					if (cg.i1Top > 0) {
						// Top card's stored world position is slot Top-1; a ray through it finds
						// the card object lying there.
						Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(screenPosition);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit)) {
							temp = hit.collider.gameObject;
							CardProperty cp1 = temp.GetComponent<CardProperty>();
							// check1 is the rank rule, for example 6 on 7. check2 and check3
							// require spades or clubs on diamonds or hearts, or the reverse.
							bool check1 = cp.no == cp1.no - 1;
							bool check2 = ((cp.toc == 's' || cp.toc == 'c') && (cp1.toc == 'd' || cp1.toc == 'h'));
							bool check3 = ((cp.toc == 'd' || cp.toc == 'h') && (cp1.toc == 's' || cp1.toc == 'c'));
							bool check4 = (check2 || check3);
							if (check1 && check4) {
								// New card sits just above the top card, shifted by 0.17 in z so
								// it draws over it.
								nextPos = cg.i1Details[cg.i1Top - 1];
								nextPos.y += 0.01f;
								nextPos.z -= 0.17f;
								nextColumn = 1;
								next = true;
							}
						} else {
							print("No Ray");
						}
					} else {
						print("Empty");
					}
				}
			}
			//column 2
			if (!next && prevColumn != 2) { 
				// Same test as column 1, applied to column 2 only if column 1 did not match.
				if (dt.endPos.x > (i2Pos.x - 2.5*valX) && dt.endPos.x < (i2Pos.x + 2.5*valX)
				    && dt.endPos.y > (i2Pos.y - (2.0f*valY + 0.7*(cg.i2Top)*valY))
				    && dt.endPos.y < (i2Pos.y + 2.0f*valY)) {
					//drawing ray for previous column to detect which is the card
					if (cg.i2Top > 0) 
					{ 
						Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);
						Ray ray = Camera.main.ScreenPointToRay(screenPosition);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit)) {
							temp = hit.collider.gameObject;
							CardProperty cp1 = temp.GetComponent<CardProperty>();
							bool check1 = cp.no == (cp1.no - 1);
							bool check2 = ((cp.toc == 's' || cp.toc == 'c') && (cp1.toc == 'd' || cp1.toc == 'h'));
							bool check3 = ((cp.toc == 'd' || cp.toc == 'h') && (cp1.toc == 's' || cp1.toc == 'c'));
							bool check4 = (check2 || check3);
							if (check1 && check4) {
								nextPos = cg.i2Details[cg.i2Top-1];
								nextPos.y += 0.01f;
								nextPos.z -= 0.17f;
								nextColumn = 2;
								next = true;
							}
						} else {
							print("No Ray");
						}
					} else {
						print("Empty");
					}
				} 
			}
			//column 3
			if (!next && prevColumn != 3) {
				// Column 3 test, reached only if no earlier column matched.
				if (dt.endPos.x > (i3Pos.x - 2.5*valX) && dt.endPos.x < (i3Pos.x + 2.5*valX)
				    && dt.endPos.y > (i3Pos.y - (2.0f*valY + 0.7*(cg.i3Top)*valY))
				    && dt.endPos.y < (i3Pos.y + 2.0f*valY)) {
					if (cg.i3Top > 0) 
					{
						Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(screenPosition);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit)) {
							temp = hit.collider.gameObject;
							CardProperty cp1 = temp.GetComponent<CardProperty>();
							bool check1 = cp.no == (cp1.no - 1);
							bool check2 = ((cp.toc == 's' || cp.toc == 'c') && (cp1.toc == 'd' || cp1.toc == 'h'));
							bool check3 = ((cp.toc == 'd' || cp.toc == 'h') && (cp1.toc == 's' || cp1.toc == 'c'));
							bool check4 = (check2 || check3);
							if (check1 && check4) {
								nextPos = cg.i3Details[cg.i3Top-1];
								nextPos.y += 0.01f;
								nextPos.z -= 0.17f;
								nextColumn = 3;
								next = true;
							}
						} else {
							print("No Ray");
						}
					} else {
						print("Empty");
					}
				}
			}
			//column 4
			if (!next && prevColumn != 4 ) { 
				// Column 4 test, same drop area and card rules.
				if (dt.endPos.x > (i4Pos.x - 2.5*valX) && dt.endPos.x < (i4Pos.x + 2.5*valX)
				    && dt.endPos.y > (i4Pos.y - (2.0f*valY + 0.7*(cg.i4Top)*valY))
				    && dt.endPos.y < (i4Pos.y + 2.0f*valY)) {
					if (cg.i4Top > 0) 
					{
						Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(screenPosition);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit)) {
							temp = hit.collider.gameObject;
							CardProperty cp1 = temp.GetComponent<CardProperty>();
							bool check1 = cp.no == (cp1.no - 1);
							bool check2 = ((cp.toc == 's' || cp.toc == 'c') && (cp1.toc == 'd' || cp1.toc == 'h'));
							bool check3 = ((cp.toc == 'd' || cp.toc == 'h') && (cp1.toc == 's' || cp1.toc == 'c'));
							bool check4 = (check2 || check3);
							if (check1 && check4) {
								nextPos = cg.i4Details[cg.i4Top-1];
								nextPos.y += 0.01f;
								nextPos.z -= 0.17f;
								nextColumn = 4;
								next = true;
							}
						} else {
							print("No Ray");
						}
					} else {
						print("Empty");
					}
				} 
			}
			//column 5
			if (!next && prevColumn != 5) { 
				// Column 5 test, same drop area and card rules.
				if (dt.endPos.x > (i5Pos.x - 2.5*valX) && dt.endPos.x < (i5Pos.x + 2.5*valX)
				    && dt.endPos.y > (i5Pos.y - (2.0f*valY + 0.7*(cg.i5Top)*valY))
				    && dt.endPos.y < (i5Pos.y + 2.0f*valY)) {
					if (cg.i5Top > 0) 
					{ 
						Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(screenPosition);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit)) {
							temp = hit.collider.gameObject;
							CardProperty cp1 = temp.GetComponent<CardProperty>();
							bool check1 = cp.no == (cp1.no - 1);
							bool check2 = ((cp.toc == 's' || cp.toc == 'c') && (cp1.toc == 'd' || cp1.toc == 'h'));
							bool check3 = ((cp.toc == 'd' || cp.toc == 'h') && (cp1.toc == 's' || cp1.toc == 'c'));
							bool check4 = (check2 || check3);
							if (check1 && check4) {
								nextPos = cg.i5Details[cg.i5Top-1];
								nextPos.y += 0.01f;
								nextPos.z -= 0.17f;
								nextColumn = 5;
								next = true;
							}
						} else {
							print("No Ray");
						}
					} else {
						print("Empty");
					}
				}
			}
			//column 6
			if (!next && prevColumn != 6) { 
				// Column 6 test, same drop area and card rules.
				if (dt.endPos.x > (i6Pos.x - 2.5*valX) && dt.endPos.x < (i6Pos.x + 2.5*valX)
				    && dt.endPos.y > (i6Pos.y - (2.0f*valY + 0.7*(cg.i6Top)*valY))
				    && dt.endPos.y < (i6Pos.y + 2.0f*valY)) {
					if (cg.i6Top > 0) 
					{ 
						
						Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(screenPosition);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit)) {
							temp = hit.collider.gameObject;
							CardProperty cp1 = temp.GetComponent<CardProperty>();
							bool check1 = cp.no == (cp1.no - 1);
							bool check2 = ((cp.toc == 's' || cp.toc == 'c') && (cp1.toc == 'd' || cp1.toc == 'h'));
							bool check3 = ((cp.toc == 'd' || cp.toc == 'h') && (cp1.toc == 's' || cp1.toc == 'c'));
							bool check4 = (check2 || check3);
							if (check1 && check4) {
								nextPos = cg.i6Details[cg.i6Top-1];
								nextPos.y += 0.01f;
								nextPos.z -= 0.17f;
								nextColumn = 6;
								next = true;
							}
						} else {
							print("No Ray");
						}
					} else {
						print("Empty");
					}
				}
			}
			//column 7
			if (!next && prevColumn != 7) { 
				// Column 7 test, the last one; if none match, next stays false and nothing moves.
				if (dt.endPos.x > (i7Pos.x - 2.5*valX) && dt.endPos.x < (i7Pos.x + 2.5*valX)
				    && dt.endPos.y > (i7Pos.y - (2.0f*valY + 0.7*(cg.i7Top)*valY))
				    && dt.endPos.y < (i7Pos.y + 2.0f*valY)) {
					if (cg.i7Top > 0) 
					{
						Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top - 1]);
						Ray ray = Camera.main.ScreenPointToRay(screenPosition);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit)) {
							temp = hit.collider.gameObject;
							CardProperty cp1 = temp.GetComponent<CardProperty>();
							bool check1 = cp.no == (cp1.no - 1);
							bool check2 = ((cp.toc == 's' || cp.toc == 'c') && (cp1.toc == 'd' || cp1.toc == 'h'));
							bool check3 = ((cp.toc == 'd' || cp.toc == 'h') && (cp1.toc == 's' || cp1.toc == 'c'));
							bool check4 = (check2 || check3);
							if (check1 && check4) {
								nextPos = cg.i7Details[cg.i7Top-1];
								nextPos.y += 0.01f;
								nextPos.z -= 0.17f;
								nextColumn = 7;
								next = true;
							}
						} else {
							print("No Ray");
						}
					} else {
						print("Empty");
					}
				}
			}
		}
		// Rank 13 may only go to an empty column (Top of 0). The drop area's lower bound is then
		// just anchor y minus 2*valY.
		if (cp.no == 13) {
			//column 1
			if (!next && prevColumn != 1 && cg.i1Top == 0) { 
				if (dt.endPos.x > (i1Pos.x - 2.5*valX) && dt.endPos.x < (i1Pos.x + 2.5*valX)
				    && dt.endPos.y > (i1Pos.y - (2.0f*valY + 0.7*(cg.i1Top)*valY))
				    && dt.endPos.y < (i1Pos.y + 2.0f*valY)) {
					// A card on an empty column takes the column's first slot, with no offset.
					nextPos = cg.i1Details[0];
					nextColumn = 1;
					next = true;
				}
			}
			//column 2
			if (!next && prevColumn != 2 && cg.i2Top == 0 ) { 
				if (dt.endPos.x > (i2Pos.x - 2.5*valX) && dt.endPos.x < (i2Pos.x + 2.5*valX)
				    && dt.endPos.y > (i2Pos.y - (2.0f*valY + 0.7*(cg.i2Top)*valY))
				    && dt.endPos.y < (i2Pos.y + 2.0f*valY)) {
					nextPos = cg.i2Details[0];
					nextColumn = 2;
					next = true;
				}
			}
			//column 3
			if (!next && prevColumn != 3 && cg.i3Top == 0) {
				if (dt.endPos.x > (i3Pos.x - 2.5*valX) && dt.endPos.x < (i3Pos.x + 2.5*valX)
				    && dt.endPos.y > (i3Pos.y - (2.0f*valY + 0.7*(cg.i3Top)*valY))
				    && dt.endPos.y < (i3Pos.y + 2.0f*valY)) {
					nextPos = cg.i3Details[0];
					nextColumn = 3;
					next = true;
				}
			}
			//column 4
			if (!next && prevColumn != 4 && cg.i4Top == 0 ) { 
				if (dt.endPos.x > (i4Pos.x - 2.5*valX) && dt.endPos.x < (i4Pos.x + 2.5*valX)
				    && dt.endPos.y > (i4Pos.y - (2.0f*valY + 0.7*(cg.i4Top)*valY))
				    && dt.endPos.y < (i4Pos.y + 2.0f*valY)) {
					nextPos = cg.i4Details[0];
					nextColumn = 4;
					next = true;
				}
			}
			//column 5
			if (!next && prevColumn != 5 && cg.i5Top == 0) { 
				if (dt.endPos.x > (i5Pos.x - 2.5*valX) && dt.endPos.x < (i5Pos.x + 2.5*valX)
				    && dt.endPos.y > (i5Pos.y - (2.0f*valY + 0.7*(cg.i5Top)*valY))
				    && dt.endPos.y < (i5Pos.y + 2.0f*valY)) {
					nextPos = cg.i5Details[0];
					nextColumn = 5;
					next = true;
				}
			}
			//column 6
			if (!next && prevColumn != 6 && cg.i6Top == 0) { 
				if (dt.endPos.x > (i6Pos.x - 2.5*valX) && dt.endPos.x < (i6Pos.x + 2.5*valX)
				    && dt.endPos.y > (i6Pos.y - (2.0f*valY + 0.7*(cg.i6Top)*valY))
				    && dt.endPos.y < (i6Pos.y + 2.0f*valY)) {
					nextPos = cg.i6Details[0];
					nextColumn = 6;
					next = true;
				}
			}
			//column 7
			if (!next && prevColumn != 7 && cg.i7Top == 0) { 
				if (dt.endPos.x > (i7Pos.x - 2.5*valX) && dt.endPos.x < (i7Pos.x + 2.5*valX)
				    && dt.endPos.y > (i7Pos.y - (2.0f*valY + 0.7*(cg.i7Top)*valY))
				    && dt.endPos.y < (i7Pos.y + 2.0f*valY)) {
					nextPos = cg.i7Details[0];
					nextColumn = 7;
					next = true;
				}
			}
		}
		// The move happens only with a found target different from the source column.
		if (next && prevColumn!=0 && nextColumn != 0 && prevColumn != nextColumn) 
		{
			//Making the Undo Move Database Entry
			uM.whichMove[uM.noOfMoves] = 3;
			uM.noOfMoves++;
			uM.wMove[uM.noOfWCardMoves].move = 2;
			uM.wMove[uM.noOfWCardMoves].theCard = dt.curCard;
			uM.wMove[uM.noOfWCardMoves].p1Col = prevColumn;
			uM.wMove[uM.noOfWCardMoves].p1Row = previousRow;
			uM.wMove[uM.noOfWCardMoves].p1Tag = dt.curCard.tag;
			// p1 fields capture the state before any change, so they must be written ahead of the
			// move.
			uM.wMove[uM.noOfWCardMoves].p1Pos = dt.curCard.transform.position;
			//Making the actual Move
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
			// Moves the card only after its new slot and row are recorded.
			dt.curCard.transform.position = nextPos;
			// Source column 9 is the pile whose cards carry the FaceUpDeck tag and whose count is
			// sc.fudTop.
			if (prevColumn == 9) {
				sc = gameObject.GetComponent<StockCardD>();
				// Decrements the pile count, never going below 0.
				if ((sc.fudTop) > 0) {
					(sc.fudTop)--;
				} else {
					(sc.fudTop) = 0;
				}
				// The moved card now counts as the top of a play column, so it must lose its pile
				// tag before the pile's rows are renumbered and the later undo fields read the tag.
				dt.curCard.tag = "IntTop";
				// Closes the gap left in the pile. Example: with previousRow 2, cards in rows 3
				// and 4 move to rows 2 and 3.
				gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
				foreach (GameObject go1 in gos) {
					CardProperty cp1 = go1.GetComponent<CardProperty>();
					if (cp1.currentRow > previousRow) {
						(cp1.currentRow)--;
					}
				}
				//for the FaceUp card after removing the present one
				if (temp != null || cp.no != 13) {
					// Records the card hit in the target column and its old tag before retagging
					// it FaceUp, so undo can restore the tag.
					uM.wMove[uM.noOfWCardMoves].nCard = temp;
					uM.wMove[uM.noOfWCardMoves].nTag = temp.tag;
					temp.tag = "FaceUp";
				}
				//for the last card after removing the present one
				uM.wMove[uM.noOfWCardMoves].lCard = sc.lastCard;
				// With no lastCard, the colliders of all remaining pile cards are turned on;
				// otherwise only lastCard's, after which it is cleared.
				if (sc.lastCard == null) {
					gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
					foreach (GameObject go1 in gos) {
						go1.collider.enabled = true;
					}
				} if (sc.lastCard != null) {
					(sc.lastCard).collider.enabled = true;
					sc.lastCard = null;
				}
			}
			//Final UM DB Section
			uM.wMove[uM.noOfWCardMoves].c1Col = cp.currentColumn;
			uM.wMove[uM.noOfWCardMoves].c1Row = cp.currentRow;
			uM.wMove[uM.noOfWCardMoves].c1Tag = dt.curCard.tag;
			uM.wMove[uM.noOfWCardMoves].c1Pos = dt.curCard.transform.position;
			//updating the card property vis a vis its final position so 
			//that the undo function works
			cp.currentPosition = dt.curCard.transform.position;
			cp.currentTag = dt.curCard.tag;
			//generic values
			dt.score+=5;
			dt.success = true;
			uM.noOfWCardMoves++;
			// While lastMoveFlag is set, this move's time is floored into lastMoveTime. The first
			// such move also sets firstMoveTime, rounded up.
			if (dt.lastMoveFlag) {
				dt.lastMoveTime = Mathf.Floor(Time.time);
				dt.lastMoveFlag = false;
				if (dt.firstMoveFlag) {
					dt.firstMoveTime = Mathf.Ceil(Time.time);
					dt.firstMoveFlag = false;
				} 
			}
			// Cleared so the shared fields hold no target after the move.
			prevColumn = 0;
			nextColumn = 0;
			nextPos = zero;
			next = false;
			temp = null;
		}
		// Reached whether or not a move was made.
		return true;
	}
}
