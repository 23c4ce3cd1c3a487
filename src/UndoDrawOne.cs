/*
 * Reverses the latest recorded move of a card layout with seven column stacks, two pile counters
 * and four suit foundations, when the on-screen undo button is pressed. OnGUI only raises a
 * request, and Update consumes it on the next frame and calls DoUndo. DoUndo reads the top code in
 * whichMove to choose one of three record stacks: single-card moves in sDetails, multi-card moves
 * in mDetails that span ranges of mMove, or stock resets in stResMDet that span ranges of
 * stResCDet. Undoing restores card positions, tags, rotations and CardProperty values, and rewinds
 * stack counters shared with CardGen, StockCard and GameHandler. It also adjusts GameHandler's
 * score.
 */
using UnityEngine;

public class UndoDrawOne : MonoBehaviour 
{
	/// <summary>
	/// Height of the whichMove stack; the entry at noOfMoves - 1 is the next one undone, and DoUndo
	/// lowers it by one per press whatever the code was.
	/// </summary>
	public int noOfMoves;
	public int noOfSingleCardMoves;
	public int noOfMulCardMoves;
	public int noOfCards;
	/// <summary>
	/// Move type codes in order: 1 reads sDetails, 2 reads mDetails, 4 reads stResMDet, and any
	/// other code is only popped; capacity is 500 entries, the same as the other fixed arrays'
	/// sizes limit their stacks.
	/// </summary>
	public int[] whichMove = new int[500];

	/// <summary>
	/// Saved state for one single-card move, where the p fields hold where the moved card cCard was
	/// before and the c fields where it went. Column codes follow DoUndo: 1 to 7 are CardGen
	/// stacks, 8 is cg.fddTop, 9 is sc.fudTop, 10 to 13 are spade, heart, club and diamond.
	/// </summary>
	public struct SingleCard
	{
		public int pCol, cCol, pRow, cRow;
		public Vector3 pPos, cPos;
		public string pTag, cTag;
		public GameObject cCard, pCard, nCard;
		public string prevCardTag, nTag;
		
		/// <summary>
		/// Snapshot of GameHandler's four empty and flag values, copied back only when the card
		/// came off a foundation (pCol above 9).
		/// </summary>
		public bool sE, hE, cE, dE;
		public bool sF, hF, cF, dF;
	}
	/// <summary>
	/// Stack of single-card records whose height is noOfSingleCardMoves.
	/// </summary>
	public SingleCard[] sDetails = new SingleCard[1000];
	
	/// <summary>
	/// Header of one multi-card move: an inclusive index range into mMove plus two neighbouring
	/// cards whose tags are restored.
	/// </summary>
	public struct info
	{
		public int startIndex, endIndex;
		public GameObject pCard, nCard;
		public string pTag, nTag;
	}
	
	/// <summary>
	/// Stack of multi-card headers whose height is noOfMulCardMoves.
	/// </summary>
	public info[] mDetails = new info[300];
	
	/// <summary>
	/// One card of a multi-card move, with the same p and c meaning as SingleCard.
	/// </summary>
	public struct mul
	{
		public int pCol, cCol, pRow, cRow;
		public Vector3 pPos, cPos;
		public string pTag, cTag;
		public GameObject cCard;
	};
	
	/// <summary>
	/// Card records for multi-card moves, addressed only through the startIndex and endIndex of an
	/// mDetails entry.
	/// </summary>
	public mul[] mMove = new mul[500];
	
	private StockCard sc;
	
	public GameObject WastePile, Spade, Heart, Club, Diamond;
	
	/// <summary>
	/// noOfStRes is the height of stResMDet.
	/// </summary>
	public int noOfStRes, noOfStResCards;
	
	/// <summary>
	/// One card touched by a stock reset, with its earlier position, tag and collider state.
	/// </summary>
	public struct resetCard
	{
		public int pCol, cCol, pRow, cRow;
		public Vector3 pPos, cPos;
		public string pTag, cTag;
		public bool pCollider, cCollider;
		public GameObject theCard,cCard,lCard;
	}
	
	/// <summary>
	/// Inclusive index range into stResCDet covering the cards of one stock reset.
	/// </summary>
	public struct stRes
	{
		public int startIndex, endIndex;
	}
	
