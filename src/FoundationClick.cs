using UnityEngine;

/// <summary>
/// Handles a click that sends the current card of the draw-one game to a foundation pile. Its state
/// lives in GameHandler, CardGen, StockCard and UndoDrawOne, and this class only reads and updates
/// those.
/// </summary>
public class FoundationClick : MonoBehaviour
{
	//----------------------------------------Variable Declaration---------------------------
	private GameHandler gh;											// To call GameHandler.cs
	private FoundationHandler fh;
	private CardProperty cp;											// To call CardProperty.cs
	private StockCard sc;											// To call StockCard.cs
	private CardGen cg;											// To call CardGen.cs
	public GameObject obj1;											// The GameObject to which the script CardGen.cs is attached
	private int prevColumn;											// The prevColumn of the card being moved, To check if the points have to be awarded or not
	private int nextColumn;											// The nextColumn of the card.
	private bool next;												// To check if the card move is successful, i.e it has found a right Foundation.
	private char toc;												// To ge the number of the card
	public GameObject Spade;											// To set the movement to the Spade Foundation
	public GameObject Heart;											// To set the movement to the Heart Foundation
	public GameObject Club;											// To set the movement to the Club Foundation
	public GameObject Diamond;										// To set the movement to the Diamond Foundation
	private Vector3 lastPos;											// To set the lastPos of the card, so a raycast can be done.
	private GameObject[] gos;											// To reperesent the array of GameObjects from which the raycast has to be done.
	private Vector3 zero;											// To set the Vector3 of the cards.
	private bool noRay;												// To check if there should be a raycast or not.
	public ParticleEmitter spadeParticle;							// To emit particle, when moved to the appropriate foundation.
	public ParticleEmitter heartParticle;							// To emit particle, when moved to the appropriate foundation.
	public ParticleEmitter clubParticle;							// To emit particle, when moved to the appropriate foundation.
	public ParticleEmitter diamondParticle;							// To emit particle, when moved to the appropriate foundation.
	private ParticleEmitter pEm;										// To show the Particle Emitter.
	private UndoMove uMove;										// To call the Undo Script
	private RedoMove rMove;											// To call the Redo Script
	private int previousRowValue;										// To store the previous row of the card being moved.
	public UndoDrawOne uM;											// To call the Undo Script

