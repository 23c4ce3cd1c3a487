/*
 * Moves eligible cards onto the four foundations one at a time, then checks whether any move is
 * left. Another component sets callTheFn or tableauMove. Update turns that into a delayed call to
 * AutoFoundationMoveD. Each call first tries the exposed top card of each tableau column, then the
 * playable waste card, and moves at most one card, writing an undo record, adding score and
 * spawning particles. After a successful move it sets callTheFn again, so cards cascade with a
 * short pause between them. When nothing moves it re-enables card colliders, sets dt.noMoves from
 * four move checkers and sets dt.proceed.
 */
using UnityEngine;

public class AutoMoveD : MonoBehaviour {
	/// <summary>
	/// Card data of the candidate currently being examined; reused by the tableau pass and the
	/// waste pass.
	/// </summary>
	private CardProperty cp;
	
	/// <summary>
	/// Shared DrawTwo state read and written here: foundation counts, slot positions, per-suit
	/// flags, empty-slot flags, score and move times.
	/// </summary>
	private DrawTwo dt;


	/// <summary>
	/// Must carry the CardGen that holds the seven tableau column stacks (i1Details..i7Details with
	/// their i1Top..i7Top counters).
	/// </summary>
	public GameObject obj1;
	private CardGen cg;
	
	private StockCardD sc;
	
	private MoveHandlerD mhScript;
	
	private bool repeat;
	
	/// <summary>
	/// Scratch array reused for every tag lookup, including lookups made in the middle of the
	/// tableau loop that iterates it.
	/// </summary>
	private GameObject[] gos;

	/// <summary>
	/// Tableau column (1 to 7) the moving card leaves; selects which CardGen stack is read and
	/// decremented.
	/// </summary>
	private int prevColumn;
	
	/// <summary>
	/// Foundation code for the move: 10 spades, 11 hearts, 12 clubs, 13 diamonds. The code follows
	/// the suit, not the physical slot, which is whichever empty slot the suit claimed first.
	/// </summary>
	private int nextColumn;
	
	/// <summary>
	/// True once the tableau pass has found a card to move; also blocks the later suit checks on
	/// the same card.
	/// </summary>
	private bool next;
	
	/// <summary>
	/// Same suit-based foundation code as nextColumn, used for the waste card.
	/// </summary>
	private int nextCol;
	
	private bool canBeMoved;
	
	/// <summary>
	/// First character of the card's name, compared with 's', 'h', 'c' and 'd' to get its suit.
	/// </summary>
	private char toc;
	
	/// <summary>
	/// The four foundation slot objects; their colliders are switched on while moves are resolved
	/// and off again when the pass ends with no move.
	/// </summary>
	public GameObject Spade;
	
	public GameObject Heart;
	
	public GameObject Club;
	
	public GameObject Diamond;
	
	/// <summary>
	/// World position of the card lying beneath the moved tableau card; the ray that flips or
	/// re-tags that card is cast through it.
	/// </summary>
	private Vector3 lastPos;
	
	private Vector3 zero;
	
	/// <summary>
	/// Set at the end of a successful move to request another pass; Update consumes it on the next
	/// frame.
	/// </summary>
	public bool callTheFn;
	
	public bool tableauMove;
	
	/// <summary>
	/// Set when the moved card had no card beneath it in its column, so no ray is cast and nothing
	/// is flipped.
	/// </summary>
	private bool noRay;
	
	/// <summary>
	/// Row of the waste card being moved; later waste cards above this row shift down by one.
	/// </summary>
	private int previousRow;
	
	/// <summary>
	/// Must carry the four move checkers used to decide dt.noMoves.
	/// </summary>
	public GameObject obj2;
	
	/// <summary>
	/// Prefabs instantiated at the foundation position whenever a card lands there, one per suit.
	/// </summary>
	public ParticleEmitter spadeParticle;
	
	public ParticleEmitter heartParticle;
	
	public ParticleEmitter clubParticle;
	
	public ParticleEmitter diamondParticle;

	private ParticleEmitter pEm;
	
	// Undo

	private UndoMoveD uM;
	
	// Previous Row

