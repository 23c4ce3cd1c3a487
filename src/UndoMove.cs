/*
 * Undoes the most recent card move by reading it back off fixed-size record arrays and restoring
 * the card positions, tags, rotations and column data held by other components. The records work
 * as stacks: moveDetails with noOfMoves holds one entry per move. That entry's flags decide where
 * the detail lives: in stResMoveDet/stResCardDet for a stock reset, in mulMoveDet/mMove for a
 * multi-card drag, or in the entry itself. Update starts DoUndo once when curState is undo, and
 * each DoUndo call pops one moveDetails entry while editing shared state in GameHandler (score,
 * suit counters and flags), CardGen (per-column position stacks, fddTop) and StockCard (fudTop).
 */
using UnityEngine;

public class UndoMove : MonoBehaviour {
	/// <summary>
	/// undo asks Update to run DoUndo on the next frame; none means idle.
	/// </summary>
	private enum undoState { undo, none };

	/// <summary>
	/// Slot noOfMoves-1 is the latest entry and the only one DoUndo reads, so entries must be
	/// appended in play order; capacity is fixed at 500.
	/// </summary>
	public move[] moveDetails = new move[500];
	public int noOfMoves;
	/// <summary>
	/// Multi-card drag headers, each pointing at an inclusive startIndex..endIndex range in mMove;
	/// read when the matching moveDetails entry has multipleCardDrag set.
	/// </summary>
	public info[] mulMoveDet = new info[500];
	public int noOfMulCardMoves;
	private undoState curState;

	private bool undoIsInProgress;
	private GameHandler gh;
	private CardGen cg;
	private StockCard sc;

	public GameObject Spade, Heart, Club, Diamond;
	public int noOfCards;
	public mul[] mMove = new mul[500];
	/// <summary>
	/// Stock reset headers with an inclusive range into stResCardDet; only 50 slots, unlike the 500
	/// of the other record arrays.
	/// </summary>
	public stRes[] stResMoveDet = new stRes[50];
	public int noOfStockResets;
	public stResDet[] stResCardDet = new stResDet[500];
	public int noOfStResCards;
	public GameObject Stock;

	public int currentIndex;

	public GUIStyle myStyle;
	public GUIStyle undoStyle;
	private Rect undoRect;

	/// <summary>
	/// p-prefixed values are the state before the move and are what undo restores; of the
	/// c-prefixed values DoUndo reads only cCol. The two flags send the undo to the stock-reset or
	/// multi-card records instead.
	/// </summary>
	public struct move {
		public GameObject theCard;
		public int cCol;
		public int cRow;
		public int pCol;
		public int pRow;
		public string cTag;
		public string pTag;
		public Vector3 cPos;
		public Vector3 pPos;

		public GameObject prevCard;
		public string prevCardPTag;

		public GameObject otherCard;

		public bool multipleCardDrag;
		public bool stockResetMove;
	}

	/// <summary>
	/// Header for one multi-card drag; prevCard and otherCard are handled once for the whole group
	/// rather than per card, and DoUndo never reads noc.
	/// </summary>
	public struct info {
		public int startIndex;
		public int endIndex;
		public GameObject prevCard;
		public string prevCardPTag;
		public GameObject otherCard;
		public int noc;
	}

	/// <summary>
	/// One card of a multi-card drag; undo restores its pTag, pCol and pRow, and the pPos values of
	/// the range are restored in the mMove[j] order described in DoUndo.
	/// </summary>
	public struct mul {
		public GameObject theCard;
		public int cCol;
		public int cRow;
		public int pCol;
		public int pRow;
		public string cTag;
		public string pTag;
		public Vector3 cPos;
		public Vector3 pPos;
	}

	public struct stRes {
		public int startIndex;
		public int endIndex;
		public int noc;
	}

	/// <summary>
	/// One card moved by a stock reset; undo restores its pPos, pTag and pCol and flips it back.
	/// </summary>
	public struct stResDet {
		public GameObject theCard;
		public int cCol;
		public int cRow;
		public int pCol;
		public int pRow;
		public string cTag;
		public string pTag;
		public Vector3 cPos;
		public Vector3 pPos;
	}

