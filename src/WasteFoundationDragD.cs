/*
 * Resolves the release of a dragged DrawTwo.curCard using shared state on the DrawTwo component:
 * per-suit counts, slot flags and positions, which slots are empty, and the release point endPos.
 * Only the block for the card's suit letter runs. It either claims a free slot near the release
 * point or reuses the slot the suit already holds, and it picks a target column from 10 to 13.
 * When a target is set, the card moves, UndoMoveD gets an entry with the before and after state,
 * and a move out of column 9 closes up the face-up rows in StockCardD.
 */
using UnityEngine;

/// <summary>
/// Handles a card dropped from the waste pile onto a foundation in the draw-two game. The drop is
/// accepted only if the card is the next rank of its suit and lands near a free foundation slot. On
/// success it moves the card, plays a particle effect, adds 15 to the score and records an undo
/// entry.
/// </summary>
public class WasteFoundationDragD :MonoBehaviour {
	
	DrawTwo dt;
	CardProperty cp;
	StockCardD sc;
	GameObject[] gos;
	/// <summary>
	/// prevColumn is the card's column before the move. nextColumn is the suit pile it goes to (10
	/// spades, 11 hearts, 12 clubs, 13 diamonds), whatever slot that pile sits on. 0 means no
	/// target.
	/// </summary>
	int prevColumn = 0;
	int nextColumn = 0;
	int previousRow = 0;
	bool next = false;
	char toc;
	public GameObject Spade;
	public GameObject Heart;
	public GameObject Club;
	public GameObject Diamond;
	Vector3 spPos;
	Vector3 hePos;
	Vector3 clPos;
	Vector3 diPos;
	/// <summary>
	/// Set once in Start, a slot's hit box reaches 2*valX and 2*valY pixels each way. On a 1280x720
	/// screen that is about 118 by 120 pixels either side of the slot centre.
	/// </summary>
	float valX;
	float valY;
	public ParticleEmitter spadeParticle;
	public ParticleEmitter heartParticle;
	public ParticleEmitter clubParticle;
	public ParticleEmitter diamondParticle;
	ParticleEmitter pEm;
	UndoMoveD uM;
	
