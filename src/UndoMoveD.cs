/*
 * Reverts the latest recorded card move when an on-screen button is pressed, restoring card
 * positions, tags, colliders and the bookkeeping kept by the DrawTwo, CardGen and StockCardD
 * components. Move records sit in fixed-size public arrays: whichMove is a stack of move kinds,
 * and each kind has its own stack of detail records with its own counter. OnGUI only sets a
 * request state; Update consumes it and calls DoUndo, which pops one whichMove entry and the
 * matching detail record. This class only reads and pops records, so the public counters and
 * arrays must be filled consistently from outside, with each whichMove push matched by a push on
 * the stack for that kind.
 */
using UnityEngine;

/// <summary>
/// Each undo reverts the card objects themselves and also the shared counters: CardGen's i1..i7
/// column stacks, fddTop and the foundation counts, flags and score on DrawTwo, and fudTop and
/// lastCard on StockCardD.
/// </summary>
public class UndoMoveD : MonoBehaviour {
	
	/// <summary>
	/// Number of live entries in whichMove; the entry at noOfMoves-1 decides which detail stack
	/// DoUndo pops.
	/// </summary>
	public int noOfMoves;
	/// <summary>
	/// Number of live SingleCard records in sDetails.
	/// </summary>
	public int noOfSingleCardMoves;
	/// <summary>
	/// Number of live info records in mDetails.
	/// </summary>
	public int noOfMulCardMoves;
	/// <summary>
	/// Only tested for being above zero before a multi-card undo is applied; DoUndo never changes
	/// it.
	/// </summary>
	public int noOfCards;
	/// <summary>
	/// Number of live wCard records in wMove.
	/// </summary>
	public int noOfWCardMoves;
	/// <summary>
	/// Number of live stRes ranges in stResMDet.
	/// </summary>
	public int noOfStRes;
	public int noOfStResCards;
	
	/// <summary>
	/// Move kind per entry: 1 pops sDetails, 2 pops mDetails, 3 pops wMove, 4 pops stResMDet; the
	/// slot is reset to 0 once popped. The capacity is fixed at 500 entries.
	/// </summary>
	public int[] whichMove=new int[500];
	public SingleCard[] sDetails=new SingleCard[300];
	/// <summary>
	/// Each info record names a range startIndex..endIndex, both inclusive, of per-card records in
	/// mMove.
	/// </summary>
	public info[] mDetails=new info[300];
	public mul[] mMove=new mul[500];
	public wCard[] wMove=new wCard[300];
	/// <summary>
	/// Each stRes record names an inclusive range of per-card records in stResCDet.
	/// </summary>
	public stRes[] stResMDet=new stRes[100];
	public resetCard[] stResCDet=new resetCard[500];

	/// <summary>
	/// Foundation base objects; their colliders are switched on only for the duration of the
	/// emptiness raycasts in DoUndo.
	/// </summary>
	public GameObject Spade;
	public GameObject Heart;
	public GameObject Club;
	public GameObject Diamond;
	public GameObject WastePile;
	
	public GUIStyle myStyle;
	public GUIStyle undoStyle;
	/// <summary>
	/// Its collider is enabled again after a stock reset has been undone.
	/// </summary>
	public GameObject Stock;
	
	private DrawTwo dt;
	private CardGen cg;
	private StockCardD sc;
	/// <summary>
	/// Set by OnGUI and cleared by Update, so the click is handled during Update rather than inside
	/// the GUI pass.
	/// </summary>
	private undoState curState;	
	/// <summary>
	/// Blocks new clicks while set; because DoUndo runs to completion synchronously, it is cleared
	/// again before Update returns.
	/// </summary>
	private bool undoIsInProgress;
	private Rect undoRect;
	
	/// <summary>
	/// Record of one card moved on its own: cCard goes back to pPos with pTag, pCol and pRow, pCard
	/// gets prevCardTag back, nCard gets nTag, and sE..dF hold the foundation empty and flag values
	/// that are restored when pCol is above 9.
	/// </summary>
	public struct SingleCard{
		public int pCol;
		public int cCol;
		public int pRow;
		public int cRow;
		public Vector3 pPos;
		public Vector3 cPos;
		public string pTag;
		public string cTag;
		public GameObject cCard;
		public GameObject pCard;
		public GameObject nCard;
		public string prevCardTag;
		public string nTag;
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
	/// pCard and nCard are re-tagged with pTag and nTag once for the whole group instead of once
	/// per card.
	/// </summary>
	public struct info{
		public int startIndex;
		public int endIndex;
		public GameObject pCard;
		public GameObject nCard;
		public string pTag;
		public string nTag;
	}
	
