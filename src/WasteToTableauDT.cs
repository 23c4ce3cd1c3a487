/*
 * Moves the card held in DrawThree.curCard onto one of seven tableau piles when DragDT runs after
 * a drag ends at DrawThree.endPos. Piles 1 to 7 are tested in order against screen-space hit boxes
 * that grow downward with each pile's height. The first pile whose top card is one rank higher and
 * of the opposite colour is accepted, or an empty pile when the card is a king. An accepted move
 * records an UndoMoveDT entry, pushes the position onto CardGen's pile arrays, adjusts
 * StockCardDT's face-up bookkeeping when the card left column 9, and updates DrawThree's score and
 * move times.
 */
using UnityEngine;

public class WasteToTableauDT : MonoBehaviour // this script moves a card from the waste to the tableau
{
	private DrawThree dt;
	private CardProperty cp;
	public GameObject obj1;
	private CardGen cg;
	private StockCardDT sc;
	
	/// <summary>
	/// Screen-space anchors of the seven piles, recomputed on each DragDT call so they follow the
	/// current camera.
	/// </summary>
	private Vector3 i1Pos;
	private Vector3 i2Pos;
	private Vector3 i3Pos;
	private Vector3 i4Pos;
	private Vector3 i5Pos;
	private Vector3 i6Pos;
	private Vector3 i7Pos;
	
	/// <summary>
	/// Top card of the accepted pile, found by raycast; it is retagged and stored for undo, and
	/// stays null for a king placed on an empty pile.
	/// </summary>
	private GameObject temp;
	
	private Vector3 nextPos;
	private int prevColumn;
	private int nextColumn;
	
	/// <summary>
	/// Set once a pile is accepted; every later pile test requires it false, so the lower-numbered
	/// pile wins where hit boxes overlap.
	/// </summary>
	private bool next;
	
	private GameObject[] gos;
	
	private float valX;
	private float valY;
	
	private Vector3 zero;
	private int previousRow;
	
	private UndoMoveDT uM;
	
	// Use this for initialization
	