	/// <summary>
	/// stResCDet holds the card records that stResMDet ranges point into.
	/// </summary>
	public stRes[] stResMDet = new stRes[100];
	public resetCard[] stResCDet = new resetCard[500];
	
	public GUIStyle myStyle, undoStyle;
	public GameObject Stock;
	
	/// <summary>
	/// Fetches GameHandler and StockCard from this GameObject and CardGen from the object named
	/// CardGenObj; every later counter change goes through these three references, so DoUndo
	/// depends on Start having run.
	/// </summary>
	void Start () 
	{
		gh = this.GetComponent<GameHandler>();
		cg = GameObject.Find ("CardGenObj").GetComponent<CardGen>();
		sc = this.GetComponent<StockCard>();
		
		noOfMoves = 0;
		noOfSingleCardMoves = 0;
		noOfMulCardMoves = 0;
		noOfCards = 0;
		
		noOfStRes = 0;
		noOfStResCards = 0;
		
		curState = undoState.none;
		
		undoIsInProgress = false;
	}
	
	/// <summary>
	/// Runs the undo at most once per request: the state is set back to none before DoUndo is
	/// called, so a single button press triggers only one DoUndo call.
	/// </summary>
	void Update () 
	{
		if(curState == undoState.undo)
		{
			curState = undoState.none;
			undoIsInProgress = true;
		
			DoUndo();
		}
	}
	
	private GameHandler gh;
	private CardGen cg;
	
	/// <summary>
	/// Request state handed from OnGUI to Update.
	/// </summary>
	private enum undoState
	{
		none,
		undo
	}
	private undoState curState;
	
	/// <summary>
	/// Set just before DoUndo and cleared at its end; OnGUI ignores the button while it is true.
	/// </summary>
	private bool undoIsInProgress;
	
	/// <summary>
	/// The button is drawn only while ScoreDisplayDT reports the in-game state, and a click merely
	/// sets the request that Update acts on.
	/// </summary>
	void OnGUI()
	{
		if(ScoreDisplayDT.curState == state1.inGame)
		{
			if(GUI.Button(ScaleRect.scaledRect(452.0f, 235.0f, 28.0f, 28.0f), "", undoStyle) && undoIsInProgress == false) 
			{
				curState = undoState.undo;
			}
		}
		
	}
	
	private Rect undoRect;
	