	/// <summary>
	/// Per-card entry of a multi-card move; cCol is the column the card is taken off and pCol the
	/// column whose stack receives a position.
	/// </summary>
	public struct mul{
		public int pCol;
		public int cCol;
		public int pRow;
		public int cRow;
		public Vector3 pPos;
		public Vector3 cPos;
		public string pTag;
		public string cTag;
		public GameObject cCard;
	}
	
	/// <summary>
	/// Per-card entry of a stock reset; DoUndo reads only theCard, pPos, pTag, pCollider, pCol and
	/// pRow.
	/// </summary>
	public struct resetCard{
		public GameObject thirdCard;
		public GameObject secondCard;
		public GameObject firstCard;
		public Vector3 thirdPos;
		public Vector3 secondPos;
		public Vector3 firstPos;
		public int pCol;
		public int cCol;
		public int pRow;
		public int cRow;
		public Vector3 pPos;
		public Vector3 cPos;
		public string pTag;
		public string cTag;
		public bool pCollider;
		public bool cCollider;
		public GameObject theCard;
		public GameObject cCard;
		public GameObject lCard;
	}
	
	/// <summary>
	/// move selects the undo path: 1 turns secondCard and firstCard back over, and 2 returns
	/// theCard from column c1Col to p1Pos; howManyCards, 1 or 2, decides how the waste pile is
	/// re-probed in path 1.
	/// </summary>
	public struct wCard{
		public GameObject secondCard;
		public GameObject firstCard;
		public Vector3 secondPos;
		public Vector3 firstPos;
		public int p2Col;
		public int c2Col;
		public int p1Col;
		public int c1Col;
		public int p2Row;
		public int c2Row;
		public int p1Row;
		public int c1Row;
		public Vector3 p2Pos;
		public Vector3 c2Pos;
		public Vector3 p1Pos;
		public Vector3 c1Pos;
		public string p2Tag;
		public string c2Tag;
		public string p1Tag;
		public string c1Tag;
		public GameObject cCard;
		public GameObject lCard;
		public GameObject theCard;
		public GameObject nCard;
		public string nTag;
		public int move;
		public int howManyCards;
	}
	
	public struct stRes{
		public int startIndex;
		public int endIndex;
	}
	
	enum undoState{
		none,
		undo
	}
	
	/// <summary>
	/// Counters start at zero, so undo does nothing until records are pushed. The button rectangle
	/// is chosen by exact screen width, 1024 or 960; any other width gets a zero-size rect, which
	/// leaves no clickable area.
	/// </summary>
	void Start () {
		dt=GetComponent<DrawTwo>();
		cg=GameObject.Find("CardGenObj").GetComponent<CardGen>();
		sc=GetComponent<StockCardD>();
		noOfMoves=0;
		noOfSingleCardMoves=0;
		noOfMulCardMoves=0;
		noOfCards=0;
		noOfWCardMoves=0;
		noOfStRes=0;
		noOfStResCards=0;
		curState=undoState.none;
		undoIsInProgress=false;
		if(UnityEngine.Screen.width==1024){
			undoRect=new Rect(782,697,94,35);
		}
		else if(UnityEngine.Screen.width==960){
			undoRect=new Rect(722,573,94,35);
		}
		else{
			undoRect=new Rect(0,0,0,0);
		}
	}
	
	void Update () {
		// Resetting the state before DoUndo means one click produces exactly one undo.
		if(curState==undoState.undo)
		{	
			curState=undoState.none;
			undoIsInProgress=true;
			DoUndo();		
		}
	}
	
	void OnGUI()
	{
		if (GUI.Button (undoRect, string.Empty,undoStyle)&&undoIsInProgress==false)
		{
			curState=undoState.undo;
		}
	}
	
