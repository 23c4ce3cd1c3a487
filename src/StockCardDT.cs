/*
 * Moves cards between the stock and the waste pile in a draw-three game, and writes every change
 * into the UndoMoveDT records so it can be reversed. StockToWastePileDT first gathers the previous
 * fan back into one stack. It then pulls up to three cards off the stock by raycasting at it,
 * flips them and spreads them over three fanned slots. WastePileToStockDT turns the whole waste
 * back into the stock. Both methods move counts between fudTop (waste) and CardGen.fddTop (stock),
 * and both need Start to have run first, since they write to the UndoMoveDT fetched there.
 */
using UnityEngine;

public class StockCardDT : MonoBehaviour {

	public GameObject obj1;
	DrawThree dt;
	public CardGen cg;
	CardProperty cp;
	MoveHandlerDT mh;
	MoveFinderDT mf;
	public GameObject Stock,WastePile;
	Vector3 position;
	/// <summary>
	/// Vertical gap between stacked cards; a card at stack index i sits b*(i+1) above its pile, so
	/// index 0 is 0.05 up.
	/// </summary>
	float b=0.05f;
	/// <summary>
	/// Number of cards on the waste pile, and also the row number the next drawn card receives; it
	/// rises on each draw and falls as the waste goes back to the stock.
	/// </summary>
	public int fudTop; 
	public Vector3[] fud;
	GameObject[] gos;
	Vector3 posChange;
	bool enableCollider;
	/// <summary>
	/// Fan slots for the current draw, filled by StockToWastePileDT: the first on the pile's x, the
	/// next two 0.17 and 0.34 to the right, each a little higher so later slots lie on top.
	/// </summary>
	public Vector3 firstPosition,secondPosition,thirdPosition;
	/// <summary>
	/// Card pulled second in a three-card draw (the middle slot); null after any smaller draw, and
	/// passed on to DrawThree.lastCard.
	/// </summary>
	public GameObject lastCard;
	/// <summary>
	/// Counts cards drawn since the waste last went back to the stock, where it is reset to zero.
	/// </summary>
	public int rowManager;
	UndoMoveDT uM;

