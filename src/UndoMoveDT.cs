/*
 * Reverses the most recent card-game move when the on-screen undo button is pressed, by popping
 * parallel stacks of move records. whichMove holds the kind of each move in order, and each kind
 * has its own record array and counter, so a move recorded elsewhere must push both its kind and
 * its record for DoUndo to pair them. OnGUI only flags the request, and Update then runs DoUndo.
 * DoUndo puts cards back at their recorded positions, tags and CardProperty values, and rolls back
 * the shared counters in DrawThree, CardGen and StockCardDT. After an ace is undone, foundation
 * emptiness is found again by raycasting from the main camera through each foundation pile.
 */
using UnityEngine;
using System.Collections;

public class UndoMoveDT : MonoBehaviour {

	/// <summary>
	/// Kinds of recorded moves, used as a stack whose top is whichMove[noOfMoves-1]. DoUndo reads
	/// the top to pick which record stack to pop, then sets that slot back to 0.
	/// </summary>
	public int[] whichMove = new int[500];
	// 1 => single card move
	// 2 => multiple card move
	// 3 => waste card / stock move
	// 4 => From Waste to StockPile
	
	//Undo Movements Variables
	//Stack of Single Movement
	public SingleCard[] sDetails = new SingleCard[300];
	/// <summary>
	/// Number of valid entries in whichMove. Every undo that finds it above zero lowers it by one,
	/// even when the matching record counter is zero and nothing on the table changes.
	/// </summary>
	public int noOfMoves;
	//Super Important Variable to Know number of Single Card Moves
	public int noOfSingleCardMoves;
	/// <summary>
	/// DrawThree on the same GameObject; it holds the foundation counts, the empty and flag states
	/// and scoreBeforeCTL that undo rolls back.
	/// </summary>
	private DrawThree dt;
	/// <summary>
	/// CardGen found through the object named CardGenObj. Its iNTop counters and iNDetails arrays
	/// for columns 1 to 7 are popped and pushed as cards go back.
	/// </summary>
	private CardGen cg;
	
	//Multiple moves
	public info[] mDetails = new info[300];
	/// <summary>
	/// Cards of all group moves, one mul per card. Each info in mDetails points at its own
	/// inclusive startIndex to endIndex slice of this array.
	/// </summary>
	public mul[] mMove = new mul[500];
	public int noOfMulCardMoves;
	/// <summary>
	/// Undo of a group move changes cards only while this is above zero; DoUndo reads it but never
	/// changes it.
	/// </summary>
	public int noOfCards;
	
	//Waste Card moves
	public wCard[] wMove = new wCard[300];
	/// <summary>
	/// Count of wMove records; the top record is wMove[noOfWCardMoves-1].
	/// </summary>
	public int noOfWCardMoves;
	/// <summary>
	/// StockCardDT on the same GameObject; its fudTop counter and lastCard reference are adjusted
	/// when stock deals and waste moves are undone.
	/// </summary>
	private StockCardDT sc;
	/// <summary>
	/// Only its x and z position is read, floored, to compare with a card's position when a waste
	/// card move is undone.
	/// </summary>
	public GameObject WastePile;
	
	//From Waste to Stack Cards
	
	public stRes[] stResMDet = new stRes[100];
	/// <summary>
	/// Cards of all stock resets; each stRes in stResMDet gives an inclusive index range into this
	/// array.
	/// </summary>
	public resetCard[] stResCDet = new resetCard[500];
	public int noOfStRes;
	/// <summary>
	/// DoUndo reads ranges from stResMDet rather than this count, and leaves it unchanged.
	/// </summary>
	public int noOfStResCards;
	
	/// <summary>
	/// Style of the undo button drawn in OnGUI.
	/// </summary>
	public GUIStyle myStyle;
	public GUIStyle undoStyle;
	/// <summary>
	/// Its collider is turned back on after a stock reset is undone.
	/// </summary>
	public GameObject Stock;
	/// <summary>
	/// Foundation pile objects. Their colliders are enabled only for the raycasts that re-check
	/// foundation emptiness, and are disabled again right after.
	/// </summary>
	public GameObject Spade;
	public GameObject Heart;
	public GameObject Club;
	public GameObject Diamond;
	
	private Rect undoRect;
	
	//Undo State enum
	private enum undoState
	{
		none,
		undo
	}
	/// <summary>
	/// Set to undo by the button in OnGUI and consumed in Update, so the undo runs at most once per
	/// Update even though OnGUI can be called several times in a frame.
	/// </summary>
	private undoState curState;
	/// <summary>
	/// True while DoUndo runs; OnGUI ignores button presses while it is set.
	/// </summary>
	private bool undoIsInProgress;
	
	// Use this for initialization
	void Start () {
		// GetComponent looks only on this GameObject, so DrawThree and StockCardDT must sit on the
		// same object as this script.
		dt = GetComponent<DrawThree>();
		cg = GameObject.Find("CardGenObj").GetComponent<CardGen>();
		sc = GetComponent<StockCardDT>();
		// All stacks start empty. The arrays have fixed sizes, so these counters are the only
		// record of how many entries are valid.
		noOfMoves = 0;
		noOfSingleCardMoves = 0;
		noOfMulCardMoves = 0;
		noOfCards = 0;
		noOfWCardMoves = 0;
		noOfStRes = 0;
		noOfStResCards = 0;
		curState = undoState.none;
		undoIsInProgress = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(curState == undoState.undo)
		{
			// The state is cleared before DoUndo so that one click leads to one undo.
			curState = undoState.none;
			undoIsInProgress = true;
			DoUndo ();
		}
	}
	
