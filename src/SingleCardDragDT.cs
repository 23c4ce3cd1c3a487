/*
 * Decides whether the single card being dragged (DrawThree's curCard) can be dropped on one of
 * seven tableau columns, and if so moves it and records the move for undo. The drop point
 * dt.endPos is tested against a screen-space box around each column, and that box grows downward
 * with the column's card count. A raycast then reads the column's top card, which must be one rank
 * higher and of the opposite colour. On success the card is pushed onto the target column's
 * position array in CardGen and popped from its source. If it came from a foundation (columns
 * 10–13), scores and suit counts are adjusted; if it came from the tableau, the card it uncovers
 * is flipped or retagged. Start must have run first so that valX, valY and uM are set.
 */
using UnityEngine;

public class SingleCardDragDT : MonoBehaviour
{
	/// <summary>
	/// Re-fetched on every call. It supplies curCard, endPos, the scores and the foundation state
	/// that this script reads and writes.
	/// </summary>
	private DrawThree dt;
	private CardProperty cp;

	public GameObject obj1;
	private CardGen cg;
	/// <summary>
	/// Source column, read from the card's CardProperty. Values 1–7 are tableau columns, 10–13 are
	/// treated as foundations, and 0 means no column.
	/// </summary>
	private int prevColumn;
	private int nextColumn;
	
	/// <summary>
	/// World position of the card just below the dragged one in its source column (index Top-2).
	/// After a move, a ray aimed here finds the newly uncovered card.
	/// </summary>
	private Vector3 lastPos;
	private Vector3 nextPos;
	
	//Screen positions of the tableau columns
	private Vector3 i1Pos;
	private Vector3 i2Pos;
	private Vector3 i3Pos;
	private Vector3 i4Pos;
	private Vector3 i5Pos;
	private Vector3 i6Pos;
	private Vector3 i7Pos;
	
	//Foundation positions
	public GameObject Spade;
	public GameObject Heart;
	public GameObject Club;
	public GameObject Diamond;

	/// <summary>
	/// Card hit by the target-column raycast, i.e. the card the dragged one is placed on. It is
	/// cleared after a committed move.
	/// </summary>
	private GameObject temp;
	/// <summary>
	/// Unit sizes for the drop boxes, as fractions of the screen so they scale with resolution.
	/// </summary>
	private float valX;
	private float valY;
	
	/// <summary>
	/// next becomes true once a column accepts the card, which also stops later columns from being
	/// tested. noRay means the source column has no card beneath the dragged one.
	/// </summary>
	private bool next;
	private bool noRay;
	
	private Vector3 zero;
	private GameObject[] gos;
	
	/// <summary>
	/// Undo log component, expected on the same GameObject.
	/// </summary>
	private UndoMoveDT uM;
	private int prevRow;
	