	//----------------------------------------Start Function---------------------------
	void Start ()
	{
		zero.x=0;
		zero.y=0;
		zero.z=0;
		uM=GetComponent<UndoDrawOne>();
	}
	//-----------------------------------------Update Function-------------------------
	void Update ()
	{
		//Nothing.
	}
	//--------------------------Draw 1 Functions-----------------------
	public bool FoundationClickMove()
	{
		// The four foundation colliders are turned on only while this method runs and are turned
		// off again at the end, whether or not the move happened.
		Spade.collider.enabled=true;
		Heart.collider.enabled=true;
		Club.collider.enabled=true;
		Diamond.collider.enabled=true;
		gh=gameObject.GetComponent<GameHandler>();							// Get the GameHandler class.
		cg=obj1.GetComponent<CardGen>();
		// The first character of the card's name is taken as its suit, 's', 'h', 'c' or 'd'. Any
		// other first letter matches no foundation, so the click does nothing.
		toc=gh.curCard.name[0];
		prevColumn=0;
		nextColumn=0;
		lastPos=zero;
		next=false;
		noRay=false;
		cp=gh.curCard.GetComponent<CardProperty>();
		// The card's column is captured before the move. Columns 1 to 7 are tableau piles, 9 is
		// the stock, and 10 to 13 are the spade, heart, club and diamond foundations.
		prevColumn=cp.currentColumn;
		previousRowValue=cp.currentRow;
		// This looks up the position of the card lying under the clicked one, at index Top-2. For
		// example, with i1Top at 5 that is i1Details[3]. If the pile holds fewer cards no raycast
		// is done, since nothing lies beneath to turn up.
		if(prevColumn==1)
		{
			if((cg.i1Top-2)>=0)
				lastPos=cg.i1Details[(cg.i1Top-2)];
			else
				noRay=true;
		}
		if(prevColumn==2)
		{
			if((cg.i2Top-2)>=0)
				lastPos=cg.i2Details[(cg.i2Top-2)];
			else
				noRay=true;
		}
		if(prevColumn==3)
		{
			if((cg.i3Top-2)>=0)
				lastPos=cg.i3Details[(cg.i3Top-2)];
			else
				noRay=true;
		}
		if(prevColumn==4)
		{
			if((cg.i4Top-2)>=0)
				lastPos=cg.i4Details[(cg.i4Top-2)];
			else
				noRay=true;
		}
		if(prevColumn==5)
		{
			if((cg.i5Top-2)>=0)
				lastPos=cg.i5Details[(cg.i5Top-2)];
			else
				noRay=true;
		}
		if(prevColumn==6)
		{
			if((cg.i6Top-2)>=0)
				lastPos=cg.i6Details[(cg.i6Top-2)];
			else
				noRay=true;
		}
		if(prevColumn==7)
		{
			if((cg.i7Top-2)>=0)
				lastPos=cg.i7Details[(cg.i7Top-2)];
			else
				noRay=true;
		}
		// The card is accepted only if its number is one more than the count already on that
		// suit's foundation. With 3 spades placed, only card number 4 of spades passes.
		if((cp.no==gh.spadeCards+1) && (toc=='s') && (next==false))
		{
			// While the suit's flag is still set, the suit has no foundation yet and takes the
			// first empty slot, checked in the order spade, heart, club, diamond. Clearing the
			// flag in each branch stops the later branches from claiming a second slot.
			if(gh.spadeFlag && gh.spadeEmpty)
			{
				gh.spadePosition=Spade.transform.position;
				gh.spadeEmpty=false;
				gh.spadeFlag=false;
			}
			if(gh.spadeFlag && gh.heartEmpty)
			{
				gh.spadePosition=Heart.transform.position;
				gh.heartEmpty=false;
				gh.spadeFlag=false;
			}
			if(gh.spadeFlag && gh.clubEmpty)
			{
				gh.spadePosition=Club.transform.position;
				gh.clubEmpty=false;
				gh.spadeFlag=false;
			}
			if(gh.spadeFlag && gh.diamondEmpty)
			{
				gh.spadePosition=Diamond.transform.position;
				gh.diamondEmpty=false;
				gh.spadeFlag=false;
			}
			// If every slot is already taken by another suit the flag stays set and the move is
			// refused. Each accepted card raises the stored position by 0.01 so it sits just above
			// the card placed before it.
			if(gh.spadeFlag==false)
			{
				next=true;
				nextColumn=10;
				gh.spadePosition.y=gh.spadePosition.y+0.01f;
			}
		}

		if((cp.no==gh.heartCards+1) && (toc=='h') && (next==false))
		{
			if(gh.heartFlag && gh.spadeEmpty)
			{
				gh.heartPosition=Spade.transform.position;
				gh.spadeEmpty=false;
				gh.heartFlag=false;
			}
			if(gh.heartFlag && gh.heartEmpty)
			{
				gh.heartPosition=Heart.transform.position;
				gh.heartEmpty=false;
				gh.heartFlag=false;
			}
			if(gh.heartFlag && gh.clubEmpty)
			{
				gh.heartPosition=Club.transform.position;
				gh.clubEmpty=false;
				gh.heartFlag=false;
			}
			if(gh.heartFlag && gh.diamondEmpty)
			{
				gh.heartPosition=Diamond.transform.position;
				gh.diamondEmpty=false;
				gh.heartFlag=false;
			}
			if(gh.heartFlag==false)
			{
				next=true;
				nextColumn=11;
				gh.heartPosition.y=gh.heartPosition.y+0.01f;
			}
		}

		if((cp.no==gh.clubCards+1) && (toc=='c') && (next==false))
		{
			if(gh.clubFlag && gh.spadeEmpty)
			{
				gh.clubPosition=Spade.transform.position;
				gh.spadeEmpty=false;
				gh.clubFlag=false;
			}
			if(gh.clubFlag && gh.heartEmpty)
			{
				gh.clubPosition=Heart.transform.position;
				gh.heartEmpty=false;
				gh.clubFlag=false;
			}
			if(gh.clubFlag && gh.clubEmpty)
			{
				gh.clubPosition=Club.transform.position;
				gh.clubEmpty=false;
				gh.clubFlag=false;
			}
			if(gh.clubFlag && gh.diamondEmpty)
			{
				gh.clubPosition=Diamond.transform.position;
				gh.diamondEmpty=false;
				gh.clubFlag=false;
			}
			if(gh.clubFlag==false)
			{
				next=true;
				nextColumn=12;
				gh.clubPosition.y=gh.clubPosition.y+0.01f;
			}
		}

		if((cp.no==gh.diamondCards+1) && (toc=='d') && (next==false))
		{
			if(gh.diamondFlag && gh.spadeEmpty)
			{
				gh.diamondPosition=Spade.transform.position;
				gh.spadeEmpty=false;
				gh.diamondFlag=false;
			}
			if(gh.diamondFlag && gh.heartEmpty)
			{
				gh.diamondPosition=Heart.transform.position;
				gh.heartEmpty=false;
				gh.diamondFlag=false;
			}
			if(gh.diamondFlag && gh.clubEmpty)
			{
				gh.diamondPosition=Club.transform.position;
				gh.clubEmpty=false;
				gh.diamondFlag=false;
			}
			if(gh.diamondFlag && gh.diamondEmpty)
			{
				gh.diamondPosition=Diamond.transform.position;
				gh.diamondEmpty=false;
				gh.diamondFlag=false;
			}
			if(gh.diamondFlag==false)
			{
				next=true;
				nextColumn=13;
				gh.diamondPosition.y=gh.diamondPosition.y+0.01f;
			}
		}
		// The undo record is filled before the card moves, because pPos and pTag must hold where
		// the card came from.
		if((next==true) && (prevColumn!=nextColumn))
		{
			if((prevColumn!=0) || (nextColumn!=0))
			{
				uM.whichMove[uM.noOfMoves]=1;
				uM.noOfMoves++;
				uM.sDetails[uM.noOfSingleCardMoves].cCard=gh.curCard;
				uM.sDetails[uM.noOfSingleCardMoves].pCol=prevColumn;
				uM.sDetails[uM.noOfSingleCardMoves].cCol=nextColumn;
				uM.sDetails[uM.noOfSingleCardMoves].pPos=gh.curCard.transform.position;
				uM.sDetails[uM.noOfSingleCardMoves].pTag=gh.curCard.tag;
				// The column's Top index drops by one to match the card that left it, and this
				// must happen before a later move reads Top-2 again.
				if(prevColumn==1)
					cg.i1Top--;
				if(prevColumn==2)
					cg.i2Top--;
				if(prevColumn==3)
					cg.i3Top--;
				if(prevColumn==4)
					cg.i4Top--;
				if(prevColumn==5)
					cg.i5Top--;
				if(prevColumn==6)
					cg.i6Top--;
				if(prevColumn==7)
					cg.i7Top--;
				// For a card coming from the stock, fudTop is decremented but never allowed below
				// zero.
				if(prevColumn==9)
				{
					sc=gameObject.GetComponent<StockCard>();
					if(sc.fudTop>0)
						sc.fudTop--;
					else
						sc.fudTop=0;
				}
				cp=gh.curCard.GetComponent<CardProperty>();
				uM.sDetails[uM.noOfSingleCardMoves].pRow=cp.currentRow;
				cp.currentColumn=nextColumn;
				cp.currentRow=0;
				if(nextColumn==10)
				{
					gh.curCard.transform.position=gh.spadePosition;
					gh.spadeCards++;
					gh.curCard.tag="Dest";
					pEm=Instantiate(spadeParticle,gh.spadePosition,spadeParticle.transform.rotation) as ParticleEmitter;
					pEm.emit=true;
				}
				if(nextColumn==11)
				{
					gh.curCard.transform.position=gh.heartPosition;
					gh.heartCards++;
					gh.curCard.tag="Dest";
					pEm=Instantiate(heartParticle,gh.heartPosition,heartParticle.transform.rotation) as ParticleEmitter;
					pEm.emit=true;
				}
				if(nextColumn==12)
				{
					gh.curCard.transform.position=gh.clubPosition;
					gh.clubCards++;
					gh.curCard.tag="Dest";
					pEm=Instantiate(clubParticle,gh.clubPosition,clubParticle.transform.rotation) as ParticleEmitter;
					pEm.emit=true;
				}
				if(nextColumn==13)
				{
					gh.curCard.transform.position=gh.diamondPosition;
					gh.diamondCards++;
					gh.curCard.tag="Dest";
					pEm=Instantiate(diamondParticle,gh.diamondPosition,diamondParticle.transform.rotation) as ParticleEmitter;
					pEm.emit=true;
				}
				uM.sDetails[uM.noOfSingleCardMoves].cPos=gh.curCard.transform.position;
				uM.sDetails[uM.noOfSingleCardMoves].cTag=gh.curCard.tag;
				uM.sDetails[uM.noOfSingleCardMoves].nCard=null;
				cp.currentPosition=gh.curCard.transform.position;
				cp.currentTag=gh.curCard.tag;
	//-----------------------------------RAY-CASTING-------------------
				
				Vector3 screenLoc=Camera.main.WorldToScreenPoint(lastPos);
				Ray rayStack=Camera.main.ScreenPointToRay(screenLoc);
				gos=GameObject.FindGameObjectsWithTag("Positioned");
				for(int aa=0;aa<gos.Length;aa++)
				{
					gos[aa].collider.enabled=true;
				}
				gos=GameObject.FindGameObjectsWithTag("FaceUp");
				for(int af=0;af<gos.Length;af++)
				{
					gos[af].collider.enabled=true;
				}
				RaycastHit hitStack;
				// The ray is skipped for stock cards and for piles with nothing beneath. When that
				// happens pCard is not written for this undo entry.
				if((prevColumn!=9) &&(noRay==false))
				{
				if(Physics.Raycast(rayStack,out hitStack))
				{
					uM.sDetails[uM.noOfSingleCardMoves].pCard=hitStack.collider.gameObject;
					uM.sDetails[uM.noOfSingleCardMoves].prevCardTag=hitStack.collider.gameObject.tag;
					CardProperty cpStack=hitStack.collider.gameObject.GetComponent<CardProperty>();
					// A face-down card that gets hit is turned over, plays the flip sound and
					// becomes visible. Any card that is hit is then retagged IntTop so it acts as
					// the new top of its pile.
					if(hitStack.collider.gameObject.tag=="Positioned")
					{
						GameObject.Find("CardFlip").audio.Play();
						hitStack.collider.gameObject.transform.Rotate(0,0,180);
						cpStack.visible=true;
					}
					hitStack.collider.gameObject.tag="IntTop";
					cpStack.currentTag=hitStack.collider.tag;
				}
				else
				{
					print ("No ray");
				}
				}
				// Each foundation move scores 15 points. It is added to the score before CTL, or
				// taken away from the score in CTL once CTL is set.
				if(gh.CTL==false)
					gh.scoreBeforeCTL+=15;
				else
					gh.scoreInCTL-=15;
				// The Positioned colliders are turned off again so that face-down cards cannot
				// take later clicks.
				gos=GameObject.FindGameObjectsWithTag("Positioned");
				for(int rr=0;rr<gos.Length;rr++)
				{
					gos[rr].collider.enabled=false;
				}
				// The single-move index advances only after every field of this entry has been
				// written.
				uM.noOfSingleCardMoves++;
				gh.success=true;
				// The time of the last move is recorded with Floor. On the very first move, the
				// first-move time is also recorded, using Ceil.
				if(gh.lastMoveFlag)
					{
					gh.lastMoveTime=Mathf.Floor(Time.time);
					gh.lastMoveFlag=false;
					if(gh.firstMoveFlag)
						{
						gh.firstMoveTime=Mathf.Ceil(Time.time);
						gh.firstMoveFlag=false;
						}
					}
				prevColumn=0;
				nextColumn=0;
				next=false;
				noRay=false;
				lastPos=zero;
			}
		}

		Spade.collider.enabled=false;
		Heart.collider.enabled=false;
		Club.collider.enabled=false;
		Diamond.collider.enabled=false;
		return true;
	}
}