	/// <summary>
	/// Pops exactly one entry from whichMove when noOfMoves is above zero and undoes it from the
	/// matching record stack, then always clears undoIsInProgress, also when there was nothing to
	/// undo.
	/// </summary>
	void DoUndo()
	{
		print("undo");
		if(noOfMoves > 0)
		{
			Debug.Log("Move " + whichMove[noOfMoves - 1]);
			Debug.Log("undo1_1");
			// Single-card move: the record at noOfSingleCardMoves - 1 is undone and then cleared.
			if(whichMove[noOfMoves - 1] == 1)
			{
				Debug.Log("undo1_2");
				if(noOfSingleCardMoves > 0)
				{
					Debug.Log("undo1_3");
					if(sDetails[noOfSingleCardMoves - 1].pCard != null)
					{
						Debug.Log("undo1_4");
						// A previous card tagged Positioned is turned back by 180 degrees about Z
						// and loses its collider; if the move went to a column code below 9, 5
						// points are taken off the score as well.
						if(sDetails[noOfSingleCardMoves - 1].prevCardTag == "Positioned")
						{
							Debug.Log("undo1_5");
							sDetails[noOfSingleCardMoves - 1].pCard.transform.Rotate(0, 0, 180);
							sDetails[noOfSingleCardMoves - 1].pCard.collider.enabled = false;
							
							// Example: a card moved to column 3 that had uncovered a Positioned
							// card costs 5 points when undone.
							if(sDetails[noOfSingleCardMoves - 1].cCol < 9)
							{
								Debug.Log("undo1_6");
								gh.scoreBeforeCTL = gh.scoreBeforeCTL - 5;
							}
						}
						sDetails[noOfSingleCardMoves - 1].pCard.tag = sDetails[noOfSingleCardMoves - 1].prevCardTag;
					}
					
					// The neighbouring card's tag is restored only when the move went to a column
					// code below 8.
					if(sDetails[noOfSingleCardMoves - 1].nCard != null)
					{
						if(sDetails[noOfSingleCardMoves - 1].cCol < 8)
						{
							Debug.Log("undo1_7");
							sDetails[noOfSingleCardMoves - 1].nCard.tag = sDetails[noOfSingleCardMoves - 1].nTag;
						}
					}
					// The remaining steps run only if the moved card still exists; the record is
					// still cleared and popped either way.
					if(sDetails[noOfSingleCardMoves - 1].cCard != null)
					{
						Debug.Log("undo1_8");
						sDetails[noOfSingleCardMoves - 1].cCard.transform.position = sDetails[noOfSingleCardMoves - 1].pPos;
						sDetails[noOfSingleCardMoves - 1].cCard.tag = sDetails[noOfSingleCardMoves - 1].pTag;
						
						// Cards that came from code 8 are rotated 180 degrees back when returned.
						if(sDetails[noOfSingleCardMoves - 1].pCol == 8)
						{
							Debug.Log("undo1_9");
							sDetails[noOfSingleCardMoves - 1].cCard.transform.Rotate(0, 0, 180);
						}
						// First take the card off its destination: foundation codes lower that
						// suit's count.
						if(sDetails[noOfSingleCardMoves - 1].cCol == 10)
						{
							Debug.Log("undo1_10");
							gh.spadeCards--;
						}
						else if(sDetails[noOfSingleCardMoves - 1].cCol == 11)
						{
							Debug.Log("undo1_11");
							gh.heartCards--;
						}
						else if(sDetails[noOfSingleCardMoves - 1].cCol == 12)
						{
							Debug.Log("undo1_12");
							gh.clubCards--;
						}
						else if(sDetails[noOfSingleCardMoves - 1].cCol == 13)
						{
							Debug.Log("undo1_13");
							gh.diamondCards--;
						}
						
						// Tableau destinations pop their CardGen stack: with i3Top at 5 the top
						// becomes 4 and i3Details[4] is zeroed, while a top reaching 0 leaves slot
						// 0 as it was.
						if(sDetails[noOfSingleCardMoves - 1].cCol == 1)
						{
							cg.i1Top--;
							if(cg.i1Top != 0)
							{
								cg.i1Details[cg.i1Top] = new Vector3 (0,0,0);
							}
							Debug.Log("Enters here 1 after undo!");
						}
						else if(sDetails[noOfSingleCardMoves - 1].cCol == 2)
						{
							cg.i2Top--;
							if(cg.i2Top != 0)
							{
								cg.i2Details[cg.i2Top] = new Vector3 (0,0,0);
							}
							Debug.Log("Enters here 2 after undo!");
						}
						else if(sDetails[noOfSingleCardMoves - 1].cCol == 3)
						{
							cg.i3Top--;
							if(cg.i3Top != 0)
							{
								cg.i3Details[cg.i3Top] = new Vector3 (0,0,0);
							}
							Debug.Log("Enters here 3 after undo!");
						}
						else if(sDetails[noOfSingleCardMoves - 1].cCol == 4)
						{
							cg.i4Top--;
							if(cg.i4Top != 0)
							{
								cg.i4Details[cg.i4Top] = new Vector3 (0,0,0);
							}
							Debug.Log("Enters here 4 after undo!");
						}
						else if(sDetails[noOfSingleCardMoves - 1].cCol == 5)
						{
							cg.i5Top--;
							if(cg.i5Top != 0)
							{
								cg.i5Details[cg.i5Top] = new Vector3 (0,0,0);
							}
							Debug.Log("Enters here 5 after undo!");
						}
						else if(sDetails[noOfSingleCardMoves - 1].cCol == 6)
						{
							cg.i6Top--;
							if(cg.i6Top != 0)
							{
								cg.i6Details[cg.i6Top] = new Vector3 (0,0,0);
							}
							Debug.Log("Enters here 6 after undo!");
						}
						else if(sDetails[noOfSingleCardMoves - 1].cCol == 7)
						{
							cg.i7Top--;
							if(cg.i7Top != 0)
							{
								cg.i7Details[cg.i7Top] = new Vector3 (0,0,0);
							}
							Debug.Log("Enters here 7 after undo!");
						}
						else if(sDetails[noOfSingleCardMoves - 1].cCol == 9)
						{
							// Code 9 lowers sc.fudTop but never below zero.
							if(sc.fudTop > 0)
							{
								sc.fudTop--;
							}
							else
							{
								sc.fudTop = 0;
							}
						}
						
						// Then put the card back on its source: tableau sources push pPos, e.g.
						// with i1Top at 2, i1Details[2] = pPos and i1Top becomes 3.
						if(sDetails[noOfSingleCardMoves - 1].pCol == 1)
						{
							cg.i1Details[cg.i1Top] = sDetails[noOfSingleCardMoves - 1].pPos;
							cg.i1Top++;
							Debug.Log("x1");
						}
						else if(sDetails[noOfSingleCardMoves - 1].pCol == 2)
						{
							cg.i2Details[cg.i2Top] = sDetails[noOfSingleCardMoves - 1].pPos;
							cg.i2Top++;
							Debug.Log("x2");
						}
						else if(sDetails[noOfSingleCardMoves - 1].pCol == 3)
						{
							cg.i3Details[cg.i3Top] = sDetails[noOfSingleCardMoves - 1].pPos;
							cg.i3Top++;
							Debug.Log("x3");
						}
						else if(sDetails[noOfSingleCardMoves - 1].pCol == 4)
						{
							cg.i4Details[cg.i4Top] = sDetails[noOfSingleCardMoves - 1].pPos;
							cg.i4Top++;
							Debug.Log("x4");
						}
						else if(sDetails[noOfSingleCardMoves - 1].pCol == 5)
						{
							cg.i5Details[cg.i5Top] = sDetails[noOfSingleCardMoves - 1].pPos;
							cg.i5Top++;
							Debug.Log("x5");
						}
						else if(sDetails[noOfSingleCardMoves - 1].pCol == 6)
						{
							cg.i6Details[cg.i6Top] = sDetails[noOfSingleCardMoves - 1].pPos;
							cg.i6Top++;
							Debug.Log("x6");
						}
						else if(sDetails[noOfSingleCardMoves - 1].pCol == 7)
						{
							cg.i7Details[cg.i7Top] = sDetails[noOfSingleCardMoves - 1].pPos;
							cg.i7Top++;
							Debug.Log("x7");
						}
						else if(sDetails[noOfSingleCardMoves - 1].pCol == 8)
						{
							// Code 8 only raises CardGen's fddTop; no position is stored.
							cg.fddTop++;
							Debug.Log("x8");
						}
						else if(sDetails[noOfSingleCardMoves - 1].pCol == 9)
						{
							
							// Returning a card to code 9 from a column code below 9 costs 5
							// points.
							if(sDetails[noOfSingleCardMoves - 1].cCol < 9)
							{
								gh.scoreBeforeCTL = gh.scoreBeforeCTL - 5;
							}
							
							sc.fudTop++;
							Debug.Log("x9");
						}
						else if(sDetails[noOfSingleCardMoves - 1].pCol == 10)
						{
							gh.spadeCards++;
							Debug.Log("x10");
						}
						else if(sDetails[noOfSingleCardMoves - 1].pCol == 11)
						{
							gh.heartCards++;
							Debug.Log("x11");
						}
						else if(sDetails[noOfSingleCardMoves - 1].pCol == 12)
						{
							gh.clubCards++;
							Debug.Log("x11");
						}
						else if(sDetails[noOfSingleCardMoves - 1].pCol == 13)
						{
							gh.diamondCards++;
							Debug.Log("x12");
						}
						
						// A move off a foundation (columns 10 to 13) restores the empty and flag
						// state for all four suits as it was saved before the move.
						if(sDetails[noOfSingleCardMoves - 1].pCol > 9)
						{
							gh.spadeEmpty = sDetails[noOfSingleCardMoves - 1].sE;
							gh.heartEmpty = sDetails[noOfSingleCardMoves - 1].hE;
							gh.clubEmpty = sDetails[noOfSingleCardMoves - 1].cE;
							gh.diamondEmpty = sDetails[noOfSingleCardMoves - 1].dE;
							
							gh.spadeFlag = sDetails[noOfSingleCardMoves - 1].sF;
							gh.heartFlag = sDetails[noOfSingleCardMoves - 1].hF;
							gh.clubFlag = sDetails[noOfSingleCardMoves - 1].cF;
							gh.diamondFlag = sDetails[noOfSingleCardMoves - 1].dF;
						}
						
						// CardProperty is read before the foundation branch because its card
						// number decides whether foundation state is recomputed.
						CardProperty cP = sDetails[noOfSingleCardMoves - 1].cCard.GetComponent<CardProperty> ();
						// Undoing a move onto a foundation takes 15 points off the score.
						if(sDetails[noOfSingleCardMoves - 1].cCol > 9)
						{
							gh.scoreBeforeCTL = gh.scoreBeforeCTL - 15;
							
							Debug.Log("-15 done");
							
							// Card number 1: each foundation whose count is now zero gets its flag
							// set, then emptiness is measured rather than restored.
							if(cP.no == 1)
							{
								if(gh.spadeCards == 0)
								{
									gh.spadeFlag = true;
								}
								if(gh.heartCards == 0)
								{
									gh.heartFlag = true;
								}
								if(gh.clubCards == 0)
								{
									gh.clubFlag = true;
								}
								if(gh.diamondCards == 0)
								{
									gh.diamondFlag = true;
								}
								
								// The four foundation colliders are enabled only for the raycasts,
								// so each ray can hit the foundation object itself when no card
								// lies on it.
								Spade.collider.enabled = true;
								Heart.collider.enabled = true;
								Club.collider.enabled = true;
								Diamond.collider.enabled = true;
								
								Vector3 wP = Camera.main.WorldToScreenPoint (Spade.transform.position);
            					Ray rayPos = Camera.main.ScreenPointToRay(wP);
            					RaycastHit hit;
								
								Vector3 wP1 = Camera.main.WorldToScreenPoint (Heart.transform.position);
            					Ray rayPos1 = Camera.main.ScreenPointToRay(wP1);
            					RaycastHit hit1;
								
								Vector3 wP2 = Camera.main.WorldToScreenPoint (Club.transform.position);
            					Ray rayPos2 = Camera.main.ScreenPointToRay(wP2);
            					RaycastHit hit2;
								
								Vector3 wP3 = Camera.main.WorldToScreenPoint (Diamond.transform.position);
            					Ray rayPos3 = Camera.main.ScreenPointToRay(wP3);
            					RaycastHit hit3;
								
            					// A foundation counts as empty only when the first thing hit has
            					// its own name; a hit on any other collider, or no hit, marks it
            					// not empty.
            					if(Physics.Raycast(rayPos, out hit))
            					{
            						if(hit.collider.name == "Spade")
            						{
										gh.spadeEmpty = true;
            						}
            						else
            						{
										gh.spadeEmpty = false;
            						}
            					}
								else
            					{
									gh.spadeEmpty = false;
            					}
								
								if(Physics.Raycast(rayPos1, out hit1))
            					{
            						if(hit1.collider.name == "Heart")
            						{
										gh.heartEmpty = true;
            						}
            						else
            						{
										gh.heartEmpty = false;
            						}
            					}
								else
            					{
									gh.heartEmpty = false;
            					}
								
								if(Physics.Raycast(rayPos2, out hit2))
            					{
            						if(hit2.collider.name == "Club")
            						{
										gh.clubEmpty = true;
            						}
            						else
            						{
										gh.clubEmpty = false;
            						}
            					}
								else
            					{
									gh.clubEmpty = false;
            					}
								
								if(Physics.Raycast(rayPos3, out hit3))
            					{
            						if(hit3.collider.name == "Diamond")
            						{
										gh.diamondEmpty = true;
            						}
            						else
            						{
										gh.diamondEmpty = false;
            						}
            					}
								else
            					{
									gh.diamondEmpty = false;
            					}
								
								// Colliders are turned off again so the foundation objects do not
								// take clicks outside this check.
								Spade.collider.enabled = false;
								Heart.collider.enabled = false;
								Club.collider.enabled = false;
								Diamond.collider.enabled = false;
							}
						}
						
						// Syncs the card's CardProperty with the restored source column, row,
						// position and tag.
						cP.currentColumn = sDetails[noOfSingleCardMoves - 1].pCol;
						cP.currentRow = sDetails[noOfSingleCardMoves - 1].pRow;
						cP.currentPosition = sDetails[noOfSingleCardMoves - 1].pPos;
						cP.currentTag = sDetails[noOfSingleCardMoves - 1].pTag;
					}
					
					// Clearing the slot before lowering the height keeps unused entries at their
					// default values.
					sDetails[noOfSingleCardMoves - 1] = new SingleCard();
					
					noOfSingleCardMoves--;
				}
			}
			else if(whichMove[noOfMoves - 1] == 2)
			{
				// Multi-card move: the header at noOfMulCardMoves - 1 is undone, cleared and
				// popped.
				if(noOfMulCardMoves > 0)
				{			
					// When noOfCards is zero nothing is moved, but the header is still cleared and
					// popped below.
					if(noOfCards > 0)
					{
						if(mDetails[noOfMulCardMoves - 1].pCard != null)
						{
							// Unlike the single-card case, a Positioned previous card always costs
							// 5 points here, with no column check.
							if(mDetails[noOfMulCardMoves - 1].pTag == "Positioned")
							{
								mDetails[noOfMulCardMoves - 1].pCard.transform.Rotate(0, 0, 180);
								mDetails[noOfMulCardMoves - 1].pCard.collider.enabled = false;
								
								gh.scoreBeforeCTL = gh.scoreBeforeCTL - 5;
								
							}
							mDetails[noOfMulCardMoves - 1].pCard.tag = mDetails[noOfMulCardMoves - 1].pTag;
						}
						
						if(mDetails[noOfMulCardMoves - 1].nCard != null)
						{
							mDetails[noOfMulCardMoves - 1].nCard.tag = mDetails[noOfMulCardMoves - 1].nTag;
						}
						
						// i walks the range upward while j starts at endIndex and walks down, so
						// source positions are pushed in reverse index order.
						int i = mDetails[noOfMulCardMoves - 1].startIndex;
						int j = mDetails[noOfMulCardMoves - 1].endIndex;
					
						// Range is inclusive; each card is popped from its destination stack just
						// like a single card.
						for(; i <= mDetails[noOfMulCardMoves - 1].endIndex; i++)
						{
							if(mMove[i].cCard != null)
							{
								mMove[i].cCard.transform.position = mMove[i].pPos;
								mMove[i].cCard.tag = mMove[i].pTag;
								
								if(mMove[i].cCol == 1)
								{
									cg.i1Top--; 
									if(cg.i1Top != 0)
									{
										cg.i1Details[cg.i1Top] = new Vector3 (0,0,0);
									}
								}
								else if(mMove[i].cCol == 2)
								{
									cg.i2Top--;
									if(cg.i2Top != 0)
									{
										cg.i2Details[cg.i2Top] = new Vector3 (0,0,0);
									}
								}
								else if(mMove[i].cCol == 3)
								{
									cg.i3Top--;
									if(cg.i3Top != 0)
									{
										cg.i3Details[cg.i3Top] = new Vector3 (0,0,0);
									}
								}
								else if(mMove[i].cCol == 4)
								{
									cg.i4Top--;
									if(cg.i4Top != 0)
									{
										cg.i4Details[cg.i4Top] = new Vector3 (0,0,0);
									}
								}
								else if(mMove[i].cCol == 5)
								{
									cg.i5Top--;
									if(cg.i5Top != 0)
									{
										cg.i5Details[cg.i5Top] = new Vector3 (0,0,0);
									}
								}
								else if(mMove[i].cCol == 6)
								{
									cg.i6Top--;
									if(cg.i6Top != 0)
									{
										cg.i6Details[cg.i6Top] = new Vector3 (0,0,0);
									}
								}
								else if(mMove[i].cCol == 7)
								{
									cg.i7Top--;
									if(cg.i7Top != 0)
									{
										cg.i7Details[cg.i7Top] = new Vector3 (0,0,0);
									}
								}
								
								// Example: for range 4 to 6, card 4 pushes mMove[6].pPos, card 5
								// pushes mMove[5].pPos and card 6 pushes mMove[4].pPos; only codes
								// 1 to 7 are handled here.
								if(mMove[i].pCol == 1)
								{
									cg.i1Details[cg.i1Top] = mMove[j].pPos;
									cg.i1Top++;
								}
								else if(mMove[i].pCol == 2)
								{
									cg.i2Details[cg.i2Top] = mMove[j].pPos;
									cg.i2Top++;
								}
								else if(mMove[i].pCol == 3)
								{
									cg.i3Details[cg.i3Top] = mMove[j].pPos;
									cg.i3Top++;
								}
								else if(mMove[i].pCol == 4)
								{
									cg.i4Details[cg.i4Top] = mMove[j].pPos;
									cg.i4Top++;
								}
								else if(mMove[i].pCol == 5)
								{
									cg.i5Details[cg.i5Top] = mMove[j].pPos;
									cg.i5Top++;
								}
								else if(mMove[i].pCol == 6)
								{
									cg.i6Details[cg.i6Top] = mMove[j].pPos;
									cg.i6Top++;
								}
								else if(mMove[i].pCol == 7)
								{
									cg.i7Details[cg.i7Top] = mMove[j].pPos;
									cg.i7Top++;
								}
								// j moves only when a card was processed, so a null card entry
								// does not consume a position.
								j--;
								
								CardProperty cP = mMove[i].cCard.GetComponent<CardProperty> ();
								cP.currentColumn = mMove[i].pCol;
								cP.currentRow = mMove[i].pRow;
								cP.currentPosition = mMove[i].pPos;
								cP.currentTag = mMove[i].pTag;
							}
						}
					}
					// Clears the header; the mMove entries it covered are left as they are.
					mDetails[noOfMulCardMoves - 1] = new info();
					
					noOfMulCardMoves--;
				}
			}
			else if ((whichMove[noOfMoves - 1] == 4)&&(noOfStRes>0))
			{
				int i = stResMDet[noOfStRes - 1].startIndex;
				
				// An empty range, start above end, skips the card loop and leaves the Stock
				// collider as it is.
				if (i <= stResMDet[noOfStRes - 1].endIndex)
				{
						for(; i <= stResMDet[noOfStRes - 1].endIndex; i++)
						{
							if(stResCDet[i].theCard != null)
							{
								stResCDet[i].theCard.transform.position = stResCDet[i].pPos;
								// Each card is rotated back by 180 degrees and returned to its
								// saved position, tag and collider state.
								stResCDet[i].theCard.transform.Rotate(0, 0, 180);
								stResCDet[i].theCard.tag = stResCDet[i].pTag;
								stResCDet[i].theCard.collider.enabled = stResCDet[i].pCollider;
								
								// Every restored card moves one count from CardGen's fddTop to
								// StockCard's fudTop.
								cg.fddTop--;
								sc.fudTop++;
								
								CardProperty cP = stResCDet[i].theCard.GetComponent<CardProperty> ();
								cP.currentColumn = stResCDet[i].pCol;
								cP.currentRow = stResCDet[i].pRow;
								cP.currentPosition = stResCDet[i].pPos;
								cP.currentTag = stResCDet[i].pTag;
							}
						}
						// Re-enables the Stock object's collider once the cards are back.
						Stock.collider.enabled = true;
					}
				    stResMDet[noOfStRes - 1] = new stRes();
					
					noOfStRes--;
					
					// The 50 points are given back only when sc.stockReset is above 1 before it is
					// lowered; undoing the first reset changes no score.
					if(sc.stockReset > 1)
					{
						gh.scoreBeforeCTL = gh.scoreBeforeCTL + 50;
					}
					
					sc.stockReset--;
				
			}
			// The move code is zeroed and the stack height lowered for every code, matching the
			// pop of the record stacks above.
			whichMove[noOfMoves - 1] = 0;
			
			noOfMoves--;
		}
		
		// Reached on every call, so the button works again right after DoUndo returns.
		undoIsInProgress = false;
	}
}