	void OnGUI () {
		//Undo Button, only visible when Score Menu is not visible
		if(ScoreDisplayDT.curState == state1.inGame)
		{
			// Because of &&, the button is only drawn and tested while DrawThree.resetDraw is
			// true; otherwise no undo can be requested.
			if(DrawThree.resetDraw &&
				GUI.Button (ScaleRect.scaledRect (452, 235, 28, 28), string.Empty, myStyle))
			{
				print ("udo");
				// A press that arrives while an undo is running is dropped, not queued.
				if(!undoIsInProgress)
				{
					curState = undoState.undo;
				}
			}
		}
	}
	
	/// <summary>
	/// Pops one entry from whichMove and, if the matching record stack has an entry, reverses that
	/// move. Cards are put back before any raycast, so a card taken off a foundation no longer
	/// covers that pile when emptiness is checked.
	/// </summary>
	void DoUndo() {
		print ("undo");
		// With an empty history the call only clears undoIsInProgress.
		if(noOfMoves > 0) {
			Debug.Log("Move " + whichMove[noOfMoves-1]);
			if(whichMove[noOfMoves-1] == 1) {
				if(noOfSingleCardMoves > 0) {
					if(sDetails[noOfSingleCardMoves-1].pCard != null) {
						// A stored tag of Positioned means the card uncovered by the move is
						// turned face down again: it is rotated 180 degrees about z and its
						// collider is disabled. When the move ended in a column below 9, 5 points
						// are also taken back from scoreBeforeCTL.
						if(sDetails[noOfSingleCardMoves-1].prevCardTag == "Positioned") {
							sDetails[noOfSingleCardMoves-1].pCard.transform.Rotate(0,0,180);
							sDetails[noOfSingleCardMoves-1].pCard.collider.enabled = false;
							if(sDetails[noOfSingleCardMoves-1].cCol < 9)
							    dt.scoreBeforeCTL = dt.scoreBeforeCTL - 5;
						}
						sDetails[noOfSingleCardMoves-1].pCard.tag = sDetails[noOfSingleCardMoves-1].prevCardTag;
					}
					// The tag of nCard is put back only when the move ended in a column below 8.
					if(sDetails[noOfSingleCardMoves-1].nCard != null && sDetails[noOfSingleCardMoves-1].cCol < 8) {
						sDetails[noOfSingleCardMoves-1].nCard.tag = sDetails[noOfSingleCardMoves-1].nTag;
					}
					// cCard is the moved card. It returns to pPos and pTag, then leaves its
					// destination pile and rejoins its source pile.
					if(sDetails[noOfSingleCardMoves-1].cCard != null) {
						sDetails[noOfSingleCardMoves-1].cCard.transform.position = sDetails[noOfSingleCardMoves-1].pPos;
						sDetails[noOfSingleCardMoves-1].cCard.tag = sDetails[noOfSingleCardMoves-1].pTag;
						// Destination codes 10 to 13 are the spade, heart, club and diamond
						// foundations, whose card counts in DrawThree drop by one.
						if(sDetails[noOfSingleCardMoves-1].cCol == 10) {
							dt.spadeCards-=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol == 11) {
							dt.heartCards-=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol == 12) {
							dt.clubCards-=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol == 13) {
							dt.diamondCards-=1;
						}
						// Destination codes 1 to 7 are tableau columns. The column's top counter
						// drops and the freed slot is zeroed, except when the counter reaches 0,
						// where slot 0 is left as it was. Example: i5Top 4 becomes 3 and
						// i5Details[3] is set to zero.
						if(sDetails[noOfSingleCardMoves-1].cCol == 1) {
							cg.i1Top-=1;
							if(cg.i1Top != 0) {
								cg.i1Details[cg.i1Top] = new Vector3(0,0,0);
							}
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol == 2) {
							cg.i2Top-=1;
							if(cg.i2Top != 0) {
								cg.i2Details[cg.i2Top] = new Vector3(0,0,0);
							}
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol == 3) {
							cg.i3Top-=1;
							if(cg.i3Top != 0) {
								cg.i3Details[cg.i3Top] = new Vector3(0,0,0);
							}
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol == 4) {
							cg.i4Top-=1;
							if(cg.i4Top != 0) {
								cg.i4Details[cg.i4Top] = new Vector3(0,0,0);
							}
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol == 5) {
							cg.i5Top-=1;
							if(cg.i5Top != 0) {
								cg.i5Details[cg.i5Top] = new Vector3(0,0,0);
							}
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol == 6) {
							cg.i6Top-=1;
							if(cg.i6Top != 0) {
								cg.i6Details[cg.i6Top] = new Vector3(0,0,0);
							}
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol == 7) {
							cg.i7Top-=1;
							if(cg.i7Top != 0) {
								cg.i7Details[cg.i7Top] = new Vector3(0,0,0);
							}
						}
						// The recorded pPos is pushed back onto the source column, or the source
						// foundation count grows by one. Example: with i2Top at 2, i2Details[2]
						// gets pPos and i2Top becomes 3.
						if(sDetails[noOfSingleCardMoves-1].pCol == 1) {
							cg.i1Details[cg.i1Top] = sDetails[noOfSingleCardMoves-1].pPos;
							cg.i1Top+=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol == 2) {
							cg.i2Details[cg.i2Top] = sDetails[noOfSingleCardMoves-1].pPos;
							cg.i2Top+=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol == 3) {
							cg.i3Details[cg.i3Top] = sDetails[noOfSingleCardMoves-1].pPos;
							cg.i3Top+=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol == 4) {
							cg.i4Details[cg.i4Top] = sDetails[noOfSingleCardMoves-1].pPos;
							cg.i4Top+=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol == 5) {
							cg.i5Details[cg.i5Top] = sDetails[noOfSingleCardMoves-1].pPos;
							cg.i5Top+=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol == 6) {
							cg.i6Details[cg.i6Top] = sDetails[noOfSingleCardMoves-1].pPos;
							cg.i6Top+=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol == 7) {
							cg.i7Details[cg.i7Top] = sDetails[noOfSingleCardMoves-1].pPos;
							cg.i7Top+=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol == 10) {
							dt.spadeCards+=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol == 11) {
							dt.heartCards+=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol == 12) {
							dt.clubCards+=1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol == 13) {
							dt.diamondCards+=1;
						}
						// A move off a foundation (pCol above 9) also stored the foundation
						// empty/flag state as it was before the move, and that state is restored
						// here.
						if(sDetails[noOfSingleCardMoves-1].pCol > 9) {
							dt.spadeEmpty = sDetails[noOfSingleCardMoves-1].sE;
							dt.heartEmpty = sDetails[noOfSingleCardMoves-1].hE;
							dt.clubEmpty = sDetails[noOfSingleCardMoves-1].cE;
							dt.diamondEmpty = sDetails[noOfSingleCardMoves-1].dE;
							dt.spadeFlag = sDetails[noOfSingleCardMoves-1].sF;
							dt.heartFlag = sDetails[noOfSingleCardMoves-1].hF;
							dt.clubFlag = sDetails[noOfSingleCardMoves-1].cF;
							dt.diamondFlag = sDetails[noOfSingleCardMoves-1].dF;
						}
						// CardProperty supplies cp.no for the ace check, and is set at the end to
						// the source column, row, position and tag.
						CardProperty cp = sDetails[noOfSingleCardMoves-1].cCard.GetComponent<CardProperty>();
						// Taking a card off a foundation costs 15 points of scoreBeforeCTL.
						if(sDetails[noOfSingleCardMoves-1].cCol > 9) {
							dt.scoreBeforeCTL = dt.scoreBeforeCTL -15;
							// For a card whose no is 1, any foundation whose count is now 0 gets
							// its flag set, and the emptiness of all four foundations is worked
							// out again.
							if(cp.no == 1) {
								if(dt.spadeCards == 0) {
									dt.spadeFlag = true;
								}
								if(dt.heartCards == 0) {
									dt.heartFlag = true;
								}
								if(dt.clubCards == 0) {
									dt.clubFlag = true;
								}
								if(dt.diamondCards == 0) {
									dt.diamondFlag = true;
								}
								// Colliders are switched on only so these raycasts can hit the
								// pile objects. Each ray goes from the main camera through the
								// pile's own screen point, so its first hit is the topmost
								// collider over that pile.
								Spade.collider.enabled = true;
								Heart.collider.enabled = true;
								Club.collider.enabled = true;
								Diamond.collider.enabled = true;
								Vector3 spade = Camera.main.WorldToScreenPoint(Spade.transform.position);
					    		Ray ray = Camera.main.ScreenPointToRay(spade);
					    		RaycastHit hit;
								Vector3 heart = Camera.main.WorldToScreenPoint(Heart.transform.position);
					    		Ray ray2 = Camera.main.ScreenPointToRay(heart);
					    		RaycastHit hit2;
								Vector3 club = Camera.main.WorldToScreenPoint(Club.transform.position);
					    		Ray ray3 = Camera.main.ScreenPointToRay(club);
					    		RaycastHit hit3;
								Vector3 diamond = Camera.main.WorldToScreenPoint(Diamond.transform.position);
					    		Ray ray4 = Camera.main.ScreenPointToRay(diamond);
					    		RaycastHit hit4;
					    		// A pile counts as empty only when the first hit is the pile
					    		// object itself, matched by name. Any other collider hit first, or
					    		// no hit at all, marks it not empty.
					    		if (Physics.Raycast(ray, out hit)) {
					      			if(hit.collider.name == "Spade") {
					      				dt.spadeEmpty = true;
					      			}
					      			else { 	
					      				dt.spadeEmpty = false;
					      			}
					    		}
					    		else {
					    			dt.spadeEmpty = false;	
					    		}
					    		if (Physics.Raycast(ray2, out hit2)) {
					      			if(hit2.collider.name == "Heart") {
					      				dt.heartEmpty = true;
					      			}
					      			else { 	
					      				dt.heartEmpty = false;
					      			}
					    		}
					    		else {
					    			dt.heartEmpty = false;	
					    		}
					    		if (Physics.Raycast(ray3, out hit3)) {
					      			if(hit3.collider.name == "Club") {
					      				dt.clubEmpty = true;
					      			}
					      			else { 	
					      				dt.clubEmpty = false;
					      			}
					    		}
					    		else {
					    			dt.clubEmpty = false;	
					    		}
					    		if (Physics.Raycast(ray4, out hit4)) {
					      			if(hit4.collider.name == "Diamond") {
					      				dt.diamondEmpty = true;
					      			}
					      			else { 	
					      				dt.diamondEmpty = false;
					      			}
					    		}
					    		else {
					    			dt.diamondEmpty = false;	
					    		}
					    		// Colliders go off again so later raycasts pass through the
					    		// foundation objects.
					    		Spade.collider.enabled = false;
								Heart.collider.enabled = false;
								Club.collider.enabled = false;
								Diamond.collider.enabled = false;
							}
						}
						cp.currentColumn = sDetails[noOfSingleCardMoves-1].pCol;
						cp.currentRow = sDetails[noOfSingleCardMoves-1].pRow;
						cp.currentPosition = sDetails[noOfSingleCardMoves-1].pPos;
						cp.currentTag = sDetails[noOfSingleCardMoves-1].pTag;
					}
					// new SingleCard() resets the popped slot to nulls, zeros and false before the
					// counter drops.
					sDetails[noOfSingleCardMoves-1] = new SingleCard();
					noOfSingleCardMoves-=1;
				}
			}
			else if(whichMove[noOfMoves-1] == 2) {
				// The group's cards move only while noOfCards is above zero, but the info record
				// and its counter are popped either way.
				if(noOfMulCardMoves > 0) {
					if(noOfCards > 0) {
						if(mDetails[noOfMulCardMoves-1].pCard != null) {
							// Unlike the single-card branch, the 5 point deduction for turning the
							// uncovered card face down is made whatever the destination column.
							if(mDetails[noOfMulCardMoves-1].pTag == "Positioned") {
								mDetails[noOfMulCardMoves-1].pCard.transform.Rotate(0,0,180);
								mDetails[noOfMulCardMoves-1].pCard.collider.enabled = false;
								dt.scoreBeforeCTL = dt.scoreBeforeCTL - 5;
							}
							mDetails[noOfMulCardMoves-1].pCard.tag = mDetails[noOfMulCardMoves-1].pTag;
						}
						if(mDetails[noOfMulCardMoves-1].nCard != null) {
							mDetails[noOfMulCardMoves-1].nCard.tag = mDetails[noOfMulCardMoves-1].nTag;
						}
						// i walks the group from startIndex to endIndex while j walks the same
						// slice backwards, stepping only for slots whose cCard is set. Each card
						// returns to its own pPos, but the source column receives positions in
						// reverse order. Example: for slice 4 to 6, i=4 pushes mMove[6].pPos, i=5
						// pushes mMove[5].pPos and i=6 pushes mMove[4].pPos.
						for(int i=mDetails[noOfMulCardMoves-1].startIndex,j=mDetails[noOfMulCardMoves-1].endIndex; i<=mDetails[noOfMulCardMoves-1].endIndex;i++) {
							if(mMove[i].cCard != null) {
								mMove[i].cCard.transform.position = mMove[i].pPos;
								mMove[i].cCard.tag = mMove[i].pTag;
								// Only tableau columns 1 to 7 are handled here; this branch does
								// not touch the foundation counts.
								if(mMove[i].cCol == 1) {
									cg.i1Top-=1;
									if(cg.i1Top != 0) {
										cg.i1Details[cg.i1Top] = new Vector3(0,0,0);
									}
								}
								else if(mMove[i].cCol == 2) {
									cg.i2Top-=1;
									if(cg.i2Top != 0) {
										cg.i2Details[cg.i2Top] = new Vector3(0,0,0);
									}
								}
								else if(mMove[i].cCol == 3) {
									cg.i3Top-=1;
									if(cg.i3Top != 0) {
										cg.i3Details[cg.i3Top] = new Vector3(0,0,0);
									}
								}
								else if(mMove[i].cCol == 4) {
									cg.i4Top-=1;
									if(cg.i4Top != 0) {
										cg.i4Details[cg.i4Top] = new Vector3(0,0,0);
									}
								}
								else if(mMove[i].cCol == 5) {
									cg.i5Top-=1;
									if(cg.i5Top != 0) {
										cg.i5Details[cg.i5Top] = new Vector3(0,0,0);
									}
								}
								else if(mMove[i].cCol == 6) {
									cg.i6Top-=1;
									if(cg.i6Top != 0) {
										cg.i6Details[cg.i6Top] = new Vector3(0,0,0);
									}
								}
								else if(mMove[i].cCol == 7) {
									cg.i7Top-=1;
									if(cg.i7Top != 0) {
										cg.i7Details[cg.i7Top] = new Vector3(0,0,0);
									}
								}
								if(mMove[i].pCol == 1) {
									cg.i1Details[cg.i1Top] = mMove[j].pPos;
									cg.i1Top+=1;
								}
								else if(mMove[i].pCol == 2) {
									cg.i2Details[cg.i2Top] = mMove[j].pPos;
									cg.i2Top+=1;
								}
								else if(mMove[i].pCol == 3) {
									cg.i3Details[cg.i3Top] = mMove[j].pPos;
									cg.i3Top+=1;
								}
								else if(mMove[i].pCol == 4) {
									cg.i4Details[cg.i4Top] = mMove[j].pPos;
									cg.i4Top+=1;
								}
								else if(mMove[i].pCol == 5) {
									cg.i5Details[cg.i5Top] = mMove[j].pPos;
									cg.i5Top+=1;
								}
								else if(mMove[i].pCol == 6) {
									cg.i6Details[cg.i6Top] = mMove[j].pPos;
									cg.i6Top+=1;
								}
								else if(mMove[i].pCol == 7) {
									cg.i7Details[cg.i7Top] = mMove[j].pPos;
									cg.i7Top+=1;
								}
								j-=1;
								CardProperty cp = mMove[i].cCard.GetComponent<CardProperty>();
								cp.currentColumn = mMove[i].pCol;
								cp.currentRow = mMove[i].pRow;
								cp.currentPosition = mMove[i].pPos;
								cp.currentTag = mMove[i].pTag;
							}
						}
					}
					// Only the info record is cleared; the mul slots it pointed to keep their
					// data.
					mDetails[noOfMulCardMoves-1] = new info();
					noOfMulCardMoves-=1;
				}
			}
			else if(whichMove[noOfMoves-1] == 3) {
				if(noOfWCardMoves > 0) {
					// move 1 undoes a deal from the stock. Each dealt card is flipped back and
					// returned to its recorded position, column, row and tag, and is counted out
					// of StockCardDT.fudTop and into CardGen.fddTop.
					if(wMove[noOfWCardMoves-1].move == 1) {
						if(wMove[noOfWCardMoves-1].thirdCard != null) {
							wMove[noOfWCardMoves-1].thirdCard.transform.Rotate(0,0,180);
							wMove[noOfWCardMoves-1].thirdCard.transform.position = wMove[noOfWCardMoves-1].p3Pos;
							cg.fddTop+=1;
							// For the third card, fudTop is lowered only while it is positive and
							// otherwise held at 0.
							if(sc.fudTop > 0) {
								sc.fudTop-=1;
							}
							else {
								sc.fudTop = 0;
							}
							CardProperty cp = wMove[noOfWCardMoves-1].thirdCard.GetComponent<CardProperty>();
							cp.currentColumn = wMove[noOfWCardMoves-1].p3Col;
							cp.currentRow = wMove[noOfWCardMoves-1].p3Row;
							cp.currentPosition = wMove[noOfWCardMoves-1].p3Pos;
							cp.currentTag = wMove[noOfWCardMoves-1].p3Tag;
							wMove[noOfWCardMoves-1].thirdCard.tag = wMove[noOfWCardMoves-1].p3Tag;	
						}
						if(wMove[noOfWCardMoves-1].secondCard != null) {
							wMove[noOfWCardMoves-1].secondCard.transform.Rotate(0,0,180);
							wMove[noOfWCardMoves-1].secondCard.transform.position = wMove[noOfWCardMoves-1].p2Pos;
							cg.fddTop+=1;
							sc.fudTop-=1;
							CardProperty cp = wMove[noOfWCardMoves-1].secondCard.GetComponent<CardProperty>();
							cp.currentColumn = wMove[noOfWCardMoves-1].p2Col;
							cp.currentRow = wMove[noOfWCardMoves-1].p2Row;
							cp.currentPosition = wMove[noOfWCardMoves-1].p2Pos;
							cp.currentTag = wMove[noOfWCardMoves-1].p2Tag;
							wMove[noOfWCardMoves-1].secondCard.tag = wMove[noOfWCardMoves-1].p2Tag;
						}
						if(wMove[noOfWCardMoves-1].firstCard != null) {
							wMove[noOfWCardMoves-1].firstCard.transform.Rotate(0,0,180);
							wMove[noOfWCardMoves-1].firstCard.transform.position = wMove[noOfWCardMoves-1].p1Pos;
							cg.fddTop+=1;
							sc.fudTop-=1;
							CardProperty cp = wMove[noOfWCardMoves-1].firstCard.GetComponent<CardProperty>();
							cp.currentColumn = wMove[noOfWCardMoves-1].p1Col;
							cp.currentRow = wMove[noOfWCardMoves-1].p1Row;
							cp.currentPosition = wMove[noOfWCardMoves-1].p1Pos;
							cp.currentTag = wMove[noOfWCardMoves-1].p1Tag;
							wMove[noOfWCardMoves-1].firstCard.tag = wMove[noOfWCardMoves-1].p1Tag;
						}
						// After the dealt cards are returned to the stock, rays cast through the
						// first deal position find whatever waste cards remain there. Each hit's
						// collider is disabled so the next raycast reaches the card beneath it:
						// the top card goes back to the rightmost fanned position, the one under
						// it to the second.
						Vector3 pos = Camera.main.WorldToScreenPoint(wMove[noOfWCardMoves-1].firstPos);
						Ray ray = Camera.main.ScreenPointToRay(pos);
						RaycastHit next;
						RaycastHit next2;
						RaycastHit next3;
						// All face-up waste cards get their colliders back so the raycasts below
						// can hit them; when there are none, lastCard is cleared.
						GameObject[] FaceUpDeck = GameObject.FindGameObjectsWithTag("FaceUpDeck");
						for(int j=0;j<FaceUpDeck.Length;j++) {
							FaceUpDeck[j].collider.enabled = true;
						}
						if(FaceUpDeck.Length == 0) {
							sc.lastCard = null;
						}
						// With howManyCards 3, the top hit is hidden, the next card moves to
						// secondPos and becomes lastCard, and the top card moves to thirdPos only
						// if a third card is found beneath. When all expected cards are hit, in
						// this and the branches below, every face-up collider is switched off and
						// only the top card's is turned back on.
						if(wMove[noOfWCardMoves-1].howManyCards == 3) {
							if(Physics.Raycast(ray,out next)) {
								next.collider.enabled = false;
								if(Physics.Raycast(ray,out next2)) {
									next2.collider.gameObject.transform.position = wMove[noOfWCardMoves-1].secondPos;
									next2.collider.enabled = false;
									sc.lastCard = next2.collider.gameObject;
									if(Physics.Raycast(ray,out next3)) {
										next.collider.gameObject.transform.position = wMove[noOfWCardMoves-1].thirdPos;
										FaceUpDeck = GameObject.FindGameObjectsWithTag("FaceUpDeck");
										for(int j=0;j<FaceUpDeck.Length;j++) {
											FaceUpDeck[j].collider.enabled = false;
										}
										next.collider.enabled = true;
									}
								}
							}
						}
						else if(wMove[noOfWCardMoves-1].howManyCards == 2) {
							// With 2, the top card moves to secondPos once a card is found beneath
							// it, and lastCard is cleared.
							if(Physics.Raycast(ray,out next)) {
								next.collider.enabled = false;
								if(Physics.Raycast(ray,out next2)) {
									next.collider.gameObject.transform.position = wMove[noOfWCardMoves-1].secondPos;
									next2.collider.enabled = false;
									FaceUpDeck = GameObject.FindGameObjectsWithTag("FaceUpDeck");
									for(int j=0;j<FaceUpDeck.Length;j++) {
										FaceUpDeck[j].collider.enabled = false;
									}
									next.collider.enabled = true;
									sc.lastCard = null;
								}
							}
						}
						else if(wMove[noOfWCardMoves-1].howManyCards == 1) {
							// With 1, the remaining card is not moved and ends up with the only
							// enabled face-up collider.
							if(Physics.Raycast(ray,out next)) {
								next.collider.enabled = false;
								FaceUpDeck = GameObject.FindGameObjectsWithTag("FaceUpDeck");
								for(int j=0;j<FaceUpDeck.Length;j++) {
									FaceUpDeck[j].collider.enabled = false;
								}
								next.collider.enabled = true;
								sc.lastCard = null;
							}
						}
					}
					else if(wMove[noOfWCardMoves-1].move == 2) {
						// move 2 undoes taking the waste card theCard to another pile. If the
						// record holds lCard, that card becomes StockCardDT.lastCard again and
						// loses its collider.
						if(wMove[noOfWCardMoves-1].lCard != null) {
							sc.lastCard = wMove[noOfWCardMoves-1].lCard;
							wMove[noOfWCardMoves-1].lCard.collider.enabled = false;
						}
						else if(Mathf.Floor(wMove[noOfWCardMoves-1].theCard.transform.position.x) != Mathf.Floor(WastePile.transform.position.x)) {
							if(Mathf.Floor(wMove[noOfWCardMoves-1].theCard.transform.position.z) != Mathf.Floor(WastePile.transform.position.z)) {
								GameObject[] FaceUpCards = GameObject.FindGameObjectsWithTag("FaceUpDeck");
								for(int j=0;j<FaceUpCards.Length;j++) {
									FaceUpCards[j].collider.enabled = false;
								}
							}
						}
						if(wMove[noOfWCardMoves-1].nCard != null) {
							wMove[noOfWCardMoves-1].nCard.tag = wMove[noOfWCardMoves-1].nTag;
						}
						// As in the tableau branches for single and group moves, a counter that
						// drops to zero leaves the slot at index 0 as it is.
						if(wMove[noOfWCardMoves-1].c1Col == 1) {
							cg.i1Top-=1;
							if(cg.i1Top != 0) {
								cg.i1Details[cg.i1Top] = new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col == 2) {
							cg.i2Top-=1;
							if(cg.i2Top != 0) {
								cg.i2Details[cg.i2Top] = new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col == 3) {
							cg.i3Top-=1;
							if(cg.i3Top != 0) {
								cg.i3Details[cg.i3Top] = new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col == 4) {
							cg.i4Top-=1;
							if(cg.i4Top != 0) {
								cg.i4Details[cg.i4Top] = new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col == 5) {
							cg.i5Top-=1;
							if(cg.i5Top != 0) {
								cg.i5Details[cg.i5Top] = new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col == 6) {
							cg.i6Top-=1;
							if(cg.i6Top != 0) {
								cg.i6Details[cg.i6Top] = new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col == 7) {
							cg.i7Top-=1;
							if(cg.i7Top != 0) {
								cg.i7Details[cg.i7Top] = new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col == 10) {
							dt.spadeCards-=1;
						}
						else if(wMove[noOfWCardMoves-1].c1Col == 11) {
							dt.heartCards-=1;
						}
						else if(wMove[noOfWCardMoves-1].c1Col == 12) {
							dt.clubCards-=1;
						}
						else if(wMove[noOfWCardMoves-1].c1Col == 13) {
							dt.diamondCards-=1;
						}
						// theCard rejoins the face-up waste, so fudTop grows by one.
						sc.fudTop+=1;
						// The card is placed 0.1 above p1Pos on y, while its CardProperty records
						// the unlifted p1Pos.
						Vector3 tPos = wMove[noOfWCardMoves-1].p1Pos;
						tPos.y+=0.1f;
						wMove[noOfWCardMoves-1].theCard.transform.position = tPos;
						wMove[noOfWCardMoves-1].theCard.tag = wMove[noOfWCardMoves-1].p1Tag;
						CardProperty cp = wMove[noOfWCardMoves-1].theCard.GetComponent<CardProperty>();
						cp.currentColumn = wMove[noOfWCardMoves-1].p1Col;
						cp.currentRow = wMove[noOfWCardMoves-1].p1Row;
						cp.currentPosition = wMove[noOfWCardMoves-1].p1Pos;
						cp.currentTag = wMove[noOfWCardMoves-1].p1Tag;
						// Waste cards at or after p1Row move up one row to free p1Row for theCard.
						// theCard itself is skipped, since its restored tag may already be
						// FaceUpDeck. Example: with p1Row 2, cards at rows 2 and 3 become rows 3
						// and 4.
						GameObject[] FaceUpDeck = GameObject.FindGameObjectsWithTag("FaceUpDeck");
						for(int j=0;j<FaceUpDeck.Length;j++) {
							CardProperty cp2 = FaceUpDeck[j].GetComponent<CardProperty>();
							if(cp2.currentRow >= wMove[noOfWCardMoves-1].p1Row && FaceUpDeck[j] != wMove[noOfWCardMoves-1].theCard) {
								cp2.currentRow+=1;
							}
						}
						// Undoing an ace sent from the waste to a foundation re-checks the flags
						// and emptiness the same way as the single-card branch, but without a
						// score change.
						if(wMove[noOfWCardMoves-1].c1Col > 9 && cp.no == 1) {
							if(dt.spadeCards == 0) {
								dt.spadeFlag = true;
							}
							if(dt.heartCards == 0) {
								dt.heartFlag = true;
							}
							if(dt.clubCards == 0) {
								dt.clubFlag = true;
							}
							if(dt.diamondCards == 0) {
								dt.diamondFlag = true;
							}
							Spade.collider.enabled = true;
							Heart.collider.enabled = true;
							Club.collider.enabled = true;
							Diamond.collider.enabled = true;
							Vector3 spade = Camera.main.WorldToScreenPoint(Spade.transform.position);
				    		Ray ray = Camera.main.ScreenPointToRay(spade);
				    		RaycastHit hit;
							Vector3 heart = Camera.main.WorldToScreenPoint(Heart.transform.position);
				    		Ray ray2 = Camera.main.ScreenPointToRay(heart);
				    		RaycastHit hit2;
							Vector3 club = Camera.main.WorldToScreenPoint(Club.transform.position);
				    		Ray ray3 = Camera.main.ScreenPointToRay(club);
				    		RaycastHit hit3;
							Vector3 diamond = Camera.main.WorldToScreenPoint(Diamond.transform.position);
				    		Ray ray4 = Camera.main.ScreenPointToRay(diamond);
				    		RaycastHit hit4;
				    		if (Physics.Raycast(ray, out hit)) {
				      			if(hit.collider.name == "Spade") {
				      				dt.spadeEmpty = true;
				      			}
				      			else { 	
				      				dt.spadeEmpty = false;
				      			}
				    		}
				    		else {
				    			dt.spadeEmpty = false;	
				    		}
				    		if (Physics.Raycast(ray2, out hit2)) {
				      			if(hit2.collider.name == "Heart") {
				      				dt.heartEmpty = true;
				      			}
				      			else { 	
				      				dt.heartEmpty = false;
				      			}
				    		}
				    		else {
				    			dt.heartEmpty = false;	
				    		}
				    		if (Physics.Raycast(ray3, out hit3)) {
				      			if(hit3.collider.name == "Club") {
				      				dt.clubEmpty = true;
				      			}
				      			else { 	
				      				dt.clubEmpty = false;
				      			}
				    		}
				    		else {
				    			dt.clubEmpty = false;	
				    		}
				    		if (Physics.Raycast(ray4, out hit4)) {
				      			if(hit4.collider.name == "Diamond") {
				      				dt.diamondEmpty = true;
				      			}
				      			else { 	
				      				dt.diamondEmpty = false;
				      			}
				    		}
				    		else {
				    			dt.diamondEmpty = false;	
				    		}
				    		Spade.collider.enabled = false;
							Heart.collider.enabled = false;
							Club.collider.enabled = false;
							Diamond.collider.enabled = false;
						}
					}
					// The slot is reset to default values before the counter drops.
					wMove[noOfWCardMoves-1] = new wCard();
					noOfWCardMoves-=1;
				}
			}
			else if(whichMove[noOfMoves-1] == 4) {
				if(noOfStRes > 0) {
					// A reset of a single card has equal startIndex and endIndex.
					if(stResMDet[noOfStRes-1].startIndex <= stResMDet[noOfStRes-1].endIndex) {
						// Each card of the reset goes back to its recorded position, tag, collider
						// state, column and row, and is flipped 180 degrees. Each is counted out
						// of CardGen.fddTop and into StockCardDT.fudTop, the reverse of the deal
						// undo above.
						for(int i=stResMDet[noOfStRes-1].startIndex; i <= stResMDet[noOfStRes-1].endIndex;i++) {
							if(stResCDet[i].theCard != null) {
								stResCDet[i].theCard.transform.position = stResCDet[i].pPos;
								stResCDet[i].theCard.transform.Rotate(0,0,180);
								stResCDet[i].theCard.tag = stResCDet[i].pTag;
								stResCDet[i].theCard.collider.enabled = stResCDet[i].pCollider;
								cg.fddTop-=1;
								sc.fudTop+=1;
								CardProperty cp = stResCDet[i].theCard.GetComponent<CardProperty>();
								cp.currentColumn = stResCDet[i].pCol;
								cp.currentRow = stResCDet[i].pRow;
								cp.currentPosition = stResCDet[i].pPos;
								cp.currentTag = stResCDet[i].pTag;
							}
						}
						// The stock's collider is turned on again once a non-empty range has been
						// restored.
						Stock.collider.enabled = true;
					}
					// Only the range record is cleared; the resetCard slots keep their data and
					// noOfStResCards stays unchanged.
					stResMDet[noOfStRes-1] = new stRes();
					noOfStRes-=1;
				}
			}
			// The move kind is popped last, whichever branch ran and whether or not its record
			// stack had an entry.
			whichMove[noOfMoves-1] = 0;
			noOfMoves-=1;
		}
		// Cleared on every exit, so the button accepts a new press once DoUndo returns.
		undoIsInProgress = false;
	}
	/// <summary>
	/// Record of one single-card move. sE, hE, cE and dE, and sF, hF, cF and dF, hold the spade,
	/// heart, club and diamond empty and flag states, which DoUndo copies back into DrawThree when
	/// the source column is above 9.
	/// </summary>
	public struct SingleCard
	{
		public int pCol;			//Previous Column Position
		public int cCol;			//Current Column Position
		public int pRow;			//Previous Row Position
		public int cRow;			//Current Row Position
		public Vector3 pPos;		//Previous Position
		public Vector3 cPos;		//Current Position
		public string pTag;			//Previous Tag (face up/face down)
		public string cTag;			//Current Tag
		public GameObject cCard;	//Current Card
		public GameObject pCard;	//Previous Card (the card that was under the current card)
		public GameObject nCard;	//Card that was Under the card that is being removed
		public string prevCardTag; //Tag of Card that is under the card that is being removed
		/// <summary>
		/// DoUndo applies nTag to nCard and prevCardTag to pCard.
		/// </summary>
		public string nTag;			//Same as prevCardTag 
		public bool sE;
		public bool hE;
		public bool cE;
		public bool dE;
		public bool sF;
		public bool hF;
		public bool cF;
		public bool dF;
	}
	/// <summary>
	/// Header of one group move: an inclusive startIndex to endIndex range into mMove, plus the
	/// uncovered card pCard and the card nCard, whose tags pTag and nTag are restored.
	/// </summary>
	public struct info
	{
		public int startIndex;
		public int endIndex;
		public GameObject pCard;
		public GameObject nCard;
		public string pTag;
		public string nTag;
	}
	/// <summary>
	/// One card of a group move; DoUndo reads its previous column, row, position and tag and its
	/// destination column.
	/// </summary>
	public struct mul
	{
		public int pCol;			//Previous Column Position
		public int cCol;			//Current Column Position
		public int pRow;			//Previous Row Position
		public int cRow;			//Current Row Position
		public Vector3 pPos;		//Previous Position
		public Vector3 cPos;		//Current Position
		public string pTag;			//Previous Tag (face up/face down)
		public string cTag;			//Current Tag
		public GameObject cCard;	//Current Card
	}
	/// <summary>
	/// One card of a stock reset, stored in stResCDet. DoUndo reads theCard together with its
	/// previous position, column, row, tag and collider state.
	/// </summary>
	public struct resetCard
	{
		public GameObject thirdCard;
		public GameObject secondCard;
		public GameObject firstCard;
		public Vector3 thirdPos;
		public Vector3 secondPos;
		public Vector3 firstPos;
		public int pCol;			//Previous Column Position
		public int cCol;			//Current Column Position
		public int pRow;			//Previous Row Position
		public int cRow;			//Current Row Position
		public Vector3 pPos;		//Previous Position
		public Vector3 cPos;		//Current Position
		public string pTag;			//Previous Tag (face up/face down)
		public string cTag;			//Current Tag
		public bool pCollider;		//Previous State of Collider
		public bool cCollider;		//Current State of Collider
		public GameObject theCard;
		public GameObject cCard;
		public GameObject lCard;
	}
	/// <summary>
	/// Inclusive range into stResCDet; an entry with startIndex above endIndex is popped without
	/// moving any card.
	/// </summary>
	public struct stRes
	{
		public int startIndex;
		public int endIndex;
	}
	/// <summary>
	/// Record of one waste or stock move in wMove. A deal (move 1) uses the three card fields with
	/// their p1 to p3 values, plus firstPos, secondPos, thirdPos and howManyCards. Taking theCard
	/// off the waste (move 2) uses the p1 values, c1Col, lCard, nCard and nTag.
	/// </summary>
	public struct wCard
	{
		public GameObject thirdCard;
		public GameObject secondCard;
		public GameObject firstCard;
		public Vector3 thirdPos;
		public Vector3 secondPos;
		public Vector3 firstPos;
		public int p3Col;			//Previous Column Position 3rd Card
		public int c3Col;
		public int p2Col;			//Previous Column Position 2nd Card
		public int c2Col;
		public int p1Col;			//Previous Column Position 1st Card
		public int c1Col;
		public int p3Row;			//Previous Row Position
		public int c3Row;
		public int p2Row;
		public int c2Row;
		public int p1Row;
		public int c1Row;
		public Vector3 p3Pos;		//Previous Position
		public Vector3 c3Pos;		//Current Position
		public Vector3 p2Pos;		//Previous Position
		public Vector3 c2Pos;		//Current Position
		public Vector3 p1Pos;		//Previous Position
		public Vector3 c1Pos;		//Current Position
		public string p3Tag;			//Previous Tag (face up/face down)
		public string c3Tag;			//Current Tag
		public string p2Tag;			//Previous Tag (face up/face down)
		public string c2Tag;			//Current Tag
		public string p1Tag;			//Previous Tag (face up/face down)
		public string c1Tag;			//Current Tag
		public GameObject cCard;	//Current Card
		public GameObject lCard;
		public GameObject theCard;
		public GameObject nCard;
		public string nTag;
		/// <summary>
		/// Selects the branch in DoUndo; a value other than 1 or 2 only pops the record.
		/// </summary>
		public int move;
		public int howManyCards;
	}
}