	// Use this for initialization
	void Start () {
		// With every counter at zero all record stacks are empty, so DoUndo does nothing until
		// moves are recorded.
		noOfMoves = 0;
		noOfMulCardMoves = 0;
		noOfCards = 0;
		noOfStockResets = 0;
		noOfStResCards = 0;
		curState = undoState.none;
		undoIsInProgress = false;

		// GameHandler and StockCard are looked up on this GameObject and CardGen on the object
		// named CardGenObj; DoUndo writes into all three.
		gh = GetComponent<GameHandler>();
		cg = GameObject.Find ("CardGenObj").GetComponent<CardGen>();
		sc = GetComponent<StockCard>();

		// A fixed rectangle exists only for screen widths of exactly 1024 or 960 pixels; any other
		// width gets an empty one.
		if(Screen.width == 1024) {
			undoRect = new Rect(782,697,94,35);
		} else if (Screen.width == 960) {
			undoRect = new Rect(722,573,94,35);
		} else {
			undoRect = new Rect(0,0,0,0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Clearing curState before the call makes each request run DoUndo only once; DoUndo itself
		// resets undoIsInProgress when it ends.
		if(curState == undoState.undo) {
			curState = undoState.none;
			undoIsInProgress = true;
			DoUndo();
		}
	}

	/// <summary>
	/// The stockResetMove flag is tested first, so it wins over multipleCardDrag; with no recorded
	/// moves the method only clears undoIsInProgress.
	/// </summary>
	void DoUndo() {
		if(noOfMoves > 0) {
			if(moveDetails[noOfMoves - 1].stockResetMove == true) {
				if(noOfStockResets > 0) {
					// Each card of the latest reset goes back to pPos, is flipped 180 degrees
					// about Z, gets its old tag and column, and moves one count from fddTop to
					// fudTop; a range 10..12 lowers fddTop by 3 and raises fudTop by 3.
					int i = stResMoveDet[noOfStockResets-1].startIndex;
					// The range is inclusive, so a reset that recorded a single card is also
					// restored and the stock collider re-enabled. The reset count then
					// drops by one.
					if(i <= stResMoveDet[noOfStockResets-1].endIndex) {
						for(;i<=stResMoveDet[noOfStockResets-1].endIndex;i++) {
							if(stResCardDet[i].theCard != null) {
								stResCardDet[i].theCard.transform.position = stResCardDet[i].pPos;
								stResCardDet[i].theCard.transform.Rotate(0,0,180);
								stResCardDet[i].theCard.tag = stResCardDet[i].pTag;
								cg.fddTop--;
								sc.fudTop++;
								CardProperty cp = stResCardDet[i].theCard.GetComponent<CardProperty>();
								cp.currentColumn = stResCardDet[i].pCol;
							}
						}
						Stock.collider.enabled = true;
					}
					noOfStockResets--;
				}
			} else if(moveDetails[noOfMoves - 1].multipleCardDrag == false){
				// A prevCard previously tagged Positioned is flipped back and its collider
				// disabled; the 5 points come off only when the move went to a column below 9.
				if(moveDetails[noOfMoves - 1].prevCard != null) {
					if(moveDetails[noOfMoves - 1].prevCardPTag == "Positioned") {
						moveDetails[noOfMoves - 1].prevCard.transform.Rotate(0,0,180);
						moveDetails[noOfMoves - 1].prevCard.collider.enabled = false;
						if(moveDetails[noOfMoves - 1].cCol < 9) {
							gh.scoreBeforeCTL -= 5;
						}
					}
					moveDetails[noOfMoves - 1].prevCard.tag = moveDetails[noOfMoves - 1].prevCardPTag;
				}
				
				// currentColumn still holds where the move put the card, and the branches below
				// use it to decide what to unwind before it is overwritten.
				if(moveDetails[noOfMoves - 1].theCard != null) {
					moveDetails[noOfMoves - 1].theCard.transform.position = moveDetails[noOfMoves - 1].pPos;
					moveDetails[noOfMoves - 1].theCard.tag = moveDetails[noOfMoves - 1].pTag;
					CardProperty cP = moveDetails[noOfMoves - 1].theCard.GetComponent<CardProperty>();
					// Above column 9, the suit counter chosen by the first letter of the card's
					// name (s, h, c or d) drops by one, and 15 points come off the score.
					if(cP.currentColumn > 9) {
						char c = moveDetails[noOfMoves - 1].theCard.name[0];
						if(c == 's') {
							gh.spadeCards--;
						}
						if(c == 'h') {
							gh.heartCards--;
						}
						if(c == 'c') {
							gh.clubCards--;
						}
						if(c == 'd') {
							gh.diamondCards--;
						}
						// For a card with no == 1, each suit whose count is now zero gets its flag
						// set, and each pile's Empty flag is recomputed.
						if(cP.no == 1) {
							if(gh.spadeCards == 0) {
								gh.spadeFlag = true;
							}
							if(gh.heartCards == 0) {
								gh.heartFlag = true;
							}
							if(gh.clubCards == 0) {
								gh.clubFlag = true;
							}
							if(gh.diamondCards == 0) {
								gh.diamondFlag = true;
							}
							// The pile colliders are on only for these raycasts, so a camera ray
							// through each pile's screen point can hit it; a pile counts as empty
							// only when the first hit is the collider of that name, and any other
							// hit or no hit gives false.
							Spade.collider.enabled = true;
							Heart.collider.enabled = true;
							Club.collider.enabled = true;
							Diamond.collider.enabled = true;
							Vector3 scn = Camera.main.WorldToScreenPoint(Spade.transform.position);
							Ray ray = Camera.main.ScreenPointToRay(scn);
							RaycastHit hit;
							Vector3 scn2 = Camera.main.WorldToScreenPoint(Heart.transform.position);
							Ray ray2 = Camera.main.ScreenPointToRay(scn2);
							RaycastHit hit2;
							Vector3 scn3 = Camera.main.WorldToScreenPoint(Club.transform.position);
							Ray ray3 = Camera.main.ScreenPointToRay(scn3);
							RaycastHit hit3;
							Vector3 scn4 = Camera.main.WorldToScreenPoint(Diamond.transform.position);
							Ray ray4 = Camera.main.ScreenPointToRay(scn4);
							if(Physics.Raycast(ray, out hit)) {
								if(hit.collider.name == "Spade") {
									gh.spadeEmpty = true;
								} else {
									gh.spadeEmpty = false;
								}
							} else {
								gh.spadeEmpty = false;
							}
							if(Physics.Raycast(ray2, out hit2)) {
								if(hit2.collider.name == "Heart") {
									gh.heartEmpty = true;
								} else {
									gh.heartEmpty = false;
								}
							} else {
								gh.heartEmpty = false;
							}
							if(Physics.Raycast(ray3, out hit3)) {
								if(hit3.collider.name == "Club") {
									gh.clubEmpty = true;
								} else {
									gh.clubEmpty = false;
								}
							} else {
								gh.clubEmpty = false;
							}
							RaycastHit hit4;
							if(Physics.Raycast(ray4, out hit4)) {
								if(hit4.collider.name == "Diamond") {
									gh.diamondEmpty = true;
								} else {
									gh.diamondEmpty = false;
								}
							} else {
								gh.diamondEmpty = false;
							}
							Spade.collider.enabled = false;
							Heart.collider.enabled = false;
							Club.collider.enabled = false;
							Diamond.collider.enabled = false;
						}
						// The left position is pushed back onto the source column's stack for
						// columns 1 to 7, while column 9 raises fudTop instead; other pCol values
						// change neither.
						if(moveDetails[noOfMoves - 1].pCol == 1) {
							cg.i1Details[cg.i1Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i1Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 2) {
							cg.i2Details[cg.i2Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i2Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 3) {
							cg.i3Details[cg.i3Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i3Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 4) {
							cg.i4Details[cg.i4Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i4Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 5) {
							cg.i5Details[cg.i5Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i5Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 6) {
							cg.i6Details[cg.i6Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i6Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 7) {
							cg.i7Details[cg.i7Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i7Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 9) {
							sc.fudTop++;
						}
						// otherCard gets the IntTop tag back.
						if(moveDetails[noOfMoves - 1].otherCard != null) {
							moveDetails[noOfMoves - 1].otherCard.tag = "IntTop";
						}
						gh.scoreBeforeCTL -= 15;
					} else if (cP.currentColumn < 8) {
						if(cP.currentColumn == 1) {
							cg.i1Top--;
							cg.i1Details[cg.i1Top] = new Vector3(0f,0f,0f);
						} else if (cP.currentColumn == 2) {
							cg.i2Top--;
							cg.i2Details[cg.i2Top] = new Vector3(0f,0f,0f);
						} else if (cP.currentColumn == 3) {
							cg.i3Top--;
							cg.i3Details[cg.i3Top] = new Vector3(0f,0f,0f);
						} else if (cP.currentColumn == 4) {
							cg.i4Top--;
							cg.i4Details[cg.i4Top] = new Vector3(0f,0f,0f);
						} else if (cP.currentColumn == 5) {
							cg.i5Top--;
							cg.i5Details[cg.i5Top] = new Vector3(0f,0f,0f);
						} else if (cP.currentColumn == 6) {
							cg.i6Top--;
							cg.i6Details[cg.i6Top] = new Vector3(0f,0f,0f);
						} else if (cP.currentColumn == 7) {
							cg.i7Top--;
							cg.i7Details[cg.i7Top] = new Vector3(0f,0f,0f);
						}
						if(moveDetails[noOfMoves - 1].pCol == 1) {
							cg.i1Details[cg.i1Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i1Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 2) {
							cg.i2Details[cg.i2Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i2Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 3) {
							cg.i3Details[cg.i3Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i3Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 4) {
							cg.i4Details[cg.i4Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i4Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 5) {
							cg.i5Details[cg.i5Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i5Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 6) {
							cg.i6Details[cg.i6Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i6Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 7) {
							cg.i7Details[cg.i7Top] = moveDetails[noOfMoves - 1].pPos;
							cg.i7Top++;
						} else if (moveDetails[noOfMoves - 1].pCol == 9) {
							sc.fudTop++;
							gh.scoreBeforeCTL -= 5;
						}
						if(moveDetails[noOfMoves - 1].otherCard != null) {
							moveDetails[noOfMoves - 1].otherCard.tag = "IntTop";
						}
					} else if (cP.currentColumn == 9) {
						if(moveDetails[noOfMoves - 1].pCol == 8) {
							moveDetails[noOfMoves - 1].theCard.transform.Rotate(0,0,180);
							cg.fddTop++;
							if(sc.fudTop > 0){
								sc.fudTop--;
							} else {
								sc.fudTop = 0;
							}
						}
					}
					// Written last because every branch above reads currentColumn as the column
					// from before the undo.
					cP.currentColumn = moveDetails[noOfMoves - 1].pCol;
					cP.currentRow = moveDetails[noOfMoves - 1].pRow;
				}
			} else {
				// If noOfCards is zero, the header is still dropped without restoring any cards.
				if(noOfMulCardMoves > 0) {
					if(noOfCards > 0) {
						if(mulMoveDet[noOfMulCardMoves-1].prevCard != null) {
							if(mulMoveDet[noOfMulCardMoves-1].prevCardPTag == "Positioned") {
								mulMoveDet[noOfMulCardMoves-1].prevCard.transform.Rotate(0,0,180);
								mulMoveDet[noOfMulCardMoves-1].prevCard.collider.enabled = false;
								// Unlike the single-card case, these 5 points come off whatever
								// the destination column.
								gh.scoreBeforeCTL -= 5;
							}
							mulMoveDet[noOfMulCardMoves-1].prevCard.tag = mulMoveDet[noOfMulCardMoves-1].prevCardPTag;
						}
						// i walks the cards forward while j walks back from endIndex and supplies
						// the pushed position. For a range 3..5 in columns below 8, card 3 pushes
						// mMove[5].pPos, card 4 pushes mMove[4].pPos and card 5 pushes
						// mMove[3].pPos.
						int i = mulMoveDet[noOfMulCardMoves-1].startIndex;
						int j = mulMoveDet[noOfMulCardMoves-1].endIndex;
						if(i < mulMoveDet[noOfMulCardMoves-1].endIndex) {
							for(;i<=mulMoveDet[noOfMulCardMoves-1].endIndex;i++) {
								if(mMove[i].theCard != null) {
									mMove[i].theCard.transform.position = mMove[i].pPos;
									mMove[i].theCard.tag = mMove[i].pTag;
									CardProperty cP = mMove[i].theCard.GetComponent<CardProperty>();
									// Each such card pops one slot from its current column and
									// pushes one onto its pCol stack, so three cards dragged from
									// column 2 to column 6 lower i6Top by 3 and raise i2Top by 3;
									// j moves only for these cards.
									if(cP.currentColumn < 8) {
										if(cP.currentColumn == 1) {
											cg.i1Top--;
											cg.i1Details[cg.i1Top] = new Vector3(0f,0f,0f);
										} else if (cP.currentColumn == 2) {
											cg.i2Top--;
											cg.i2Details[cg.i2Top] = new Vector3(0f,0f,0f);
										} else if (cP.currentColumn == 3) {
											cg.i3Top--;
											cg.i3Details[cg.i3Top] = new Vector3(0f,0f,0f);
										} else if (cP.currentColumn == 4) {
											cg.i4Top--;
											cg.i4Details[cg.i4Top] = new Vector3(0f,0f,0f);
										} else if (cP.currentColumn == 5) {
											cg.i5Top--;
											cg.i5Details[cg.i5Top] = new Vector3(0f,0f,0f);
										} else if (cP.currentColumn == 6) {
											cg.i6Top--;
											cg.i6Details[cg.i6Top] = new Vector3(0f,0f,0f);
										} else if (cP.currentColumn == 7) {
											cg.i7Top--;
											cg.i7Details[cg.i7Top] = new Vector3(0f,0f,0f);
										}
										if(mMove[i].pCol == 1) {
											cg.i1Details[cg.i1Top] = mMove[j].pPos;
											cg.i1Top++;
										} else if (mMove[i].pCol == 2) {
											cg.i2Details[cg.i2Top] = mMove[j].pPos;
											cg.i2Top++;
										} else if (mMove[i].pCol == 3) {
											cg.i3Details[cg.i3Top] = mMove[j].pPos;
											cg.i3Top++;
										} else if (mMove[i].pCol == 4) {
											cg.i4Details[cg.i4Top] = mMove[j].pPos;
											cg.i4Top++;
										} else if (mMove[i].pCol == 5) {
											cg.i5Details[cg.i5Top] = mMove[j].pPos;
											cg.i5Top++;
										} else if (mMove[i].pCol == 6) {
											cg.i6Details[cg.i6Top] = mMove[j].pPos;
											cg.i6Top++;
										} else if (mMove[i].pCol == 7) {
											cg.i7Details[cg.i7Top] = mMove[j].pPos;
											cg.i7Top++;
										}
										j--;
									}
									cP.currentColumn = mMove[i].pCol;
									cP.currentRow = mMove[i].pRow;
								}
							}
							// otherCard is re-tagged once, after every card of the drag is back.
							if(mulMoveDet[noOfMulCardMoves - 1].otherCard != null) {
								mulMoveDet[noOfMulCardMoves - 1].otherCard.tag = "IntTop";
							}
						}
					}
					noOfMulCardMoves--;
				}
			}
			// The move entry is dropped in every branch, even when its stock-reset or multi-card
			// stack was already empty.
			noOfMoves--;
		}
		// Cleared even when nothing was undone.
		undoIsInProgress = false;
	}
}