	/// <summary>
	/// Pops one whichMove entry. When the matching kind counter is zero, the entry is still popped
	/// and nothing else changes. Example: noOfMoves 3 and whichMove[2] 2 pops
	/// mDetails[noOfMulCardMoves-1], then noOfMoves becomes 2.
	/// </summary>
	void DoUndo(){
		print("undo");
		if(noOfMoves>0)
		{
			Debug.Log("Move "+whichMove[noOfMoves-1]);
			if(whichMove[noOfMoves-1]==1)
			{
				if(noOfSingleCardMoves>0)
				{
					if(sDetails[noOfSingleCardMoves-1].pCard!=null)
					{
						// The uncovered card was turned face up by the move, so it is flipped back
						// and made unclickable; the 5 points are taken back only when the
						// destination column was below 9.
						if(sDetails[noOfSingleCardMoves-1].prevCardTag=="Positioned")
						{
							sDetails[noOfSingleCardMoves-1].pCard.transform.Rotate(0,0,180);
							sDetails[noOfSingleCardMoves-1].pCard.collider.enabled=false;
							if(sDetails[noOfSingleCardMoves-1].cCol<9)
							{
								dt.score=dt.score-5;
							}
						}
						sDetails[noOfSingleCardMoves-1].pCard.tag=sDetails[noOfSingleCardMoves-1].prevCardTag;
					}
					
					// The neighbour's tag is restored only when the card had gone to a tableau
					// column, below 8.
					if(sDetails[noOfSingleCardMoves-1].nCard!=null && sDetails[noOfSingleCardMoves-1].cCol<8)
					{
						sDetails[noOfSingleCardMoves-1].nCard.tag=sDetails[noOfSingleCardMoves-1].nTag;
					}
					
					if(sDetails[noOfSingleCardMoves-1].cCard!=null)
					{
						sDetails[noOfSingleCardMoves-1].cCard.transform.position=sDetails[noOfSingleCardMoves-1].pPos;
						sDetails[noOfSingleCardMoves-1].cCard.tag=sDetails[noOfSingleCardMoves-1].pTag;
						
						// Destination columns 10 to 13 are the spade, heart, club and diamond
						// foundations, whose card counts drop by one.
						if(sDetails[noOfSingleCardMoves-1].cCol==10)
						{
							dt.spadeCards=dt.spadeCards-1;
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol==11)
						{
							dt.heartCards=dt.heartCards-1;
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol==12)
						{
							dt.clubCards=dt.clubCards-1;
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol==13)
						{
							dt.diamondCards=dt.diamondCards-1;
						}
					
						// Pops the destination column stack. Example: i3Top 4 becomes 3 and
						// i3Details[3] is zeroed; i3Top 1 becomes 0 and slot 0 keeps its value.
						if(sDetails[noOfSingleCardMoves-1].cCol==1)
						{
							cg.i1Top=cg.i1Top-1;
							if(cg.i1Top!=0)
							{
								cg.i1Details[cg.i1Top]=new Vector3(0,0,0);
							}
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol==2)
						{
							cg.i2Top=cg.i2Top-1;
							if(cg.i2Top!=0)
							{
								cg.i2Details[cg.i2Top]=new Vector3(0,0,0);
							}
						}	
						else if(sDetails[noOfSingleCardMoves-1].cCol==3)
						{
							cg.i3Top=cg.i3Top-1;
							if(cg.i3Top!=0)
							{
								cg.i3Details[cg.i3Top]=new Vector3(0,0,0);
							}
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol==4)
						{
							cg.i4Top=cg.i4Top-1;
							if(cg.i4Top!=0)
							{
								cg.i4Details[cg.i4Top]=new Vector3(0,0,0);
							}
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol==5)
						{
							cg.i5Top=cg.i5Top-1;
							if(cg.i5Top!=0)
							{
								cg.i5Details[cg.i5Top]=new Vector3(0,0,0);
							}
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol==6)
						{
							cg.i6Top=cg.i6Top-1;
							if(cg.i6Top!=0)
							{
								cg.i6Details[cg.i6Top]=new Vector3(0,0,0);
							}
						}
						else if(sDetails[noOfSingleCardMoves-1].cCol==7)
						{
							cg.i7Top=cg.i7Top-1;
							if(cg.i7Top!=0)
							{
								cg.i7Details[cg.i7Top]=new Vector3(0,0,0);
							}
						}
					
						// Pushes the restored position onto the source column. Example: i2Top 2
						// stores pPos in i2Details[2] and becomes 3; a foundation source instead
						// has its count raised by one.
						if(sDetails[noOfSingleCardMoves-1].pCol==1)
						{
							cg.i1Details[cg.i1Top]=sDetails[noOfSingleCardMoves-1].pPos;
							cg.i1Top=cg.i1Top+1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol==2)
						{
							cg.i2Details[cg.i2Top]=sDetails[noOfSingleCardMoves-1].pPos;
							cg.i2Top=cg.i2Top+1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol==3)
						{
							cg.i3Details[cg.i3Top]=sDetails[noOfSingleCardMoves-1].pPos;
							cg.i3Top=cg.i3Top+1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol==4)
						{
							cg.i4Details[cg.i4Top]=sDetails[noOfSingleCardMoves-1].pPos;
							cg.i4Top=cg.i4Top+1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol==5)
						{	
							cg.i5Details[cg.i5Top]=sDetails[noOfSingleCardMoves-1].pPos;
							cg.i5Top=cg.i5Top+1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol==6)
						{
							cg.i6Details[cg.i6Top]=sDetails[noOfSingleCardMoves-1].pPos;
							cg.i6Top=cg.i6Top+1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol==7)
						{
							cg.i7Details[cg.i7Top]=sDetails[noOfSingleCardMoves-1].pPos;
							cg.i7Top=cg.i7Top+1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol==10)
						{
							dt.spadeCards=dt.spadeCards+1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol==11)
						{
							dt.heartCards=dt.heartCards+1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol==12)
						{
							dt.clubCards=dt.clubCards+1;
						}
						else if(sDetails[noOfSingleCardMoves-1].pCol==13)
						{
							dt.diamondCards=dt.diamondCards+1;
						}
					
						// Put back the foundation empty and flag values captured before the move
						// off a foundation.
						if(sDetails[noOfSingleCardMoves-1].pCol>9)
						{
							dt.spadeEmpty=sDetails[noOfSingleCardMoves-1].sE;
							dt.heartEmpty=sDetails[noOfSingleCardMoves-1].hE;
							dt.clubEmpty=sDetails[noOfSingleCardMoves-1].cE;
							dt.diamondEmpty=sDetails[noOfSingleCardMoves-1].dE;
							dt.spadeFlag=sDetails[noOfSingleCardMoves-1].sF;
							dt.heartFlag=sDetails[noOfSingleCardMoves-1].hF;
							dt.clubFlag=sDetails[noOfSingleCardMoves-1].cF;
							dt.diamondFlag=sDetails[noOfSingleCardMoves-1].dF;
						}
					
						CardProperty theCard=sDetails[noOfSingleCardMoves-1].cCard.GetComponent<CardProperty>();
						// Taking a card back off a foundation costs 15 points. Only an ace, no 1,
						// leads to a rescan of the foundation flags and empty states.
						if(sDetails[noOfSingleCardMoves-1].cCol>9)
						{
							dt.score=dt.score-15;
							if(theCard.no==1)
							{
								// Every foundation whose count is now zero has its flag set, not
								// only the one the ace came from.
								if(dt.spadeCards==0)
									dt.spadeFlag=true;
								if(dt.heartCards==0)
									dt.heartFlag=true;
								if(dt.clubCards==0)
									dt.clubFlag=true;
								if(dt.diamondCards==0)
									dt.diamondFlag=true;
								// A ray is cast from the camera through each base's screen point.
								// If the first thing hit is the base itself, no card covers it and
								// it counts as empty; a hit on anything else, or no hit, counts as
								// not empty. The colliders are switched off again afterwards.
								Spade.collider.enabled=true;
								Heart.collider.enabled=true;
								Club.collider.enabled=true;
								Diamond.collider.enabled=true;
								Vector3 ds=Camera.main.WorldToScreenPoint(Spade.transform.position);
								Ray ray1=Camera.main.ScreenPointToRay(ds);
								RaycastHit hit;
								Vector3 h=Camera.main.WorldToScreenPoint(Heart.transform.position);
								Ray ray2=Camera.main.ScreenPointToRay(h);
								RaycastHit hit1;
								Vector3 c=Camera.main.WorldToScreenPoint(Club.transform.position);
								Ray ray3=Camera.main.ScreenPointToRay(c);
								RaycastHit hit2;
								Vector3 d=Camera.main.WorldToScreenPoint(Diamond.transform.position);
								Ray ray4=Camera.main.ScreenPointToRay(d);
							
								if(Physics.Raycast(ray1,out hit))
								{
									if(hit.collider.name=="Spade")
									{
										dt.spadeEmpty=true;
									}
									else
									{
										dt.spadeEmpty=false;
									}
								}
								else
								{
									dt.spadeEmpty=false;
								}
								if(Physics.Raycast(ray2,out hit1))
								{
									if(hit1.collider.name=="Heart")
									{
										dt.heartEmpty=true;
									}
									else
									{
										dt.heartEmpty=false;
									}
								}
								else
								{
									dt.heartEmpty=false;
								}
								if(Physics.Raycast(ray3,out hit2))
								{
									if(hit2.collider.name=="Club")
									{
										dt.clubEmpty=true;
									}
									else
									{
										dt.clubEmpty=false;
									}
								}
								else
								{
									dt.clubEmpty=false;
								}
							
								RaycastHit hit3;
								if(Physics.Raycast(ray4,out hit3))
								{
									if(hit3.collider.name=="Diamond")
									{
										dt.diamondEmpty=true;
									}
									else
									{
										dt.diamondEmpty=false;
									}
								}
								else
								{
									dt.diamondEmpty=false;
								}
								Spade.collider.enabled=false;
								Heart.collider.enabled=false;
								Club.collider.enabled=false;
								Diamond.collider.enabled=false;
							}
						}
						
						// Keeps the card's own position record in step with the transform and tag
						// just restored.
						theCard.currentColumn=sDetails[noOfSingleCardMoves-1].pCol;
						theCard.currentRow=sDetails[noOfSingleCardMoves-1].pRow;
						theCard.currentPosition=sDetails[noOfSingleCardMoves-1].pPos;
						theCard.currentTag=sDetails[noOfSingleCardMoves-1].pTag;
					}
					
					// Clears the slot so a later push starts from a default record.
					sDetails[noOfSingleCardMoves-1]=new SingleCard();
					noOfSingleCardMoves--;
				}
			}
			else if(whichMove[noOfMoves-1]==2)
			{
				if(noOfMulCardMoves>0)
				{
					// If noOfCards is zero, nothing is restored, but the info record is still
					// popped below.
					if(noOfCards>0)
					{
						if(mDetails[noOfMulCardMoves-1].pCard!=null)
						{
							// Here the flip test uses pTag rather than a separate previous tag,
							// and the 5-point deduction has no column condition.
							if(mDetails[noOfMulCardMoves-1].pTag=="Positioned")
							{
								mDetails[noOfMulCardMoves-1].pCard.transform.Rotate(0,0,180);
								mDetails[noOfMulCardMoves-1].pCard.collider.enabled=false;
								dt.score=dt.score-5;
							}
							mDetails[noOfMulCardMoves-1].pCard.tag=mDetails[noOfMulCardMoves-1].pTag;
						}
						
						if(mDetails[noOfMulCardMoves-1].nCard!=null)
						{
							mDetails[noOfMulCardMoves-1].nCard.tag=mDetails[noOfMulCardMoves-1].nTag;
						}
						
						// i walks the range forward while j walks it backward, so source-column
						// positions are pushed in reverse record order. Example: range 4..6 pushes
						// mMove[6].pPos, then [5], then [4], while the cards of records 4, 5 and 6
						// each return to their own pPos.
						int i=mDetails[noOfMulCardMoves-1].startIndex;
						int j=mDetails[noOfMulCardMoves-1].endIndex;
						
						while(i<=mDetails[noOfMulCardMoves-1].endIndex)
						{
							if(mMove[i].cCard!=null)
							{
								mMove[i].cCard.transform.position=mMove[i].pPos;
								mMove[i].cCard.tag=mMove[i].pTag;
							
								// Only tableau columns 1 to 7 are handled for a multi-card move;
								// there are no foundation branches here.
								if(mMove[i].cCol==1)
								{
									cg.i1Top=cg.i1Top-1;
									if(cg.i1Top!=0)
									{
										cg.i1Details[cg.i1Top]=new Vector3(0,0,0);
									}
								}
								else if(mMove[i].cCol==2)
								{
									cg.i2Top=cg.i2Top-1;
									if(cg.i2Top!=0)
									{
										cg.i2Details[cg.i2Top]=new Vector3(0,0,0);
									}
								}	
								else if(mMove[i].cCol==3)
								{
									cg.i3Top=cg.i3Top-1;
									if(cg.i3Top!=0)
									{
										cg.i3Details[cg.i3Top]=new Vector3(0,0,0);
									}
								}
								else if(mMove[i].cCol==4)
								{
									cg.i4Top=cg.i4Top-1;
									if(cg.i4Top!=0)
									{
										cg.i4Details[cg.i4Top]=new Vector3(0,0,0);
									}
								}
								else if(mMove[i].cCol==5)
								{
									cg.i5Top=cg.i5Top-1;
									if(cg.i5Top!=0)
									{
										cg.i5Details[cg.i5Top]=new Vector3(0,0,0);
									}
								}
								else if(mMove[i].cCol==6)
								{
									cg.i6Top=cg.i6Top-1;
									if(cg.i6Top!=0)
									{
										cg.i6Details[cg.i6Top]=new Vector3(0,0,0);
									}
								}
								else if(mMove[i].cCol==7)
								{
									cg.i7Top=cg.i7Top-1;
									if(cg.i7Top!=0)
									{
										cg.i7Details[cg.i7Top]=new Vector3(0,0,0);
									}
								}
								
								if(mMove[i].pCol==1)
								{
									cg.i1Details[cg.i1Top]=mMove[j].pPos;
									cg.i1Top=cg.i1Top+1;
								}
								else if(mMove[i].pCol==2)
								{
									cg.i2Details[cg.i2Top]=mMove[j].pPos;
									cg.i2Top=cg.i2Top+1;
								}
								else if(mMove[i].pCol==3)
								{
									cg.i3Details[cg.i3Top]=mMove[j].pPos;
									cg.i3Top=cg.i3Top+1;
								}
								else if(mMove[i].pCol==4)
								{
									cg.i4Details[cg.i4Top]=mMove[j].pPos;
									cg.i4Top=cg.i4Top+1;
								}
								else if(mMove[i].pCol==5)
								{	
									cg.i5Details[cg.i5Top]=mMove[j].pPos;
									cg.i5Top=cg.i5Top+1;
								}
								else if(mMove[i].pCol==6)
								{
									cg.i6Details[cg.i6Top]=mMove[j].pPos;
									cg.i6Top=cg.i6Top+1;
								}
								else if(mMove[i].pCol==7)
								{
									cg.i7Details[cg.i7Top]=mMove[j].pPos;
									cg.i7Top=cg.i7Top+1;
								}
								
								// j moves only when a card was restored, so records with a null
								// card do not consume a position.
								j=j-1;
								CardProperty theCard=mMove[i].cCard.GetComponent<CardProperty>();
								theCard.currentColumn=mMove[i].pCol;
								theCard.currentRow=mMove[i].pRow;
								theCard.currentPosition=mMove[i].pPos;
								theCard.currentTag=mMove[i].pTag;
							}
							i=i+1;
						}
					}
					
					mDetails[noOfMulCardMoves-1]=new info();
					noOfMulCardMoves--;
				}
			}
			else if(whichMove[noOfMoves-1]==3)
			{
				if(noOfWCardMoves>0)
				{
					// Each of the two cards is flipped back, moved to its recorded position,
					// counted back into fddTop and taken out of fudTop; for the second card fudTop
					// cannot go below zero.
					if(wMove[noOfWCardMoves-1].move==1)
					{
						if(wMove[noOfWCardMoves-1].secondCard!=null)
						{
							wMove[noOfWCardMoves-1].secondCard.transform.Rotate(0,0,180);
							wMove[noOfWCardMoves-1].secondCard.transform.position=wMove[noOfWCardMoves-1].p2Pos;
							cg.fddTop=cg.fddTop+1;
							if(sc.fudTop>0)
							{
								sc.fudTop=sc.fudTop-1;
							}
							else
							{
								sc.fudTop=0;
							}
							CardProperty theCard=wMove[noOfWCardMoves-1].secondCard.GetComponent<CardProperty>();
							theCard.currentColumn=wMove[noOfWCardMoves-1].p2Col;
							theCard.currentRow=wMove[noOfWCardMoves-1].p2Row;
							theCard.currentPosition=wMove[noOfWCardMoves-1].p2Pos;
							theCard.currentTag=wMove[noOfWCardMoves-1].p2Tag;
							wMove[noOfWCardMoves-1].secondCard.tag=wMove[noOfWCardMoves-1].p2Tag;
						}
						if(wMove[noOfWCardMoves-1].firstCard!=null)
						{
							wMove[noOfWCardMoves-1].firstCard.transform.Rotate(0,0,180);
							wMove[noOfWCardMoves-1].firstCard.transform.position=wMove[noOfWCardMoves-1].p1Pos;
							cg.fddTop=cg.fddTop+1;
							sc.fudTop=sc.fudTop-1;
							CardProperty theCard=wMove[noOfWCardMoves-1].firstCard.GetComponent<CardProperty>();
							theCard.currentColumn=wMove[noOfWCardMoves-1].p1Col;
							theCard.currentRow=wMove[noOfWCardMoves-1].p1Row;
							theCard.currentPosition=wMove[noOfWCardMoves-1].p1Pos;
							theCard.currentTag=wMove[noOfWCardMoves-1].p1Tag;
							wMove[noOfWCardMoves-1].firstCard.tag=wMove[noOfWCardMoves-1].p1Tag;
						}
						// A ray through firstPos probes what now lies on the waste pile; every
						// face-up card's collider is enabled first so the ray can hit one.
						Vector3 pos=Camera.main.WorldToScreenPoint(wMove[noOfWCardMoves-1].firstPos);
						Ray ray=Camera.main.ScreenPointToRay(pos);
						
						RaycastHit hit;
						GameObject[] fud;
						fud=GameObject.FindGameObjectsWithTag("FaceUpDeck");
						for(int l=0;l<fud.Length;l++)
						{
							fud[l].collider.enabled=true;
						}
						if(wMove[noOfWCardMoves-1].howManyCards==2)
						{
							// If two cards were drawn, the first hit card is the top one and its
							// collider is disabled. The second raycast therefore reaches the card
							// below it, which becomes lastCard; the top card is moved to secondPos
							// and becomes the only waste card that can be clicked.
							if(Physics.Raycast(ray,out hit))
							{
								hit.collider.enabled=false;
								RaycastHit hit1;
								if(Physics.Raycast(ray,out hit1))
								{
									sc.lastCard=hit1.collider.gameObject;
									hit.collider.gameObject.transform.position=wMove[noOfWCardMoves-1].secondPos;
									fud=GameObject.FindGameObjectsWithTag("FaceUpDeck");
									for(int k=0;k<fud.Length;k++)
									{
										fud[k].collider.enabled=false;
									}
									hit.collider.enabled=true;
								}
							}
						}
						else if(wMove[noOfWCardMoves-1].howManyCards==1)
						{
							// With one card drawn, no card is kept as lastCard, and of the face-up
							// cards only the one hit stays clickable.
							if(Physics.Raycast(ray,out hit))
							{
								sc.lastCard=null;
								fud=GameObject.FindGameObjectsWithTag("FaceUpDeck");
								for(int k=0;k<fud.Length;k++)
								{
									fud[k].collider.enabled=false;
								}
								hit.collider.enabled=true;
							}
						}
					}
					else if(wMove[noOfWCardMoves-1].move==2)
					{
						// A recorded lCard is made lastCard again with its collider off; without
						// one, the face-up colliders are switched off only when theCard's current
						// floored x and z both differ from the waste pile's.
						if(wMove[noOfWCardMoves-1].lCard!=null)
						{
							sc.lastCard=wMove[noOfWCardMoves-1].lCard;
							wMove[noOfWCardMoves-1].lCard.collider.enabled=false;
						}
						else if(Mathf.Floor(wMove[noOfWCardMoves-1].theCard.transform.position.x)!=Mathf.Floor(WastePile.transform.position.x))
						{
							if(Mathf.Floor(wMove[noOfWCardMoves-1].theCard.transform.position.z)!=Mathf.Floor(WastePile.transform.position.z))
							{
								GameObject[] fud;
								fud=GameObject.FindGameObjectsWithTag("FaceUpDeck");
								for(int k=0;k<fud.Length;k++)
								{
									fud[k].collider.enabled=false;
								}
							}
						}
						if(wMove[noOfWCardMoves-1].nCard!=null)
						{
							wMove[noOfWCardMoves-1].nCard.tag=wMove[noOfWCardMoves-1].nTag;
						}
						
						// As in the single-card path, slot 0 is never zeroed.
						if(wMove[noOfWCardMoves-1].c1Col==1)
						{
							cg.i1Top=cg.i1Top-1;
							if(cg.i1Top!=0)
							{
								cg.i1Details[cg.i1Top]=new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col==2)
						{
							cg.i2Top=cg.i2Top-1;
							if(cg.i2Top!=0)
							{
								cg.i2Details[cg.i2Top]=new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col==3)
						{
							cg.i3Top=cg.i3Top-1;
							if(cg.i3Top!=0)
							{
								cg.i3Details[cg.i3Top]=new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col==4)
						{
							cg.i4Top=cg.i4Top-1;
							if(cg.i4Top!=0)
							{
								cg.i4Details[cg.i4Top]=new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col==5)
						{
							cg.i5Top=cg.i5Top-1;
							if(cg.i5Top!=0)
							{
								cg.i5Details[cg.i5Top]=new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col==6)
						{
							cg.i6Top=cg.i6Top-1;
							if(cg.i6Top!=0)
							{
								cg.i6Details[cg.i6Top]=new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col==7)
						{
							cg.i7Top=cg.i7Top-1;
							if(cg.i7Top!=0)
							{
								cg.i7Details[cg.i7Top]=new Vector3(0,0,0);
							}
						}
						else if(wMove[noOfWCardMoves-1].c1Col==10)
						{
							dt.spadeCards=dt.spadeCards-1;
						}
						else if(wMove[noOfWCardMoves-1].c1Col==11)
						{
							dt.heartCards=dt.heartCards-1;
						}
						else if(wMove[noOfWCardMoves-1].c1Col==12)
						{
							dt.clubCards=dt.clubCards-1;
						}
						else if(wMove[noOfWCardMoves-1].c1Col==13)
						{
							dt.diamondCards=dt.diamondCards-1;
						}
                        // Score is taken back by 15 for a foundation, by 5 for columns 1 to 7, and
                        // left alone for columns 8 and 9.
                        if (wMove[noOfWCardMoves - 1].c1Col > 9)
						{
							dt.score=dt.score-15;
						}
						else if(wMove[noOfWCardMoves-1].c1Col<8)
						{
							dt.score=dt.score-5;
						}
						// The card returns to the face-up count and to its recorded position and
						// tag.
						sc.fudTop=sc.fudTop+1;
						wMove[noOfWCardMoves-1].theCard.transform.position=wMove[noOfWCardMoves-1].p1Pos;
						wMove[noOfWCardMoves-1].theCard.tag=wMove[noOfWCardMoves-1].p1Tag;
						CardProperty theCard=wMove[noOfWCardMoves-1].theCard.GetComponent<CardProperty>();
						theCard.currentColumn=wMove[noOfWCardMoves-1].p1Col;
						theCard.currentRow=wMove[noOfWCardMoves-1].p1Row;
						theCard.currentPosition=wMove[noOfWCardMoves-1].p1Pos;
						theCard.currentTag=wMove[noOfWCardMoves-1].p1Tag;
						// Every other face-up card at or below the card's old row moves down one
						// to make room for it. Example: p1Row 2 with cards at rows 2 and 3 gives
						// rows 3 and 4.
						GameObject[] fd;
						fd=GameObject.FindGameObjectsWithTag("FaceUpDeck");
						for(int i=0;i<fd.Length;i++)
						{
							CardProperty other=fd[i].GetComponent<CardProperty>();
							if(other.currentRow>=wMove[noOfWCardMoves-1].p1Row && fd[i]!=wMove[noOfWCardMoves-1].theCard)
							{
								other.currentRow=other.currentRow+1;
							}
						}
						// As in the single-card path, undoing an ace off a foundation rescans
						// every foundation's flag and empty state.
						if(wMove[noOfWCardMoves-1].c1Col>9)
						{
							if(theCard.no==1)
							{
								if(dt.spadeCards==0)
									dt.spadeFlag=true;
								if(dt.heartCards==0)
									dt.heartFlag=true;
								if(dt.clubCards==0)
									dt.clubFlag=true;
								if(dt.diamondCards==0)
									dt.diamondFlag=true;
								Spade.collider.enabled=true;
								Heart.collider.enabled=true;
								Club.collider.enabled=true;
								Diamond.collider.enabled=true;
								Vector3 s=Camera.main.WorldToScreenPoint(Spade.transform.position);
								Ray ray1=Camera.main.ScreenPointToRay(s);
								RaycastHit hit;
								Vector3 h=Camera.main.WorldToScreenPoint(Heart.transform.position);
								Ray ray2=Camera.main.ScreenPointToRay(h);
								RaycastHit hit1;
								Vector3 c=Camera.main.WorldToScreenPoint(Club.transform.position);
								Ray ray3=Camera.main.ScreenPointToRay(c);
								RaycastHit hit2;
								Vector3 d=Camera.main.WorldToScreenPoint(Diamond.transform.position);
								Ray ray4=Camera.main.ScreenPointToRay(d);
							
								if(Physics.Raycast(ray1,out hit))
								{
									if(hit.collider.name=="Spade")
									{
										dt.spadeEmpty=true;
									}
									else
									{
										dt.spadeEmpty=false;
									}
								}
								else
								{
									dt.spadeEmpty=false;
								}
								if(Physics.Raycast(ray2,out hit1))
								{
									if(hit1.collider.name=="Heart")
									{
										dt.heartEmpty=true;
									}
									else
									{
										dt.heartEmpty=false;
									}
								}
								else
								{
									dt.heartEmpty=false;
								}
								if(Physics.Raycast(ray3,out hit2))
								{
									if(hit2.collider.name=="Club")
									{
										dt.clubEmpty=true;
									}
									else
									{
										dt.clubEmpty=false;
									}
								}
								else
								{
									dt.clubEmpty=false;
								}
							
								RaycastHit hit3;
								if(Physics.Raycast(ray4,out hit3))
								{
									if(hit3.collider.name=="Diamond")
									{
										dt.diamondEmpty=true;
									}
									else
									{
										dt.diamondEmpty=false;
									}
								}
								else
								{
									dt.diamondEmpty=false;
								}
								Spade.collider.enabled=false;
								Heart.collider.enabled=false;
								Club.collider.enabled=false;
								Diamond.collider.enabled=false;
							}
						}
					}
					// Clears the slot and pops the waste record whichever path ran.
					wMove[noOfWCardMoves-1]=new wCard();
					noOfWCardMoves--;
				}
			}
			else if (whichMove[noOfMoves-1] == 4)
			{
				if (noOfStRes > 0)
				{
					int i = stResMDet[noOfStRes - 1].startIndex;
					// A reset of a single card has equal start and end indices.
					if (i <= stResMDet[noOfStRes - 1].endIndex)
					{
						// Each card is moved back, turned over and given its old tag and collider
						// state, moving one count from fddTop to fudTop. Example: range 0..2
						// restores three cards, lowering fddTop by 3 and raising fudTop by 3.
						while (i <= stResMDet[noOfStRes - 1].endIndex)
						{
							if (stResCDet[i].theCard != null)
							{
								stResCDet[i].theCard.transform.position = stResCDet[i].pPos;
								stResCDet[i].theCard.transform.Rotate(0, 0, 180);
								stResCDet[i].theCard.tag = stResCDet[i].pTag;
								stResCDet[i].theCard.collider.enabled = stResCDet[i].pCollider;
								cg.fddTop--;
								sc.fudTop++;
								CardProperty theCard = stResCDet[i].theCard.GetComponent<CardProperty>();
								theCard.currentColumn = stResCDet[i].pCol;
								theCard.currentRow = stResCDet[i].pRow;
								theCard.currentPosition = stResCDet[i].pPos;
								theCard.currentTag = stResCDet[i].pTag;
							}
							i++;
						}
						// Runs only if the range held at least one index, whether or not any card
						// was restored.
						Stock.collider.enabled = true;
					}
					stResMDet[noOfStRes - 1] = new stRes();
					noOfStRes--;
				}
			}
			// The move entry is popped even when its kind-specific stack was empty.
			whichMove[noOfMoves-1]=0;
			noOfMoves--;
		}
		// Cleared on every call, including when there was nothing to undo.
		undoIsInProgress=false;
	}
	
}
