/*
 * Does the same slot matching and move for DrawThree, with StockCardDT and UndoMoveDT. Each call
 * reads the release point and per-suit state from DrawThree and accepts the card only if its rank
 * follows the suit's count. The card then claims a free slot near where it was dropped, or reuses
 * the slot its suit already owns. An accepted move is logged for undo with its old and new place,
 * scored into one of two totals chosen by dt.CTL, and closes up the face-up rows when the card
 * left column 9.
 */
using UnityEngine;

public class WasteFoundationDragDT :MonoBehaviour {
	
	DrawThree dt;
	CardProperty cp;
	StockCardDT sc;
	GameObject[] gos;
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
	/// Half the hit-box size in pixels: the box spans 2*valX and 2*valY each side of a slot's
	/// screen centre. On a 1920x1080 screen that is about 177 by 179 pixels either side.
	/// </summary>
	float valX;
	float valY;
	public ParticleEmitter spadeParticle;
	public ParticleEmitter heartParticle;
	public ParticleEmitter clubParticle;
	public ParticleEmitter diamondParticle;
	ParticleEmitter pEm;
	UndoMoveDT uM;
	
	void Start(){
		valX = 0.046f*(float)Screen.width;
		valY = 0.083f*(float)Screen.height;
		uM = GetComponent<UndoMoveDT>();
	}
	void Update () {
	}
	/// <summary>
	/// Returns true on every path; dt.success is the only sign the card moved. It reads dt.curCard,
	/// so it needs a current card. The slot objects are switched on only for the duration of the
	/// call.
	/// </summary>
	public bool WasteToFoundationDragDT(){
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
		dt = gameObject.GetComponent<DrawThree>();
		cp = dt.curCard.GetComponent<CardProperty>();
		// Only the block whose letter matches runs. Other first letters leave next false, and the
		// card stays put.
		toc = dt.curCard.name[0];
		dt.curCard.collider.enabled = false;
		prevColumn = cp.currentColumn;
		previousRow = cp.currentRow;
		// The rank rule compares cp.no with the suit's count: with 0 spades placed, only no 1
		// passes.
		if(toc == 's' && dt.spadeCards == cp.no-1) {
			// The four tests run in fixed order. The first empty slot whose box contains endPos is
			// claimed, and clearing spadeFlag keeps the remaining tests from claiming a second
			// slot.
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
			
			// After a suit holds a slot, every next-rank card of that suit reaches here without
			// any hit test. Each one is placed 0.01 higher in y than the one before.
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
		// nextColumn is set only in a suit block, so with no match nothing below runs.
		if(next && prevColumn!=nextColumn){
			if(prevColumn!=0 || nextColumn!=0){
				// The entry at noOfWCardMoves is filled in two halves around the move. The counter
				// rises only after the after-state is written.
				uM.whichMove[uM.noOfMoves] = 3;
				uM.noOfMoves++;
				
				uM.wMove[uM.noOfWCardMoves].move = 2;
				uM.wMove[uM.noOfWCardMoves].theCard = dt.curCard;
				uM.wMove[uM.noOfWCardMoves].p1Col = prevColumn;
				uM.wMove[uM.noOfWCardMoves].p1Tag = dt.curCard.tag;
				uM.wMove[uM.noOfWCardMoves].p1Pos = dt.curCard.transform.position;
				uM.wMove[uM.noOfWCardMoves].nCard = null;
				

				CardProperty cp = dt.curCard.GetComponent<CardProperty>();
				// The old row is read from the card before it is reset to row 0 on the pile.
				uM.wMove[uM.noOfWCardMoves].p1Row = cp.currentRow;
				cp.currentColumn = nextColumn;
				cp.currentRow = 0;
				
				// The card takes its suit's stored position, not necessarily the slot it was
				// dropped on, and the particle copy starts there.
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
				// From column 9, fudTop falls by one with a floor of 0, and face-up cards in rows
				// above the removed card shift down one.
				if(prevColumn == 9){  
					sc = gameObject.GetComponent<StockCardDT>();
					if(sc.fudTop>0)	sc.fudTop--;
					else sc.fudTop = 0;
					// DrawThree gets StockCardDT's lastCard before it is cleared below.
					dt.lastCard = sc.lastCard;
					gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
					for(int i=0;i<gos.Length;i++){
						CardProperty tcp = gos[i].GetComponent<CardProperty>();
						if(tcp.currentRow>previousRow){
							tcp.currentRow--;
						}
					}
					
					uM.wMove[uM.noOfWCardMoves].lCard = sc.lastCard;
					
					if(sc.lastCard == null){
						gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
						for(int i=0; i<gos.Length; i++){
							gos[i].collider.enabled = true;
						}
					}
					// If lastCard is set, only its collider returns and the reference is dropped;
					// if none is set, every face-up card's collider is switched on.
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
				
				// The 15 points go to scoreBeforeCTL while CTL is false, and are subtracted from
				// scoreInCTL while it is true.
				if(!dt.CTL)
					dt.scoreBeforeCTL = dt.scoreBeforeCTL + 15;
				else 
					dt.scoreInCTL = dt.scoreInCTL - 15;
				
				dt.success = true;
				
				uM.noOfWCardMoves++;
				
				// lastMoveTime rounds Time.time down and firstMoveTime rounds it up, so 7.4 gives
				// 7 and 8. Each is written only while its flag is still set.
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
		// Restores the collider state: foundations off, the dragged card on, whether or not the
		// drop was taken.
		Spade.collider.enabled = false;
		Heart.collider.enabled = false;
		Club.collider.enabled = false;
		Diamond.collider.enabled = false;
		dt.curCard.collider.enabled = true;
		
		return true;
	}
}
