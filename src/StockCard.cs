using UnityEngine;

// This script is used to implement all the events that take place when
// the StockPile is clicked
public class StockCard : MonoBehaviour {
				
		/// <summary>
		/// Holds the CardGen component; Start reads cg from it, and WastePileToStock reads it again
		/// on every reset.
		/// </summary>
		public GameObject obj1;
		public CardGen cg;

		private GameHandler gh;
		private CardProperty cp;
		private MoveHandler mhScript;
		private MoveFinder mfScript;
		private GameObject[] gos;

		// Defining the variable to detect if the stock has been reset
		public int stockReset;

		public ParticleEmitter myParticle;

		// Undo script variables to group sets of card movements together
		// to aid the undo function
		private UndoMove uMove;
		private RedoMove rMove;
		private UndoDrawOne uM;

		// Storing the positions of the cards in the Waste pile
		public GameObject WastePile;
		private Vector3 position;
		/// <summary>
		/// Height step between stacked waste cards, so a card at waste index n sits b * (n + 1)
		/// above the waste pile, e.g. index 2 is 0.015 higher.
		/// </summary>
		private float b = 0.005f;
		/// <summary>
		/// Count of cards on the waste pile and the next free slot in fud; it is raised once per
		/// drawn card and lowered to no less than zero on reset.
		/// </summary>
		public int fudTop;
		public Vector3[] fud;

		// Storing the Stock pile game object, to enable or disable the stock
		public GameObject Stock;

		/// <summary>
		/// stockReset starts at zero, so the first reset of a game is free and only later resets
		/// cost points.
		/// </summary>
		void Start () {
				stockReset = 0;
				cg = obj1.GetComponent<CardGen>();
				// Creating instances of the Undo variables
				uMove = GetComponent<UndoMove>();
				rMove = GetComponent<RedoMove>();
				uM = GetComponent<UndoDrawOne>();
		}

		void Update () {
				
		}