	private int prevRow;

	
	/// <summary>
	/// Caches DrawTwo and UndoMoveD from this GameObject and CardGen from obj1. All three are used
	/// without null checks later.
	/// </summary>
	void Start () {
		callTheFn = false;
		dt = gameObject.GetComponent<DrawTwo>();
		cg = obj1.GetComponent<CardGen>();
		zero.x = 0;
		zero.y = 0;
		zero.z = 0;
		uM = GetComponent<UndoMoveD>();

		
	}
	
	// Update is called once per frame
	void Update () {
		// The callTheFn request becomes tableauMove and is consumed in the same frame, so each
		// request schedules exactly one Invoke.
		if (callTheFn) {
			tableauMove = true;
			callTheFn = false;
		}
		if(tableauMove){
			tableauMove = false;
			if (dt.curCard != null) {
				// When the current card is tagged FaceDownDeck the next pass runs after 0.05 s
				// instead of 0.25 s; with no current card the 0.25 s delay is used.
				if (dt.curCard.tag != "FaceDownDeck") {
					Invoke("AutoFoundationMoveD", 0.25f);
				}
				else {
					Invoke("AutoFoundationMoveD", 0.05f);
				}
			}
			else {
				Invoke("AutoFoundationMoveD", 0.25f);
			}
		}
	}