	void Start () 
	{
		zero.x =0;
		zero.y =0;
		zero.z =0;
		
		// Hit-box sizes scale with the screen, e.g. on a 1000x600 screen valX is 46 and valY is
		// 49.8 pixels.
		valX = 0.046f*Screen.width;
		valY = 0.083f*Screen.height;
		
		// DragDT writes undo entries through this reference, so UndoMoveDT must be on the same
		// object and Start must have run before the first drag.
		uM = GetComponent<UndoMoveDT>();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public bool DragDT()
	{
		dt = gameObject.GetComponent<DrawThree>(); // use these to refer to "this" card and its details
		cg = obj1.GetComponent<CardGen>();
		cp = dt.curCard.GetComponent<CardProperty>();
		sc = gameObject.GetComponent<StockCardDT>();
		
		i1Pos = Camera.main.WorldToScreenPoint (cg.i1.transform.position);  // holds the x and y location of each stack
		i2Pos = Camera.main.WorldToScreenPoint (cg.i2.transform.position);
		i3Pos = Camera.main.WorldToScreenPoint (cg.i3.transform.position);
		i4Pos = Camera.main.WorldToScreenPoint (cg.i4.transform.position);
		i5Pos = Camera.main.WorldToScreenPoint (cg.i5.transform.position);
		i6Pos = Camera.main.WorldToScreenPoint (cg.i6.transform.position);
		i7Pos = Camera.main.WorldToScreenPoint (cg.i7.transform.position);
		
		// Clears the previous call's state, since pile acceptance depends on next starting false
		// and temp starting null.
		prevColumn = 0;
		nextColumn=0;
		next = false;
		temp = null;
		
		nextPos = zero;
		
		prevColumn = cp.currentColumn;
		
		
		previousRow = cp.currentRow;
		dt.lastCard = sc.lastCard;
		
		// A non-king can only go onto a non-empty pile; kings are handled in the block below.
		if(cp.no !=13)	// check valid cards apply here
		{
			// Pile 1 hit box, skipped for the card's own column: x within 2.5*valX of the anchor,
			// y from 2*valY above it down to 2*valY plus 0.7*valY per card below it. With anchor
			// (300,400), valX 46, valY 49.8 and 3 cards, x must be in 185..415 and y in
			// 195.82..499.6.
			if (next==false&&prevColumn!=1&&dt.endPos.x>i1Pos.x-2.5*valX && dt.endPos.x <i1Pos.x+2.5*valX && dt.endPos.y> i1Pos.y-(2*valY+0.7*cg.i1Top*valY) &&dt.endPos.y <i1Pos.y +2*valY )  // checks if the card is in range of the stack 
				{
					if(cg.i1Top>0)
					{
						// Casts a ray through the screen point of the pile's last stored position;
						// the first collider hit is treated as the pile's top card and must carry
						// a CardProperty.
						Vector3 v1 = Camera.main.WorldToScreenPoint (cg.i1Details[cg.i1Top-1]);
						Ray r1 = Camera.main.ScreenPointToRay(v1);	
						RaycastHit r1num1;
					
						if(Physics.Raycast(r1,out r1num1))
						{
							temp =r1num1.collider.gameObject;
							CardProperty temp1 = temp.GetComponent<CardProperty>();
						
							// Rank must be exactly one below the top card, e.g. a 6 onto a 7.
							bool value1 = cp.no==temp1.no-1;
						
							// Suit codes 's' and 'c' form one colour group and 'd' and 'h' the
							// other; the card must be in the opposite group from the top card.
							bool value21 = (cp.toc=='s' || cp.toc=='c') && (temp1.toc=='d' || temp1.toc=='h');
							bool value22 = (cp.toc=='d' || cp.toc=='h') && (temp1.toc=='s' || temp1.toc =='c');
						
							bool value2 = (value21 || value22);
						
							if(value1 && value2)
							{
								// The new card takes the top card's stored position shifted by
								// 0.01 in y and -0.17 in z, so it sits offset from the card it
								// covers.
								nextPos = cg.i1Details[cg.i1Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z-0.17f;
								nextColumn=1;
								next=true;
							}
						}
						else
						{
							print ("No Ray");
						}
					}
					else
					{
						print("Empty");
					}
				}
			// Piles 2 to 7 repeat pile 1's test with their own anchor, count and arrays.
			if (next==false&&prevColumn!=2 && dt.endPos.x >i2Pos.x-2.5*valX && dt.endPos.x <i2Pos.x+2.5*valX && dt.endPos.y >i2Pos.y-(2*valY+0.7*cg.i2Top*valY) && dt.endPos.y <i2Pos.y +2*valY)
				{
					if(cg.i2Top>0)
					{
						Vector3 v1 = Camera.main.WorldToScreenPoint (cg.i2Details[cg.i2Top-1]);
						Ray r1 = Camera.main.ScreenPointToRay(v1);	
						RaycastHit r1num1;
					
						if(Physics.Raycast(r1,out r1num1))
						{
							temp =r1num1.collider.gameObject;
							CardProperty temp1 = temp.GetComponent<CardProperty>();
						
							bool value1 = cp.no==temp1.no-1;
						
							bool value21 = (cp.toc=='s' || cp.toc=='c') && (temp1.toc=='d' || temp1.toc=='h');
							bool value22 = (cp.toc=='d' || cp.toc=='h') && (temp1.toc=='s' || temp1.toc =='c');
						
							bool value2 = (value21 || value22);
						
							if(value1 && value2)
							{
								nextPos = cg.i2Details[cg.i2Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z-0.17f;
								nextColumn=2;
								next=true;
							}
						}
						else
						{
							print ("No Ray");
						}
					}
					else
					{
						print("Empty");
					}
				}
			if (next ==false&& prevColumn!=3 && dt.endPos.x>i3Pos.x-2.5*valX && dt.endPos.x <i3Pos.x+2.5*valX && dt.endPos.y > i3Pos.y-(2*valY+0.7*cg.i3Top*valY) &&dt.endPos.y <i3Pos.y +2*valY)
				{
					if(cg.i3Top>0)
					{
						Vector3 v1 = Camera.main.WorldToScreenPoint (cg.i3Details[cg.i3Top-1]);
						Ray r1 = Camera.main.ScreenPointToRay(v1);	
						RaycastHit r1num1;
					
						if(Physics.Raycast(r1,out r1num1))
						{
							temp =r1num1.collider.gameObject;
							CardProperty temp1 = temp.GetComponent<CardProperty>();
						
							bool value1 = cp.no==temp1.no-1;
						
							bool value21 = (cp.toc=='s' || cp.toc=='c') && (temp1.toc=='d' || temp1.toc=='h');
							bool value22 = (cp.toc=='d' || cp.toc=='h') && (temp1.toc=='s' || temp1.toc =='c');
						
							bool value2 = (value21 || value22);
						
							if(value1 && value2)
							{
								nextPos = cg.i3Details[cg.i3Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z-0.17f;
								nextColumn=3;
								next=true;
							}
						}
						else
						{
							print ("No Ray");
						}
					}
					else
					{
						print("Empty");
					}
				}
			if (next == false && prevColumn !=4 && dt.endPos.x > i4Pos.x -2.5*valX && dt.endPos.x < i4Pos.x +2.5*valX && dt.endPos.y > i4Pos.y -(2*valY+0.7*cg.i4Top*valY) && dt.endPos.y < i4Pos.y + 2*valY)
				{
					if(cg.i4Top>0)
					{
						Vector3 v1 = Camera.main.WorldToScreenPoint (cg.i4Details[cg.i4Top-1]);
						Ray r1 = Camera.main.ScreenPointToRay(v1);	
						RaycastHit r1num1;
					
						if(Physics.Raycast(r1,out r1num1))
						{
							temp =r1num1.collider.gameObject;
							CardProperty temp1 = temp.GetComponent<CardProperty>();
						
							bool value1 = cp.no==temp1.no-1;
						
							bool value21 = (cp.toc=='s' || cp.toc=='c') && (temp1.toc=='d' || temp1.toc=='h');
							bool value22 = (cp.toc=='d' || cp.toc=='h') && (temp1.toc=='s' || temp1.toc =='c');
						
							bool value2 = (value21 || value22);
						
							if(value1 && value2)
							{
								nextPos = cg.i4Details[cg.i4Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z-0.17f;
								nextColumn=4;
								next=true;
								
							}
						}
						else
						{
							print ("No Ray");
						}
					}
					else
					{
						print("Empty");
					}
				}
			if (next == false && prevColumn !=5 && dt.endPos.x > i5Pos.x -2.5*valX && dt.endPos.x < i5Pos.x +2.5*valX && dt.endPos.y > i5Pos.y -(2*valY+0.7*cg.i5Top*valY) && dt.endPos.y < i5Pos.y + 2*valY)
				{
					if(cg.i5Top>0)
					{
						Vector3 v1 = Camera.main.WorldToScreenPoint (cg.i5Details[cg.i5Top-1]);
						Ray r1 = Camera.main.ScreenPointToRay(v1);	
						RaycastHit r1num1;
					
						if(Physics.Raycast(r1,out r1num1))
						{
							temp =r1num1.collider.gameObject;
							CardProperty temp1 = temp.GetComponent<CardProperty>();
						
							bool value1 = cp.no==temp1.no-1;
						
							bool value21 = (cp.toc=='s' || cp.toc=='c') && (temp1.toc=='d' || temp1.toc=='h');
							bool value22 = (cp.toc=='d' || cp.toc=='h') && (temp1.toc=='s' || temp1.toc =='c');
						
							bool value2 = (value21 || value22);
						
							if(value1 && value2)
							{
								nextPos = cg.i5Details[cg.i5Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z-0.17f;
								nextColumn=5;
								next=true;
							}
						}
						else
						{
							print ("No Ray");
						}
					}
					else
					{
						print("Empty");
					}
				}
			if (next == false && prevColumn !=6 && dt.endPos.x > i6Pos.x -2.5*valX && dt.endPos.x < i6Pos.x +2.5*valX && dt.endPos.y > i6Pos.y -(2*valY+0.7*cg.i6Top*valY) && dt.endPos.y < i6Pos.y + 2*valY)
				{
					if(cg.i6Top>0)
					{
						Vector3 v1 = Camera.main.WorldToScreenPoint (cg.i6Details[cg.i6Top-1]);
						Ray r1 = Camera.main.ScreenPointToRay(v1);	
						RaycastHit r1num1;
					
						if(Physics.Raycast(r1,out r1num1))
						{
							temp =r1num1.collider.gameObject;
							CardProperty temp1 = temp.GetComponent<CardProperty>();
						
							bool value1 = cp.no==temp1.no-1;
						
							bool value21 = (cp.toc=='s' || cp.toc=='c') && (temp1.toc=='d' || temp1.toc=='h');
							bool value22 = (cp.toc=='d' || cp.toc=='h') && (temp1.toc=='s' || temp1.toc =='c');
						
							bool value2 = (value21 || value22);
						
							if(value1 && value2)
							{
								nextPos = cg.i6Details[cg.i6Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z-0.17f;
								nextColumn=6;
								next=true;
							}
						}
						else
						{
							print ("No Ray");
						}
					}
					else
					{
						print("Empty");
					}
				}
			if (next == false && prevColumn !=7 && dt.endPos.x > i7Pos.x -2.5*valX && dt.endPos.x < i7Pos.x +2.5*valX && dt.endPos.y > i7Pos.y -(2*valY+0.7*cg.i7Top*valY) && dt.endPos.y < i7Pos.y + 2*valY)
				{
					if(cg.i7Top>0)
					{
						Vector3 v1 = Camera.main.WorldToScreenPoint (cg.i7Details[cg.i7Top-1]);
						Ray r1 = Camera.main.ScreenPointToRay(v1);	
						RaycastHit r1num1;
					
						if(Physics.Raycast(r1,out r1num1))
						{
							temp =r1num1.collider.gameObject;
							CardProperty temp1 = temp.GetComponent<CardProperty>();
						
							bool value1 = cp.no==temp1.no-1;
						
							bool value21 = (cp.toc=='s' || cp.toc=='c') && (temp1.toc=='d' || temp1.toc=='h');
							bool value22 = (cp.toc=='d' || cp.toc=='h') && (temp1.toc=='s' || temp1.toc =='c');
						
							bool value2 = (value21 || value22);
						
							if(value1 && value2)
							{
								nextPos = cg.i7Details[cg.i7Top-1];
								nextPos.y = nextPos.y + 0.01f;
								nextPos.z = nextPos.z-0.17f;
								nextColumn=7;
								next=true;
							}
						}
						else
						{
							print ("No Ray");
						}
					}
					else
					{
						print("Empty");
					}
				}
		}
		
		// A king only goes to a pile whose count is 0, so its hit box has no downward growth and
		// it takes the pile's first stored position without a raycast.
		if (cp.no==13)	// kings in the waste to be moved to an empty tableau pile
		{
			if (next ==false && prevColumn!=1 && cg.i1Top==0 && dt.endPos.x>i1Pos.x-2.5*valX && dt.endPos.x <i1Pos.x+2.5*valX && dt.endPos.y >i1Pos.y-(2*valY+0.7*cg.i1Top*valY) && dt.endPos.y <i1Pos.y +2*valY)
			{
				nextPos = cg.i1Details[0];
				nextColumn = 1;
				next=true;
			}
			if (next ==false && prevColumn!=2 && cg.i2Top==0 && dt.endPos.x >i2Pos.x-2.5*valX && dt.endPos.x <i2Pos.x+2.5*valX && dt.endPos.y >i2Pos.y-(2*valY+0.7*cg.i2Top*valY) && dt.endPos.y <i2Pos.y +2*valY)
			{
				nextPos = cg.i2Details[0];
				nextColumn = 2;
				next=true;
			}
			if (next ==false && prevColumn!=3 && cg.i3Top==0 && dt.endPos.x >i3Pos.x-2.5*valX && dt.endPos.x <i3Pos.x+2.5*valX && dt.endPos.y >i3Pos.y-(2*valY+0.7*cg.i3Top*valY) && dt.endPos.y <i3Pos.y +2*valY)
			{
				nextPos = cg.i3Details[0];
				nextColumn = 3;
				next=true;
			}
			if (next ==false && prevColumn!=4 && cg.i4Top==0 && dt.endPos.x >i4Pos.x-2.5*valX && dt.endPos.x <i4Pos.x+2.5*valX && dt.endPos.y >i4Pos.y-(2*valY+0.7*cg.i4Top*valY) && dt.endPos.y <i4Pos.y +2*valY)
			{
				nextPos = cg.i4Details[0];
				nextColumn = 4;
				next=true;
			}
			if (next ==false && prevColumn!=5 && cg.i5Top==0 && dt.endPos.x >i5Pos.x-2.5*valX && dt.endPos.x <i5Pos.x+2.5*valX && dt.endPos.y >i5Pos.y-(2*valY+0.7*cg.i5Top*valY) && dt.endPos.y <i5Pos.y +2*valY)
			{
				nextPos = cg.i5Details[0];
				nextColumn = 5;
				next=true;
			}
			if (next ==false && prevColumn!=6 && cg.i6Top==0 && dt.endPos.x >i6Pos.x-2.5*valX && dt.endPos.x <i6Pos.x+2.5*valX && dt.endPos.y >i6Pos.y-(2*valY+0.7*cg.i6Top*valY) && dt.endPos.y <i6Pos.y +2*valY)
			{
				nextPos = cg.i6Details[0];
				nextColumn = 6;
				next=true;
			}
			if (next ==false && prevColumn!=7 && cg.i7Top==0 && dt.endPos.x >i7Pos.x-2.5*valX && dt.endPos.x <i7Pos.x+2.5*valX && dt.endPos.y >i7Pos.y-(2*valY+0.7*cg.i7Top*valY) && dt.endPos.y <i7Pos.y +2*valY)
			{
				nextPos = cg.i7Details[0];
				nextColumn = 7;
				next=true;
			}
			
		}
		// Accepts only if a pile was found, the card had a column, and the target differs from it;
		// otherwise nothing changes.
		if (next==true && prevColumn!=0 && nextColumn!=0 && prevColumn!=nextColumn) // card can be moved
		{
			// whichMove logs move kinds in order, while wMove at index noOfWCardMoves holds this
			// card's before and after state; that index is only advanced once the after-state is
			// written.
			uM.whichMove[uM.noOfMoves] =3;
			uM.noOfMoves++;
			uM.wMove[uM.noOfWCardMoves].move =2;
			uM.wMove[uM.noOfWCardMoves].theCard =dt.curCard;
			uM.wMove[uM.noOfWCardMoves].p1Col =prevColumn;
			uM.wMove[uM.noOfWCardMoves].p1Row = cp.currentRow;
			uM.wMove[uM.noOfWCardMoves].p1Tag = dt.curCard.tag;
			// Before-values are captured here, ahead of the column, row and position being
			// overwritten.
			uM.wMove[uM.noOfWCardMoves].p1Pos =dt.curCard.transform.position;
			
			// this section updates the column information and moves the card to its new position
			cp.currentColumn = nextColumn;
			// Pushes onto the chosen pile: the position is stored at the current count, the card's
			// row becomes that index, and the count grows by one, so the array needs room at that
			// index.
			if (nextColumn ==1)
			{
				cg.i1Details[cg.i1Top] = nextPos;
				cp.currentRow = cg.i1Top;
				cg.i1Top++;
			}
			if (nextColumn ==2)
			{
				cg.i2Details[cg.i2Top] = nextPos;
				cp.currentRow = cg.i2Top;
				cg.i2Top++;
			}
			if (nextColumn ==3)
			{
				cg.i3Details[cg.i3Top] = nextPos;
				cp.currentRow = cg.i3Top;
				cg.i3Top++;
			}
			if (nextColumn ==4)
			{
				cg.i4Details[cg.i4Top] = nextPos;
				cp.currentRow =cg.i4Top;
				cg.i4Top++;
			}
			if (nextColumn ==5)
			{
				cg.i5Details[cg.i5Top] = nextPos;
				cp.currentRow =cg.i5Top;
				cg.i5Top++;
			}
			if (nextColumn ==6)
			{
				cg.i6Details[cg.i6Top] = nextPos;
				cp.currentRow = cg.i6Top;
				cg.i6Top++;
			}
			if (nextColumn ==7)
			{
				cg.i7Details[cg.i7Top] = nextPos;
				cp.currentRow = cg.i7Top;
				cg.i7Top++;
			}
			
			dt.curCard.transform.position = nextPos;
			
			if (prevColumn ==9)  // changes for waste info
			{
				sc = gameObject.GetComponent<StockCardDT>();
				if(sc.fudTop>0)
				{
					sc.fudTop--;
				}
				else
				{
					sc.fudTop = 0;
				}
				
				gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
				// Face-up cards above the removed one drop a row to close the gap, e.g. removing
				// row 1 of rows 0,1,2 makes row 2 into row 1; the dragged card is excluded
				// explicitly because it is retagged only afterwards.
				foreach (GameObject wasteCard in gos)
				{
					CardProperty fudProperties = wasteCard.GetComponent<CardProperty>();
					if(fudProperties.currentRow>previousRow && wasteCard != dt.curCard)
					{
						fudProperties.currentRow--;
					}							
				}
				
				// Retagging before the FaceUpDeck search below keeps the moved card out of the
				// collider re-enable loop.
				dt.curCard.tag ="IntTop";
				// For a non-king the raycast set temp, so the covered card's tag is saved for undo
				// before it becomes "FaceUp".
				if(temp != null || cp.no!=13)
				{
					uM.wMove[uM.noOfWCardMoves].nCard = temp;
					uM.wMove[uM.noOfWCardMoves].nTag = temp.tag;
					temp.tag ="FaceUp";
				}
				uM.wMove[uM.noOfWCardMoves].lCard = sc.lastCard;
				// With no last card recorded, every FaceUpDeck collider is re-enabled; otherwise
				// only the last card's is, and the reference is cleared so the next drag does not
				// reuse it.
				if(sc.lastCard == null)
				{
					uM.wMove[uM.noOfWCardMoves].thirdCard = null;
					gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
					foreach (GameObject wasteCard in gos)
					{
						wasteCard.collider.enabled =true;
					}
				}
				if(sc.lastCard != null)
				{
					uM.wMove[uM.noOfWCardMoves].thirdCard = sc.lastCard;
					sc.lastCard.collider.enabled =true;
					sc.lastCard = null;
				}
				// to enable interaction of cards in fud
			}
			
			// After-state is read after retagging, so for a move from column 9 the stored tag is
			// "IntTop".
			uM.wMove[uM.noOfWCardMoves].c1Col = cp.currentColumn;
			uM.wMove[uM.noOfWCardMoves].c1Row = cp.currentRow;
			uM.wMove[uM.noOfWCardMoves].c1Tag = dt.curCard.tag;
			
			uM.wMove[uM.noOfWCardMoves].c1Pos = dt.curCard.transform.position;
			
			cp.currentPosition = dt.curCard.transform.position;
			cp.currentTag = dt.curCard.tag;
			
			
			
			
			// Each accepted move adds 5 points, to scoreInCTL when dt.CTL is set and to
			// scoreBeforeCTL otherwise.
			if(!dt.CTL)
			{
				dt.scoreBeforeCTL = dt.scoreBeforeCTL + 5;
			}
			else
			{
				dt.scoreInCTL = dt.scoreInCTL + 5;
			}
			dt.success = true;
			
			// Advanced last so every write above lands in the same wMove slot.
			uM.noOfWCardMoves++;
			
			// First-move time is only checked while lastMoveFlag is set; the last-move time is
			// floored and the first-move time rounded up to whole seconds.
			if(dt.lastMoveFlag)
			{
				dt.lastMoveTime = Mathf.Floor(Time.time);
				dt.lastMoveFlag =false;
				if(dt.firstMoveFlag)
				{
					dt.firstMoveTime = Mathf.Ceil(Time.time);
					dt.firstMoveFlag=false;
				}
			}
			
			prevColumn = 0;
			nextColumn = 0;
			nextPos = zero;
			next = false;
			temp =null;
		}
		
		// Returns true whether or not the card moved; only dt.success, set on an accepted move,
		// tells the two apart.
		return true;
	}
}