	// Use this for initialization
	void Start () {

		rowManager = 0;
		uM = GetComponent <UndoMoveDT> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Draws the next one to three stock cards onto the waste fan, depending on how many are left,
	/// and logs the move for undo. Expects DrawThree.curCard to hold the clicked card; it draws
	/// only when that card is tagged FaceDown and the stock is not empty, and returns true in every
	/// case.
	/// </summary>
	public bool StockToWastePileDT(){

		dt=gameObject.GetComponent <DrawThree> ();
		dt.success = true;
		position=WastePile.transform.position;
		// Base height sits above the fudTop cards already on the pile: with fudTop 4, y rises by
		// 0.05*5 = 0.25, and the three slots add 0.005, 0.010 and 0.015 more.
		position.y=position.y+b*(fudTop+1);
		firstPosition.x=WastePile.transform.position.x;
		firstPosition.y=position.y+0.005f;
		firstPosition.z=WastePile.transform.position.z;
		secondPosition.x=WastePile.transform.position.x+0.17f;
		secondPosition.y=position.y+0.010f;
		secondPosition.z=WastePile.transform.position.z;
		thirdPosition.x=WastePile.transform.position.x+0.34f;
		thirdPosition.y=position.y+0.015f;
		thirdPosition.z=WastePile.transform.position.z;
		// Move kind 3 is appended to the undo move list, then the fan slots are stored in the draw
		// record at noOfWCardMoves.
		uM.whichMove[uM.noOfMoves]=3;uM.noOfMoves++;
		print ("No of Moves::::   "+uM.noOfMoves);
		uM.wMove [uM.noOfWCardMoves].firstPos = firstPosition;
		uM.wMove [uM.noOfWCardMoves].secondPos = secondPosition;
		uM.wMove [uM.noOfWCardMoves].thirdPos = thirdPosition;
		uM.wMove [uM.noOfWCardMoves].move = 1;
		cg=obj1.GetComponent <CardGen> ();
		lastCard = null;
		if(cg.fddTop>0){
		enableCollider=true;
		// Face-down cards get their colliders back so the raycasts below can hit the stock cards.
		gos=GameObject.FindGameObjectsWithTag ("FaceDown");
		for(int a=0;a<gos.Length;a++){
			gos[a].collider.enabled=true;
		}
		// howManyCards records how many cards the previous fan showed, so an undo can spread them
		// again; it starts at 1 and the loop below can raise it.
		uM.wMove[uM.noOfWCardMoves].howManyCards=1;
		bool flag=true;
		gos=GameObject.FindGameObjectsWithTag ("FaceUpDeck");
		// Sorting by height puts the highest waste card at gos[Length-1], where the loop starts.
		System.Array.Sort (gos,(p,q)=>p.transform.position.y.CompareTo (q.transform.position.y));
		// Collapses the previous fan back onto the pile's x, stacking the cards in the order they
		// lie, and disables their colliders so only the new top card is clickable.
		for(int i=gos.Length-1;i>=0;i--){
			// Positions are compared in floored hundredths. With the pile at x 1.00 (100), a card
			// in the third slot at 1.34 gives 134 > 125, so the count becomes 3 and flag stops a
			// later card from lowering it; a card in the second slot gives 117, above 110 but not
			// 125, so 2.
			if(Mathf.Floor(WastePile.transform.position.x*100.0f)+25<Mathf.Floor(gos[i].transform.position.x*100) ){
				if(flag){
				flag=false;
				uM.wMove[uM.noOfWCardMoves].howManyCards=3;}
			}
			else if(Mathf.Floor(WastePile.transform.position.x*100.0f)+10<Mathf.Floor(gos[i].transform.position.x*100) ){
				if(flag){
					uM.wMove[uM.noOfWCardMoves].howManyCards=2;}
			}
			gos[i].transform.position=WastePile.transform.position;
			Vector3 stackedPos;
			// Stack height follows the sort order, so the card that lay highest in the fan stays
			// highest in the stack.
			stackedPos.y=WastePile.transform.position.y+b*(i+1);
			stackedPos.x=gos[i].transform.position.x;
			stackedPos.z=gos[i].transform.position.z;
			gos[i].transform.position=stackedPos;
			gos[i].collider.enabled=false;
		}
		// How many cards are drawn follows cg.fddTop: one, two, or three for anything above two.
		if(dt.curCard.tag=="FaceDown"){
			position=WastePile.transform.position;
			if(cg.fddTop==1){
				GameObject.Find("CardFlip").audio.Play();
				// Each drawn card gets p* fields (where it was) and c* fields (where it goes);
				// column 9 is the waste column in these records and in CardProperty.
				uM.wMove[uM.noOfWCardMoves].p1Pos = dt.curCard.transform.position;
				dt.curCard.transform.position = firstPosition;
				dt.curCard.transform.Rotate (0, 0, 180);
				dt.curCard.tag = "FaceUpDeck";
				cp=dt.curCard.GetComponent <CardProperty> ();
				uM.wMove[uM.noOfWCardMoves].firstCard = dt.curCard;
				uM.wMove[uM.noOfWCardMoves].p1Col = cp.currentColumn;
				uM.wMove[uM.noOfWCardMoves].p1Row = cp.currentRow;
				uM.wMove[uM.noOfWCardMoves].p1Tag = "FaceDown";
				uM.wMove[uM.noOfWCardMoves].c1Col = 9;
				uM.wMove[uM.noOfWCardMoves].c1Row = fudTop;
				uM.wMove[uM.noOfWCardMoves].c1Tag = "FaceUpDeck";
				uM.wMove[uM.noOfWCardMoves].c1Pos = dt.curCard.transform.position;
				// theCurrentCard is the card left exposed on top of the fan.
				dt.theCurrentCard = dt.curCard;
				uM.wMove[uM.noOfWCardMoves].cCard = dt.curCard;
				dt.curCard.collider.enabled = true;
				cp=dt.curCard.GetComponent <CardProperty> ();
				cp.currentColumn = 9;cp.currentRow = fudTop;
				cp.currentPosition = dt.curCard.transform.position;cp.currentTag = dt.curCard.tag;
				rowManager++;
				fudTop++;cg.fddTop=cg.fddTop-1;
				lastCard = null;
			} else if(cg.fddTop==2){
				for(int a=0;a<2;a++){
				// A ray from the camera through the stock's screen point hits the top stock card;
				// each hit card is moved away before the next pass, so the next ray hits the card
				// under it.
				Vector3 pos=Camera.main.WorldToScreenPoint(Stock.transform.position);
				Ray ray=Camera.main.ScreenPointToRay(pos);
				RaycastHit hit2;

				if(Physics.Raycast(ray,out hit2)){
					
					cp=hit2.collider.gameObject.GetComponent <CardProperty> ();
					// In a two-card draw the first card pulled takes the second slot, which lies
					// on top, and the next card takes the first slot.
					if(a==0){
						GameObject.Find("CardFlip").audio.Play();
						uM.wMove[uM.noOfWCardMoves].p2Pos = hit2.collider.gameObject.transform.position;
						hit2.collider.gameObject.transform.position = secondPosition;
						uM.wMove[uM.noOfWCardMoves].secondCard = hit2.collider.gameObject;
						uM.wMove[uM.noOfWCardMoves].p2Col = cp.currentColumn;
						uM.wMove[uM.noOfWCardMoves].p2Row = cp.currentRow;
						uM.wMove[uM.noOfWCardMoves].p2Tag = hit2.collider.gameObject.tag;
						uM.wMove[uM.noOfWCardMoves].c2Col = 9;
						uM.wMove[uM.noOfWCardMoves].c2Row = fudTop;
						uM.wMove[uM.noOfWCardMoves].c2Tag = "FaceUpDeck";
						uM.wMove[uM.noOfWCardMoves].c2Pos = hit2.collider.gameObject.transform.position;
						cp.currentPosition = hit2.collider.gameObject.transform.position;
						cp.currentTag = hit2.collider.tag;
						
					}
					if(a==1){
						GameObject.Find("CardFlip").audio.Play();
						uM.wMove[uM.noOfWCardMoves].p1Pos = hit2.collider.gameObject.transform.position;
						hit2.collider.gameObject.transform.position = firstPosition;
						uM.wMove[uM.noOfWCardMoves].firstCard = hit2.collider.gameObject;
						uM.wMove[uM.noOfWCardMoves].p1Col = cp.currentColumn;
						uM.wMove[uM.noOfWCardMoves].p1Row = cp.currentRow;
						uM.wMove[uM.noOfWCardMoves].p1Tag = hit2.collider.gameObject.tag;
						uM.wMove[uM.noOfWCardMoves].c1Col = 9;
						uM.wMove[uM.noOfWCardMoves].c1Row = fudTop;
						uM.wMove[uM.noOfWCardMoves].c1Tag = "FaceUpDeck";
						uM.wMove[uM.noOfWCardMoves].c1Pos = hit2.collider.gameObject.transform.position;
						cp.currentPosition = hit2.collider.gameObject.transform.position;
						cp.currentTag = hit2.collider.tag;
					}
					hit2.collider.gameObject.transform.Rotate (0, 0, 180);
					hit2.collider.gameObject.tag = "FaceUpDeck";
					
					if(a==0){
						dt.theCurrentCard = hit2.collider.gameObject;
						uM.wMove[uM.noOfWCardMoves].cCard = hit2.collider.gameObject;
					}
					// enableCollider was set true above, so only the first card pulled, the one on
					// top of the fan, keeps a live collider.
					if(enableCollider){
						hit2.collider.enabled=true;
						enableCollider=false;
					}
					else{
						hit2.collider.enabled=false;
					}
				}
				// Rows follow the order cards are pulled: with fudTop 5, the first card gets row 5
				// and the second row 6.
				cp.currentColumn = 9;cp.currentRow = fudTop;
				fudTop++;
					cg.fddTop=cg.fddTop-1;
					
					rowManager++;}
					lastCard = null;
			} else if(cg.fddTop>2){
				// A three-card draw fills the slots from right to left: the first card pulled goes
				// to the third slot (rightmost and highest), the second to the middle, the third
				// to the first slot.
				for(int a=0;a<3;a++){
				Vector3 pos=Camera.main.WorldToScreenPoint(Stock.transform.position);
				Ray ray=Camera.main.ScreenPointToRay(pos);
				RaycastHit hit2;
				
					if(Physics.Raycast(ray,out hit2)){

						cp=hit2.collider.gameObject.GetComponent <CardProperty> ();
						if(a==0){
							GameObject.Find("CardFlip").audio.Play();
							uM.wMove[uM.noOfWCardMoves].p3Pos = hit2.collider.gameObject.transform.position;
							hit2.collider.gameObject.transform.position = thirdPosition;
							uM.wMove[uM.noOfWCardMoves].thirdCard = hit2.collider.gameObject;
							uM.wMove[uM.noOfWCardMoves].p3Col = cp.currentColumn;
							uM.wMove[uM.noOfWCardMoves].p3Row = cp.currentRow;
							uM.wMove[uM.noOfWCardMoves].p3Tag = hit2.collider.gameObject.tag;
							uM.wMove[uM.noOfWCardMoves].c3Col = 9;
							uM.wMove[uM.noOfWCardMoves].c3Row = fudTop;
							uM.wMove[uM.noOfWCardMoves].c3Tag = "FaceUpDeck";
							uM.wMove[uM.noOfWCardMoves].c3Pos = hit2.collider.gameObject.transform.position;
							cp.currentPosition = hit2.collider.gameObject.transform.position;
							cp.currentTag = hit2.collider.tag;
						}
						if(a==1){
							GameObject.Find("CardFlip").audio.Play();
							uM.wMove[uM.noOfWCardMoves].p2Pos = hit2.collider.gameObject.transform.position;
							hit2.collider.gameObject.transform.position = secondPosition;
							uM.wMove[uM.noOfWCardMoves].secondCard = hit2.collider.gameObject;
							uM.wMove[uM.noOfWCardMoves].p2Col = cp.currentColumn;
							uM.wMove[uM.noOfWCardMoves].p2Row = cp.currentRow;
							uM.wMove[uM.noOfWCardMoves].p2Tag = hit2.collider.gameObject.tag;
							uM.wMove[uM.noOfWCardMoves].c2Col = 9;
							uM.wMove[uM.noOfWCardMoves].c2Row = fudTop;
							uM.wMove[uM.noOfWCardMoves].c2Tag = "FaceUpDeck";
							uM.wMove[uM.noOfWCardMoves].c2Pos = hit2.collider.gameObject.transform.position;
							cp.currentPosition = hit2.collider.gameObject.transform.position;
							cp.currentTag = hit2.collider.tag;

						}
						if(a==2){
							GameObject.Find("CardFlip").audio.Play();
							uM.wMove[uM.noOfWCardMoves].p1Pos = hit2.collider.gameObject.transform.position;
							hit2.collider.gameObject.transform.position = firstPosition;
							uM.wMove[uM.noOfWCardMoves].firstCard = hit2.collider.gameObject;
							uM.wMove[uM.noOfWCardMoves].p1Col = cp.currentColumn;
							uM.wMove[uM.noOfWCardMoves].p1Row = cp.currentRow;
							uM.wMove[uM.noOfWCardMoves].p1Tag = hit2.collider.gameObject.tag;
							uM.wMove[uM.noOfWCardMoves].c1Col = 9;
							uM.wMove[uM.noOfWCardMoves].c1Row = fudTop;
							uM.wMove[uM.noOfWCardMoves].c1Tag = "FaceUpDeck";
							uM.wMove[uM.noOfWCardMoves].c1Pos = hit2.collider.gameObject.transform.position;
							cp.currentPosition = hit2.collider.gameObject.transform.position;
							cp.currentTag = hit2.collider.tag;
						}
						hit2.collider.gameObject.transform.Rotate (0, 0, 180);
						hit2.collider.gameObject.tag = "FaceUpDeck";
						if(a==0){
							dt.theCurrentCard = hit2.collider.gameObject;
							uM.wMove[uM.noOfWCardMoves].cCard = hit2.collider.gameObject;
						}
						if(a==1){
							// The middle card is kept as lastCard and stored for undo as lCard.
							lastCard=hit2.collider.gameObject;
							uM.wMove[uM.noOfWCardMoves].lCard = hit2.collider.gameObject;
						}
						if(enableCollider){
							hit2.collider.enabled=true;
							enableCollider=false;
						}
						else{
							hit2.collider.enabled=false;
						}
					}
					cp.currentColumn = 9;cp.currentRow = fudTop;
					fudTop++;
					cg.fddTop=cg.fddTop-1;
					
					rowManager++;
					
				}
			}
			// The draw record index advances only here, once a face-down card has been drawn.
			uM.noOfWCardMoves++;
				// With the stock empty, the Stock object's collider is turned back on;
				// WastePileToStockDT turns it off again when the waste is returned.
				if(cg.fddTop==0){
					Stock.collider.enabled=true;
				}
				// Move times are taken only while DrawThree's flags are raised, and each flag is
				// cleared here so each time is recorded once.
				if(dt.lastMoveFlag==true){
					dt.lastMoveTime = Mathf.Floor(Time.time);
					dt.lastMoveFlag = false;
					if(dt.firstMoveFlag == true){
						dt.firstMoveTime = Mathf.Ceil(Time.time);
						dt.firstMoveFlag = false;
					}
				}
			}
		}
		// Set even when nothing was drawn, so DrawThree.lastCard is null after any one- or
		// two-card draw.
		dt.lastCard = lastCard;
		return true;
	}

	/// <summary>
	/// Turns the whole waste back into the stock face down, in reverse row order, logging each
	/// card's before and after state for undo. It acts only when DrawThree.curCard is tagged
	/// FaceDownDeck; the Stock collider is switched off whenever that tag matches, and cards move
	/// only if fudTop is above zero. Returns true in every case.
	/// </summary>
	public bool WastePileToStockDT(){
		
		dt=gameObject.GetComponent <DrawThree> ();
		cg=obj1.GetComponent <CardGen> ();
		dt.success = true;
		lastCard = null;
		dt.lastCard = null;
		if (dt.curCard.tag == "FaceDownDeck") {
			Stock.collider.enabled=false;
			if(fudTop > 0){
			uM.whichMove [uM.noOfMoves] = 4;uM.noOfMoves++;
			// The stResCDet entries for this reset run from startIndex to endIndex, both
			// inclusive: starting at noOfStResCards 5 with three cards gives 5 to 7.
			uM.stResMDet[uM.noOfStRes].startIndex = uM.noOfStResCards;
			dt.theCurrentCard = null;		
			gos = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
			System.Array.Sort(gos, (g1, g2) => g1.GetComponent<CardProperty>().currentRow.CompareTo(g2.GetComponent<CardProperty>().currentRow));
			// Walking the cards from the highest waste row to the lowest and pushing each onto
			// fddDetails[fddTop] rebuilds the stock, with the first drawn card on top. Each card
			// takes the next stock slot, which is why fddTop is read before it is incremented.
			for(int i=gos.Length-1;i>=0;i--){
					uM.stResMDet[uM.noOfStRes].endIndex = uM.noOfStResCards; 
					CardProperty cp=gos[i].GetComponent <CardProperty> ();
					uM.stResCDet[uM.noOfStResCards].theCard = gos[i];
					uM.stResCDet[uM.noOfStResCards].pCol = 9;
					uM.stResCDet[uM.noOfStResCards].cCol = 8;
					uM.stResCDet[uM.noOfStResCards].pRow = cp.currentRow;
					uM.stResCDet[uM.noOfStResCards].pPos = gos[i].transform.position;
					uM.stResCDet[uM.noOfStResCards].pTag = gos[i].tag;
					uM.stResCDet[uM.noOfStResCards].pCollider = gos[i].collider.enabled;
					// With waste rows 0, 1, 2 and fddTop 0, the row-2 card goes to fddDetails[0],
					// row 1 to [1] and row 0 to [2], leaving fddTop 3 and fudTop 0.
					gos[i].transform.position=cg.fddDetails[cg.fddTop];
					
					gos[i].transform.Rotate (0, 0, 180);
					gos[i].tag = "FaceDown";
					gos[i].collider.enabled = true;
					fudTop--;
					
					cp.currentColumn = 8;
					cp.currentRow = cg.fddTop;
					cg.fddTop ++;
					uM.stResCDet[uM.noOfStResCards].cRow = cp.currentRow;
					uM.stResCDet[uM.noOfStResCards].cPos = gos[i].transform.position;
					uM.stResCDet[uM.noOfStResCards].cTag = gos[i].tag;
					uM.stResCDet[uM.noOfStResCards].cCollider = gos[i].collider.enabled;
					uM.noOfStResCards++;
					cp.currentPosition = gos[i].transform.position;
					cp.currentTag = gos[i].tag;
					
			}
			// A new pass through the stock starts, so the draw counter goes back to zero.
			rowManager = 0;
			uM.noOfStRes++;
			if(dt.lastMoveFlag==true){
				dt.lastMoveTime = Mathf.Floor(Time.time);
				dt.lastMoveFlag = false;
				if(dt.firstMoveFlag == true){
					dt.firstMoveTime = Mathf.Floor(Time.time);
					dt.firstMoveFlag = false;
				}
			}
		}
		}
		return true;
	}
}