	void Start ()
	{
		// For example, a 1920×1080 screen gives valX ≈ 88.3 and valY ≈ 89.6 pixels.
		valX=0.046f*Screen.width;
		valY=0.083f*Screen.height;
		
		zero.x=0;
		zero.y=0;
		zero.z=0;
		
		uM=GetComponent<UndoMoveDT>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	//Checks for the position of the single card moved and places it if valid
	public bool TableauSingleCardDragDT()
	{
		// Turns off colliders on Positioned cards and turns them on for FaceUp and IntTop cards,
		// so the column raycasts below can only hit face-up cards.
		gos=GameObject.FindGameObjectsWithTag("Positioned");
		for(int i=0;i<gos.Length;i++)
		{
			gos[i].collider.enabled=false;
		}
		gos=GameObject.FindGameObjectsWithTag("FaceUp");
		for(int i=0;i<gos.Length;i++)
		{
			gos[i].collider.enabled=true;
		}
		gos=GameObject.FindGameObjectsWithTag("IntTop");
		for(int i=0;i<gos.Length;i++)
		{
			gos[i].collider.enabled=true;
		}
		dt=gameObject.GetComponent<DrawThree>();
		cg=obj1.GetComponent<CardGen>();
		
		// Column anchors are converted to screen coordinates because dt.endPos is compared in
		// screen space.
		i1Pos=Camera.main.WorldToScreenPoint(cg.i1.transform.position);
		i2Pos=Camera.main.WorldToScreenPoint(cg.i2.transform.position);
		i3Pos=Camera.main.WorldToScreenPoint(cg.i3.transform.position);
		i4Pos=Camera.main.WorldToScreenPoint(cg.i4.transform.position);
		i5Pos=Camera.main.WorldToScreenPoint(cg.i5.transform.position);
		i6Pos=Camera.main.WorldToScreenPoint(cg.i6.transform.position);
		i7Pos=Camera.main.WorldToScreenPoint(cg.i7.transform.position);			
		
		// Per-call state is reset, since these fields outlive the call.
		next=false;
		noRay=false;
		
		prevColumn=0;
		nextColumn=0;
		
		lastPos=zero;
		nextPos=zero;
		
		cp=dt.curCard.GetComponent<CardProperty>();
		prevColumn=cp.currentColumn;
		prevRow=cp.currentRow;
		
		// A column's Top counts its cards, so Top-1 is the dragged card and Top-2 is the card
		// beneath it. For example, with i1Top=3 lastPos becomes i1Details[1]; with i1Top=1 nothing
		// lies beneath, so noRay is set.
		if(prevColumn==1)
		{
			if(cg.i1Top-2>=0)
			{lastPos=cg.i1Details[cg.i1Top-2];}
			else
			{noRay=true;}
		}
		
		if(prevColumn==2)
		{
			if(cg.i2Top-2>=0)
			{lastPos=cg.i2Details[cg.i2Top-2];}
			else
			{noRay=true;}
		}
		
		if(prevColumn==3)
		{
			if(cg.i3Top-2>=0)
			{lastPos=cg.i3Details[cg.i3Top-2];}
			else
			{noRay=true;}
		}
		
		if(prevColumn==4)
		{
			
			if(cg.i4Top-2>=0)
			{lastPos=cg.i4Details[cg.i4Top-2];}
			else
			{noRay=true;}
			
		}
		
		if(prevColumn==5)
		{
			if(cg.i5Top-2>=0)
			{lastPos=cg.i5Details[cg.i5Top-2];}
			else
			{noRay=true;}
			
		}
		
		if(prevColumn==6)
		{
			if(cg.i6Top-2>=0)
			{lastPos=cg.i6Details[cg.i6Top-2];}
			else
			{noRay=true;}
		}
		
		if(prevColumn==7)
		{
			if(cg.i7Top-2>=0)
			{lastPos=cg.i7Details[cg.i7Top-2];}
			else
			{noRay=true;}
		}
		
		//1st tableau
		if(!next&&prevColumn!=1&&dt.endPos.x>i1Pos.x-2.5*valX&&dt.endPos.x<i1Pos.x+2.5*valX&&dt.endPos.y>i1Pos.y-(2*valY+0.7*cg.i1Top*valY)&&dt.endPos.y<i1Pos.y+2*valY)
		{
			// This block is reached when endPos lies within 2.5·valX of the column's x, and
			// between 2·valY above the anchor and 2·valY+0.7·Top·valY below it. For example, with
			// valY=90 and i1Top=4 the box spans from 180 above to 432 below. An empty column only
			// prints "Empty" and accepts nothing.
			if(cg.i1Top>0)	
			{
				// The ray goes through the top card's screen point; because face-down colliders
				// are off, it hits the exposed top card.
				Vector3 pos=Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-1]);
				Ray ray=Camera.main.ScreenPointToRay(pos);
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit))
				{
					temp=hit.collider.gameObject;
					CardProperty tempCP=temp.GetComponent<CardProperty>();
					
					// c1 requires a rank exactly one below the target. c2 and c3 require opposite
					// colours: spades or clubs onto diamonds or hearts, or the reverse. For
					// example, a 6 of hearts onto a 7 of spades passes, while a 6 of clubs onto a
					// 7 of spades fails c4.
					bool c1=(cp.no==(tempCP.no-1));
					bool c2=((cp.toc=='s'||cp.toc=='c')&&(tempCP.toc=='d'||tempCP.toc=='h'));
					bool c3=((cp.toc=='d'||cp.toc=='h')&&(tempCP.toc=='s'||tempCP.toc=='c'));
					bool c4=(c2||c3);
									
					if(c1&&c4)
					{
						// The card is offset +0.01 in y and −0.17 in z from the top card so that
						// it stacks over it.
						nextPos=cg.i1Details[cg.i1Top-1];
						nextPos.y=nextPos.y+0.01f;
						nextPos.z=nextPos.z-0.17f;
						nextColumn=1;
						next=true;
					}					
				}
				