		// This function takes place when the Stock pile is clicked, it will suitably change
		// the current card to the top of the facedowndeck, move that card onto the
		// waste pile and turn it face up. Along with that it will change the
		// tag of the card from FaceDown to FaceUpDeck also. Finally it will reduce the
		// count of the cards in the facedowndeck by one
		public bool StockToWastePile() {
				
				// GameHandler is fetched on every click, and success is set before any check, so a
				// click that moves nothing still counts as handled.
				gh = gameObject.GetComponent<GameHandler>();
				gh.success = true;

				// Every face down card is made clickable again before the tag check, even when the
				// click turns out to do nothing.
				gos = GameObject.FindGameObjectsWithTag("FaceDown");

				for(int z = 0; z < gos.Length; z++) {
						gos[z].collider.enabled = true;
				}
				// To make sure that the click happens only when the top card of the face down deck is behind the Stock pile
				if(gh.curCard.tag == "FaceDown") {	
						//Undo variables
						uM.whichMove[uM.noOfMoves] = 1;
						// whichMove code 1 is recorded whenever the clicked card is face down,
						// even when fddTop is zero and no card moves.
						uM.noOfMoves++;
						// To make sure that this works only when there are face down cards at the 
						// stock pile
						if(cg.fddTop > 0) {

								//Play the sound when the stock pile is clicked
								GameObject.Find("CardFlip").audio.Play();

								// Making sure that the lastMoveIsUndo in the RedoMove script is set to false cause 
								// even if a move is made after an undo move lastMoveisUndo is still true
								rMove.lastMoveIsUndo = false;
								// A fresh move clears the redo history, so a redo cannot replay
								// moves made before this one.
								rMove.noOfMoves = 0;
								rMove.noOfMulCardMoves = 0;

								// Storing all the details regarding the click of a stock pile, this will
								// be taken up later for the undo function
								uMove.moveDetails[uMove.noOfMoves].theCard = gh.curCard;
								// Column 8 is the stock and column 9 is the waste pile, in every
								// record this script writes.
								uMove.moveDetails[uMove.noOfMoves].cCol = 9;
								uMove.moveDetails[uMove.noOfMoves].pCol = 8;
								uMove.moveDetails[uMove.noOfMoves].cTag = "FaceUpDeck";
								uMove.moveDetails[uMove.noOfMoves].pTag = gh.curCard.tag;
								uMove.moveDetails[uMove.noOfMoves].pPos = gh.curCard.transform.position;
								uMove.moveDetails[uMove.noOfMoves].multipleCardDrag = false;
								uMove.moveDetails[uMove.noOfMoves].stockResetMove = false;

								// Undo variables
								uM.sDetails[uM.noOfSingleCardMoves].cCard = gh.curCard;
								uM.sDetails[uM.noOfSingleCardMoves].pCol = 8;
								uM.sDetails[uM.noOfSingleCardMoves].cCol = 9;
								uM.sDetails[uM.noOfSingleCardMoves].pPos = gh.curCard.transform.position;
								uM.sDetails[uM.noOfSingleCardMoves].pTag = gh.curCard.tag;
								uM.sDetails[uM.noOfSingleCardMoves].nCard = null;
								uM.sDetails[uM.noOfSingleCardMoves].pCard = null;

								position = WastePile.transform.position;
								// The new card is placed one step above the current waste top,
								// e.g. with fudTop = 3 it sits 4 * 0.005 = 0.02 above the pile.
								position.y = position.y + b * (fudTop + 1);
								
								// Changing the position of the card to move it into the
								// Wastepile
								gh.curCard.transform.position = position;
								
								// Reversing the card so that it is face up
								gh.curCard.transform.Rotate(0,0,180);
								
								// Change the tag of the card
								gh.curCard.tag = "FaceUpDeck";

								// Change the column of the card clicked
								cp = gh.curCard.GetComponent<CardProperty>();
								cp.currentColumn = 9;

								// Storing the details regarding the moveDetails, this is done in order to
								// make the undo function work
								uMove.moveDetails[uMove.noOfMoves].cRow = fudTop;
								// pRow is read from CardProperty after currentColumn has changed
								// but before any row change, so it still holds the card's row in
								// the stock.
								uMove.moveDetails[uMove.noOfMoves].pRow = cp.currentRow;
								uMove.moveDetails[uMove.noOfMoves].cPos = gh.curCard.transform.position;
								uMove.moveDetails[uMove.noOfMoves].prevCard = null;
								uMove.moveDetails[uMove.noOfMoves].prevCardPTag = null;

								uM.sDetails[uM.noOfSingleCardMoves].cPos = gh.curCard.transform.position;
								uM.sDetails[uM.noOfSingleCardMoves].cTag = gh.curCard.tag;

								// Incrementing the noOfMoves variable from the UndoMove script 
								uMove.noOfMoves++;
								// noOfMoves and currentIndex are raised only after the cRow and
								// cPos fields are filled, because both sets of fields write to the
								// same slot.
								uMove.currentIndex++;

								// Incrementing the noOfSingleCardMoves variable from the UndoDrawOne script
								uM.noOfSingleCardMoves++;
								

								// Change the current position and tag in the CardProperty according
								// to the information
								cp.currentPosition = gh.curCard.transform.position;
								cp.currentTag = gh.curCard.tag;

								// Store the current position into the fud array 
								fud[fudTop] = gh.curCard.transform.position;
								// fudTop must be raised after the position is stored, so the card
								// fills the slot it was placed at.
								fudTop++;

								// reducing the cards in the stock pile by one
								cg.fddTop = cg.fddTop - 1;
								// Once the stock is empty its own collider is enabled so the next
								// click reaches it and can start a reset.
								if(cg.fddTop == 0) {
										Stock.collider.enabled = true;
										Debug.Log("Stock set to true");
								}

								// To make sure that the game timer starts when the player makes the first move
								// Change the time of the lastMove
								if(gh.lastMoveFlag == true) {

										// do not want to consider the fraction of time float variables store so I need
										// to use this Floor function
										gh.lastMoveTime = Mathf.Floor(Time.time);
										// Only the first move after lastMoveFlag was set records a
										// time; later moves leave lastMoveTime alone.
										gh.lastMoveFlag = false;

										// Change the time of the first Move also if it is the first move of the game
										// Initially the firstMoveTime and lastMove variables are equal, as we set the lastMoveTime
										// to zero we need to set firstMoveTime explicitly
										if(gh.firstMoveFlag == true) {

												// do not want to consider the fraction of time float variables store so I need
												// to use this Floor function
												gh.firstMoveTime = Mathf.Floor(Time.time);
												gh.firstMoveFlag = false;								
										}
								}
						}
				}
				return true;
		}

