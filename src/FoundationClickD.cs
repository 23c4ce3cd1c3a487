using UnityEngine;

/// <summary>
/// This is the draw-two version of FoundationClick. It keeps its state in DrawTwo and its undo in
/// UndoMoveD, and unlike the draw-one version it leaves the foundation colliders enabled when it
/// returns.
/// </summary>
public class FoundationClickD : MonoBehaviour
{
	//----------------------------------------Variable Declaration---------------------------
	private DrawTwo dt;										// To call DrawTwo.cs
	private CardProperty cp;											// To call CardProperty.cs
	private CardGen cg;											// To call CardGen.cs
	public GameObject obj1;											// The GameObject to which the script CardGen.cs is attached
	private int prevColumn;											// The prevColumn of the card being moved, To check if the points have to be awarded or not
	private int nextColumn;											// The nextColumn of the card.
	private bool next;												// To check if the card move is successful, i.e it has found a right Foundation.
	private bool tempFlag;											// A temporary Flag.........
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
	private UndoMoveD uM;											// To call the Undo Script
	private int prevRow;												// To store the previous row of the card being moved.

	//----------------------------------------Start Function---------------------------
	void Start ()
	{
		zero.x=0;
		zero.y=0;
		zero.z=0;
		uM=GetComponent<UndoMoveD>();
	}
	//-----------------------------------------Update Function-------------------------
	void Update ()
	{
		//Nothing.
	}
	//--------------------------Draw 2 Functions-----------------------
	public bool FoundationClickMoveD()
	{
		Spade.collider.enabled=true;
		Heart.collider.enabled=true;
		Club.collider.enabled=true;
		Diamond.collider.enabled=true;
		dt=gameObject.GetComponent<DrawTwo>();
		cg=obj1.GetComponent<CardGen>();
		// The first character of the card's name is taken as its suit. A name that starts with any
		// other letter matches no foundation.
		toc=dt.curCard.name[0];
		prevColumn=0;
		nextColumn=0;
		lastPos=zero;
		next=false;
		noRay=false;
		cp=dt.curCard.GetComponent<CardProperty>();
		prevColumn=cp.currentColumn;
		prevRow=cp.currentRow;
		// This reads the position two below Top, where the card under the clicked one lies. If the
		// pile is too short no raycast is done.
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
		// A card is accepted only as the next number in its suit. A suit with no foundation yet
		// claims the first empty slot, checked in the order spade, heart, club, diamond.
		if((cp.no==dt.spadeCards+1) && (toc=='s') && (next==false))
		{
			if(dt.spadeFlag && dt.spadeEmpty)
			{
				dt.spadePosition=Spade.transform.position;
				dt.spadeEmpty=false;
				dt.spadeFlag=false;
			}
			if(dt.spadeFlag && dt.heartEmpty)
			{
				dt.spadePosition=Heart.transform.position;
				dt.heartEmpty=false;
				dt.spadeFlag=false;
			}
			if(dt.spadeFlag && dt.clubEmpty)
			{
				dt.spadePosition=Club.transform.position;
				dt.clubEmpty=false;
				dt.spadeFlag=false;
			}
			if(dt.spadeFlag && dt.diamondEmpty)
			{
				dt.spadePosition=Diamond.transform.position;
				dt.diamondEmpty=false;
				dt.spadeFlag=false;
			}
			if(dt.spadeFlag==false)
			{
				// Each new card is raised 0.01 above the one before it so that it draws on top.
				next=true;
				nextColumn=10;
				dt.spadePosition.y=dt.spadePosition.y+0.01f;
			}
		}

		if((cp.no==dt.heartCards+1) && (toc=='h') && (next==false))
		{
			if(dt.heartFlag && dt.spadeEmpty)
			{
				dt.heartPosition=Spade.transform.position;
				dt.spadeEmpty=false;
				dt.heartFlag=false;
			}
			if(dt.heartFlag && dt.heartEmpty)
			{
				dt.heartPosition=Heart.transform.position;
				dt.heartEmpty=false;
				dt.heartFlag=false;
			}
			if(dt.heartFlag && dt.clubEmpty)
			{
				dt.heartPosition=Club.transform.position;
				dt.clubEmpty=false;
				dt.heartFlag=false;
			}
			if(dt.heartFlag && dt.diamondEmpty)
			{
				dt.heartPosition=Diamond.transform.position;
				dt.diamondEmpty=false;
				dt.heartFlag=false;
			}
			if(dt.heartFlag==false)
			{
				next=true;
				nextColumn=11;
				dt.heartPosition.y=dt.heartPosition.y+0.01f;
			}
		}

		if((cp.no==dt.clubCards+1) && (toc=='c') && (next==false))
		{
			if(dt.clubFlag && dt.spadeEmpty)
			{
				dt.clubPosition=Spade.transform.position;
				dt.spadeEmpty=false;
				dt.clubFlag=false;
			}
			if(dt.clubFlag && dt.heartEmpty)
			{
				dt.clubPosition=Heart.transform.position;
				dt.heartEmpty=false;
				dt.clubFlag=false;
			}
			if(dt.clubFlag && dt.clubEmpty)
			{
				dt.clubPosition=Club.transform.position;
				dt.clubEmpty=false;
				dt.clubFlag=false;
			}
			if(dt.clubFlag && dt.diamondEmpty)
			{
				dt.clubPosition=Diamond.transform.position;
				dt.diamondEmpty=false;
				dt.clubFlag=false;
			}
			if(dt.clubFlag==false)
			{
				next=true;
				nextColumn=12;
				dt.clubPosition.y=dt.clubPosition.y+0.01f;
			}
		}

		if((cp.no==dt.diamondCards+1) && (toc=='d') && (next==false))
		{
			if(dt.diamondFlag && dt.spadeEmpty)
			{
				dt.diamondPosition=Spade.transform.position;
				dt.spadeEmpty=false;
				dt.diamondFlag=false;
			}
			if(dt.diamondFlag && dt.heartEmpty)
			{
				dt.diamondPosition=Heart.transform.position;
				dt.heartEmpty=false;
				dt.diamondFlag=false;
			}
			if(dt.diamondFlag && dt.clubEmpty)
			{
				dt.diamondPosition=Club.transform.position;
				dt.clubEmpty=false;
				dt.diamondFlag=false;
			}
			if(dt.diamondFlag && dt.diamondEmpty)
			{
				dt.diamondPosition=Diamond.transform.position;
				dt.diamondEmpty=false;
				dt.diamondFlag=false;
			}
			if(dt.diamondFlag==false)
			{
				next=true;
				nextColumn=13;
				dt.diamondPosition.y=dt.diamondPosition.y+0.01f;
			}
		}
		// The first undo fields are written while the card is still at its old position, so pPos
		// and pTag describe where it came from.
		if((next==true) && (prevColumn!=nextColumn))
		{
			if((prevColumn!=0) || (nextColumn!=0))
			{
				uM.whichMove[uM.noOfMoves]=1;
				uM.noOfMoves++;
				uM.sDetails[uM.noOfSingleCardMoves].cCard=dt.curCard;
				uM.sDetails[uM.noOfSingleCardMoves].cCol=nextColumn;
				uM.sDetails[uM.noOfSingleCardMoves].pPos=dt.curCard.transform.position;
				uM.sDetails[uM.noOfSingleCardMoves].pTag=dt.curCard.tag;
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
				cp=dt.curCard.GetComponent<CardProperty>();
				// pCol is read from the CardProperty before currentColumn is overwritten, so it
				// ends up equal to prevColumn.
				uM.sDetails[uM.noOfSingleCardMoves].pCol=cp.currentColumn;
				uM.sDetails[uM.noOfSingleCardMoves].pRow=cp.currentRow;
				cp.currentColumn=nextColumn;
				cp.currentRow=0;
				if(nextColumn==10)
				{
					dt.curCard.transform.position=dt.spadePosition;
					// cPos is written inside each suit branch, right after the card has been
					// moved.
					uM.sDetails[uM.noOfSingleCardMoves].cPos=dt.curCard.transform.position;
					dt.spadeCards++;
					dt.curCard.tag="Dest";
					pEm=Instantiate(spadeParticle,dt.spadePosition,spadeParticle.transform.rotation) as ParticleEmitter;
					pEm.emit=true;
				}
				if(nextColumn==11)
				{
					dt.curCard.transform.position=dt.heartPosition;
					uM.sDetails[uM.noOfSingleCardMoves].cPos=dt.curCard.transform.position;
					dt.heartCards++;
					dt.curCard.tag="Dest";
					pEm=Instantiate(heartParticle,dt.heartPosition,heartParticle.transform.rotation) as ParticleEmitter;
					pEm.emit=true;
				}
				if(nextColumn==12)
				{
					dt.curCard.transform.position=dt.clubPosition;
					uM.sDetails[uM.noOfSingleCardMoves].cPos=dt.curCard.transform.position;
					dt.clubCards++;
					dt.curCard.tag="Dest";
					pEm=Instantiate(clubParticle,dt.clubPosition,clubParticle.transform.rotation) as ParticleEmitter;
					pEm.emit=true;
				}
				if(nextColumn==13)
				{
					dt.curCard.transform.position=dt.diamondPosition;
					uM.sDetails[uM.noOfSingleCardMoves].cPos=dt.curCard.transform.position;
					dt.diamondCards++;
					dt.curCard.tag="Dest";
					pEm=Instantiate(diamondParticle,dt.diamondPosition,diamondParticle.transform.rotation) as ParticleEmitter;
					pEm.emit=true;
				}
				uM.sDetails[uM.noOfSingleCardMoves].cTag=dt.curCard.tag;
				uM.sDetails[uM.noOfSingleCardMoves].nCard=null;
				cp.currentPosition=dt.curCard.transform.position;
				cp.currentTag=dt.curCard.tag;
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
				// Only a short pile skips the raycast here. A stock card still casts from lastPos,
				// which stays at zero for column 9.
				if(noRay==false)
				{
				if(Physics.Raycast(rayStack,out hitStack))
				{
					uM.sDetails[uM.noOfSingleCardMoves].pCard=hitStack.collider.gameObject;
					uM.sDetails[uM.noOfSingleCardMoves].prevCardTag=hitStack.collider.gameObject.tag;
					CardProperty cpStack=hitStack.collider.gameObject.GetComponent<CardProperty>();
					// Any card the ray hits becomes IntTop, and it is turned face up first if it
					// was lying face down.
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
				// In draw-two mode every foundation move adds a flat 15 points, whatever the
				// state.
				dt.score+=15;
				gos=GameObject.FindGameObjectsWithTag("Positioned");
				for(int rr=0;rr<gos.Length;rr++)
				{
					gos[rr].collider.enabled=false;
				}
				dt.success=true;
				uM.noOfSingleCardMoves++;
				// The time of the last move is recorded with Floor. On the very first move, the
				// first-move time is also recorded, using Ceil.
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
				prevColumn=0;
				nextColumn=0;
				next=false;
				noRay=false;
				lastPos=zero;
			}
		}
		return true;
	}
}
