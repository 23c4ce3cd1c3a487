/*
 * Deals or restores a 52-card solitaire layout once, half a second after a start time set in Awake
 * or by the switchCam coroutine. Update then switches cameras and scene objects, gives every card
 * a suit, a rank and a random number, and either deals a fresh game or rebuilds a saved one. A
 * fresh deal matches random draws against each card's random number to place 1 to 7 cards in seven
 * columns and the remaining 24 on the face-down deck, recording every position in the per-column
 * arrays and in each CardProperty's initial and current fields. A restore reads positions, rows,
 * columns and tags from PlayerPrefs keys built from card names, then hands stock and foundation
 * state to StockCard/GameHandler, StockCardDT/DrawThree or StockCardD/DrawTwo according to the
 * saved LastGame value. GameManager is enabled in Start, and GoBack only after the layout has been
 * built.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// All layout work happens in a single pass of Update, guarded by once; the public arrays and
/// counters it fills record where each column's cards sit after that pass.
/// </summary>
public class CardGen : MonoBehaviour {
	/// <summary>
	/// Indexed 0 to 51; the fresh naming loop takes suit from index/13 (s, h, c, d) and rank from
	/// index%13+1, so entry 14 becomes hearts rank 2 whatever the object is called, while the
	/// restore path reads the suit from the object's name instead.
	/// </summary>
	public GameObject[] card;
	public GameObject FaceDownDeck;
	/// <summary>
	/// Total cards dealt to the seven columns; the default 28 equals 1+2+...+7, the sum of the
	/// i1Max to i7Max defaults, and the outer deal loop stops only once iVal reaches it.
	/// </summary>
	public int iLim=28;
	/// <summary>
	/// Cards placed on the face-down deck; 24 plus the 28 column cards accounts for all 52.
	/// </summary>
	public int fddLim=24;
	/// <summary>
	/// Per-column card counts for columns 1 to 7; each column's inner loop keeps drawing until that
	/// column's Val counter reaches its Max.
	/// </summary>
	public int i1Max=1;
	public int i2Max=2;
	public int i3Max=3;
	public int i4Max=4;
	public int i5Max=5;
	public int i6Max=6;
	public int i7Max=7;

	/// <summary>
	/// Scratch reference to the CardProperty being named in the first loop of the setup block.
	/// </summary>
	private CardProperty obj1;
	private GameObject cards;
	/// <summary>
	/// Card matched by the latest random draw; after a column's scan breaks on a match it still
	/// points at the card just placed, which the completion block then turns face up.
	/// </summary>
	private CardProperty obj2;
	/// <summary>
	/// Cards found by tag; first all 52 NewCard objects for the deal or restore, later reassigned
	/// to the Positioned, FaceDown and FaceUpDeck sets in the restore path.
	/// </summary>
	public GameObject[] gos;
	/// <summary>
	/// Position of each card in column 1, indexed by row; filled as cards are dealt and rebuilt
	/// from each card's saved currentRow on restore.
	/// </summary>
	public Vector3[] i1Details; 
	public Vector3[] i2Details; 
	public Vector3[] i3Details; 
	public Vector3[] i4Details; 
	public Vector3[] i5Details; 
	public Vector3[] i6Details; 
	public Vector3[] i7Details; 
	/// <summary>
	/// Face-down deck positions indexed by fddTop at deal time; on restore all 24 slots are read
	/// back from the FDDArray keys.
	/// </summary>
	public Vector3[] fddDetails; 
	/// <summary>
	/// Next free slot in fddDetails; on restore it comes from the Fdd key.
	/// </summary>
	public int fddTop;
	/// <summary>
	/// Next free row of column 1; during a fresh deal it advances together with i1Val, and on
	/// restore it comes from the i1Top key, where 0 selects the empty-column default position.
	/// </summary>
	public int i1Top;
	public int i2Top;
	public int i3Top;
	public int i4Top;
	public int i5Top;
	public int i6Top;
	public int i7Top;
	public GameObject i1; 
	public GameObject i2; 
	public GameObject i3; 
	public GameObject i4; 
	public GameObject i5; 
	public GameObject i6; 
	public GameObject i7;
	private int j; 
	private int k;
	public Vector3 thePos; 
	public Vector3 theInc;
	public Vector3 tempPos;
	/// <summary>
	/// Running total of column cards dealt across all seven columns, compared with iLim by the
	/// outer deal loop.
	/// </summary>
	public int iVal; 
	/// <summary>
	/// Cards dealt to the face-down deck so far; also sets each one's height step.
	/// </summary>
	public int fddVal; 
	/// <summary>
	/// Cards dealt to column 1; it becomes the next card's initialRow and the multiplier in its
	/// height step.
	/// </summary>
	public int i1Val;
	public int i2Val; 
	public int i3Val; 
	public int i4Val; 
	public int i5Val; 
	public int i6Val; 
	public int i7Val; 
	/// <summary>
	/// Current random draw; a card is placed only when its rno equals this value and it still
	/// carries the NewCard tag.
	/// </summary>
	private int x; 
	/// <summary>
	/// Depth scale applied to a column anchor's z. Columns 2 to 7 lower it by 0.05 after each card
	/// and every completed column resets it to 1, so column 1 always uses 1.
	/// </summary>
	private float a=1; 
	/// <summary>
	/// Height step between stacked cards: card n (counting from 0) of a column sits b*(n+1) above
	/// the anchor. It is reset to 0.01 after each completed column.
	/// </summary>
	public float b=0.01f;
	public Vector3[] iOne;
	public Vector3[] iTwo;
	public Vector3[] iThree;
	public Vector3[] iFour;
	public Vector3[] iFive;
	public Vector3[] iSix;
	public Vector3[] iSeven;
	/// <summary>
	/// Turned off, with mainCam turned on, at the start of the one-time setup in Update.
	/// </summary>
	public Camera animCam;
	public Camera mainCam;
	/// <summary>
	/// Time from which the 0.5 second delay in Update is counted; set in Awake or in switchCam.
	/// </summary>
	public float animStartTime;
	/// <summary>
	/// Set true when animStartTime is stamped and cleared on the first Update that runs the setup,
	/// so the layout is built only once.
	/// </summary>
	private bool once;
	public GameObject BoardBeforeFade;
	public GameObject BoardAfterFade;
	public GameObject FloorBeforeFade;
	public GameObject TableBeforeFade;
	public GameObject TableAfterFade;
	/// <summary>
	/// Object carrying GameManager and, on restore, GameHandler, DrawThree or DrawTwo.
	/// </summary>
	public GameObject pObj;
	/// <summary>
	/// Only its x and z are used: restored waste cards are moved there while keeping their own y.
	/// </summary>
	public GameObject WastePile;

	/// <summary>
	/// Both branches stamp animStartTime and set once. Unless LastLevel or Continue is saved as 1,
	/// this goes through switchCam, which yields first, so the 0.5 second wait starts after that
	/// yield rather than at Awake.
	/// </summary>
	void Awake ()
	{
		if(PlayerPrefs.GetInt("LastLevel")!=1 && PlayerPrefs.GetInt("Continue")!=1)
			StartCoroutine("switchCam");
		else
		{
			animStartTime=Time.time;
			once=true;
		}
	}

	/// <summary>
	/// WaitForSeconds(0) still suspends the coroutine, so the timestamp is taken on a later frame
	/// than Awake.
	/// </summary>
	IEnumerator switchCam()
	{	
		yield return new WaitForSeconds (0);
		animStartTime=Time.time;
		once=true;
	}

	void Start () 
	{
		// pObj must carry a GameManager; GetComponent returns null otherwise and the next line
		// throws a NullReferenceException.
		GameManager gm=pObj.GetComponent<GameManager>();
		gm.enabled=true;
	}
	/// <summary>
	/// Does nothing until 0.5 seconds after animStartTime while once is set; the first frame past
	/// that builds the whole layout in one go. Example: with animStartTime 2.0, setup runs on the
	/// first frame whose Time.time is above 2.5.
	/// </summary>
	void Update () 
	{
		if(Time.time>animStartTime+0.5f && once)
		{
			// Cleared first so the setup block never runs again, even though it makes up the rest
			// of this method.
			once=false;
			
			// Hands the view from the animation camera to the main camera and swaps which table,
			// board and floor objects are shown.
			mainCam.camera.enabled=true;
			animCam.camera.enabled=false;

			TableAfterFade.active=true;
			BoardBeforeFade.active=true;
			BoardAfterFade.active=true;
			FloorBeforeFade.active=false;

			// Moves all 52 cards onto the face-down deck spot with colliders off, then gives each
			// a suit, a rank and a random number from 1 to 59 (the integer Random.Range excludes
			// its upper bound).
			for(int cardNo=0;cardNo<52;cardNo++)
			{
				thePos = FaceDownDeck.transform.position;
				card[cardNo].transform.position=thePos;
				// Rotate is relative, so this quarter turn adds to whatever rotation the card
				// already has.
				card[cardNo].transform.Rotate(0, 90, 0);
				card[cardNo].collider.enabled=false;
				
				//make all the cards to this tag for polling 
				
				card[cardNo].tag="NewCard";	
				
				obj1=card[cardNo].GetComponent<CardProperty>();
				obj1.visible=false ;
				// rno is the value the deal loops match draws against; several cards may share
				// one, and the first still-untaken card in gos order wins.
				obj1.rno=UnityEngine.Random.Range(1,60);
				
				// Example: cardNo 27 gives j 1 and k 2, so rank 2 of suit 'c'.
				j=cardNo%13;
				k=cardNo/13;
				
				obj1.no= (j+1);
				
				if(k==0)
					obj1.toc='s';
				if(k==1)
					obj1.toc='h';
				if(k==2)
					obj1.toc='c';
				if(k==3)
					obj1.toc='d';
			}
			
			// The deal loops index gos from 0 to 51, so all 52 cards need the NewCard tag set
			// above.
			gos = GameObject.FindGameObjectsWithTag("NewCard");

			// Continue other than 1 deals a fresh game; Continue equal to 1 rebuilds the saved
			// game from PlayerPrefs.
			if(PlayerPrefs.GetInt("Continue")!=1)
			{
				// One pass fills columns 1 to 7 in order, so with the default limits iVal reaches
				// 28 at the end of the first pass.
				while(iVal<iLim)
				{
					// Draws repeat until an untaken card's rno matches; a draw that matches
					// nothing simply loops again.
					while(i1Val<i1Max)
					{

						x=UnityEngine.Random.Range(1,60);
						
						// Scans all cards in gos order; the NewCard test skips cards already
						// placed, because placing retags them.
						for(int cardNo=0;cardNo<52;cardNo++)
						{
							obj2=gos[cardNo].GetComponent<CardProperty>();

							if( x==obj2.rno  && obj2.tag=="NewCard")
							{
								// Position is the column anchor with z scaled by a and y raised by
								// b per card. Example: the single card of column 1 goes to the
								// anchor with y raised by 0.01.
								theInc=i1.transform.position;
								theInc.z=theInc.z*a;
								theInc.y=theInc.y+b*(i1Val+1);
								obj2.transform.position=theInc;
								// Recorded under the column's current top row before the counters
								// advance.
								i1Details[i1Top]=obj2.transform.position;

								// Turns the card over on z; it stays that way unless it proves to
								// be the last card of its column.
								obj2.transform.Rotate(0,0,180);

								// Retagging removes the card from later matches. The initial and
								// current fields start out equal, with initialRow taken from i1Val
								// and currentRow from i1Top.
								obj2.tag="Positioned";
								obj2.initialPosition=obj2.transform.position;
								obj2.initialTag=obj2.tag;
								obj2.initialCollider=false;
								obj2.initialColumn=1;
								obj2.initialRow=i1Val;

								obj2.currentColumn=1;
								obj2.currentRow=i1Top;
								obj2.currentPosition=obj2.transform.position;
								obj2.currentTag=obj2.tag;
								obj2.currentCollider=false;

								i1Val++; 
								iVal++; 
								i1Top++;
								// Ends the scan so one draw places at most one card.
								break;
							}
						}
						// True only right after a match, so obj2 is the card just placed: it is
						// turned back, made visible and clickable and tagged IntTop as the
						// column's exposed card.
						if(i1Val==i1Max)
						{
							// A second 180 degree turn on z undoes the turn made when the card was
							// placed.
							obj2.transform.Rotate(0, 0, 180);
							obj2.visible=true;
							obj2.collider.enabled=true;

							obj2.initialCollider=true;
							obj2.currentCollider=true;

							obj2.tag="IntTop";
							obj2.initialTag=obj2.tag;
							obj2.currentTag=obj2.tag;
							
							// Resets the depth scale and height step for the next column.
							a=1;
							b=0.01f;
						}

					}
					
					// Same steps as column 1, except a drops by 0.05 after each card. Example: the
					// second card sits at anchor z times 0.95 and anchor y plus 0.02.
					while(i2Val<i2Max)
					{
						
						x=UnityEngine.Random.Range(1,60);
						
						for(int cardNo=0;cardNo<52;cardNo++)
						{
							obj2=gos[cardNo].GetComponent<CardProperty>();
							
							if( x==obj2.rno  && obj2.tag=="NewCard")
							{
								theInc=i2.transform.position;
								theInc.z=theInc.z*a;
								theInc.y=theInc.y+b*(i2Val+1);
								obj2.transform.position=theInc;
								i2Details[i2Top]=obj2.transform.position;

								obj2.transform.Rotate(0,0,180);
								
								obj2.tag="Positioned";
								obj2.initialPosition=obj2.transform.position;
								obj2.initialTag=obj2.tag;
								obj2.initialCollider=false;
								obj2.initialColumn=2;
								obj2.initialRow=i2Val;
								
								obj2.currentColumn=2;
								obj2.currentRow=i2Top;
								obj2.currentPosition=obj2.transform.position;
								obj2.currentTag=obj2.tag;
								obj2.currentCollider=false;

								i2Val++; iVal++; i2Top++;
								// The decrease comes after placement, so the first card of every
								// column uses a = 1.
								a=a-0.05f;
								break;
							}
						}
						if(i2Val==i2Max)
						{
							obj2.transform.Rotate(0, 0, 180);
							obj2.visible=true;
							obj2.collider.enabled=true;

							obj2.initialCollider=true;

							obj2.tag="IntTop";
							obj2.initialTag=obj2.tag;
							obj2.currentCollider=true;
							obj2.currentTag=obj2.tag;
							
							a=1;
							b=0.01f;
						}

					}
					
					// Column 3: its third card (i3Val 2) gets z times 0.9 and y plus 0.03.
					while(i3Val<i3Max)
					{
						
						x=UnityEngine.Random.Range(1,60);
						
						for(int cardNo=0;cardNo<52;cardNo++)
						{
							obj2=gos[cardNo].GetComponent<CardProperty>();
							
							if( x==obj2.rno  && obj2.tag=="NewCard")
							{
								theInc=i3.transform.position;
								theInc.z=theInc.z*a;
								theInc.y=theInc.y+b*(i3Val+1);
								obj2.transform.position=theInc;
								i3Details[i3Top]=obj2.transform.position;

								obj2.transform.Rotate(0,0,180);
								
								obj2.tag="Positioned";
								obj2.initialPosition=obj2.transform.position;
								obj2.initialTag=obj2.tag;
								obj2.initialCollider=false;
								obj2.initialColumn=3;
								obj2.initialRow=i3Val;
								
								obj2.currentColumn=3;
								obj2.currentRow=i3Top;
								obj2.currentPosition=obj2.transform.position;
								obj2.currentTag=obj2.tag;
								obj2.currentCollider=false;

								i3Val++; iVal++; i3Top++;
								a=a-0.05f;
								break;
							}
						}
						if(i3Val==i3Max)
						{
							obj2.transform.Rotate(0, 0, 180);
							obj2.visible=true;
							obj2.collider.enabled=true;

							obj2.initialCollider=true;

							obj2.tag="IntTop";
							obj2.initialTag=obj2.tag;
							obj2.currentCollider=true;
							obj2.currentTag=obj2.tag;
							
							a=1;
							b=0.01f;
						}
						
					}
					
					// Column 4 repeats the pattern; its fourth card uses a = 0.85 and y plus 0.04.
					while(i4Val<i4Max)
					{
						
						x=UnityEngine.Random.Range(1,60);
						
						for(int cardNo=0;cardNo<52;cardNo++)
						{
							obj2=gos[cardNo].GetComponent<CardProperty>();
							
							if( x==obj2.rno  && obj2.tag=="NewCard")
							{
								theInc=i4.transform.position;
								theInc.z=theInc.z*a;
								theInc.y=theInc.y+b*(i4Val+1);
								obj2.transform.position=theInc;
								i4Details[i4Top]=obj2.transform.position;

								obj2.transform.Rotate(0,0,180);
								
								obj2.tag="Positioned";
								obj2.initialPosition=obj2.transform.position;
								obj2.initialTag=obj2.tag;
								obj2.initialCollider=false;
								obj2.initialColumn=4;
								obj2.initialRow=i4Val;
								
								obj2.currentColumn=4;
								obj2.currentRow=i4Top;
								obj2.currentPosition=obj2.transform.position;
								obj2.currentTag=obj2.tag;
								obj2.currentCollider=false;

								i4Val++; iVal++; i4Top++;
								a=a-0.05f;
								break;
							}
						}
						if(i4Val==i4Max)
						{
							obj2.transform.Rotate(0, 0, 180);
							obj2.visible=true;
							obj2.collider.enabled=true;

							obj2.initialCollider=true;

							obj2.tag="IntTop";
							obj2.initialTag=obj2.tag;
							obj2.currentCollider=true;
							obj2.currentTag=obj2.tag;
							
							a=1;
							b=0.01f;
						}
						
					}
					
					// Column 5 takes five cards, the last placed with a = 0.8 and y plus 0.05.
					while(i5Val<i5Max)
					{
						
						x=UnityEngine.Random.Range(1,60);
						
						for(int cardNo=0;cardNo<52;cardNo++)
						{
							obj2=gos[cardNo].GetComponent<CardProperty>();
							
							if( x==obj2.rno  && obj2.tag=="NewCard")
							{
								theInc=i5.transform.position;
								theInc.z=theInc.z*a;
								theInc.y=theInc.y+b*(i5Val+1);
								obj2.transform.position=theInc;
								i5Details[i5Top]=obj2.transform.position;

								obj2.transform.Rotate(0,0,180);
								
								obj2.tag="Positioned";
								obj2.initialPosition=obj2.transform.position;
								obj2.initialTag=obj2.tag;
								obj2.initialCollider=false;
								obj2.initialColumn=5;
								obj2.initialRow=i5Val;
								
								obj2.currentColumn=5;
								obj2.currentRow=i5Top;
								obj2.currentPosition=obj2.transform.position;
								obj2.currentTag=obj2.tag;
								obj2.currentCollider=false;

								i5Val++; iVal++; i5Top++;
								a=a-0.05f;
								break;
							}
						}
						if(i5Val==i5Max)
						{
							obj2.transform.Rotate(0, 0, 180);
							obj2.visible=true;
							obj2.collider.enabled=true;

							obj2.initialCollider=true;

							obj2.tag="IntTop";
							obj2.initialTag=obj2.tag;
							obj2.currentCollider=true;
							obj2.currentTag=obj2.tag;
							
							a=1;
							b=0.01f;
						}
						
					}
					
					// Column 6 takes six cards, the last placed with a = 0.75 and y plus 0.06.
					while(i6Val<i6Max)
					{
						
						x=UnityEngine.Random.Range(1,60);
						
						for(int cardNo=0;cardNo<52;cardNo++)
						{
							obj2=gos[cardNo].GetComponent<CardProperty>();
							
							if( x==obj2.rno  && obj2.tag=="NewCard")
							{
								theInc=i6.transform.position;
								theInc.z=theInc.z*a;
								theInc.y=theInc.y+b*(i6Val+1);
								obj2.transform.position=theInc;
								i6Details[i6Top]=obj2.transform.position;

								obj2.transform.Rotate(0,0,180);
								
								obj2.tag="Positioned";
								obj2.initialPosition=obj2.transform.position;
								obj2.initialTag=obj2.tag;
								obj2.initialCollider=false;
								obj2.initialColumn=6;
								obj2.initialRow=i6Val;
								
								obj2.currentColumn=6;
								obj2.currentRow=i6Top;
								obj2.currentPosition=obj2.transform.position;
								obj2.currentTag=obj2.tag;
								obj2.currentCollider=false;

								i6Val++; iVal++; i6Top++;
								a=a-0.05f;
								break;
							}
						}
						if(i6Val==i6Max)
						{
							obj2.transform.Rotate(0, 0, 180);
							obj2.visible=true;
							obj2.collider.enabled=true;

							obj2.initialCollider=true;

							obj2.tag="IntTop";
							obj2.initialTag=obj2.tag;
							obj2.currentCollider=true;
							obj2.currentTag=obj2.tag;
							
							a=1;
							b=0.01f;
						}
					}
					
					// Column 7 takes seven cards; the last is placed with a = 0.7 and y plus 0.07,
					// and the 0.65 left afterwards is reset to 1.
					while(i7Val<i7Max)
					{
						
						x=UnityEngine.Random.Range(1,60);
						
						for(int cardNo=0;cardNo<52;cardNo++)
						{
							obj2=gos[cardNo].GetComponent<CardProperty>();
							
							if( x==obj2.rno  && obj2.tag=="NewCard")
							{
								theInc=i7.transform.position;
								theInc.z=theInc.z*a;
								theInc.y=theInc.y+b*(i7Val+1);
								obj2.transform.position=theInc;
								i7Details[i7Top]=obj2.transform.position;

								obj2.transform.Rotate(0,0,180);

								obj2.tag="Positioned";
								obj2.initialPosition=obj2.transform.position;
								obj2.initialTag=obj2.tag;
								obj2.initialCollider=false;
								obj2.initialColumn=7;
								obj2.initialRow=i7Val;

								obj2.currentColumn=7;
								obj2.currentRow=i7Top;
								obj2.currentPosition=obj2.transform.position;
								obj2.currentTag=obj2.tag;
								obj2.currentCollider=false;

								i7Val++; iVal++; i7Top++;
								
								a=a-0.05f;
								break;
							}
						}
						if(i7Val==i7Max)
						{
							obj2.transform.Rotate(0, 0, 180);
							obj2.visible=true;
							obj2.collider.enabled=true;
							obj2.tag="IntTop";

							obj2.initialCollider=true;
							obj2.initialTag="IntTop";
							obj2.currentCollider=true;
							obj2.currentTag=obj2.tag;

							a=1;
							b=0.01f;
						}
					}
				}
				
				// Deals the cards still tagged NewCard to the face-down deck with the same
				// draw-and-match loop, but with no z scaling, tag FaceDown and column 8.
				while(fddVal<fddLim)
				{
					bool dealt=false;
					x=UnityEngine.Random.Range(1,60);
					
					for(int cardNo=0;cardNo<52;cardNo++)
					{
						obj2=gos[cardNo].GetComponent<CardProperty>();
						
						if( x==obj2.rno  && obj2.tag=="NewCard")
						{
							theInc=FaceDownDeck.transform.position;
							// Example: the tenth card (fddVal 9) sits 0.10 above the deck
							// position.
							theInc.y=theInc.y+b*(fddVal+1);
							obj2.transform.position=theInc;
							fddDetails[fddTop]=obj2.transform.position;

							obj2.transform.Rotate(0,0,180);
							
							obj2.tag="FaceDown";
							obj2.initialPosition=obj2.transform.position;
							obj2.initialTag=obj2.tag;
							obj2.initialCollider=false;
							obj2.initialColumn=8;
							// Both rows use fddTop here, whereas the columns take initialRow from
							// their Val counter.
							obj2.initialRow=fddTop;
							
							obj2.currentColumn=8;
							obj2.currentRow=fddTop;
							obj2.currentPosition=obj2.transform.position;
							obj2.currentTag=obj2.tag;
							obj2.currentCollider=false;

							fddVal++; fddTop++;
							dealt=true;
							break;
						}
					}
					// Enables the collider of the card just dealt, if the draw matched one.
					if(dealt)
					{
						obj2.collider.enabled=true;

						obj2.initialCollider=true;
						obj2.currentCollider=true;
					}
					
				}
			}
			else
			{
				// gos still holds the 52 NewCard objects. Each gets its collider on, its suit from
				// the first letter of its name, and its rank and saved state from the branch
				// matching its full name.
				for(int cardNo=0;cardNo<gos.Length;cardNo++)
				{
					gos[cardNo].collider.enabled=true;

					CardProperty cp=gos[cardNo].GetComponent<CardProperty>();
					// Expects names starting with s, h, c or d; this replaces the suit set from
					// the card's array index.
					cp.toc=gos[cardNo].name[0];
					
					// Each branch reads the keys name+CurPosX/Y/Z, name+CurRow, name+CurColumn and
					// name+CurTag. Numeric keys never saved read as 0, and a name matching no
					// branch keeps whatever rank and current fields it already had.
					if(gos[cardNo].name=="s1")
					{
						cp.no=1;

						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s1CurPosX");
						vect.y=PlayerPrefs.GetFloat("s1CurPosY");
						vect.z=PlayerPrefs.GetFloat("s1CurPosZ");

						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s1CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s1CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s1CurTag");
					}
					else if(gos[cardNo].name=="s2")
					{
						cp.no=2;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s2CurPosX");
						vect.y=PlayerPrefs.GetFloat("s2CurPosY");
						vect.z=PlayerPrefs.GetFloat("s2CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s2CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s2CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s2CurTag");
					}
					else if(gos[cardNo].name=="s3")
					{
						cp.no=3;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s3CurPosX");
						vect.y=PlayerPrefs.GetFloat("s3CurPosY");
						vect.z=PlayerPrefs.GetFloat("s3CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s3CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s3CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s3CurTag");
					}
					else if(gos[cardNo].name=="s4")
					{
						cp.no=4;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s4CurPosX");
						vect.y=PlayerPrefs.GetFloat("s4CurPosY");
						vect.z=PlayerPrefs.GetFloat("s4CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s4CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s4CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s4CurTag");
					}
					else if(gos[cardNo].name=="s5")
					{
						cp.no=5;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s5CurPosX");
						vect.y=PlayerPrefs.GetFloat("s5CurPosY");
						vect.z=PlayerPrefs.GetFloat("s5CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s5CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s5CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s5CurTag");
					}
					else if(gos[cardNo].name=="s6")
					{
						cp.no=6;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s6CurPosX");
						vect.y=PlayerPrefs.GetFloat("s6CurPosY");
						vect.z=PlayerPrefs.GetFloat("s6CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s6CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s6CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s6CurTag");
					}
					else if(gos[cardNo].name=="s7")
					{
						cp.no=7;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s7CurPosX");
						vect.y=PlayerPrefs.GetFloat("s7CurPosY");
						vect.z=PlayerPrefs.GetFloat("s7CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s7CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s7CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s7CurTag");
					}
					else if(gos[cardNo].name=="s8")
					{
						cp.no=8;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s8CurPosX");
						vect.y=PlayerPrefs.GetFloat("s8CurPosY");
						vect.z=PlayerPrefs.GetFloat("s8CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s8CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s8CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s8CurTag");
					}
					else if(gos[cardNo].name=="s9")
					{
						cp.no=9;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s9CurPosX");
						vect.y=PlayerPrefs.GetFloat("s9CurPosY");
						vect.z=PlayerPrefs.GetFloat("s9CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s9CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s9CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s9CurTag");
					}
					else if(gos[cardNo].name=="s10")
					{
						cp.no=10;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s10CurPosX");
						vect.y=PlayerPrefs.GetFloat("s10CurPosY");
						vect.z=PlayerPrefs.GetFloat("s10CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s10CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s10CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s10CurTag");
					}
					else if(gos[cardNo].name=="s11")
					{
						cp.no=11;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s11CurPosX");
						vect.y=PlayerPrefs.GetFloat("s11CurPosY");
						vect.z=PlayerPrefs.GetFloat("s11CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s11CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s11CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s11CurTag");
					}
					else if(gos[cardNo].name=="s12")
					{
						cp.no=12;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s12CurPosX");
						vect.y=PlayerPrefs.GetFloat("s12CurPosY");
						vect.z=PlayerPrefs.GetFloat("s12CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s12CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s12CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s12CurTag");
					}
					else if(gos[cardNo].name=="s13")
					{
						cp.no=13;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("s13CurPosX");
						vect.y=PlayerPrefs.GetFloat("s13CurPosY");
						vect.z=PlayerPrefs.GetFloat("s13CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("s13CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("s13CurColumn");
						cp.currentTag=PlayerPrefs.GetString("s13CurTag");
					}
					else if(gos[cardNo].name=="h1")
					{
						cp.no=1;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h1CurPosX");
						vect.y=PlayerPrefs.GetFloat("h1CurPosY");
						vect.z=PlayerPrefs.GetFloat("h1CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h1CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h1CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h1CurTag");
					}
					else if(gos[cardNo].name=="h2")
					{
						cp.no=2;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h2CurPosX");
						vect.y=PlayerPrefs.GetFloat("h2CurPosY");
						vect.z=PlayerPrefs.GetFloat("h2CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h2CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h2CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h2CurTag");
					}
					else if(gos[cardNo].name=="h3")
					{
						cp.no=3;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h3CurPosX");
						vect.y=PlayerPrefs.GetFloat("h3CurPosY");
						vect.z=PlayerPrefs.GetFloat("h3CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h3CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h3CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h3CurTag");
					}
					else if(gos[cardNo].name=="h4")
					{
						cp.no=4;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h4CurPosX");
						vect.y=PlayerPrefs.GetFloat("h4CurPosY");
						vect.z=PlayerPrefs.GetFloat("h4CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h4CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h4CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h4CurTag");
					}
					else if(gos[cardNo].name=="h5")
					{
						cp.no=5;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h5CurPosX");
						vect.y=PlayerPrefs.GetFloat("h5CurPosY");
						vect.z=PlayerPrefs.GetFloat("h5CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h5CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h5CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h5CurTag");
					}
					else if(gos[cardNo].name=="h6")
					{
						cp.no=6;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h6CurPosX");
						vect.y=PlayerPrefs.GetFloat("h6CurPosY");
						vect.z=PlayerPrefs.GetFloat("h6CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h6CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h6CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h6CurTag");
					}
					else if(gos[cardNo].name=="h7")
					{
						cp.no=7;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h7CurPosX");
						vect.y=PlayerPrefs.GetFloat("h7CurPosY");
						vect.z=PlayerPrefs.GetFloat("h7CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h7CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h7CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h7CurTag");
					}
					else if(gos[cardNo].name=="h8")
					{
						cp.no=8;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h8CurPosX");
						vect.y=PlayerPrefs.GetFloat("h8CurPosY");
						vect.z=PlayerPrefs.GetFloat("h8CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h8CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h8CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h8CurTag");
					}
					else if(gos[cardNo].name=="h9")
					{
						cp.no=9;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h9CurPosX");
						vect.y=PlayerPrefs.GetFloat("h9CurPosY");
						vect.z=PlayerPrefs.GetFloat("h9CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h9CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h9CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h9CurTag");
					}
					else if(gos[cardNo].name=="h10")
					{
						cp.no=10;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h10CurPosX");
						vect.y=PlayerPrefs.GetFloat("h10CurPosY");
						vect.z=PlayerPrefs.GetFloat("h10CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h10CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h10CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h10CurTag");
					}
					else if(gos[cardNo].name=="h11")
					{
						cp.no=11;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h11CurPosX");
						vect.y=PlayerPrefs.GetFloat("h11CurPosY");
						vect.z=PlayerPrefs.GetFloat("h11CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h11CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h11CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h11CurTag");
					}
					else if(gos[cardNo].name=="h12")
					{
						cp.no=12;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h12CurPosX");
						vect.y=PlayerPrefs.GetFloat("h12CurPosY");
						vect.z=PlayerPrefs.GetFloat("h12CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h12CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h12CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h12CurTag");
					}
					else if(gos[cardNo].name=="h13")
					{
						cp.no=13;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("h13CurPosX");
						vect.y=PlayerPrefs.GetFloat("h13CurPosY");
						vect.z=PlayerPrefs.GetFloat("h13CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("h13CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("h13CurColumn");
						cp.currentTag=PlayerPrefs.GetString("h13CurTag");
					}
					else if(gos[cardNo].name=="c1")
					{
						cp.no=1;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c1CurPosX");
						vect.y=PlayerPrefs.GetFloat("c1CurPosY");
						vect.z=PlayerPrefs.GetFloat("c1CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c1CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c1CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c1CurTag");
					}
					else if(gos[cardNo].name=="c2")
					{
						cp.no=2;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c2CurPosX");
						vect.y=PlayerPrefs.GetFloat("c2CurPosY");
						vect.z=PlayerPrefs.GetFloat("c2CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c2CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c2CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c2CurTag");
					}
					else if(gos[cardNo].name=="c3")
					{
						cp.no=3;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c3CurPosX");
						vect.y=PlayerPrefs.GetFloat("c3CurPosY");
						vect.z=PlayerPrefs.GetFloat("c3CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c3CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c3CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c3CurTag");
					}
					else if(gos[cardNo].name=="c4")
					{
						cp.no=4;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c4CurPosX");
						vect.y=PlayerPrefs.GetFloat("c4CurPosY");
						vect.z=PlayerPrefs.GetFloat("c4CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c4CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c4CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c4CurTag");
					}
					else if(gos[cardNo].name=="c5")
					{
						cp.no=5;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c5CurPosX");
						vect.y=PlayerPrefs.GetFloat("c5CurPosY");
						vect.z=PlayerPrefs.GetFloat("c5CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c5CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c5CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c5CurTag");
					}
					else if(gos[cardNo].name=="c6")
					{
						cp.no=6;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c6CurPosX");
						vect.y=PlayerPrefs.GetFloat("c6CurPosY");
						vect.z=PlayerPrefs.GetFloat("c6CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c6CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c6CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c6CurTag");
					}
					else if(gos[cardNo].name=="c7")
					{
						cp.no=7;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c7CurPosX");
						vect.y=PlayerPrefs.GetFloat("c7CurPosY");
						vect.z=PlayerPrefs.GetFloat("c7CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c7CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c7CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c7CurTag");
					}
					else if(gos[cardNo].name=="c8")
					{
						cp.no=8;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c8CurPosX");
						vect.y=PlayerPrefs.GetFloat("c8CurPosY");
						vect.z=PlayerPrefs.GetFloat("c8CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c8CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c8CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c8CurTag");
					}
					else if(gos[cardNo].name=="c9")
					{
						cp.no=9;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c9CurPosX");
						vect.y=PlayerPrefs.GetFloat("c9CurPosY");
						vect.z=PlayerPrefs.GetFloat("c9CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c9CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c9CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c9CurTag");
					}
					else if(gos[cardNo].name=="c10")
					{
						cp.no=10;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c10CurPosX");
						vect.y=PlayerPrefs.GetFloat("c10CurPosY");
						vect.z=PlayerPrefs.GetFloat("c10CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c10CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c10CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c10CurTag");
					}
					else if(gos[cardNo].name=="c11")
					{
						cp.no=11;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c11CurPosX");
						vect.y=PlayerPrefs.GetFloat("c11CurPosY");
						vect.z=PlayerPrefs.GetFloat("c11CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c11CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c11CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c11CurTag");
					}
					else if(gos[cardNo].name=="c12")
					{
						cp.no=12;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c12CurPosX");
						vect.y=PlayerPrefs.GetFloat("c12CurPosY");
						vect.z=PlayerPrefs.GetFloat("c12CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c12CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c12CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c12CurTag");
					}
					else if(gos[cardNo].name=="c13")
					{
						cp.no=13;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("c13CurPosX");
						vect.y=PlayerPrefs.GetFloat("c13CurPosY");
						vect.z=PlayerPrefs.GetFloat("c13CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("c13CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("c13CurColumn");
						cp.currentTag=PlayerPrefs.GetString("c13CurTag");
					}
					else if(gos[cardNo].name=="d1")
					{
						cp.no=1;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d1CurPosX");
						vect.y=PlayerPrefs.GetFloat("d1CurPosY");
						vect.z=PlayerPrefs.GetFloat("d1CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d1CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d1CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d1CurTag");
					}
					else if(gos[cardNo].name=="d2")
					{
						cp.no=2;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d2CurPosX");
						vect.y=PlayerPrefs.GetFloat("d2CurPosY");
						vect.z=PlayerPrefs.GetFloat("d2CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d2CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d2CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d2CurTag");
					}
					else if(gos[cardNo].name=="d3")
					{
						cp.no=3;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d3CurPosX");
						vect.y=PlayerPrefs.GetFloat("d3CurPosY");
						vect.z=PlayerPrefs.GetFloat("d3CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d3CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d3CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d3CurTag");
					}
					else if(gos[cardNo].name=="d4")
					{
						cp.no=4;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d4CurPosX");
						vect.y=PlayerPrefs.GetFloat("d4CurPosY");
						vect.z=PlayerPrefs.GetFloat("d4CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d4CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d4CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d4CurTag");
					}
					else if(gos[cardNo].name=="d5")
					{
						cp.no=5;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d5CurPosX");
						vect.y=PlayerPrefs.GetFloat("d5CurPosY");
						vect.z=PlayerPrefs.GetFloat("d5CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d5CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d5CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d5CurTag");
					}
					else if(gos[cardNo].name=="d6")
					{
						cp.no=6;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d6CurPosX");
						vect.y=PlayerPrefs.GetFloat("d6CurPosY");
						vect.z=PlayerPrefs.GetFloat("d6CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d6CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d6CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d6CurTag");
					}
					else if(gos[cardNo].name=="d7")
					{
						cp.no=7;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d7CurPosX");
						vect.y=PlayerPrefs.GetFloat("d7CurPosY");
						vect.z=PlayerPrefs.GetFloat("d7CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d7CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d7CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d7CurTag");
					}
					else if(gos[cardNo].name=="d8")
					{
						cp.no=8;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d8CurPosX");
						vect.y=PlayerPrefs.GetFloat("d8CurPosY");
						vect.z=PlayerPrefs.GetFloat("d8CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d8CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d8CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d8CurTag");
					}
					else if(gos[cardNo].name=="d9")
					{
						cp.no=9;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d9CurPosX");
						vect.y=PlayerPrefs.GetFloat("d9CurPosY");
						vect.z=PlayerPrefs.GetFloat("d9CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d9CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d9CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d9CurTag");
					}
					else if(gos[cardNo].name=="d10")
					{
						cp.no=10;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d10CurPosX");
						vect.y=PlayerPrefs.GetFloat("d10CurPosY");
						vect.z=PlayerPrefs.GetFloat("d10CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d10CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d10CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d10CurTag");
					}
					else if(gos[cardNo].name=="d11")
					{
						cp.no=11;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d11CurPosX");
						vect.y=PlayerPrefs.GetFloat("d11CurPosY");
						vect.z=PlayerPrefs.GetFloat("d11CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d11CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d11CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d11CurTag");
					}
					else if(gos[cardNo].name=="d12")
					{
						cp.no=12;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d12CurPosX");
						vect.y=PlayerPrefs.GetFloat("d12CurPosY");
						vect.z=PlayerPrefs.GetFloat("d12CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d12CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d12CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d12CurTag");
					}
					else if(gos[cardNo].name=="d13")
					{
						cp.no=13;
						
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("d13CurPosX");
						vect.y=PlayerPrefs.GetFloat("d13CurPosY");
						vect.z=PlayerPrefs.GetFloat("d13CurPosZ");
						
						cp.currentPosition=vect;
						cp.currentRow=PlayerPrefs.GetInt("d13CurRow");
						cp.currentColumn=PlayerPrefs.GetInt("d13CurColumn");
						cp.currentTag=PlayerPrefs.GetString("d13CurTag");
					}

				}

				
				// Second pass, run once every card's saved state is loaded: moves each card to its
				// saved position, restores its tag and records the position in the column array at
				// its saved row. Cards whose column is outside 1 to 7 are not recorded; the
				// face-down deck is rebuilt from its own keys below.
				for(int cardNo=0;cardNo<gos.Length;cardNo++)
				{
					
					CardProperty cp=gos[cardNo].GetComponent<CardProperty>();
					
					gos[cardNo].transform.position=cp.currentPosition;
					gos[cardNo].tag=cp.currentTag;
					
					// The saved currentRow has to fall within the length of the array for that
					// column.
					if(cp.currentColumn==1)
					{i1Details[cp.currentRow]=gos[cardNo].transform.position;}
					if(cp.currentColumn==2)
					{i2Details[cp.currentRow]=gos[cardNo].transform.position;}
					if(cp.currentColumn==3)
					{i3Details[cp.currentRow]=gos[cardNo].transform.position;}
					if(cp.currentColumn==4)
					{i4Details[cp.currentRow]=gos[cardNo].transform.position;}
					if(cp.currentColumn==5)
					{i5Details[cp.currentRow]=gos[cardNo].transform.position;}
					if(cp.currentColumn==6)
					{i6Details[cp.currentRow]=gos[cardNo].transform.position;}
					if(cp.currentColumn==7)
					{i7Details[cp.currentRow]=gos[cardNo].transform.position;}

				}

				// Cards restored as Positioned are turned over on z and lose their colliders,
				// which the first restore loop had switched on for every card.
				gos = GameObject.FindGameObjectsWithTag("Positioned");
				for(int cardNo=0;cardNo<gos.Length;cardNo++)
				{
					
					gos[cardNo].transform.Rotate(0, 0, 180);
					gos[cardNo].collider.enabled=false;
					
				}
				// Face-down deck cards get the same turn but keep their colliders.
				gos = GameObject.FindGameObjectsWithTag("FaceDown");
				for(int cardNo=0;cardNo<gos.Length;cardNo++)
				{
					
					gos[cardNo].transform.Rotate(0, 0, 180);
				}


				// Top counters come from their own keys, not from the cards; GetInt returns 0 for
				// a missing key, which leads to the empty-column defaults below.
				i1Top=PlayerPrefs.GetInt("i1Top");
				i2Top=PlayerPrefs.GetInt("i2Top");
				i3Top=PlayerPrefs.GetInt("i3Top");
				i4Top=PlayerPrefs.GetInt("i4Top");
				i5Top=PlayerPrefs.GetInt("i5Top");
				i6Top=PlayerPrefs.GetInt("i6Top");
				i7Top=PlayerPrefs.GetInt("i7Top");

				// An empty column gets a fixed slot-0 position so its array still holds one; these
				// coordinates share y 0.01 and z 2.09 and step in x from column 1 to column 7.
				if(i1Top==0)
				{
					i1Details[0]=new Vector3(-2.9f,0.01f,2.09f);
				}
				if(i2Top==0)
				{
					i2Details[0]=new Vector3(-2.08f,0.01f,2.09f);
				}
				if(i3Top==0)
				{
					i3Details[0]=new Vector3(-1.24f,0.01f,2.09f);
				}
				if(i4Top==0)
				{
					i4Details[0]=new Vector3(-0.39f,0.01f,2.09f);
				}
				if(i5Top==0)
				{
					i5Details[0]=new Vector3(0.44f,0.01f,2.09f);
				}
				if(i6Top==0)
				{
					i6Details[0]=new Vector3(1.29f,0.01f,2.09f);
				}
				if(i7Top==0)
				{
					i7Details[0]=new Vector3(2.13f,0.01f,2.09f);
				}

				fddTop=PlayerPrefs.GetInt("Fdd");

				// Always reads 24 slots, keys FDDArray0X through FDDArray23Z; slots never saved
				// become the zero vector.
				for(int i=0;i<24;i++)
				{
					Vector3 vect;
					vect.x=PlayerPrefs.GetFloat("FDDArray"+i+"X");
					vect.y=PlayerPrefs.GetFloat("FDDArray"+i+"Y");
					vect.z=PlayerPrefs.GetFloat("FDDArray"+i+"Z");

					fddDetails[i]=vect;
				}

				// With a saved count of 0, the deck object's own collider is enabled.
				if(fddTop==0)
				{
					Debug.Log ("Turns the collider on !");
					FaceDownDeck.collider.enabled=true;
				}
				// LastGame chooses which components receive stock and foundation state: 1 for
				// StockCard and GameHandler, 2 for StockCardDT and DrawThree, 3 for StockCardD and
				// DrawTwo. Any other value restores none of it.
				if(PlayerPrefs.GetInt("LastGame")==1)
				{
					// Needs an active object named PlayerObj with a StockCard; fudTop and
					// stockReset come straight from the Fud and StockReset keys.
					StockCard sc=GameObject.Find("PlayerObj").GetComponent<StockCard>();
					sc.fudTop=PlayerPrefs.GetInt("Fud");
					sc.stockReset=PlayerPrefs.GetInt("StockReset");
					
					GameHandler gh=pObj.GetComponent<GameHandler>();
					
					// Each saved flag can only clear its field: 0, or a missing key, sets it
					// false, and any other value leaves the component's current value.
					if(PlayerPrefs.GetInt("SpadeEmpty")==0)
					{
						gh.spadeEmpty=false;
					}
					
					if(PlayerPrefs.GetInt("HeartEmpty")==0)
					{
						gh.heartEmpty=false;
					}
					
					if(PlayerPrefs.GetInt("ClubEmpty")==0)
					{
						gh.clubEmpty=false;
					}
					
					if(PlayerPrefs.GetInt("DiamondEmpty")==0)
					{
						gh.diamondEmpty=false;
					}
					
					if(PlayerPrefs.GetInt("SpadeFlag")==0)
					{
						gh.spadeFlag=false;
					}
					
					if(PlayerPrefs.GetInt("HeartFlag")==0)
					{
						gh.heartFlag=false;
					}
					
					if(PlayerPrefs.GetInt("ClubFlag")==0)
					{
						gh.clubFlag=false;
					}
					
					if(PlayerPrefs.GetInt("DiamondFlag")==0)
					{
						gh.diamondFlag=false;
					}

					// Foundation counts are always loaded; a position is loaded only when its
					// count is above 0, so an empty foundation keeps the component's existing
					// position.
					gh.spadeCards=PlayerPrefs.GetInt("SpadeCards");
					gh.heartCards=PlayerPrefs.GetInt("HeartCards");
					gh.clubCards=PlayerPrefs.GetInt("ClubCards");
					gh.diamondCards=PlayerPrefs.GetInt("DiamondCards");
					
					if(gh.spadeCards>0)
					{
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("SpadePosX");
						vect.y=PlayerPrefs.GetFloat("SpadePosY");
						vect.z=PlayerPrefs.GetFloat("SpadePosZ");
						
						gh.spadePosition=vect;
					}
					if(gh.heartCards>0)
					{
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("HeartPosX");
						vect.y=PlayerPrefs.GetFloat("HeartPosY");
						vect.z=PlayerPrefs.GetFloat("HeartPosZ");
						
						gh.heartPosition=vect;
					}
					if(gh.clubCards>0)
					{
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("ClubPosX");
						vect.y=PlayerPrefs.GetFloat("ClubPosY");
						vect.z=PlayerPrefs.GetFloat("ClubPosZ");
						
						gh.clubPosition=vect;
					}
					if(gh.diamondCards>0)
					{
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("DiamondPosX");
						vect.y=PlayerPrefs.GetFloat("DiamondPosY");
						vect.z=PlayerPrefs.GetFloat("DiamondPosZ");
						
						gh.diamondPosition=vect;
					}
				}
				else if(PlayerPrefs.GetInt("LastGame")==2)
				{
					// Like LastGame 1 but for StockCardDT; stockReset is not restored in this
					// case.
					StockCardDT sc=GameObject.Find("PlayerObj").GetComponent<StockCardDT>();          
					sc.fudTop=PlayerPrefs.GetInt("Fud");

					// When LastCardD3 holds a name other than the literal NULL, waste cards are
					// arranged by their row relative to that card.
					if(PlayerPrefs.GetString("LastCardD3")!="NULL")
					{
						// GameObject.Find returns null when no active object has that name, and
						// the waste cards are then left where the restore put them.
						sc.lastCard=GameObject.Find(PlayerPrefs.GetString("LastCardD3"));
						
						if(sc.lastCard!=null)
						{
							CardProperty lastCP=sc.lastCard.GetComponent<CardProperty>();
							
							Vector3 temp=WastePile.transform.position;
							
							gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
							
							// Example with the last card at row 5: the row-4 card keeps its
							// collider and position; rows 0 to 3 lose their colliders and move
							// onto the waste pile's x and z at their own height; rows 5 and above
							// lose their colliders but stay put.
							for(int cardNo=0;cardNo<gos.Length;cardNo++)
							{
								// Each card keeps its own height, so moved cards stay stacked at
								// their separate y values.
								temp.y=gos[cardNo].transform.position.y;

								CardProperty cp=gos[cardNo].GetComponent<CardProperty>();

								if(cp.currentRow+1!=lastCP.currentRow)
								{
									gos[cardNo].collider.enabled=false;
								}

								if(cp.currentRow<lastCP.currentRow && cp.currentRow+1!=lastCP.currentRow)
								{
									gos[cardNo].transform.position=temp;
								}
							}
						}
					}
					else if(PlayerPrefs.GetString("LastCardD3P")!="NULL")
					{
						// LastCardD3P names the one waste card left in place and clickable; every
						// other FaceUpDeck card is stacked on the waste pile with its collider
						// off.
						Vector3 temp=WastePile.transform.position;

						gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");

						for(int cardNo=0;cardNo<gos.Length;cardNo++)
						{
							temp.y=gos[cardNo].transform.position.y;

							if(gos[cardNo].name!=PlayerPrefs.GetString("LastCardD3P"))
							{
								gos[cardNo].collider.enabled=false;
								gos[cardNo].transform.position=temp;
							}
						}
					}
					else
					{
						// With neither name saved, all waste cards are stacked. Then only the card
						// that lies highest is made clickable.
						Vector3 temp=WastePile.transform.position;

						// Any FaceUpDeck card works as the start of the highest-card search, since
						// every card is compared below. Null means there are no waste cards, and
						// nothing changes.
						GameObject topFaceUp=GameObject.FindGameObjectWithTag("FaceUpDeck");

						if(topFaceUp!=null)
						{
							CardProperty topFaceUpCP=topFaceUp.GetComponent<CardProperty>();

							gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
							
							for(int cardNo=0;cardNo<gos.Length;cardNo++)
							{
								temp.y=gos[cardNo].transform.position.y;

								gos[cardNo].collider.enabled=false;

								gos[cardNo].transform.position=temp;

								CardProperty cp=gos[cardNo].GetComponent<CardProperty>();

								// A strict comparison keeps the first card found when two cards
								// lie at the same height.
								if(topFaceUp.transform.position.y<gos[cardNo].transform.position.y)
								{
									topFaceUp=gos[cardNo];
									topFaceUpCP=topFaceUp.GetComponent<CardProperty>();
								}
							}

							print(topFaceUp);

							// The loop turned off every waste card's collider, so only the highest
							// card gets its collider back.
							topFaceUp.collider.enabled=true;
						}
					}

					// DrawThree receives the same foundation flags, counts and positions from the
					// same keys that GameHandler uses under LastGame 1.
					DrawThree d3=pObj.GetComponent<DrawThree>();

					if(PlayerPrefs.GetInt("SpadeEmpty")==0)
					{
						d3.spadeEmpty=false;
					}
					
					if(PlayerPrefs.GetInt("HeartEmpty")==0)
					{
						d3.heartEmpty=false;
					}
					
					if(PlayerPrefs.GetInt("ClubEmpty")==0)
					{
						d3.clubEmpty=false;
					}
					
					if(PlayerPrefs.GetInt("DiamondEmpty")==0)
					{
						d3.diamondEmpty=false;
					}
					
					if(PlayerPrefs.GetInt("SpadeFlag")==0)
					{
						d3.spadeFlag=false;
					}
					
					if(PlayerPrefs.GetInt("HeartFlag")==0)
					{
						d3.heartFlag=false;
					}
					
					if(PlayerPrefs.GetInt("ClubFlag")==0)
					{
						d3.clubFlag=false;
					}
					
					if(PlayerPrefs.GetInt("DiamondFlag")==0)
					{
						d3.diamondFlag=false;
					}

					d3.spadeCards=PlayerPrefs.GetInt("SpadeCards");
					d3.heartCards=PlayerPrefs.GetInt("HeartCards");
					d3.clubCards=PlayerPrefs.GetInt("ClubCards");
					d3.diamondCards=PlayerPrefs.GetInt("DiamondCards");
					
					if(d3.spadeCards>0)
					{
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("SpadePosX");
						vect.y=PlayerPrefs.GetFloat("SpadePosY");
						vect.z=PlayerPrefs.GetFloat("SpadePosZ");
						
						d3.spadePosition=vect;
					}
					if(d3.heartCards>0)
					{
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("HeartPosX");
						vect.y=PlayerPrefs.GetFloat("HeartPosY");
						vect.z=PlayerPrefs.GetFloat("HeartPosZ");
						
						d3.heartPosition=vect;
					}
					if(d3.clubCards>0)
					{
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("ClubPosX");
						vect.y=PlayerPrefs.GetFloat("ClubPosY");
						vect.z=PlayerPrefs.GetFloat("ClubPosZ");
						
						d3.clubPosition=vect;
					}
					if(d3.diamondCards>0)
					{
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("DiamondPosX");
						vect.y=PlayerPrefs.GetFloat("DiamondPosY");
						vect.z=PlayerPrefs.GetFloat("DiamondPosZ");
						
						d3.diamondPosition=vect;
					}
				}
				else if(PlayerPrefs.GetInt("LastGame")==3)
				{
					// Follows the LastGame 2 handling with StockCardD and the LastCardD2 key, but
					// without a branch for a preferred waste card name.
					StockCardD sc=GameObject.Find("PlayerObj").GetComponent<StockCardD>();          
					sc.fudTop=PlayerPrefs.GetInt("Fud");
					
					if(PlayerPrefs.GetString("LastCardD2")!="NULL")
					{
						sc.lastCard=GameObject.Find(PlayerPrefs.GetString("LastCardD2"));
						
						if(sc.lastCard!=null)
						{
							CardProperty lastCP=sc.lastCard.GetComponent<CardProperty>();
							
							Vector3 temp=WastePile.transform.position;
							
							gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
							
							// Same row rule as the LastCardD3 case: only the card one row below
							// the last card keeps its collider, and only lower rows move onto the
							// waste pile.
							for(int cardNo=0;cardNo<gos.Length;cardNo++)
							{
								temp.y=gos[cardNo].transform.position.y;
								
								CardProperty cp=gos[cardNo].GetComponent<CardProperty>();
								
								if(cp.currentRow+1!=lastCP.currentRow)
								{
									gos[cardNo].collider.enabled=false;
								}
								
								if(cp.currentRow<lastCP.currentRow && cp.currentRow+1!=lastCP.currentRow)
								{
									gos[cardNo].transform.position=temp;
								}
							}
						}
					}
					else
					{
						// With no last card saved, all waste cards are stacked and only the one
						// that lies highest stays clickable.
						Vector3 temp=WastePile.transform.position;
						
						// Stacks every waste card and re-enables only the highest, as in the
						// LastGame 2 fallback.
						GameObject topFaceUp=GameObject.FindGameObjectWithTag("FaceUpDeck");
						
						if(topFaceUp!=null)
						{
							CardProperty topFaceUpCP=topFaceUp.GetComponent<CardProperty>();
							
							gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
							
							for(int cardNo=0;cardNo<gos.Length;cardNo++)
							{
								temp.y=gos[cardNo].transform.position.y;
								
								gos[cardNo].collider.enabled=false;
								
								gos[cardNo].transform.position=temp;
								
								CardProperty cp=gos[cardNo].GetComponent<CardProperty>();
								
								if(topFaceUp.transform.position.y<gos[cardNo].transform.position.y)
								{
									topFaceUp=gos[cardNo];
									topFaceUpCP=topFaceUp.GetComponent<CardProperty>();
								}
							}
							
							topFaceUp.collider.enabled=true;
						}
					}
					
					// DrawTwo receives the foundation state from the same shared keys.
					DrawTwo d2=pObj.GetComponent<DrawTwo>();
					
					if(PlayerPrefs.GetInt("SpadeEmpty")==0)
					{
						d2.spadeEmpty=false;
					}
					
					if(PlayerPrefs.GetInt("HeartEmpty")==0)
					{
						d2.heartEmpty=false;
					}
					
					if(PlayerPrefs.GetInt("ClubEmpty")==0)
					{
						d2.clubEmpty=false;
					}
					
					if(PlayerPrefs.GetInt("DiamondEmpty")==0)
					{
						d2.diamondEmpty=false;
					}
					
					if(PlayerPrefs.GetInt("SpadeFlag")==0)
					{
						d2.spadeFlag=false;
					}
					
					if(PlayerPrefs.GetInt("HeartFlag")==0)
					{
						d2.heartFlag=false;
					}
					
					if(PlayerPrefs.GetInt("ClubFlag")==0)
					{
						d2.clubFlag=false;
					}
					
					if(PlayerPrefs.GetInt("DiamondFlag")==0)
					{
						d2.diamondFlag=false;
					}
					
					d2.spadeCards=PlayerPrefs.GetInt("SpadeCards");
					d2.heartCards=PlayerPrefs.GetInt("HeartCards");
					d2.clubCards=PlayerPrefs.GetInt("ClubCards");
					d2.diamondCards=PlayerPrefs.GetInt("DiamondCards");
					
					if(d2.spadeCards>0)
					{
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("SpadePosX");
						vect.y=PlayerPrefs.GetFloat("SpadePosY");
						vect.z=PlayerPrefs.GetFloat("SpadePosZ");
						
						d2.spadePosition=vect;
					}
					if(d2.heartCards>0)
					{
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("HeartPosX");
						vect.y=PlayerPrefs.GetFloat("HeartPosY");
						vect.z=PlayerPrefs.GetFloat("HeartPosZ");
						
						d2.heartPosition=vect;
					}
					if(d2.clubCards>0)
					{
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("ClubPosX");
						vect.y=PlayerPrefs.GetFloat("ClubPosY");
						vect.z=PlayerPrefs.GetFloat("ClubPosZ");
						
						d2.clubPosition=vect;
					}
					if(d2.diamondCards>0)
					{
						Vector3 vect;
						vect.x=PlayerPrefs.GetFloat("DiamondPosX");
						vect.y=PlayerPrefs.GetFloat("DiamondPosY");
						vect.z=PlayerPrefs.GetFloat("DiamondPosZ");
						
						d2.diamondPosition=vect;
					}
				}
				
			}

			// Runs after both the deal and the restore path, so GoBack is enabled only once the
			// layout exists.
			GoBack gb=GetComponent<GoBack>();
			gb.enabled=true;
		}
	}
}