		// The function to handle the click when there is no card at the stockpile but there
		// are some at the waste pile
		public bool WastePileToStock() {
			
				// The tag FaceDownDeck marks a click on the empty stock, not on a card.
				gh = gameObject.GetComponent<GameHandler>();
				cg = obj1.GetComponent<CardGen>();
				gh.success = true;
				// To make sure that the click happens only when the top card is empty 
				if(gh.curCard.tag == "FaceDownDeck") {
					
						// The stock collider is disabled even when the waste pile is empty, so an
						// empty waste pile leaves the stock without a click target.
						Stock.collider.enabled = false;
						Debug.Log("Stock set to false");
					
						// To make sure that this works only when there are face up cards at the 
						// waste pile
						if(fudTop > 0) {

								// whichMove code 4 marks a stock reset, and the run of records
								// starting at startIndex holds each card it moved.
								uM.whichMove[uM.noOfMoves] = 4;
								uM.noOfMoves++;
								uM.stResMDet[uM.noOfStRes].startIndex = uM.noOfStResCards;

								// Storing the details regarding the moveDetails, this is done in order to
								// make the undo function work

							uMove.moveDetails[uMove.noOfMoves].stockResetMove = true;
							uMove.noOfMoves++;
							uMove.currentIndex++;

							// noc keeps the waste count as it was before the reset, because the
							// loop below lowers fudTop.
							uMove.stResMoveDet[uMove.noOfStockResets].startIndex = uMove.noOfStResCards;
							uMove.stResMoveDet[uMove.noOfStockResets].noc = fudTop;

							// Whenever the Stockpile is reset after using all the cards this function
							// will keep a count on the reset and with each reset after the first it will take away 50
							// points from the player's current score
							stockReset++;
							// With stockReset at 1 nothing is taken, so two resets cost 50 points
							// and three cost 100, charged to whichever score is active.
							if(stockReset > 1) {

									if(gh.CTL == false) {
											gh.scoreBeforeCTL = gh.scoreBeforeCTL - 50;
									}
									else {
											gh.scoreInCTL = gh.scoreInCTL - 50;
									}
							}

							gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");

							for(int z = 0; z < gos.Length; z++) {
									gos[z].collider.enabled = true;
							}
							CardProperty c1;
							CardProperty c2;
					
						// The array is fetched again so the ordering does not depend on the
						// earlier search.
						gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");

						// Sort the gos array according to the row value: a waste card keeps its row in
						// the stock, which a continued game restores and its initial row does not.
						for(int x = 1; x < gos.Length; x++) {
									for(int y = 0; y < gos.Length - 1; y++) {
											c1 = gos[y].GetComponent<CardProperty>();
											c2 = gos[y + 1].GetComponent<CardProperty>();
											if(c1.currentRow < c2.currentRow) {
													Swap(gos, y);
											}
									}
							}

							// endIndex counts cards in this array, not a position in stResCardDet.
							uMove.stResMoveDet[uMove.noOfStockResets].endIndex = gos.Length - 1;

							// To move all the cards of the waste pile back into the stock pile
							for(int x = gos.Length - 1; x >= 0; x--) {

								// endIndex is set before the counter is raised, so it ends as the
								// index of the last record this reset writes.
								uM.stResMDet[uM.noOfStRes].endIndex = uM.noOfStResCards;
								uMove.stResCardDet[uMove.noOfStResCards].theCard = gos[x];
								uMove.stResCardDet[uMove.noOfStResCards].pCol = 9;
								uMove.stResCardDet[uMove.noOfStResCards].cCol = 8;
								uMove.stResCardDet[uMove.noOfStResCards].cTag = "FaceDown";
								uMove.stResCardDet[uMove.noOfStResCards].pTag = "FaceUpDeck";
								uMove.stResCardDet[uMove.noOfStResCards].pPos = gos[x].transform.position;
								
									CardProperty c = gos[x].GetComponent<CardProperty>();

								// Undo moves
								uM.stResCDet[uM.noOfStResCards].theCard = gos[x];
								uM.stResCDet[uM.noOfStResCards].pCol = 9;
								uM.stResCDet[uM.noOfStResCards].cCol = 8;
								uM.stResCDet[uM.noOfStResCards].pRow = c.currentRow;
								uM.stResCDet[uM.noOfStResCards].pPos = gos[x].transform.position;
								uM.stResCDet[uM.noOfStResCards].pTag = gos[x].tag;
								uM.stResCDet[uM.noOfStResCards].pCollider = gos[x].collider.enabled;

								// Each card goes to the stock slot at the current fddTop, and
								// fddTop is raised after, so cards fill the stock from the bottom
								// up.
								gos[x].transform.position = cg.fddDetails[cg.fddTop];
											
								// Reversing the card so that it is face down
								gos[x].transform.Rotate(0, 0, 180);
											
								// Change the tag of the card
								gos[x].tag = "FaceDown"; 
								gos[x].collider.enabled = true;

								// Reducing the number of cards in the waste pile by one
								Debug.Log("Value of fudTop = " + fudTop);
								// This keeps fudTop from going below zero if there are more
								// FaceUpDeck cards than fudTop counted.
								if(fudTop > 1) {
										fudTop = fudTop - 1;
								}
								else {
										fudTop = 0;
								}
											
								c.currentColumn = 8;
								
								
								// increasing the cards in the stock pile by one
								cg.fddTop = cg.fddTop + 1;

								// Undo moves
								uM.stResCDet[uM.noOfStResCards].cRow = c.currentRow;
								uM.stResCDet[uM.noOfStResCards].cPos = gos[x].transform.position;
								uM.stResCDet[uM.noOfStResCards].cTag = gos[x].tag;
								uM.stResCDet[uM.noOfStResCards].cCollider = gos[x].collider.enabled;
								uM.noOfStResCards++;
								
								// cPos is written before noOfStResCards is raised, so it lands in
								// the same record as the pPos above.
								uMove.stResCardDet[uMove.noOfStResCards].cPos = gos[x].transform.position;
								uMove.noOfStResCards++;

								c.currentPosition = gos[x].transform.position;
								c.currentTag = gos[x].tag;
								}
								


								// The reset counters are raised only after the loop, so a single
								// reset uses one stResMoveDet entry and one stResMDet entry.
								uMove.noOfStockResets++;
								uM.noOfStRes++;
								// To make sure that the game timer starts when the player makes the first move
								// Change the time of the lastMove
								if(gh.lastMoveFlag == true) {

										// do not want to consider the fraction of time float variables store so I need
										// to use this Floor function
										gh.lastMoveTime = Mathf.Floor(Time.time);
										gh.lastMoveFlag = false;

										// Change the time of the first Move also if it is the first move of the game
										// Initially the firstMoveTime and lastMove variables are equal, as we set the lastMoveTime
										// to zero we need to set firstMoveTime explicitly
										if(gh.firstMoveFlag == true) {

												// do not want to consider the fraction of time float variables store so I need
												// to use this Ceil function
												gh.firstMoveTime = Mathf.Ceil(Time.time);
												gh.firstMoveFlag = false;								
										}
								}
						}
				}
				return true;
		}

		// The function that performs the swap between the cards of the fudDeck
		public void Swap(GameObject[] ar, int first) {
			
				GameObject temp = ar[first];
				ar[first] = ar[first + 1];
				ar[first + 1] = temp;	
		}
}
