using UnityEngine;

// The script that executes the event that takes place when the stock pile is clicked when
// Draw three is selected
public class StockCardD : MonoBehaviour {
	
		public GameObject obj1;
		private DrawTwo dt;
		public CardGen cg;
		private CardProperty cp;
		private MoveHandlerD mh;
		private MoveFinderD mf;
		public GameObject Stock;
		private Vector3 position;
		public GameObject WastePile;
		/// <summary>
		/// The step between waste cards here is 0.05, ten times the step used in single card mode.
		/// </summary>
		private float b = 0.05f;

		// fud variables
		public int fudTop;
		public Vector3[] fud;

		private GameObject[] gos;
		private Vector3 posChange;
		// To store the last flipped card
		public GameObject lastCard;

		// Variables to store the positions of the three cards, current card
		// and the two cards that flip
		private bool enableCollider;
		/// <summary>
		/// In draw three, firstPosition is the leftmost fanned card, just above the stack, and
		/// secondPosition is 0.17 to its right and a little higher.
		/// </summary>
		public Vector3 firstPosition;
		public Vector3 secondPosition;

		// One variable to keep track of the rows of cards at the Wastepile
		public int rowManager;
		public UndoMoveD uM;
		
		void Start () {
				
				rowManager = 0;
				uM = GetComponent<UndoMoveD>();
		}

		void Update () {
				
		}