	/// <summary>
	/// Runs one pass and moves at most one card. A tableau card is preferred; the waste card is
	/// tried only if no tableau card moved.
	/// </summary>
	void AutoFoundationMoveD () {
		Spade.collider.enabled = true;
		Heart.collider.enabled = true;
		Club.collider.enabled = true;
		Diamond.collider.enabled = true;	

		// Per-pass state is cleared so values from the previous card cannot leak into this one.
		prevColumn = 0;
		nextColumn = 0;
		next = false;
		lastPos = zero;
		noRay = false;

		// Colliders of exposed and face-up cards are switched on before any lookup or raycast
		// relies on them.
		gos = GameObject.FindGameObjectsWithTag ("IntTop");
		for (int i = 0; i < gos.Length; i++) 
		{
			gos[i].collider.enabled = true;
		}
		gos = GameObject.FindGameObjectsWithTag ("FaceUp");
		for (int i = 0; i < gos.Length; i++) 
		{
			gos[i].collider.enabled = true;
		}

		
		// The first IntTop card in lookup order that fits its suit's foundation is moved; the loop
		// then breaks.
		gos = GameObject.FindGameObjectsWithTag ("IntTop");
		for(int j = 0; j < gos.Length; j++)
		{
			cp = gos[j].GetComponent<CardProperty>();
			prevColumn = cp.currentColumn;
		
			// Also add the current row

			prevRow = cp.currentRow;

		
			toc = gos[j].name[0];
			
			// Fits when its number is one above that suit's foundation count. Example: with
			// dt.spadeCards at 3, only spade number 4 passes.
			if((toc == 's')&&(cp.no == dt.spadeCards + 1)&&(!next))
			{				
				// While the suit's flag is set, the suit has no slot yet. It takes the first empty
				// slot in the order Spade, Heart, Club, Diamond and clears its flag, so later
				// checks in this chain are skipped. Once the flag is clear, the suit keeps that
				// slot.
				if((dt.spadeFlag)&&(dt.spadeEmpty))
				{
					dt.spadePosition = Spade.transform.position;
					dt.spadeEmpty = false;
					dt.spadeFlag = false;
				}
				if((dt.spadeFlag)&&(dt.heartEmpty))
				{
					dt.spadePosition = Heart.transform.position;
					dt.heartEmpty = false;
					dt.spadeFlag = false;
				}
				if((dt.spadeFlag)&&(dt.clubEmpty))
				{
					dt.spadePosition = Club.transform.position;
					dt.clubEmpty = false;
					dt.spadeFlag = false;
				}
				if((dt.spadeFlag)&&(dt.diamondEmpty))
				{
					dt.spadePosition = Diamond.transform.position;
					dt.diamondEmpty = false;
					dt.spadeFlag = false;
				}
				// A clear flag means the suit owns a slot. Every move raises the stored position
				// by 0.01 before the card is placed there, so the k-th card sits at slot y plus
				// 0.01k. Example: the third spade lands 0.03 above its slot.
				if(!dt.spadeFlag)
				{
					next = true;
					nextColumn = 10;
					dt.spadePosition.y = dt.spadePosition.y + 0.01f;
				}

			}
			else if((cp.no == dt.heartCards + 1)&&(toc == 'h')&&(!next))
			{
				if((dt.heartFlag)&&(dt.spadeEmpty))
				{
					dt.heartPosition = Spade.transform.position;
					dt.spadeEmpty = false;
					dt.heartFlag = false;
				}
				if((dt.heartFlag)&&(dt.heartEmpty))
				{
					dt.heartPosition = Heart.transform.position;
					dt.heartEmpty = false;
					dt.heartFlag = false;
				}
				if((dt.heartFlag)&&(dt.clubEmpty))
				{
					dt.heartPosition = Club.transform.position;
					dt.clubEmpty = false;
					dt.heartFlag = false;
				}
				if((dt.heartFlag)&&(dt.diamondEmpty))
				{
					dt.heartPosition = Diamond.transform.position;
					dt.diamondEmpty = false;
					dt.heartFlag = false;
				}
				if(!dt.heartFlag)
				{
					next = true;
					nextColumn = 11;
					dt.heartPosition.y = dt.heartPosition.y + 0.01f;
				}
			}
			else if((cp.no == dt.clubCards + 1)&&(toc == 'c')&&(!next))
			{
				if((dt.clubFlag)&&(dt.spadeEmpty))
				{
					dt.clubPosition = Spade.transform.position;
					dt.spadeEmpty = false;
					dt.clubFlag = false;
				}
				if((dt.clubFlag)&&(dt.heartEmpty))
				{
					dt.clubPosition = Heart.transform.position;
					dt.heartEmpty = false;
					dt.clubFlag = false;
				}
				if((dt.clubFlag)&&(dt.clubEmpty))
				{
					dt.clubPosition = Club.transform.position;
					dt.clubEmpty = false;
					dt.clubFlag = false;
				}
				if((dt.clubFlag)&&(dt.diamondEmpty))
				{
					dt.clubPosition = Diamond.transform.position;
					dt.diamondEmpty = false;
					dt.clubFlag = false;
				}
				if(!dt.clubFlag)
				{
					next = true;
					nextColumn = 12;
					dt.clubPosition.y = dt.clubPosition.y + 0.01f;
				}

			}
			else if((cp.no == dt.diamondCards + 1)&&(toc == 'd')&&(!next))
			{
				if((dt.diamondFlag)&&(dt.spadeEmpty ))
				{
					dt.diamondPosition = Spade.transform.position;
					dt.spadeEmpty = false;
					dt.diamondFlag = false;
				}
				if((dt.diamondFlag)&&(dt.heartEmpty))
				{
					dt.diamondPosition = Heart.transform.position;
					dt.heartEmpty = false;
					dt.diamondFlag = false;
				}
				if((dt.diamondFlag)&&(dt.clubEmpty))
				{
					dt.diamondPosition = Club.transform.position;
					dt.clubEmpty = false;
					dt.diamondFlag = false;
				}
				if((dt.diamondFlag)&&(dt.diamondEmpty))
				{
					dt.diamondPosition = Diamond.transform.position;
					dt.diamondEmpty = false;
					dt.diamondFlag = false;
				}
				if(!dt.diamondFlag)
				{
					next = true;
					nextColumn = 13;
					dt.diamondPosition.y = dt.diamondPosition.y + 0.01f;
				}
			}
			else
			{
				next = false;
			}
			
			
			// Single card movement to foundation
			if(next)
			{
				// Undo
				uM.whichMove[uM.noOfMoves] = 1;
				
				// whichMove entry 1 marks a single tableau-to-foundation move. The sDetails entry
				// is indexed by noOfSingleCardMoves, which is only incremented after the move
				// completes, so every write below fills the same record.
				uM.noOfMoves++;
				
				uM.sDetails[uM.noOfSingleCardMoves].cCard = gos[j];
				uM.sDetails[uM.noOfSingleCardMoves].pCol = prevColumn;

				uM.sDetails[uM.noOfSingleCardMoves].pRow = prevRow;
				
				uM.sDetails[uM.noOfSingleCardMoves].cCol = nextColumn;
				
				uM.sDetails[uM.noOfSingleCardMoves].pPos = gos[j].transform.position;
				
				uM.sDetails[uM.noOfSingleCardMoves].pTag = gos[j].tag;

				uM.sDetails[uM.noOfSingleCardMoves].cRow = 0;
				
				uM.sDetails[uM.noOfSingleCardMoves].nCard = null;
				// End of Undo
				
				if(prevColumn == 1)
				{
					// Entry iNTop - 2 of the column stack is read before the counter is
					// decremented. Example: with i1Top at 5, entry 3 becomes lastPos. If the
					// counter is below 2 (for example 1 gives -1), noRay is set instead.
					if(cg.i1Top - 2 >= 0)
					{
						lastPos = cg.i1Details[cg.i1Top - 2];		
					}
					else
					{
						noRay = true;
					}

				}
				if(prevColumn == 2)
				{
					if(cg.i2Top - 2 >= 0)
					{
						lastPos = cg.i2Details[cg.i2Top - 2];	
					}
					else
					{
						noRay = true;
					}
				}
				if(prevColumn == 3)
				{
					if(cg.i3Top - 2 >= 0)
					{
						lastPos = cg.i3Details[cg.i3Top - 2];	
					}
					else
					{
						noRay = true;	
					}
				}
				if(prevColumn == 4)
				{
					if(cg.i4Top - 2 >= 0)
					{
						lastPos = cg.i4Details[cg.i4Top - 2];	
					}
					else
					{
						noRay = true;	
					}
				}
				if(prevColumn == 5)
				{
					if(cg.i5Top - 2 >= 0)
					{
						lastPos = cg.i5Details[cg.i5Top - 2];	
					}
					else
					{
						noRay = true;	
					}
				}
				if(prevColumn == 6)
				{
					if(cg.i6Top - 2 >= 0)
					{
						lastPos = cg.i6Details[cg.i6Top - 2];	
					}
					else
					{
						noRay = true;	
					}
				}
				if(prevColumn == 7)
				{
					if(cg.i7Top - 2 >= 0)
					{
						lastPos = cg.i7Details[cg.i7Top - 2];	
					}
					else
					{
						noRay = true;	
					}
				}
				
				// The column's counter drops by one because the card has left it; this must follow
				// the lastPos lookup above.
				if(prevColumn == 1)
				{
					cg.i1Top--;
				}
				if(prevColumn == 2)
				{
					cg.i2Top--;
				}
				if(prevColumn == 3)
				{
					cg.i3Top--;
				}
				if(prevColumn == 4)
				{
					cg.i4Top--;
				}
				if(prevColumn == 5)
				{
					cg.i5Top--;
				}
				if(prevColumn == 6)
				{
					cg.i6Top--;
				}
				if(prevColumn == 7)
				{
					cg.i7Top--;
				}
				
				// The card's column becomes the foundation code and its row becomes 0.
				CardProperty cpp = gos[j].GetComponent<CardProperty>();
				cpp.currentColumn = nextColumn;
				cpp.currentRow = 0;
				
				// The card is placed at its suit's slot position, that suit's count is incremented
				// and the card is tagged Dest, which takes it out of later IntTop and FaceUp
				// lookups.
				if(nextColumn == 10)
				{
					gos[j].transform.position = dt.spadePosition;
					dt.spadeCards++;
					gos[j].tag = "Dest";
					pEm = Instantiate(spadeParticle, dt.spadePosition, spadeParticle.transform.rotation) as ParticleEmitter;
					pEm.emit = true;					

				}
				if(nextColumn == 11)
				{
					gos[j].transform.position = dt.heartPosition;
					dt.heartCards++;
					gos[j].tag = "Dest";	
					pEm = Instantiate(heartParticle, dt.heartPosition, heartParticle.transform.rotation) as ParticleEmitter;
					pEm.emit = true;										
				}
				if(nextColumn == 12)
				{
					gos[j].transform.position = dt.clubPosition;
					dt.clubCards++;
					gos[j].tag = "Dest";	
					pEm = Instantiate(clubParticle, dt.clubPosition, clubParticle.transform.rotation) as ParticleEmitter;
					pEm.emit = true;										
				}
				if(nextColumn == 13)
				{
					gos[j].transform.position = dt.diamondPosition;
					dt.diamondCards++;
					gos[j].tag = "Dest";
					pEm = Instantiate(diamondParticle, dt.diamondPosition, diamondParticle.transform.rotation) as ParticleEmitter;
					pEm.emit = true;					
				}
				// Undo
				uM.sDetails[uM.noOfSingleCardMoves].cPos = gos[j].transform.position;
				// Destination position and tag are recorded only after placement, so undo gets the
				// final values.
				uM.sDetails[uM.noOfSingleCardMoves].cTag = gos[j].tag;
				// End of Undo

				cpp.currentPosition = gos[j].transform.position;
				cpp.currentTag = gos[j].tag;

				// lastPos is projected to screen space and turned back into a camera ray, so the
				// ray hits whatever card is visible at that spot.
				Vector3 temp = Camera.main.WorldToScreenPoint(lastPos);
				Ray ray = Camera.main.ScreenPointToRay(temp);
				
				
				// Positioned and FaceUp colliders are switched on so the ray can hit the card
				// beneath, even when it is face down. gos is overwritten here, which is why the
				// outer loop must break after this move.
				gos = GameObject.FindGameObjectsWithTag ("Positioned");
				RaycastHit hit;
				for (int a = 0; a < gos.Length; a ++) 
				{
					gos[a].collider.enabled = true;
				}
				gos = GameObject.FindGameObjectsWithTag ("FaceUp");
				for (int a = 0; a < gos.Length; a ++) 
				{
					gos[a].collider.enabled = true;
				}
				
				if(!noRay)
				{
					// The hit card and its tag are stored in the undo record so the flip and
					// re-tag can be reversed.
					if (Physics.Raycast (ray, out hit))
					{
						// Undo
						uM.sDetails[uM.noOfSingleCardMoves].pCard = hit.collider.gameObject;
						uM.sDetails[uM.noOfSingleCardMoves].prevCardTag = hit.collider.gameObject.tag;
						// End of Undo
						
						CardProperty cpT = hit.collider.gameObject.GetComponent<CardProperty>();
						// A face-down (Positioned) card is turned face up: the flip sound plays,
						// the card rotates 180 degrees about z and it is marked visible.
						if(hit.collider.gameObject.tag	== "Positioned")
						{	
							GameObject.Find("CardFlip").audio.Play ();					
							hit.collider.gameObject.transform.Rotate(0f,0f,180f);
							cpT.visible = true;
						}
						// Whatever was hit becomes the column's new exposed card, tagged IntTop
						// and mirrored in its CardProperty.
						hit.collider.gameObject.tag = "IntTop";
						cpT.currentTag = hit.collider.tag;
					}
					else
					{
						print ("No ray");
					}
				}
				// Positioned colliders are switched off again so face-down cards stay unclickable.
				gos = GameObject.FindGameObjectsWithTag ("Positioned");
				for (int a = 0; a < gos.Length; a ++) 
				{
					gos[a].collider.enabled = false;
				}			

				// Each foundation move adds 15 to the score.
				dt.score = dt.score + 15;
				// Undo
				uM.noOfSingleCardMoves++;
				
				// Move times are recorded only while lastMoveFlag is set. The first-move time is
				// set only in that same case, once.
				if(dt.lastMoveFlag)
				{
					dt.lastMoveTime = Mathf.Floor (Time.time);

					dt.lastMoveFlag = false;
					if(dt.firstMoveFlag)
					{
						dt.firstMoveTime = Mathf.Ceil (Time.time);
						dt.firstMoveFlag = false;
					}
				}
				// End of Undo
				break;
			}
		}
		
		
		// A tableau move led here: request another pass so the next eligible card can follow after
		// the Invoke delay.
		if(next)
		{
			next = false;
			callTheFn = true;
		}
		else
		{
			// No tableau card moved, so the waste card is tried instead.
			Spade.collider.enabled = true;
			Heart.collider.enabled = true;
			Club.collider.enabled = true;
			Diamond.collider.enabled = true;
			nextCol = 0;
			canBeMoved = false;
			GameObject obj = null;
			
			
			gos = GameObject.FindGameObjectsWithTag ("IntTop");
			for (int f = 0; f < gos.Length; f++) 
			{
				gos[f].collider.enabled = true;
			}
			gos = GameObject.FindGameObjectsWithTag ("FaceUp");
			for (int f = 0; f < gos.Length; f++) 
			{
				gos[f].collider.enabled = true;
			}

			sc = gameObject.GetComponent<StockCardD>();
			// obj is always null at this point, so the ray at sc.secondPosition is always cast.
			// The ray at the waste pile position is cast only if that first ray hits nothing.
			if(obj == null)
			{
				Vector3 temp = Camera.main.WorldToScreenPoint(sc.secondPosition);
				Ray ray = Camera.main.ScreenPointToRay(temp);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit))
				{
					obj = hit.collider.gameObject;

				}
				else
				{
					obj = null;
				}
			}