	void Start(){
		valX = 0.046f*(float)Screen.width;
		valY = 0.083f*(float)Screen.height;
		uM = GetComponent<UndoMoveD>();
	}
	void Update () {
	}
	/// <summary>
	/// Always returns true, whether or not the drop was taken. Callers see an accepted move through
	/// dt.success, which this method sets but never resets. dt.endPos must be in screen space,
	/// since it is compared with WorldToScreenPoint results.
	/// </summary>
	public bool WasteToFoundationDragD(){
		prevColumn = 0;
		nextColumn = 0;
		next = false;
		Spade.collider.enabled = true;
		Heart.collider.enabled = true;
		Club.collider.enabled = true;
		Diamond.collider.enabled = true;
		spPos = Camera.main.WorldToScreenPoint(Spade.transform.position);
		hePos = Camera.main.WorldToScreenPoint(Heart.transform.position);
		clPos = Camera.main.WorldToScreenPoint(Club.transform.position);
		diPos = Camera.main.WorldToScreenPoint(Diamond.transform.position);
		dt = gameObject.GetComponent<DrawTwo>();
		cp = dt.curCard.GetComponent<CardProperty>();
		// The suit is the first letter of the card's name. A name starting with anything other
		// than s, h, c or d matches no block and is ignored.
		toc = dt.curCard.name[0];
		dt.curCard.collider.enabled = false;
		prevColumn = cp.currentColumn;
		previousRow = cp.currentRow;
		// cp.no must be one above the suit's count on the foundation. With 3 spades placed, only a
		// card whose no is 4 passes.
		if(toc == 's' && dt.spadeCards == cp.no-1) {
			// While spadeFlag is true the suit owns no slot yet. The empty slots are then tried in
			// the order spade, heart, club, diamond, and the first whose box holds the release
			// point is taken; clearing the flag stops the later tests.
			if(dt.spadeFlag && dt.spadeEmpty && dt.endPos.x>spPos.x-2*valX && dt.endPos.x<spPos.x+2*valX &&
			   dt.endPos.y>spPos.y-2*valY && dt.endPos.y<spPos.y+2*valY){				
				dt.spadePosition = Spade.transform.position;
				dt.spadeEmpty = false;
				dt.spadeFlag = false;
			}
			if(dt.spadeFlag && dt.heartEmpty && dt.endPos.x>hePos.x-2*valX && dt.endPos.x<hePos.x+2*valX &&
			   dt.endPos.y>hePos.y-2*valY && dt.endPos.y<hePos.y+2*valY){
				dt.spadePosition = Heart.transform.position;
				dt.heartEmpty = false;
				dt.spadeFlag = false;
			}
			if(dt.spadeFlag && dt.clubEmpty && dt.endPos.x>clPos.x-2*valX && dt.endPos.x<clPos.x+2*valX &&
			   dt.endPos.y>clPos.y-2*valY && dt.endPos.y<clPos.y+2*valY){
				dt.spadePosition = Club.transform.position;
				dt.clubEmpty = false;
				dt.spadeFlag = false;
			}
			if(dt.spadeFlag && dt.diamondEmpty && dt.endPos.x>diPos.x-2*valX && dt.endPos.x<diPos.x+2*valX &&
			   dt.endPos.y>diPos.y-2*valY && dt.endPos.y<diPos.y+2*valY){
				dt.spadePosition = Diamond.transform.position;
				dt.diamondEmpty = false;
				dt.spadeFlag = false;
			}
			
			// Once the flag is false this runs even when no test above matched, so the release
			// point is not checked. Height grows 0.01 per card: an ace lands at slot y plus 0.01,
			// a two at plus 0.02.
			if(!dt.spadeFlag){
				next = true;
				nextColumn = 10;
				dt.spadePosition.y = dt.spadePosition.y + 0.01f;
			}
		}
		if(toc == 'h' && dt.heartCards == cp.no-1) {
			if(dt.heartFlag && dt.spadeEmpty && dt.endPos.x>spPos.x-2*valX && dt.endPos.x<spPos.x+2*valX &&
			   dt.endPos.y>spPos.y-2*valY && dt.endPos.y<spPos.y+2*valY){
				dt.heartPosition = Spade.transform.position;
				dt.spadeEmpty = false;
				dt.heartFlag = false;
			}
			if(dt.heartFlag && dt.heartEmpty && dt.endPos.x>hePos.x-2*valX && dt.endPos.x<hePos.x+2*valX &&
			   dt.endPos.y>hePos.y-2*valY && dt.endPos.y<hePos.y+2*valY){
				dt.heartPosition = Heart.transform.position;
				dt.heartEmpty = false;
				dt.heartFlag = false;
			}
			if(dt.heartFlag && dt.clubEmpty && dt.endPos.x>clPos.x-2*valX && dt.endPos.x<clPos.x+2*valX &&
			   dt.endPos.y>clPos.y-2*valY && dt.endPos.y<clPos.y+2*valY){
				dt.heartPosition = Club.transform.position;
				dt.clubEmpty = false;
				dt.heartFlag = false;
			}
			if(dt.heartFlag && dt.diamondEmpty && dt.endPos.x>diPos.x-2*valX && dt.endPos.x<diPos.x+2*valX &&
			   dt.endPos.y>diPos.y-2*valY && dt.endPos.y<diPos.y+2*valY){
				dt.heartPosition = Diamond.transform.position;
				dt.diamondEmpty = false;
				dt.heartFlag = false;
			}
			if(!dt.heartFlag){
				next = true;
				nextColumn = 11;
				dt.heartPosition.y = dt.heartPosition.y + 0.01f;
			}
		}
		if(toc == 'c' && dt.clubCards == cp.no-1) {
			if(dt.clubFlag && dt.spadeEmpty && dt.endPos.x>spPos.x-2*valX && dt.endPos.x<spPos.x+2*valX &&
			   dt.endPos.y>spPos.y-2*valY && dt.endPos.y<spPos.y+2*valY){
				dt.clubPosition = Spade.transform.position;
				dt.spadeEmpty = false;
				dt.clubFlag = false;
			}
			if(dt.clubFlag && dt.heartEmpty && dt.endPos.x>hePos.x-2*valX && dt.endPos.x<hePos.x+2*valX &&
			   dt.endPos.y>hePos.y-2*valY && dt.endPos.y<hePos.y+2*valY){
				dt.clubPosition = Heart.transform.position;
				dt.heartEmpty = false;
				dt.clubFlag = false;
			}
			if(dt.clubFlag && dt.clubEmpty && dt.endPos.x>clPos.x-2*valX && dt.endPos.x<clPos.x+2*valX &&
			   dt.endPos.y>clPos.y-2*valY && dt.endPos.y<clPos.y+2*valY){
				dt.clubPosition = Club.transform.position;
				dt.clubEmpty = false;
				dt.clubFlag = false;
			}
			if(dt.clubFlag && dt.diamondEmpty && dt.endPos.x>diPos.x-2*valX && dt.endPos.x<diPos.x+2*valX &&
			   dt.endPos.y>diPos.y-2*valY && dt.endPos.y<diPos.y+2*valY){
				dt.clubPosition = Diamond.transform.position;
				dt.diamondEmpty = false;
				dt.clubFlag = false;
			}
			if(!dt.clubFlag){
				next = true;
				nextColumn = 12;
				dt.clubPosition.y = dt.clubPosition.y + 0.01f;
			}
		}
		if(toc == 'd' && dt.diamondCards == cp.no-1) {
			if(dt.diamondFlag && dt.spadeEmpty && dt.endPos.x>spPos.x-2*valX && dt.endPos.x<spPos.x+2*valX &&
			   dt.endPos.y>spPos.y-2*valY && dt.endPos.y<spPos.y+2*valY){
				dt.diamondPosition = Spade.transform.position;
				dt.spadeEmpty = false;
				dt.diamondFlag = false;
			}
			if(dt.diamondFlag && dt.heartEmpty && dt.endPos.x>hePos.x-2*valX && dt.endPos.x<hePos.x+2*valX &&
			   dt.endPos.y>hePos.y-2*valY && dt.endPos.y<hePos.y+2*valY){
				dt.diamondPosition = Heart.transform.position;
				dt.heartEmpty = false;
				dt.diamondFlag = false;
			}
			if(dt.diamondFlag && dt.clubEmpty && dt.endPos.x>clPos.x-2*valX && dt.endPos.x<clPos.x+2*valX &&
			   dt.endPos.y>clPos.y-2*valY && dt.endPos.y<clPos.y+2*valY){
				dt.diamondPosition = Club.transform.position;
				dt.clubEmpty = false;
				dt.diamondFlag = false;
			}
			if(dt.diamondFlag && dt.diamondEmpty && dt.endPos.x>diPos.x-2*valX && dt.endPos.x<diPos.x+2*valX &&
			   dt.endPos.y>diPos.y-2*valY && dt.endPos.y<diPos.y+2*valY){
				dt.diamondPosition = Diamond.transform.position;
				dt.diamondEmpty = false;
				dt.diamondFlag = false;
			}
			if(!dt.diamondFlag){
				next = true;
				nextColumn = 13;
				dt.diamondPosition.y = dt.diamondPosition.y + 0.01f;
			}
		}
		// Goes on only when a suit block chose a target that differs from the card's current
		// column.
		if(next && prevColumn!=nextColumn){
			if(prevColumn!=0 || nextColumn!=0){
				// Pushes move kind 3, then fills the entry at noOfWCardMoves. That index is not
				// advanced until the after-state is also written, so every write lands in one
				// entry.
				uM.whichMove[uM.noOfMoves] = 3;
				uM.noOfMoves++;
				
				uM.wMove[uM.noOfWCardMoves].move = 2;
				uM.wMove[uM.noOfWCardMoves].theCard = dt.curCard;
				uM.wMove[uM.noOfWCardMoves].p1Col = prevColumn;
				uM.wMove[uM.noOfWCardMoves].p1Row = previousRow;
				uM.wMove[uM.noOfWCardMoves].p1Tag = dt.curCard.tag;
				uM.wMove[uM.noOfWCardMoves].p1Pos = dt.curCard.transform.position;
				uM.wMove[uM.noOfWCardMoves].nCard = null;

				CardProperty cp = dt.curCard.GetComponent<CardProperty>();
				cp.currentColumn = nextColumn;
				cp.currentRow = 0;
				
				// Placement goes by suit, not by slot. The suit count rises by one, the card is
				// tagged Dest, and a copy of the suit's particle emitter starts at the same spot.
				if(nextColumn == 10){ 
					dt.curCard.transform.position = dt.spadePosition;
					dt.spadeCards++;
					dt.curCard.tag = "Dest";
					pEm = Instantiate(spadeParticle,dt.spadePosition,spadeParticle.transform.rotation) as ParticleEmitter;
					pEm.emit = true;
				}
				if(nextColumn == 11){
					dt.curCard.transform.position = dt.heartPosition;
					dt.heartCards++;
					dt.curCard.tag = "Dest";
					pEm = Instantiate(heartParticle,dt.heartPosition,heartParticle.transform.rotation) as ParticleEmitter;
					pEm.emit = true;
				}
				if(nextColumn == 12){ 
					dt.curCard.transform.position = dt.clubPosition;
					dt.clubCards++;
					dt.curCard.tag = "Dest";
					pEm = Instantiate(clubParticle,dt.clubPosition,clubParticle.transform.rotation) as ParticleEmitter;
					pEm.emit = true;
				}
				if(nextColumn == 13){ 
					dt.curCard.transform.position = dt.diamondPosition; 
					dt.diamondCards++;
					dt.curCard.tag = "Dest";
					pEm = Instantiate(diamondParticle,dt.diamondPosition,diamondParticle.transform.rotation) as ParticleEmitter;
					pEm.emit = true;
				}
				// Leaving column 9 lowers fudTop by one, not below 0. Each FaceUpDeck card in a
				// row above the removed one drops one row to close the gap.
				if(prevColumn == 9){  
					sc = gameObject.GetComponent<StockCardD>();
					if(sc.fudTop>0)	sc.fudTop--;
					else sc.fudTop = 0;
					gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
					for(int i=0;i<gos.Length;i++){
						CardProperty tcp = gos[i].GetComponent<CardProperty>();
						if(tcp.currentRow>previousRow){
							tcp.currentRow--;
						}
					}
					
					// Records lastCard before the branch below clears it.
					uM.wMove[uM.noOfWCardMoves].lCard = sc.lastCard;
					

					// With no lastCard, every FaceUpDeck card's collider is switched on. Otherwise
					// only lastCard's collider is switched on, and the reference is cleared.
					if(sc.lastCard == null){
						gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
						for(int i=0; i<gos.Length; i++){
							gos[i].collider.enabled = true;
						}
					}
					if(sc.lastCard != null){
						sc.lastCard.collider.enabled = true;
						sc.lastCard = null;
					}
					
				}
				
				uM.wMove[uM.noOfWCardMoves].c1Col = cp.currentColumn;
				uM.wMove[uM.noOfWCardMoves].c1Row = cp.currentRow;
				uM.wMove[uM.noOfWCardMoves].c1Tag = dt.curCard.tag;
				uM.wMove[uM.noOfWCardMoves].c1Pos = dt.curCard.transform.position;
				cp.currentPosition = dt.curCard.transform.position;
				cp.currentTag = dt.curCard.tag;
				
				dt.score = dt.score + 15;
				
				dt.success = true;
				
				uM.noOfWCardMoves++;

				// Times are taken only while the flags are set. At Time.time 12.3, lastMoveTime
				// becomes 12, and firstMoveTime becomes 13 if firstMoveFlag is also set.
				if(dt.lastMoveFlag){
					dt.lastMoveTime = Mathf.Floor(Time.time);
					dt.lastMoveFlag = false;
					if(dt.firstMoveFlag){
						dt.firstMoveTime = Mathf.Ceil(Time.time);
						dt.firstMoveFlag = false;
					}
				}
				
				prevColumn = 0;
				nextColumn = 0;
				next = false;
				
			}
		}
		// The foundation colliders are live only during this call. The card's own collider,
		// switched off at the start, is restored whether or not the drop was taken.
		Spade.collider.enabled = false;
		Heart.collider.enabled = false;
		Club.collider.enabled = false;
		Diamond.collider.enabled = false;
		dt.curCard.collider.enabled = true;
		
		return true;
	}
}