		// This function takes care of the event when the stock pile is clicked on draw three
		public bool StockToWastePileD() {
				
				// success is set before any check; whichMove code 3 is recorded only when the stock
				// is not empty, together with the draw record that is closed below.
				dt = GetComponent<DrawTwo>();

				// To make sure that the next choices have no problem
				dt.success = true;

				// The position of the bottom card in the Waste pile
				position = WastePile.transform.position;
				// fudTop is read before any card is drawn, so both fanned positions rest on the
				// waste height before this click.
				position.y = position.y + b * (fudTop + 1);
				
				// The position of the first card that flips
				firstPosition.x = WastePile.transform.position.x;
				firstPosition.y = position.y + 0.005f;
				firstPosition.z = WastePile.transform.position.z;

				// The position of the second card that flips
				secondPosition.x = WastePile.transform.position.x + 0.17f;
				secondPosition.y = position.y + 0.01f;
				secondPosition.z = WastePile.transform.position.z;

				// Variables used to make the undo function work
				
				uM.wMove[uM.noOfWCardMoves].firstPos = firstPosition;
				uM.wMove[uM.noOfWCardMoves].secondPos = secondPosition;
				// howManyCards starts at 1 and is set to 2 below if any waste card was fanned out
				// to the right.
				uM.wMove[uM.noOfWCardMoves].move = 1;

				// To get the details of the stock pile of the game
				cg = obj1.GetComponent<CardGen>();

				// Set it ot null everytime the button is clicked as we reset the values of lastCard
				// when a player drags a a face up card from stock pile to Tableau pile
				lastCard = null;
				
				// Taking care of the case where there are no cards in the facedowndeck

				if(cg.fddTop > 0) {

						// Variables used to make the undo function work
						uM.whichMove[uM.noOfMoves] = 3;
						uM.noOfMoves++;

						enableCollider = true;
						gos = GameObject.FindGameObjectsWithTag("FaceDown");

						// This loop makes all the cards in facedowndeck collider enabled
						for(int z = 0; z < gos.Length; z++) {
								gos[z].collider.enabled = true;
						}


						// Variables used in the undo function
						uM.wMove[uM.noOfWCardMoves].howManyCards = 1;

						// All the waste pile cards get stacked at the waste pile position at the time of draw three stock pile click
						gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
						System.Array.Sort(gos, (p, q) => p.transform.position.y.CompareTo(q.transform.position.y));

						// This collapses every fanned waste card back onto one stack with its
						// collider off, so only the top card of the new draw can be clicked.
						for(int x = gos.Length - 1; x >= 0; x--) {

								// Positions are compared in hundredths, floored. A card more than
								// about 0.10 right of the pile, such as one at the +0.17 second
								// position, is taken as fanned, e.g. a pile at x 1.00 floors to
								// 100, plus 10 gives 110, and a card at 1.17 gives 117, which is
								// more.
								if((Mathf.Floor(WastePile.transform.position.x * 100) + 10) < Mathf.Floor(gos[x].transform.position.x * 100)) {
										uM.wMove[uM.noOfWCardMoves].howManyCards = 2;
								}

								gos[x].transform.position = WastePile.transform.position;
								
								Vector3 temp;
								// gos is sorted by height, so the cards keep the order they lie in.
								temp.y = WastePile.transform.position.y + b * (x+1);
								
								temp.x = gos[x].transform.position.x;
								temp.z = gos[x].transform.position.z; 
								gos[x].transform.position = temp;
								gos[x].collider.enabled = false;
						}

						// To make sure that the card clicked on is face down so we don't get confused between
						// the stock pile and waste pile click
						if(dt.curCard.tag == "FaceDown") {
								position = WastePile.transform.position;

								// This if condition is to take care of the case where only one last card is used
								// from the stock pile and then the stock pile is clicked again
								if(cg.fddTop == 1) {

										GameObject.Find("CardFlip").audio.Play();
										
										// Undo variables to facilitate undo
										uM.wMove[uM.noOfWCardMoves].p1Pos = dt.curCard.transform.position;
										
										// Changing the x co-ordinate of the card to move it into the
										// Wastepile
										dt.curCard.transform.position = firstPosition;
										
										// Reversing the card so that it is face up
										dt.curCard.transform.Rotate(0,0,180);

										// Change the tag of the card
										dt.curCard.tag = "FaceUpDeck";
										// theCurrentCard is the card the player can play; for a
										// single card draw it is this card itself.
										dt.theCurrentCard = dt.curCard;
										
										// Undo variables
										uM.wMove[uM.noOfWCardMoves].cCard = dt.curCard;
		
										// Enable the collider of the first card of the three cards
										dt.curCard.collider.enabled = true;

										// Change the column of the card clicked
										cp = dt.curCard.GetComponent<CardProperty>();

										// Undo variables
										uM.wMove[uM.noOfWCardMoves].firstCard = dt.curCard;
										uM.wMove[uM.noOfWCardMoves].p1Col = cp.currentColumn;
										uM.wMove[uM.noOfWCardMoves].p1Row = cp.currentRow;
										uM.wMove[uM.noOfWCardMoves].p1Tag = "FaceDown";
										uM.wMove[uM.noOfWCardMoves].c1Col = 9;
										uM.wMove[uM.noOfWCardMoves].c1Row = fudTop;
										uM.wMove[uM.noOfWCardMoves].c1Tag = "FaceUpDeck";
										uM.wMove[uM.noOfWCardMoves].c1Pos = dt.curCard.transform.position;
										
										cp.currentColumn = 9;
										cp.currentRow = fudTop;
										
										cp.currentPosition = dt.curCard.transform.position;
										cp.currentTag = dt.curCard.tag;
										
										rowManager++;

										// reducing the cards in the stock pile by one
										fudTop = fudTop + 1;
										cg.fddTop = cg.fddTop - 1;
										// With a single card draw there is no card to the left, so
										// lastCard stays null.
										lastCard = null;

								}

								// This if condition is to take care of when there are more than one card in the
								// face down deck
								if(cg.fddTop > 1) {
						

										// The loop flips two cards by raycasting at the stock
										// centre each time; the card hit is the top stock card,
										// and the second pass hits the card below the first.
										for(int i = 0; i < 2; i++) {

												Vector3 centre = Camera.main.WorldToScreenPoint(Stock.transform.position);
												Ray ray = Camera.main.ScreenPointToRay(centre);
												RaycastHit hit;
												if(Physics.Raycast(ray, out hit)) {

														cp = hit.collider.gameObject.GetComponent<CardProperty>();
														// The first card hit goes to the right-hand second
														// position and becomes the playable card; the second
														// goes to firstPosition.
														if(i == 0) {

																GameObject.Find("CardFlip").audio.Play();
																
																// Undo variables
																uM.wMove[uM.noOfWCardMoves].p2Pos = hit.collider.gameObject.transform.position;


																// Changing the x co-ordinate of the card to move it into the
																// Wastepile
																hit.collider.gameObject.transform.position = secondPosition;
		
																uM.wMove[uM.noOfWCardMoves].secondCard = hit.collider.gameObject;
																
																uM.wMove[uM.noOfWCardMoves].p2Col = cp.currentColumn;
																uM.wMove[uM.noOfWCardMoves].p2Row = cp.currentRow;
																uM.wMove[uM.noOfWCardMoves].p2Tag = hit.collider.gameObject.tag;
																uM.wMove[uM.noOfWCardMoves].c2Col = 9;
																uM.wMove[uM.noOfWCardMoves].c2Row = fudTop;
																uM.wMove[uM.noOfWCardMoves].c2Tag = "FaceUpDeck";
																uM.wMove[uM.noOfWCardMoves].c2Pos = hit.collider.gameObject.transform.position;
														}
														if(i == 1) {

																GameObject.Find("CardFlip").audio.Play();
																
																// Undo variables
																uM.wMove[uM.noOfWCardMoves].p1Pos = hit.collider.gameObject.transform.position;

																// Changing the x co-ordinate of the card to move it into the
																// Wastepile
																hit.collider.gameObject.transform.position = firstPosition;
								
																uM.wMove[uM.noOfWCardMoves].firstCard = hit.collider.gameObject;
																
																uM.wMove[uM.noOfWCardMoves].p1Col = cp.currentColumn;
																uM.wMove[uM.noOfWCardMoves].p1Row = cp.currentRow;
																uM.wMove[uM.noOfWCardMoves].p1Tag = hit.collider.gameObject.tag;
																uM.wMove[uM.noOfWCardMoves].c1Col = 9;
																uM.wMove[uM.noOfWCardMoves].c1Row = fudTop;
																uM.wMove[uM.noOfWCardMoves].c1Tag = "FaceUpDeck";
																uM.wMove[uM.noOfWCardMoves].c1Pos = hit.collider.gameObject.transform.position;

														}

														// Reversing the card so that it is face up
														hit.collider.gameObject.transform.Rotate(0,0,180);
		
														// Change the tag of the card
														hit.collider.gameObject.tag = "FaceUpDeck";
														
														// Undo variables
														
														if(i == 0) {
																dt.theCurrentCard = hit.collider.gameObject;
																uM.wMove[uM.noOfWCardMoves].cCard = hit.collider.gameObject;
														}
														if(i == 1) {
																lastCard = hit.collider.gameObject;
																uM.wMove[uM.noOfWCardMoves].lCard = hit.collider.gameObject;
														}
														
														// Enable the collider of the first card of the three cards
														if(enableCollider) {
																hit.collider.enabled = true;
																enableCollider = false;
														}
														// The card stays where it is
														else {
																hit.collider.enabled = false;
														}
		
														
												}
		
												// Change the column of the card clicked
												cp = hit.collider.gameObject.GetComponent<CardProperty>();

												cp.currentColumn = 9;
												cp.currentRow = fudTop;
		
												cp.currentPosition = hit.transform.position;
												cp.currentTag = hit.collider.tag;
		
												// reducing the cards in the stock pile by one
												fudTop = fudTop + 1;
												cg.fddTop = cg.fddTop - 1;

												// Marking the row of the card, the card was dragged from
												rowManager++;
		
										}
								}

								// The draw record is closed even when the clicked card was not
								// face down and nothing moved.
								uM.noOfWCardMoves++;

								// An empty stock has its collider enabled so the next click
								// reaches it and can start a reset.
								if(cg.fddTop == 0) {
										Stock.collider.enabled = true;
								}
						

								// To make sure that the game timer starts when the player makes the first move
								// Change the time of the lastMove
								if(dt.lastMoveFlag == true) {

										// do not want to consider the fraction of time float variables store so I need
										// to use this Floor function
										dt.lastMoveTime = Mathf.Floor(Time.time);
										dt.lastMoveFlag = false;

										// Change the time of the first Move also if it is the first move of the game
										// Initially the firstMoveTime and lastMove variables are equal, as we set the lastMoveTime
										// to zero we need to set firstMoveTime explicitly
										if(dt.firstMoveFlag == true) {

												// do not want to consider the fraction of time float variables store so I need
												// to use this Ceil function
												dt.firstMoveTime = Mathf.Ceil(Time.time);
												dt.firstMoveFlag = false;								
										}
								}
						}
				}
				return true;
		}