				else
				{
					// The ray hit nothing, so this column accepts no card.
					print("No Ray");
				}
			}
			
			else
			{print("Empty");}
		}
		
		//2nd tableau
		if(!next&&prevColumn!=2&&dt.endPos.x>i2Pos.x-2.5*valX&&dt.endPos.x<i2Pos.x+2.5*valX&&dt.endPos.y>i2Pos.y-(2*valY+0.7*cg.i2Top*valY)&&dt.endPos.y<i2Pos.y+2*valY)
		{
			// Same box, raycast and rank/colour test as column 1, applied to column 2.
			if(cg.i2Top>0)	
			{
				Vector3 pos=Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-1]);
				Ray ray=Camera.main.ScreenPointToRay(pos);
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit))
				{
					temp=hit.collider.gameObject;
					CardProperty tempCP=temp.GetComponent<CardProperty>();
					
					bool c1=(cp.no==(tempCP.no-1));
					bool c2=((cp.toc=='s'||cp.toc=='c')&&(tempCP.toc=='d'||tempCP.toc=='h'));
					bool c3=((cp.toc=='d'||cp.toc=='h')&&(tempCP.toc=='s'||tempCP.toc=='c'));
					bool c4=(c2||c3);
									
					if(c1&&c4)
					{
						nextPos=cg.i2Details[cg.i2Top-1];
						nextPos.y=nextPos.y+0.01f;
						nextPos.z=nextPos.z-0.17f;
						nextColumn=2;
						next=true;
					}					
				}
				
				else
				{
					print("No Ray");
				}
			}
			
			else
			{print("Empty");}
		}
		
		//3rd tableau
		if(!next&&prevColumn!=3&&dt.endPos.x>i3Pos.x-2.5*valX&&dt.endPos.x<i3Pos.x+2.5*valX&&dt.endPos.y>i3Pos.y-(2*valY+0.7*cg.i3Top*valY)&&dt.endPos.y<i3Pos.y+2*valY)
		{
			// Same test for column 3.
			if(cg.i3Top>0)	
			{
				Vector3 pos=Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-1]);
				Ray ray=Camera.main.ScreenPointToRay(pos);
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit))
				{
					temp=hit.collider.gameObject;
					CardProperty tempCP=temp.GetComponent<CardProperty>();
					
					bool c1=(cp.no==(tempCP.no-1));
					bool c2=((cp.toc=='s'||cp.toc=='c')&&(tempCP.toc=='d'||tempCP.toc=='h'));
					bool c3=((cp.toc=='d'||cp.toc=='h')&&(tempCP.toc=='s'||tempCP.toc=='c'));
					bool c4=(c2||c3);
									
					if(c1&&c4)
					{
						nextPos=cg.i3Details[cg.i3Top-1];
						nextPos.y=nextPos.y+0.01f;
						nextPos.z=nextPos.z-0.17f;
						nextColumn=3;
						next=true;
					}					
				}
				
				else
				{
					print("No Ray");
				}
			}
			
			else
			{print("Empty");}
		}
		
		//4th tableau
		if(!next&&prevColumn!=4&&dt.endPos.x>i4Pos.x-2.5*valX&&dt.endPos.x<i4Pos.x+2.5*valX&&dt.endPos.y>i4Pos.y-(2*valY+0.7*cg.i4Top*valY)&&dt.endPos.y<i4Pos.y+2*valY)
		{
			// Same test for column 4.
			if(cg.i4Top>0)	
			{
				Vector3 pos=Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-1]);
				Ray ray=Camera.main.ScreenPointToRay(pos);
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit))
				{
					temp=hit.collider.gameObject;
					CardProperty tempCP=temp.GetComponent<CardProperty>();
					
					bool c1=(cp.no==(tempCP.no-1));
					bool c2=((cp.toc=='s'||cp.toc=='c')&&(tempCP.toc=='d'||tempCP.toc=='h'));
					bool c3=((cp.toc=='d'||cp.toc=='h')&&(tempCP.toc=='s'||tempCP.toc=='c'));
					bool c4=(c2||c3);
									
					if(c1&&c4)
					{
						nextPos=cg.i4Details[cg.i4Top-1];
						nextPos.y=nextPos.y+0.01f;
						nextPos.z=nextPos.z-0.17f;
						nextColumn=4;
						next=true;
					}					
				}
				
				else
				{
					print("No Ray");
				}
			}
			
			else
			{print("Empty");}
		}
		
		
		//5th tableau
		if(!next&&prevColumn!=5&&dt.endPos.x>i5Pos.x-2.5*valX&&dt.endPos.x<i5Pos.x+2.5*valX&&dt.endPos.y>i5Pos.y-(2*valY+0.7*cg.i5Top*valY)&&dt.endPos.y<i5Pos.y+2*valY)
		{
			// Same test for column 5.
			if(cg.i5Top>0)	
			{
				Vector3 pos=Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-1]);
				Ray ray=Camera.main.ScreenPointToRay(pos);
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit))
				{
					temp=hit.collider.gameObject;
					CardProperty tempCP=temp.GetComponent<CardProperty>();
					
					bool c1=(cp.no==(tempCP.no-1));
					bool c2=((cp.toc=='s'||cp.toc=='c')&&(tempCP.toc=='d'||tempCP.toc=='h'));
					bool c3=((cp.toc=='d'||cp.toc=='h')&&(tempCP.toc=='s'||tempCP.toc=='c'));
					bool c4=(c2||c3);
									
					if(c1&&c4)
					{
						nextPos=cg.i5Details[cg.i5Top-1];
						nextPos.y=nextPos.y+0.01f;
						nextPos.z=nextPos.z-0.17f;
						nextColumn=5;
						next=true;
					}					
				}
				
				else
				{
					print("No Ray");
				}
			}
			
			else
			{print("Empty");}
		}
		
		//6th tableau
		if(!next&&prevColumn!=6&&dt.endPos.x>i6Pos.x-2.5*valX&&dt.endPos.x<i6Pos.x+2.5*valX&&dt.endPos.y>i6Pos.y-(2*valY+0.7*cg.i6Top*valY)&&dt.endPos.y<i6Pos.y+2*valY)
		{
			// Same test for column 6.
			if(cg.i6Top>0)	
			{
				Vector3 pos=Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-1]);
				Ray ray=Camera.main.ScreenPointToRay(pos);
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit))
				{
					temp=hit.collider.gameObject;
					CardProperty tempCP=temp.GetComponent<CardProperty>();
					
					bool c1=(cp.no==(tempCP.no-1));
					bool c2=((cp.toc=='s'||cp.toc=='c')&&(tempCP.toc=='d'||tempCP.toc=='h'));
					bool c3=((cp.toc=='d'||cp.toc=='h')&&(tempCP.toc=='s'||tempCP.toc=='c'));
					bool c4=(c2||c3);
									
					if(c1&&c4)
					{
						nextPos=cg.i6Details[cg.i6Top-1];
						nextPos.y=nextPos.y+0.01f;
						nextPos.z=nextPos.z-0.17f;
						nextColumn=6;
						next=true;
					}					
				}
				
				else
				{
					print("No Ray");
				}
			}
			
			else
			{print("Empty");}
			
		}
		
		//7th tableau	
		if(!next&&prevColumn!=7&&dt.endPos.x>i7Pos.x-2.5*valX&&dt.endPos.x<i7Pos.x+2.5*valX&&dt.endPos.y>i7Pos.y-(2*valY+0.7*cg.i7Top*valY)&&dt.endPos.y<i7Pos.y+2*valY)
		{
			// Same test for column 7.
			if(cg.i7Top>0)	
			{
				Vector3 pos=Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-1]);
				Ray ray=Camera.main.ScreenPointToRay(pos);
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit))
				{
					temp=hit.collider.gameObject;
					CardProperty tempCP=temp.GetComponent<CardProperty>();
					
					bool c1=(cp.no==(tempCP.no-1));
					bool c2=((cp.toc=='s'||cp.toc=='c')&&(tempCP.toc=='d'||tempCP.toc=='h'));
					bool c3=((cp.toc=='d'||cp.toc=='h')&&(tempCP.toc=='s'||tempCP.toc=='c'));
					bool c4=(c2||c3);
									
					if(c1&&c4)
					{
						nextPos=cg.i7Details[cg.i7Top-1];
						nextPos.y=nextPos.y+0.01f;
						nextPos.z=nextPos.z-0.17f;
						nextColumn=7;
						next=true;
					}					
				}
				
				else
				{
					print("No Ray");
				}
			}
			
			else
			{print("Empty");}
		}
		
		// The move is committed only when a target was found that differs from a known source
		// column.
		if(next&&prevColumn!=0&&nextColumn!=0&&prevColumn!=nextColumn)
		{
			// whichMove value 1 marks a single-card move. Its details go in sDetails, indexed by
			// the separate noOfSingleCardMoves counter, and the pre-move fields are captured
			// before any state changes.
			uM.whichMove[uM.noOfMoves]=1;
			uM.noOfMoves++;
			print("No of Moves::::   "+uM.noOfMoves);
			uM.sDetails[uM.noOfSingleCardMoves].cCard=dt.curCard;
			uM.sDetails[uM.noOfSingleCardMoves].pCol=prevColumn;
			// Reads currentRow before it is overwritten below, so undo gets the original row.
			uM.sDetails[uM.noOfSingleCardMoves].pRow=cp.currentRow;
			uM.sDetails[uM.noOfSingleCardMoves].cCol=nextColumn;
			uM.sDetails[uM.noOfSingleCardMoves].pPos=dt.curCard.transform.position;
			uM.sDetails[uM.noOfSingleCardMoves].pTag=dt.curCard.tag;
			
			cp.currentColumn=nextColumn;
			
			if(nextColumn==1)
			{
				// Pushes the card onto the target column: nextPos is stored at index Top, the
				// card's row becomes that Top, and Top is incremented. For example, with i3Top=5
				// the card gets row 5 and i3Top becomes 6.
				cg.i1Details[cg.i1Top]=nextPos;
				cp.currentRow=cg.i1Top;
				uM.sDetails[uM.noOfSingleCardMoves].cRow=cg.i1Top;
				cg.i1Top++;
			}
			if(nextColumn==2)
			{
				cg.i2Details[cg.i2Top]=nextPos;
				cp.currentRow=cg.i2Top;
				uM.sDetails[uM.noOfSingleCardMoves].cRow=cg.i2Top;
				cg.i2Top++;
			}
			if(nextColumn==3)
			{
				cg.i3Details[cg.i3Top]=nextPos;
				cp.currentRow=cg.i3Top;
				uM.sDetails[uM.noOfSingleCardMoves].cRow=cg.i3Top;
				cg.i3Top++;
			}
			if(nextColumn==4)
			{
				cg.i4Details[cg.i4Top]=nextPos;
				cp.currentRow=cg.i4Top;
				uM.sDetails[uM.noOfSingleCardMoves].cRow=cg.i4Top;
				cg.i4Top++;
			}
			if(nextColumn==5)
			{
				cg.i5Details[cg.i5Top]=nextPos;
				cp.currentRow=cg.i5Top;
				uM.sDetails[uM.noOfSingleCardMoves].cRow=cg.i5Top;
				cg.i5Top++;
			}
			if(nextColumn==6)
			{
				cg.i6Details[cg.i6Top]=nextPos;
				cp.currentRow=cg.i6Top;
				uM.sDetails[uM.noOfSingleCardMoves].cRow=cg.i6Top;
				cg.i6Top++;
			}
			if(nextColumn==7)
			{
				cg.i7Details[cg.i7Top]=nextPos;
				cp.currentRow=cg.i7Top;
				uM.sDetails[uM.noOfSingleCardMoves].cRow=cg.i7Top;
				cg.i7Top++;
			}
			
			dt.curCard.transform.position=nextPos;
			
			// Pops the source tableau column. Foundation sources (10–13) change no tableau
			// counter.
			if(prevColumn==1){cg.i1Top--;}
			if(prevColumn==2){cg.i2Top--;}
			if(prevColumn==3){cg.i3Top--;}
			if(prevColumn==4){cg.i4Top--;}
			if(prevColumn==5){cg.i5Top--;}
			if(prevColumn==6){cg.i6Top--;}
			if(prevColumn==7){cg.i7Top--;}
			
			// A card returned from a foundation costs 15 points before CTL or adds 15 to
			// scoreInCTL, and is tagged IntTop. The foundation flags are saved for undo before
			// they are updated below.
			if(prevColumn==10||prevColumn==11||prevColumn==12||prevColumn==13)
			{
				if(!dt.CTL) {dt.scoreBeforeCTL-=15;} else {dt.scoreInCTL+=15;}
				dt.curCard.tag="IntTop";
				
				uM.sDetails[uM.noOfSingleCardMoves].sE=dt.spadeEmpty;
				uM.sDetails[uM.noOfSingleCardMoves].hE=dt.heartEmpty;
				uM.sDetails[uM.noOfSingleCardMoves].cE=dt.clubEmpty;
				uM.sDetails[uM.noOfSingleCardMoves].dE=dt.diamondEmpty;
				uM.sDetails[uM.noOfSingleCardMoves].sF=dt.spadeFlag;
				uM.sDetails[uM.noOfSingleCardMoves].hF=dt.heartFlag;
				uM.sDetails[uM.noOfSingleCardMoves].cF=dt.clubFlag;
				uM.sDetails[uM.noOfSingleCardMoves].dF=dt.diamondFlag;
				
				// Foundation colliders are enabled so the rays below can reach the foundation
				// objects.
				Spade.collider.enabled=true;
				Heart.collider.enabled=true;
				Club.collider.enabled=true;
				Diamond.collider.enabled=true;
				
				Vector3 spaPos=Camera.main.WorldToScreenPoint(Spade.transform.position);
				Ray spaRay=Camera.main.ScreenPointToRay(spaPos);
				RaycastHit spaHit;
				
				Vector3 heaPos=Camera.main.WorldToScreenPoint(Heart.transform.position);
				Ray heaRay=Camera.main.ScreenPointToRay(heaPos);
				RaycastHit heaHit;
				
				Vector3 cluPos=Camera.main.WorldToScreenPoint(Club.transform.position);
				Ray cluRay=Camera.main.ScreenPointToRay(cluPos);
				RaycastHit cluHit;
				
				Vector3 diaPos=Camera.main.WorldToScreenPoint(Diamond.transform.position);
				Ray diaRay=Camera.main.ScreenPointToRay(diaPos);
				RaycastHit diaHit;
				
				// Decrements the spade count. When it reaches 0, spadeFlag is set and each
				// foundation's Empty flag is recomputed: it is true only if that foundation's ray
				// hits an object named after its suit, and false on any other hit or a miss.
				if(cp.toc=='s')
				{	
					dt.spadeCards--;
					if(dt.spadeCards==0)
					{
						dt.spadeFlag=true;
						if(Physics.Raycast(spaRay, out spaHit))
						{
							if(spaHit.collider.name=="Spade")
							{dt.spadeEmpty=true;}
							else{dt.spadeEmpty=false;}
						}
						else
						{dt.spadeEmpty=false;}
						
						if(Physics.Raycast(heaRay, out heaHit))
						{
							if(heaHit.collider.name=="Heart")
							{dt.heartEmpty=true;}
							else{dt.heartEmpty=false;}
						}
						else
						{dt.heartEmpty=false;}
									
						if(Physics.Raycast(cluRay, out cluHit))
						{
							if(cluHit.collider.name=="Club")
							{dt.clubEmpty=true;}
							else{dt.clubEmpty=false;}
						}
						else
						{dt.clubEmpty=false;}
									
						if(Physics.Raycast(diaRay, out diaHit))
						{
							if(diaHit.collider.name=="Diamond")
							{dt.diamondEmpty=true;}
							else{dt.diamondEmpty=false;}
						}
						else
						{dt.diamondEmpty=false;}
					}
				}			
				// Same count and flag update for hearts.
				if(cp.toc=='h')
				{
					dt.heartCards--;
					if(dt.heartCards==0)
					{
						dt.heartFlag=true;
						if(Physics.Raycast(spaRay, out spaHit))
						{
							if(spaHit.collider.name=="Spade")
							{dt.spadeEmpty=true;}
							else{dt.spadeEmpty=false;}
						}
						else
						{dt.spadeEmpty=false;}
						
						if(Physics.Raycast(heaRay, out heaHit))
						{
							if(heaHit.collider.name=="Heart")
							{dt.heartEmpty=true;}
							else{dt.heartEmpty=false;}
						}
						else
						{dt.heartEmpty=false;}
									
						if(Physics.Raycast(cluRay, out cluHit))
						{
							if(cluHit.collider.name=="Club")
							{dt.clubEmpty=true;}
							else{dt.clubEmpty=false;}
						}
						else
						{dt.clubEmpty=false;}
									
						if(Physics.Raycast(diaRay, out diaHit))
						{
							if(diaHit.collider.name=="Diamond")
							{dt.diamondEmpty=true;}
							else{dt.diamondEmpty=false;}
						}
						else
						{dt.diamondEmpty=false;}
					}
				}
				
				// Same count and flag update for clubs.
				if(cp.toc=='c')
				{
					dt.clubCards--;
					if(dt.clubCards==0)
					{
						dt.clubFlag=true;
						if(Physics.Raycast(spaRay, out spaHit))
						{
							if(spaHit.collider.name=="Spade")
							{dt.spadeEmpty=true;}
							else{dt.spadeEmpty=false;}
						}
						else
						{dt.spadeEmpty=false;}
						
						if(Physics.Raycast(heaRay, out heaHit))
						{
							if(heaHit.collider.name=="Heart")
							{dt.heartEmpty=true;}
							else{dt.heartEmpty=false;}
						}
						else
						{dt.heartEmpty=false;}
									
						if(Physics.Raycast(cluRay, out cluHit))
						{
							if(cluHit.collider.name=="Club")
							{dt.clubEmpty=true;}
							else{dt.clubEmpty=false;}
						}
						else
						{dt.clubEmpty=false;}
									
						if(Physics.Raycast(diaRay, out diaHit))
						{
							if(diaHit.collider.name=="Diamond")
							{dt.diamondEmpty=true;}
							else{dt.diamondEmpty=false;}
						}
						else
						{dt.diamondEmpty=false;}
					}
				}
				
				// Same count and flag update for diamonds.
				if(cp.toc=='d')
				{
					dt.diamondCards--;
					if(dt.diamondCards==0)
					{
						dt.diamondFlag=true;
						if(Physics.Raycast(spaRay, out spaHit))
						{
							if(spaHit.collider.name=="Spade")
							{dt.spadeEmpty=true;}
							else{dt.spadeEmpty=false;}
						}
						else
						{dt.spadeEmpty=false;}
						
						if(Physics.Raycast(heaRay, out heaHit))
						{
							if(heaHit.collider.name=="Heart")
							{dt.heartEmpty=true;}
							else{dt.heartEmpty=false;}
						}
						else
						{dt.heartEmpty=false;}
									
						if(Physics.Raycast(cluRay, out cluHit))
						{
							if(cluHit.collider.name=="Club")
							{dt.clubEmpty=true;}
							else{dt.clubEmpty=false;}
						}
						else
						{dt.clubEmpty=false;}
									
						if(Physics.Raycast(diaRay, out diaHit))
						{
							if(diaHit.collider.name=="Diamond")
							{dt.diamondEmpty=true;}
							else{dt.diamondEmpty=false;}
						}
						else
						{dt.diamondEmpty=false;}
					}
				}
			}
			
			// Colliders on Positioned and FaceUp cards are enabled so the lastPos ray can hit the
			// uncovered card whatever its tag.
			gos=GameObject.FindGameObjectsWithTag("Positioned");
			for(int i=0;i<gos.Length;i++)
			{
				gos[i].collider.enabled=true;
			}
			gos=GameObject.FindGameObjectsWithTag("FaceUp");
			for(int i=0;i<gos.Length;i++)
			{
				gos[i].collider.enabled=true;
			}
			
			// Final position and tag are recorded after any retagging above.
			uM.sDetails[uM.noOfSingleCardMoves].cPos=dt.curCard.transform.position;
			uM.sDetails[uM.noOfSingleCardMoves].cTag=dt.curCard.tag;
			cp.currentPosition=dt.curCard.transform.position;
			cp.currentTag=dt.curCard.tag;
			
			// The card now covered by the moved one is retagged FaceUp, no longer the column top.
			// Its old tag is kept for undo.
			if(temp!=null)
			{
				uM.sDetails[uM.noOfSingleCardMoves].nCard=temp;
				uM.sDetails[uM.noOfSingleCardMoves].nTag=temp.tag;
				
				temp.tag="FaceUp";
				CardProperty temp1=temp.GetComponent<CardProperty>(); 
				temp1.currentTag=temp.tag;
			}
			
			// Only tableau sources leave a card uncovered.
			if(prevColumn!=10&&prevColumn!=11&&prevColumn!=12&&prevColumn!=13)
			{
				Vector3 pos=Camera.main.WorldToScreenPoint(lastPos);
				Ray ray=Camera.main.ScreenPointToRay(pos);
				
				if(!noRay)
				{
				
					RaycastHit hit;
					if(Physics.Raycast(ray, out hit))
					{
						CardProperty temp1=hit.collider.gameObject.GetComponent<CardProperty>();
						
						uM.sDetails[uM.noOfSingleCardMoves].pCard=hit.collider.gameObject;
						uM.sDetails[uM.noOfSingleCardMoves].prevCardTag=hit.collider.gameObject.tag;
						
						// A face-down uncovered card is rotated 180° about z, the CardFlip
						// object's sound is played, the card is marked visible, and 5 points are
						// awarded.
						if(hit.collider.gameObject.tag=="Positioned")
						{
							
							GameObject.Find("CardFlip").audio.Play();
							hit.collider.gameObject.transform.Rotate(0,0,180);
							temp1.visible=true;
							if(!dt.CTL) {dt.scoreBeforeCTL+=5;} else {dt.scoreInCTL+=5;}
						}
                        // The uncovered card becomes IntTop whether or not it was flipped.
                        hit.collider.gameObject.tag="IntTop";
						temp1.currentTag=hit.collider.tag;
					}
					else
					{
						print("No ray");
					}
				}
			}	
			
			// Advances the undo index only after every field of this entry is written.
			uM.noOfSingleCardMoves++;
		
			// Face-down cards are made unhittable again.
			gos=GameObject.FindGameObjectsWithTag("Positioned");
			for(int i=0;i<gos.Length;i++)
			{
				gos[i].collider.enabled=false;
			}
			
			// dt.success is set only on a committed move. lastMoveTime is Time.time rounded down.
			// firstMoveTime, rounded up, is set once, and only while lastMoveFlag is also set.
			dt.success=true;
			if(dt.lastMoveFlag)
			{
				dt.lastMoveTime=Mathf.Floor(Time.time);
				dt.lastMoveFlag=false;
				if(dt.firstMoveFlag)
				{
					dt.firstMoveTime=Mathf.Ceil(Time.time);
					dt.firstMoveFlag=false;
				}
			}
			
			// The fields are reset so the next call starts clean.
			prevColumn=0;
			nextColumn=0;
			lastPos=zero;
			nextPos=zero;
			noRay=false;
			next=false;
			temp=null;
			
		}//end of if(next)		
		
		// Returns true whether or not a move happened; whether a move was made is signalled only
		// through dt.success.
		return true;
	}
}