			if(obj == null)
			{
				Vector3 temp = Camera.main.WorldToScreenPoint(sc.WastePile.transform.position);
				Ray ray = Camera.main.ScreenPointToRay(temp);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit))
				{
					obj = hit.collider.gameObject;

				}
				else
				{
					obj = null;
				}
			}


			if(obj != null)
			{
				cp = obj.GetComponent<CardProperty>();
	
				// Also add the current row

				previousRow = cp.currentRow;

		
				// The hit card must pass the same suit and number rules as tableau cards and
				// claims a slot in the same way.
				toc = obj.name[0];
				
				if((toc == 's')&&(cp.no == dt.spadeCards + 1)&&(!canBeMoved))
				{


					if((dt.spadeFlag)&&(dt.spadeEmpty))
					{
						dt.spadePosition = Spade.transform.position;
						dt.spadeEmpty = false;
						dt.spadeFlag = false;
					}
					if((dt.spadeFlag)&&(dt.heartEmpty))
					{
						dt.spadePosition = Heart.transform.position;
						dt.heartEmpty = false;
						dt.spadeFlag = false;
					}
					if((dt.spadeFlag)&&(dt.clubEmpty))
					{
						dt.spadePosition = Club.transform.position;
						dt.clubEmpty = false;
						dt.spadeFlag = false;
					}
					if((dt.spadeFlag)&&(dt.diamondEmpty))
					{
						dt.spadePosition = Diamond.transform.position;
						dt.diamondEmpty = false;
						dt.spadeFlag = false;
					}
					if(!dt.spadeFlag)
					{
						canBeMoved = true;
						nextCol = 10;
						dt.spadePosition.y = dt.spadePosition.y + 0.01f;
					}

			
				}
				else if((cp.no == dt.heartCards + 1)&&(toc == 'h')&&(!canBeMoved))
				{					
					
					if((dt.heartFlag)&&(dt.spadeEmpty))
					{
						dt.heartPosition = Spade.transform.position;
						dt.spadeEmpty = false;
						dt.heartFlag = false;
					}
					if((dt.heartFlag)&&(dt.heartEmpty))
					{
						dt.heartPosition = Heart.transform.position;
						dt.heartEmpty = false;
						dt.heartFlag = false;
					}
					if((dt.heartFlag)&&(dt.clubEmpty))
					{
						dt.heartPosition = Club.transform.position;
						dt.clubEmpty = false;
						dt.heartFlag = false;
					}
					if((dt.heartFlag)&&(dt.diamondEmpty))
					{
						dt.heartPosition = Diamond.transform.position;
						dt.diamondEmpty = false;
						dt.heartFlag = false;
					}
					if(!dt.heartFlag)
					{
						canBeMoved = true;
						nextCol = 11;
						dt.heartPosition.y = dt.heartPosition.y + 0.01f;
					}
				}
				else if((cp.no == dt.clubCards + 1)&&(toc == 'c')&&(!canBeMoved))
				{
					if((dt.clubFlag)&&(dt.spadeEmpty))
					{
						dt.clubPosition = Spade.transform.position;
						dt.spadeEmpty = false;
						dt.clubFlag = false;
					}
					if((dt.clubFlag)&&(dt.heartEmpty))
					{
						dt.clubPosition = Heart.transform.position;
						dt.heartEmpty = false;
						dt.clubFlag = false;
					}
					if((dt.clubFlag)&&(dt.clubEmpty))
					{
						dt.clubPosition = Club.transform.position;
						dt.clubEmpty = false;
						dt.clubFlag = false;
					}
					if((dt.clubFlag)&&(dt.diamondEmpty))
					{
						dt.clubPosition = Diamond.transform.position;
						dt.diamondEmpty = false;
						dt.clubFlag = false;
					}
					if(!dt.clubFlag)
					{
						canBeMoved = true;
						nextCol = 12;
						dt.clubPosition.y = dt.clubPosition.y + 0.01f;
					}

				}
				else if((cp.no == dt.diamondCards + 1)&&(toc == 'd')&&(!canBeMoved))
				{
					if((dt.diamondFlag)&&(dt.spadeEmpty))
					{
						dt.diamondPosition = Spade.transform.position;
						dt.spadeEmpty = false;
						dt.diamondFlag = false;
					}
					if((dt.diamondFlag)&&(dt.heartEmpty))
					{
						dt.diamondPosition = Heart.transform.position;
						dt.heartEmpty = false;
						dt.diamondFlag = false;
					}
					if((dt.diamondFlag)&&(dt.clubEmpty))
					{
						dt.diamondPosition = Club.transform.position;
						dt.clubEmpty = false;
						dt.diamondFlag = false;
					}
					if((dt.diamondFlag)&&(dt.diamondEmpty))
					{
						dt.diamondPosition = Diamond.transform.position;
						dt.diamondEmpty = false;
						dt.diamondFlag = false;
					}
					if(!dt.diamondFlag)
					{
						canBeMoved = true;
						nextCol = 13;
						dt.diamondPosition.y = dt.diamondPosition.y + 0.01f;
					}
				}
				else
				{
					canBeMoved = false;
				}

				if(canBeMoved)
				{
					// Undo
					uM.whichMove[uM.noOfMoves] = 3;
				
					// whichMove entry 3 marks a waste move; the wMove record (indexed by
					// noOfWCardMoves) gets move type 2 and the card's starting tag and position.
					uM.noOfMoves++;
				
					uM.wMove[uM.noOfWCardMoves].move = 2;
					uM.wMove[uM.noOfWCardMoves].theCard = obj;
					uM.wMove[uM.noOfWCardMoves].p1Tag = obj.tag;
					uM.wMove[uM.noOfWCardMoves].p1Pos = obj.transform.position;
					uM.wMove[uM.noOfWCardMoves].nCard = null;
					// End of Undo

					if(sc.fudTop > 0)
					{
						// fudTop drops by one but never goes below 0.
						sc.fudTop--;
					}
					else
					{
						sc.fudTop = 0;
					}
					// Bury cards
					
					gos = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
					// Waste cards above the removed card close the gap. Example: if previousRow is
					// 2, cards at rows 3 and 4 become rows 2 and 3.
					for(int n = 0; n < gos.Length; n++)
					{
						CardProperty cp3 = gos[n].GetComponent<CardProperty>(); 
						if(cp3.currentRow > previousRow)
						{
							cp3.currentRow--;
						}
					}
					
					// Undo
					uM.wMove[uM.noOfWCardMoves].lCard = sc.lastCard;


					// End of bury cards
					if(sc.lastCard == null)
					{
						// sc.lastCard is stored in the undo record before it is cleared. Without a
						// lastCard every FaceUpDeck collider is enabled; otherwise only that
						// card's collider is enabled.
						gos = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
						for (int f = 0; f < gos.Length; f++) 
						{
							gos[f].collider.enabled = true;
						}
					}
					if(sc.lastCard != null)
					{
						sc.lastCard.collider.enabled = true;
					
						sc.lastCard = null;
					}

				
					CardProperty cp2 = obj.GetComponent<CardProperty>();
					
					// Undo
					uM.wMove[uM.noOfWCardMoves].p1Col = cp2.currentColumn;
					// The starting column and row are recorded before they are overwritten with
					// the foundation code and row 0.
					uM.wMove[uM.noOfWCardMoves].p1Row = cp2.currentRow;
					
					cp2.currentColumn = nextCol;
					cp2.currentRow = 0;
					// The card is placed and counted exactly as in the tableau branch, using
					// nextCol.
					if(nextCol == 10)
					{
						obj.transform.position = dt.spadePosition;
						dt.spadeCards++;
						obj.tag = "Dest";	
						pEm = Instantiate(spadeParticle, dt.spadePosition, spadeParticle.transform.rotation) as ParticleEmitter;
						pEm.emit = true;						
					}
					if(nextCol == 11)
					{
						obj.transform.position = dt.heartPosition;
						dt.heartCards++;
						obj.tag = "Dest";
						pEm = Instantiate(heartParticle, dt.heartPosition, heartParticle.transform.rotation) as ParticleEmitter;
						pEm.emit = true;						
					}
					if(nextCol == 12)
					{
						obj.transform.position = dt.clubPosition;
						dt.clubCards++;
						obj.tag = "Dest";
						pEm = Instantiate(clubParticle, dt.clubPosition, clubParticle.transform.rotation) as ParticleEmitter;
						pEm.emit = true;						
				 
					}
					if(nextCol == 13)
					{
						obj.transform.position = dt.diamondPosition;
						dt.diamondCards++;
						obj.tag = "Dest";
						pEm = Instantiate(diamondParticle, dt.diamondPosition, diamondParticle.transform.rotation) as ParticleEmitter;
						pEm.emit = true;						
					}
					
					// Undo
					uM.wMove[uM.noOfWCardMoves].c1Col = cp2.currentColumn;
					// The card's final column, row, tag and position go to the undo record and are
					// mirrored in its CardProperty.
					uM.wMove[uM.noOfWCardMoves].c1Row = cp2.currentRow;
					uM.wMove[uM.noOfWCardMoves].c1Tag = obj.tag;
					uM.wMove[uM.noOfWCardMoves].c1Pos = obj.transform.position;
					cp2.currentPosition = obj.transform.position;
					cp2.currentTag = obj.tag;
					
					// A waste move also adds 15 to the score, and then the record index advances.
					dt.score = dt.score + 15;
					uM.noOfWCardMoves++;
					
					if(dt.lastMoveFlag)
					{
						dt.lastMoveTime = Mathf.Floor (Time.time);

						dt.lastMoveFlag = false;
						if(dt.firstMoveFlag)
						{
							dt.firstMoveTime = Mathf.Ceil (Time.time);
							dt.firstMoveFlag = false;
						}
					}

				}
			}
			// A waste move also chains into another pass; otherwise the cascade ends here.
			if(canBeMoved)
			{
				canBeMoved = false;
				callTheFn = true;		
			} 
			else
			{
				// With no move found, colliders of Positioned, FaceUp and IntTop cards are all
				// switched back on.
				gos = GameObject.FindGameObjectsWithTag ("Positioned");
				for (int f = 0; f < gos.Length; f++) 
				{
					gos[f].collider.enabled = true;
				}
				gos = GameObject.FindGameObjectsWithTag ("FaceUp");
				for (int f = 0; f < gos.Length; f++) 
				{
					gos[f].collider.enabled = true;
				}
				
				gos = GameObject.FindGameObjectsWithTag ("IntTop");
				for (int f = 0; f < gos.Length; f++) 
				{
					gos[f].collider.enabled = true;
				}

				
				// Evaluate has moves flag
				if((dt.spadeCards != 13)||(dt.heartCards != 13)||(dt.clubCards != 13)||(dt.diamondCards != 13))
				{
					// Runs only when at least one suit has fewer than 13 cards. The checks run in
					// order, and the chain stops at the first one that returns false; dt.noMoves
					// becomes true only when all four return true.
					bool chk = true;
					StockWasteMoveD swMove = obj2.GetComponent<StockWasteMoveD>();
					TableauSingleMoveD tSingleMove = obj2.GetComponent<TableauSingleMoveD>();
					TableauMultipleMoveD tMultipleMove =  obj2.GetComponent<TableauMultipleMoveD>();
					FoundationBackMoveD fbMove =  obj2.GetComponent<FoundationBackMoveD>();
					if(chk)
					{
						chk = swMove.StockWasteD();
					}	
					if(chk)
					{
						chk = tSingleMove.TableauSingleD();
					}
					if(chk)
					{
						chk = tMultipleMove.TableauMultipleD();
					}
					if(chk)
					{
						chk = fbMove.BringBackD();
					}
					if(chk)
					{
						dt.noMoves = true;
					}
					else
					{
						dt.noMoves = false;
					}
				}
				// Foundation colliders go off, pending requests are cleared and dt.proceed is set
				// to mark the end of the cascade.
				Spade.collider.enabled = false;
				Heart.collider.enabled = false;
				Club.collider.enabled = false;
				Diamond.collider.enabled = false;
				tableauMove = false;
				callTheFn = false;
				dt.proceed = true;
			}
		}

	}
}
