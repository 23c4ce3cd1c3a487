/*
 * Tries to place the DrawThree component's current card on one of four suit stacks and, when the
 * drop counts, moves it there and records the move for undo. FoundationCardDragDT turns the four
 * stack objects' world positions into screen points and tests dt.endPos against a rectangle around
 * each one. The card's suit letter picks a target column from 10 to 13. A completed move
 * decrements the source column's top counter, moves and retags the card, and spawns particles. It
 * also flips or retags the card the move exposes, adjusts the score and stamps move times. Start
 * must run first so that valX, valY and uM are set.
 */
using UnityEngine;

public class FoundationDragDT : MonoBehaviour {
	DrawThree dt;
	CardProperty cp;
	int prevColumn= 0;
	/// <summary>
	/// Target column is 10, 11, 12 or 13 for the spade, heart, club or diamond stack, and stays 0
	/// when no suit branch accepts the card.
	/// </summary>
	int nextColumn = 0;
	public GameObject obj1;
	GameObject[] gos;
	CardGen cg;
	public GameObject Spade;
	public GameObject Heart;
	public GameObject Club;
	public GameObject Diamond;
	Vector3 spPos;
	Vector3 hePos;
	Vector3 clPos;
	Vector3 diPos;
	/// <summary>
	/// World position read from the source column's details array, projected later to cast a ray at
	/// the card left on top; stays zero when the column holds no such entry.
	/// </summary>
	Vector3 lastPos;
	bool next = false;
	/// <summary>
	/// Set when the source column has fewer than two entries, which skips the exposed-card raycast.
	/// </summary>
	bool noRay = false;
	/// <summary>
	/// First character of the card's name, matched against 's', 'h', 'c' and 'd' to choose the suit
	/// branch.
	/// </summary>
	char toc;
	Vector3 zero;
	float valX;
	float valY;
	public ParticleEmitter spadeParticle;
	public ParticleEmitter heartParticle;
	public ParticleEmitter clubParticle;
	public ParticleEmitter diamondParticle;
	ParticleEmitter pEm;
	UndoMoveDT uM;
	int prevRow= 0;
	// Use this for initialization
	void Start ()
	{
	    // The drop rectangle reaches 2*valX and 2*valY pixels from a stack's screen centre. On a
	    // 1280x720 screen valX is 58.88 and valY is 59.76, so a drop counts within about 117.8 px
	    // horizontally and 119.5 px vertically.
	    valX = 0.046f * Screen.width;
	    valY = 0.083f * Screen.height;
	    zero.x= 0;
	    zero.y= 0;
	    zero.z= 0;
	    uM = GetComponent<UndoMoveDT>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Always returns true, whether or not the card moved. A completed move shows up in dt.success,
	/// which this method only ever sets to true.
	/// </summary>
	public bool FoundationCardDragDT ()
	{
		// Per-call state is reset so that values from an earlier drop cannot carry into this one.
		prevColumn= 0;
		nextColumn= 0;
		next= false;
		noRay= false;
		lastPos = zero;

		// The stack colliders are on only during this call and are switched off again at the end.
		Spade.collider.enabled= true;
		Heart.collider.enabled= true;
		Club.collider.enabled= true;
		Diamond.collider.enabled= true;

		spPos = Camera.main.WorldToScreenPoint (Spade.transform.position);
		hePos = Camera.main.WorldToScreenPoint (Heart.transform.position);
		clPos = Camera.main.WorldToScreenPoint (Club.transform.position);
		diPos = Camera.main.WorldToScreenPoint (Diamond.transform.position);
		
		dt= gameObject.GetComponent(typeof(DrawThree)) as DrawThree;
		cg= obj1.GetComponent(typeof(CardGen)) as CardGen;
		cp= dt.curCard.GetComponent(typeof(CardProperty)) as CardProperty;
		toc= dt.curCard.name[0];
		prevColumn= cp.currentColumn;
		prevRow= cp.currentRow;
		// The dragged card's collider is disabled so it cannot block raycasts, and it is
		// re-enabled before returning.
		dt.curCard.collider.enabled= false;
		// For source columns 1 to 7, the entry at index top-2 becomes lastPos; for example, i1Top
		// of 3 reads i1Details[1]. When top is below 2 there is no such entry, so noRay is set
		// instead.
		if(prevColumn==1)
		{
			if(cg.i1Top-2>=0)
			{
				lastPos = cg.i1Details[cg.i1Top-2];
			}
			else
			{
				noRay = true;
			}
		}
		if(prevColumn==2)
		{
			if(cg.i2Top-2>=0)
			{
				lastPos = cg.i2Details[cg.i2Top-2];
			}
			else
			{
				noRay = true;
			}
		}
		if(prevColumn==3)
		{
			if(cg.i3Top-2>=0)
			{
				lastPos = cg.i3Details[cg.i3Top-2];
			}
			else
			{
				noRay = true;
			}
		}
		if(prevColumn==4)
		{
			if(cg.i4Top-2>=0)
			{
				lastPos = cg.i4Details[cg.i4Top-2];
			}
			else
			{
				noRay = true;
			}
		}
		if(prevColumn==5)
		{
			if(cg.i5Top-2>=0)
			{
				lastPos = cg.i5Details[cg.i5Top-2];
			}
			else
			{
				noRay = true;
			}
		}
		if(prevColumn==6)
		{
			if(cg.i6Top-2>=0)
			{
				lastPos = cg.i6Details[cg.i6Top-2];
			}
			else
			{
				noRay = true;
			}
		}
		if(prevColumn==7)
		{
			if(cg.i7Top-2>=0)
			{
				lastPos = cg.i7Details[cg.i7Top-2];
			}
			else
			{
				noRay = true;
			}
		}
		// A spade is accepted only when spadeCards equals its number minus one; for example,
		// spadeCards of 4 accepts a card whose no is 5. While spadeFlag is set, the four tests run
		// in order and the first empty stack containing the drop point is claimed. Once spadeFlag
		// is false, the tests are skipped and the card goes to the stored spadePosition wherever
		// it was dropped.
		if(toc=='s')
		{
			if(dt.spadeCards== cp.no-1)
			{
				if(dt.spadeFlag && dt.spadeEmpty && dt.endPos.x> spPos.x-2*valX && dt.endPos.x< spPos.x+2*valX && dt.endPos.y> spPos.y-2*valY && dt.endPos.y< spPos.y+2*valY)
				{
					dt.spadePosition= Spade.transform.position;
					dt.spadeEmpty = false;
					dt.spadeFlag= false;
				}
				if(dt.spadeFlag && dt.heartEmpty && dt.endPos.x> hePos.x-2*valX && dt.endPos.x< hePos.x+2*valX && dt.endPos.y> hePos.y-2*valY && dt.endPos.y< hePos.y+2*valY)
				{
					dt.spadePosition= Heart.transform.position;
					dt.heartEmpty= false;
					dt.spadeFlag= false;
				}
				if(dt.spadeFlag && dt.clubEmpty && dt.endPos.x> clPos.x-2*valX && dt.endPos.x< clPos.x+2*valX && dt.endPos.y> clPos.y-2*valY && dt.endPos.y< clPos.y+2*valY)
				{
					dt.spadePosition= Club.transform.position;
					dt.clubEmpty = false;
					dt.spadeFlag= false;
				}
				if(dt.spadeFlag && dt.diamondEmpty && dt.endPos.x> diPos.x-2*valX && dt.endPos.x< diPos.x+2*valX && dt.endPos.y> diPos.y-2*valY && dt.endPos.y< diPos.y+2*valY)
				{
					dt.spadePosition= Diamond.transform.position;
					dt.diamondEmpty = false;
					dt.spadeFlag= false;
				}
				if(!dt.spadeFlag)
				{
					next= true;
					nextColumn = 10;
					// The stack position rises 0.01 in y before each placement, so each card of
					// the suit lands slightly above the one before it.
					dt.spadePosition.y= dt.spadePosition.y+0.01f;
				}
			}
		}
		// Hearts follow the spade rules, with target column 11.
		if(toc=='h')
		{
			if(dt.heartCards == cp.no-1)
			{
				if(dt.heartFlag && dt.spadeEmpty && dt.endPos.x> spPos.x-2*valX && dt.endPos.x< spPos.x+2*valX && dt.endPos.y> spPos.y-2*valY && dt.endPos.y< spPos.y+2*valY)
				{
					dt.heartPosition= Spade.transform.position;
					dt.spadeEmpty = false;
					dt.heartFlag= false;
				}
				if(dt.heartFlag && dt.heartEmpty && dt.endPos.x> hePos.x-2*valX && dt.endPos.x< hePos.x+2*valX && dt.endPos.y> hePos.y-2*valY && dt.endPos.y< hePos.y+2*valY)
				{
					dt.heartPosition= Heart.transform.position;
					dt.heartEmpty= false;
					dt.heartFlag= false;
				}
				if(dt.heartFlag && dt.clubEmpty && dt.endPos.x> clPos.x-2*valX && dt.endPos.x< clPos.x+2*valX && dt.endPos.y> clPos.y-2*valY && dt.endPos.y< clPos.y+2*valY)
				{
					dt.heartPosition= Club.transform.position;
					dt.clubEmpty = false;
					dt.heartFlag= false;
				}
				if(dt.heartFlag && dt.diamondEmpty && dt.endPos.x> diPos.x-2*valX && dt.endPos.x< diPos.x+2*valX && dt.endPos.y> diPos.y-2*valY && dt.endPos.y< diPos.y+2*valY)
				{
					dt.heartPosition= Diamond.transform.position;
					dt.diamondEmpty = false;
					dt.heartFlag= false;
				}
				if(!dt.heartFlag)
				{
					next= true;
					nextColumn = 11;
					dt.heartPosition.y= dt.heartPosition.y+0.01f;
				}
			}
		}
		// Clubs follow the spade rules, with target column 12.
		if(toc=='c')
		{
			if(dt.clubCards== cp.no -1)
			{
				if(dt.clubFlag && dt.spadeEmpty && dt.endPos.x> spPos.x-2*valX && dt.endPos.x< spPos.x+2*valX && dt.endPos.y> spPos.y-2*valY && dt.endPos.y< spPos.y+2*valY)
				{
					dt.clubPosition= Spade.transform.position;
					dt.spadeEmpty = false;
					dt.clubFlag= false;
				}
				if(dt.clubFlag && dt.heartEmpty && dt.endPos.x> hePos.x-2*valX && dt.endPos.x< hePos.x+2*valX && dt.endPos.y> hePos.y-2*valY && dt.endPos.y< hePos.y+2*valY)
				{
					dt.clubPosition= Heart.transform.position;
					dt.heartEmpty= false;
					dt.clubFlag= false;
				}
				if(dt.clubFlag && dt.clubEmpty && dt.endPos.x> clPos.x-2*valX && dt.endPos.x< clPos.x+2*valX && dt.endPos.y> clPos.y-2*valY && dt.endPos.y< clPos.y+2*valY)
				{
					dt.clubPosition= Club.transform.position;
					dt.clubEmpty = false;
					dt.clubFlag= false;
				}
				if(dt.clubFlag && dt.diamondEmpty && dt.endPos.x> diPos.x-2*valX && dt.endPos.x< diPos.x+2*valX && dt.endPos.y> diPos.y-2*valY && dt.endPos.y< diPos.y+2*valY)
				{
					dt.clubPosition= Diamond.transform.position;
					dt.diamondEmpty = false;
					dt.clubFlag= false;
				}
				if(!dt.clubFlag)
				{
					next= true;
					nextColumn = 12;
					dt.clubPosition.y= dt.clubPosition.y+0.01f;
				}
			}
		}
		// Diamonds follow the spade rules, with target column 13.
		if(toc=='d')
		{
			if(dt.diamondCards == cp.no -1)
			{
				if(dt.diamondFlag && dt.spadeEmpty && dt.endPos.x> spPos.x-2*valX && dt.endPos.x< spPos.x+2*valX && dt.endPos.y> spPos.y-2*valY && dt.endPos.y< spPos.y+2*valY)
				{
					dt.diamondPosition= Spade.transform.position;
					dt.spadeEmpty = false;
					dt.diamondFlag= false;
				}
				if(dt.diamondFlag && dt.heartEmpty && dt.endPos.x> hePos.x-2*valX && dt.endPos.x< hePos.x+2*valX && dt.endPos.y> hePos.y-2*valY && dt.endPos.y< hePos.y+2*valY)
				{
					dt.diamondPosition= Heart.transform.position;
					dt.heartEmpty= false;
					dt.diamondFlag= false;
				}
				if(dt.diamondFlag && dt.clubEmpty && dt.endPos.x> clPos.x-2*valX && dt.endPos.x< clPos.x+2*valX && dt.endPos.y> clPos.y-2*valY && dt.endPos.y< clPos.y+2*valY)
				{
					dt.diamondPosition= Club.transform.position;
					dt.clubEmpty = false;
					dt.diamondFlag= false;
				}
				if(dt.diamondFlag && dt.diamondEmpty && dt.endPos.x> diPos.x-2*valX && dt.endPos.x< diPos.x+2*valX && dt.endPos.y> diPos.y-2*valY && dt.endPos.y< diPos.y+2*valY)
				{
					dt.diamondPosition= Diamond.transform.position;
					dt.diamondEmpty = false;
					dt.diamondFlag= false;
				}
				if(!dt.diamondFlag)
				{
					next= true;
					nextColumn = 13;
					dt.diamondPosition.y= dt.diamondPosition.y+0.01f;
				}
			}
		}
		if(next && prevColumn != nextColumn)
		{
			if(prevColumn != 0 || nextColumn != 0)
			{
				// Logs move kind 1 and fills the current single-card undo record.
				// noOfSingleCardMoves is only incremented further down, so every write in this
				// block lands in the same record.
				uM.whichMove[uM.noOfMoves] = 1;
				uM.noOfMoves++;
				uM.sDetails[uM.noOfSingleCardMoves].cCard= dt.curCard;
				uM.sDetails[uM.noOfSingleCardMoves].cCol= nextColumn;
				// The previous position is captured here, before the card is moved below.
				uM.sDetails[uM.noOfSingleCardMoves].pPos= dt.curCard.transform.position;
				uM.sDetails[uM.noOfSingleCardMoves].pTag= dt.curCard.tag;
				// Decrementing the source column's top counter takes the card off that column.
				if(prevColumn==1)
				{
					cg.i1Top--;
				}
				if(prevColumn==2)
				{
					cg.i2Top--;
				}
				if(prevColumn==3)
				{
					cg.i3Top--;
				}
				if(prevColumn==4)
				{
					cg.i4Top--;
				}
				if(prevColumn==5)
				{
					cg.i5Top--;
				}
				if(prevColumn==6)
				{
					cg.i6Top--;
				}
				if(prevColumn==7)
				{
					cg.i7Top--;
				}
				CardProperty cp = dt.curCard.GetComponent(typeof(CardProperty)) as CardProperty;
				// The card's old column and row are saved for undo before they are overwritten
				// with the target column and row 0.
				uM.sDetails[uM.noOfSingleCardMoves].pCol= cp.currentColumn;
				uM.sDetails[uM.noOfSingleCardMoves].pRow= cp.currentRow;
				cp.currentColumn = nextColumn;
				cp.currentRow= 0;
				uM.sDetails[uM.noOfSingleCardMoves].cRow= cp.currentColumn;
				
				if(nextColumn == 10)
				{
					// The card moves to the suit's stack position, adds one to that suit's count
					// and is tagged "Dest". A copy of the suit's particle emitter is spawned at
					// the same spot and started.
					dt.curCard.transform.position = dt.spadePosition;
					uM.sDetails[uM.noOfSingleCardMoves].cPos= dt.curCard.transform.position;
					dt.spadeCards++;
					dt.curCard.tag= "Dest";
					pEm = Instantiate(spadeParticle, dt.spadePosition, spadeParticle.transform.rotation) as ParticleEmitter;
					pEm.emit= true;
				}
				if(nextColumn == 11)
				{
					dt.curCard.transform.position = dt.heartPosition;
					uM.sDetails[uM.noOfSingleCardMoves].cPos= dt.curCard.transform.position;
					dt.heartCards++;
					dt.curCard.tag= "Dest";
					pEm = Instantiate(heartParticle, dt.heartPosition, heartParticle.transform.rotation) as ParticleEmitter;
					pEm.emit= true;
				}
				if(nextColumn == 12)
				{
					dt.curCard.transform.position = dt.clubPosition;
					uM.sDetails[uM.noOfSingleCardMoves].cPos= dt.curCard.transform.position;
					dt.clubCards++;
					dt.curCard.tag= "Dest";
					pEm = Instantiate(clubParticle, dt.clubPosition, clubParticle.transform.rotation) as ParticleEmitter;
					pEm.emit= true;
				}
				if(nextColumn == 13)
				{
					dt.curCard.transform.position = dt.diamondPosition;
					uM.sDetails[uM.noOfSingleCardMoves].cPos= dt.curCard.transform.position;
					dt.diamondCards++;
					dt.curCard.tag= "Dest";
					pEm = Instantiate(diamondParticle, dt.diamondPosition, diamondParticle.transform.rotation) as ParticleEmitter;
					pEm.emit= true;
				}
				uM.sDetails[uM.noOfSingleCardMoves].cTag= dt.curCard.tag;
				uM.sDetails[uM.noOfSingleCardMoves].nCard= null;
				cp.currentPosition= dt.curCard.transform.position;
				cp.currentTag= dt.curCard.tag;
				
				// Projecting lastPos to the screen and back gives a ray aimed at the card left on
				// top of the source column.
				Vector3 screenPosPTop= Camera.main.WorldToScreenPoint(lastPos);
				Ray RayPTop = Camera.main.ScreenPointToRay(screenPosPTop);
				
				// Positioned and FaceUp colliders are enabled so the ray can hit those cards. The
				// Positioned ones are disabled again after scoring.
				gos= GameObject.FindGameObjectsWithTag("Positioned");
				for(int x=0; x< gos.Length; x++)
				{
					gos[x].collider.enabled= true;
				}
				
				gos= GameObject.FindGameObjectsWithTag("FaceUp");
				for(int x=0; x< gos.Length; x++)
				{
					gos[x].collider.enabled= true;
				}
				
				RaycastHit hPTop;
				
				// On a hit, the card and its old tag go into the undo record. A Positioned card is
				// turned 180 degrees about z, marked visible and plays the flip sound. Any card
				// hit is retagged IntTop.
				if(!noRay)
				{
				if(Physics.Raycast (RayPTop, out hPTop))
				{
					
					uM.sDetails[uM.noOfSingleCardMoves].pCard= hPTop.collider.gameObject;
					uM.sDetails[uM.noOfSingleCardMoves].prevCardTag= hPTop.collider.gameObject.tag;
					
					CardProperty cPTop = hPTop.collider.gameObject.GetComponent(typeof(CardProperty)) as CardProperty;
					if(hPTop.collider.gameObject.tag=="Positioned")
					{
						GameObject.Find("CardFlip").audio.Play();
						hPTop.collider.gameObject.transform.Rotate(0.0f,0.0f,180.0f);
						cPTop.visible= true;
					}
					hPTop.collider.gameObject.tag = "IntTop";
					cPTop.currentTag= hPTop.collider.tag;
				}
				else
				{
					print("No ray");
				}
				}
				
				// A move is worth 15 points, added to scoreBeforeCTL when CTL is false and taken
				// from scoreInCTL otherwise.
				if(dt.CTL== false)
				{
					dt.scoreBeforeCTL = dt.scoreBeforeCTL +15;
				}
				else
				{
					dt.scoreInCTL= dt.scoreInCTL-15;
				}
				
				gos= GameObject.FindGameObjectsWithTag("Positioned");
				for(int x=0; x< gos.Length; x++)
				{
					gos[x].collider.enabled= false;
				}
				
				dt.success = true;
				
				// Advancing the index closes this undo record, so the next move writes a fresh
				// one.
				uM.noOfSingleCardMoves++;

				// lastMoveTime is floored to whole seconds. firstMoveTime is rounded up and set
				// only once, and both happen only while lastMoveFlag is set.
				if(dt.lastMoveFlag)
				{
					dt.lastMoveTime = Mathf.Floor(Time.time);
					dt.lastMoveFlag = false;
					if(dt.firstMoveFlag)
					{
						dt.firstMoveTime = Mathf.Ceil(Time.time);
						dt.firstMoveFlag = false;
					}
				}
				prevColumn= 0;
				nextColumn= 0;
				next= false;
				noRay= false;
				lastPos = zero;
			}
		}
		// Runs on every path, including a rejected drop: the stack colliders go off and the
		// dragged card's collider comes back on.
		Spade.collider.enabled= false;
		Heart.collider.enabled= false;
		Club.collider.enabled= false;
		Diamond.collider.enabled= false;
		dt.curCard.collider.enabled= true;
		return true;			
	}
}