		// The function to take care of the click event when there is no card in the stock pile, and we need
		// to bring the cards back into the stockpile to reset it
		public bool WastePileToStockD() {
				dt = gameObject.GetComponent<DrawTwo>();
				cg = obj1.GetComponent<CardGen>();

				//To make sure that the next move does not correct the value of the following variable
				dt.success = true;

				// lastCard is cleared even when the click does not reset anything.
				lastCard = null;
				
				// To make sure that the click happens only when the top card is empty 
				if(dt.curCard.tag == "FaceDownDeck") {
					
						// The stock collider is disabled even when the waste pile is empty.
						Stock.collider.enabled = false;
						
						// To make sure that this works only when there are face up cards at the 
						// waste pile
						if(fudTop > 0) {

								uM.whichMove[uM.noOfMoves] = 4;
								uM.noOfMoves++;
								uM.stResMDet[uM.noOfStRes].startIndex = uM.noOfStResCards;

								// getting rid of the current card as there are no cards to show
								dt.theCurrentCard = null;

								gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
								System.Array.Sort(gos, (g1, g2) => g1.GetComponent<CardProperty>().currentRow.CompareTo(g2.GetComponent<CardProperty>().currentRow));

								// Cards are sorted by waste row and taken from the highest row
								// down, so the first drawn waste card ends up on top of the stock.
								for(int x = gos.Length - 1; x >= 0; x--) {
										uM.stResMDet[uM.noOfStRes].endIndex = uM.noOfStResCards;

										CardProperty c = gos[x].GetComponent<CardProperty>();

										// Undo variables
										uM.stResCDet[uM.noOfStResCards].theCard = gos[x];
										uM.stResCDet[uM.noOfStResCards].pCol = 9;
										uM.stResCDet[uM.noOfStResCards].cCol = 8;
										uM.stResCDet[uM.noOfStResCards].pRow = c.currentRow;
										uM.stResCDet[uM.noOfStResCards].pPos = gos[x].transform.position;
										uM.stResCDet[uM.noOfStResCards].pTag = gos[x].tag;
										uM.stResCDet[uM.noOfStResCards].pCollider = gos[x].collider.enabled;

										// Each card goes to the stock slot at the current fddTop,
										// and fddTop is raised after, so the stock fills from the
										// bottom up.
										gos[x].transform.position = cg.fddDetails[cg.fddTop];
											
										// Reversing the card so that it is face down
										gos[x].transform.Rotate(0, 0, 180);
											
										// Change the tag of the card
										gos[x].tag = "FaceDown"; 
										gos[x].collider.enabled = true;

										// Reducing the number of cards in the waste pile by one
										fudTop = fudTop - 1;
											
										c.currentColumn = 8;
										// The card's stock row is its index in the stock, taken
										// before fddTop is raised.
										c.currentRow = cg.fddTop;
											
										c.currentPosition = gos[x].transform.position;
										c.currentTag = gos[x].tag;
											
											
										// increasing the cards in the stock pile by one
										cg.fddTop = cg.fddTop + 1;

										// Undo variables
										uM.stResCDet[uM.noOfStResCards].cRow = c.currentRow;
										uM.stResCDet[uM.noOfStResCards].cPos = gos[x].transform.position;
										uM.stResCDet[uM.noOfStResCards].cTag = gos[x].tag;
										uM.stResCDet[uM.noOfStResCards].cCollider = gos[x].collider.enabled;
										uM.noOfStResCards++;
											
								}

								// The waste pile is empty after a reset, so row tracking starts
								// again from zero.
								rowManager = 0;

								uM.noOfStRes++;
								// To make sure that the game timer starts when the player makes the first move
								// Change the time of the lastMove
								if(dt.lastMoveFlag == true) {

										// do not want to consider the fraction of time float variables store so I need
										// to use this Floor function
										dt.lastMoveTime = Mathf.Floor(Time.time);
										dt.lastMoveFlag = false;

										// Change the time of the first Move also if it is the first move of the game
										// Initially the firstMoveTime and lastMove variables are equal, as we set the lastMoveTime
										// to zero we need to set firstMoveTime explicitly
										if(dt.firstMoveFlag == true) {

												// do not want to consider the fraction of time float variables store so I need
												// to use this Floor function
												dt.firstMoveTime = Mathf.Floor(Time.time);
												dt.firstMoveFlag = false;								
										}
								}
						}
				}
				return true;
		}
}
