/*
 * Checks whether a seven-column card layout still has a legal move by reading tagged card objects
 * and probing the physics scene. Foundation counts come from a GameHandler on this object, and
 * column tops and stored card positions come from a CardGen on obj1; both are fetched in Start, so
 * MoveChecker must not run before Start. MoveChecker takes each "IntTop" card through a series of
 * tests and stops at the first match. When a test needs to know what lies under a card, it
 * switches colliders off and casts camera rays through stored positions. RestoreColliders switches
 * them back on between probes and on exit.
 */
using UnityEngine;

/// <summary>
/// Move detection only: MoveChecker inspects cards and reports a result, and the only state it
/// changes is collider enabled flags, noMoreMoves, nextCard and the cached arrays.
/// </summary>
public class MoveHandler : MonoBehaviour {
	/// <summary>
	/// Must be set and carry a CardGen. If it has none, cg stays null and every branch of
	/// MoveChecker that reads a column top or a stored position throws.
	/// </summary>
	public GameObject obj1;
	/// <summary>
	/// Holds the seven column top counts (i1Top..i7Top) and the stored positions
	/// (i1Details..i7Details) that MoveChecker indexes by row.
	/// </summary>
	CardGen cg;
	/// <summary>
	/// Fetched from this same GameObject. Its spadeCards, heartCards, clubCards and diamondCards
	/// counts decide which rank each suit can take next, at count + 1.
	/// </summary>
	GameHandler gh;
	/// <summary>
	/// The "IntTop" snapshot taken at the start of MoveChecker. The outer loop walks it and the
	/// reverse-rank probe indexes it with i.
	/// </summary>
	GameObject[] gos;
	/// <summary>
	/// Reused in turn by the deck, face-down and face-up passes. Each pass overwrites it with a
	/// fresh tag search.
	/// </summary>
	GameObject[] gameObjects;
	/// <summary>
	/// Kept as a field so the last result stays readable after the call. It starts each call at
	/// true and is set to false just before any early return.
	/// </summary>
	bool noMoreMoves;
	GameObject[] gObjects;
	/// <summary>
	/// Public so other components can read which card MoveChecker was looking at when it returned.
	/// </summary>
	public GameObject nextCard;
	void Start () {
		// GameHandler is looked up on this object and CardGen on obj1, so both components must
		// exist when Start runs.
		gh = gameObject.GetComponent<GameHandler>();
		cg = obj1.GetComponent<CardGen>();
	}


	void Update () {
	
	}

	/// <summary>
	/// Returns false as soon as any move is found, and true only when every check fails. This is
	/// the reverse of what the name suggests. With no "IntTop" cards the loop never runs and the
	/// result is true. On return, nextCard holds the card being inspected when the result was
	/// decided. Colliders switched off by the raycast probes below are switched back on before it returns.
	/// </summary>
	public bool MoveChecker()
	{
		// Starts at true, so the method reports true unless one of the checks below returns early.
		noMoreMoves = true;
		// The finally block restores colliders on every exit, including each early return and any
		// exception, such as one thrown by indexing an empty card name.
		try {
		// noMoreMoves was set to true just above, so this block always runs.
		if(noMoreMoves) {
			gos = GameObject.FindGameObjectsWithTag("IntTop");
			// For each top card the passes run in a fixed order: foundation, king to an empty
			// column, top to top, deck, face-down, face-up. The first pass that finds a move ends
			// the whole call.
			for (int i = 0; i < gos.Length; i++) {
				print("Name :::: "+gos[i].name);
				CardProperty c = gos[i].GetComponent<CardProperty>();
				// The first character of the name is read as the suit: 's' and 'c' form one colour
				// group and 'h' and 'd' the other. A name starting with any other letter matches
				// no suit test.
				char cardType = gos[i].name[0];
				nextCard = gos[i];
				// Foundation test. For example, if gh.spadeCards is 3, a top spade with no 4
				// counts as a move.
				if(cardType=='s' && c.no==gh.spadeCards+1) {
					noMoreMoves = false;
					return noMoreMoves;
				} else if(cardType == 'h' && c.no==gh.heartCards+1) {
					noMoreMoves = false;
					return noMoreMoves;
				} else if(cardType == 'c' && c.no==gh.clubCards+1) {
					noMoreMoves = false;
					return noMoreMoves;
				} else if(cardType == 'd' && c.no==gh.diamondCards+1) {
					noMoreMoves = false;
					return noMoreMoves;
				}
				// A rank-13 card outside row 0 counts as a move when any of the seven column top
				// counts is 0.
				if(noMoreMoves && c.no==13 && c.currentRow!=0) {
					if(cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
						noMoreMoves = false;
						return noMoreMoves;
					}
				}

				if(noMoreMoves){
					// Pairs this card with every top card, itself included. The self pair always
					// fails the colour test, because both letters are the same.
					GameObject[] topCards = GameObject.FindGameObjectsWithTag("IntTop");
					for (int j=0; j<topCards.Length ; j++) {
						// A probe in the previous pairing may have switched off a collider, so
						// colliders are re-enabled before each new pair is tested.
						GameObject[] gObjects = GameObject.FindGameObjectsWithTag("FaceUp");
						for (int gi = 0; gi < gObjects.Length; gi++) {
							gObjects[gi].collider.enabled = true;
						}
						RestoreColliders();
						print("Name ::: "+topCards[j].name);
						nextCard = topCards[j];
						CardProperty c1 = topCards[j].GetComponent<CardProperty>();
						char cardType2 = topCards[j].name[0];
						// Because && binds tighter than ||, this reads as (first group and second
						// group) or (second group and first group), which means the two cards are
						// in opposite colour groups.
						if((cardType=='s' || cardType=='c') && (cardType2 == 'h' || cardType2 == 'd')|| (cardType=='h' || cardType=='d') && (cardType2 == 's' || cardType2 == 'c')) {
							// The ranks must differ by exactly one. For example, c.no 7 with c1.no
							// 6 takes the first branch, and c.no 6 with c1.no 7 takes the second.
							if(c.no == c1.no+1 ||c.no+1 == c1.no) {
								CardProperty c2;
								if(c.no == c1.no +1) {
									c2 = topCards[j].GetComponent<CardProperty>();
									// With the lower card's collider off, the ray through its
									// screen point hits whatever lies beneath it. A hit on an
									// object tagged "Positioned" counts as a move.
									topCards[j].collider.enabled = false;
									Vector3 point = Camera.main.WorldToScreenPoint(topCards[j].transform.position);
									Ray rayq = Camera.main.ScreenPointToRay(point);
									RaycastHit hitq;
									if(Physics.Raycast(rayq,out hitq)) {
										if(hitq.collider.gameObject.tag == "Positioned") {
											noMoreMoves = false;
											return noMoreMoves;
										}
									} else {
										print("No Ray");
									}
								} else if(c.no +1 ==c1.no) {
									// Mirror of the branch above: here the inspected card is the
									// lower one, so its own collider is switched off before the
									// ray is cast.
									c2 = gos[i].GetComponent<CardProperty>();
									gos[i].collider.enabled = false;	
									Vector3 point = Camera.main.WorldToScreenPoint(gos[i].transform.position);
									Ray rayq = Camera.main.ScreenPointToRay(point);
									RaycastHit hitq;
									if(Physics.Raycast(rayq,out hitq)) {
										if(hitq.collider.gameObject.tag == "Positioned") {
											noMoreMoves = false;
											return noMoreMoves;
										}
									} else {
										print("No Ray");
									}

								} else {
									c2 = null;
								}
									
								if(c2!=null){
									if(c2.currentRow!=0 && c2.no==13) {
										if(cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
											noMoreMoves = false;
											return noMoreMoves;
										}
									}
									// Stays at the world origin if no column branch below applies,
									// for example when c2 is in row 0 or its column top count is 1
									// or less.
									Vector3 bottomPosInnerCard = new Vector3(0,0,0);
									
									// Takes the stored position one row below c2. For example, c2
									// in column 2 at row 3 reads i2Details[2].
									if((c2.currentRow-1)>=0) {
										if(c2.currentColumn == 1 && cg.i1Top>1) {
											bottomPosInnerCard = cg.i1Details[c2.currentRow-1];
										} if(c2.currentColumn == 2 && cg.i2Top>1) {
											bottomPosInnerCard = cg.i2Details[c2.currentRow-1];
										} if(c2.currentColumn == 3 && cg.i3Top>1) {
											bottomPosInnerCard = cg.i3Details[c2.currentRow-1];
										} if(c2.currentColumn == 4 && cg.i4Top>1) {
											bottomPosInnerCard = cg.i4Details[c2.currentRow-1];
										} if(c2.currentColumn == 5 && cg.i5Top>1) {
											bottomPosInnerCard = cg.i5Details[c2.currentRow-1];
										} if(c2.currentColumn==6 && cg.i6Top>1) {
											bottomPosInnerCard = cg.i6Details[c2.currentRow-1];
										} if(c2.currentColumn==7 && cg.i7Top>1) {
											bottomPosInnerCard = cg.i7Details[c2.currentRow-1];
										}
									}
									Vector3 point1 = Camera.main.WorldToScreenPoint(bottomPosInnerCard);
									Ray ray = Camera.main.ScreenPointToRay(point1);
									RaycastHit hit;
									if(Physics.Raycast(ray,out hit)) {
										if(hit.collider.gameObject.tag == "Positioned") {
											noMoreMoves = false;
											return noMoreMoves;
										}
										CardProperty c3 = hit.collider.gameObject.GetComponent<CardProperty>();
										print("Name :: "+hit.collider.gameObject.name);
										if(c3.no==13 && c3.currentRow !=0) {
											if(cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
												noMoreMoves = false;
												return noMoreMoves;
											}
										}
										char cardType3 = hit.collider.gameObject.name[0];
										if(cardType3 == 's' && c3.no==gh.spadeCards+1) {
											noMoreMoves = false;
											return noMoreMoves;
										} else if(cardType3=='h' && c3.no==gh.heartCards+1) {
											noMoreMoves = false;
											return noMoreMoves;
										} else if(cardType3=='c' && c3.no==gh.clubCards+1) {
											noMoreMoves = false;
											return noMoreMoves;
										} else if(cardType3=='d' && c3.no==gh.diamondCards+1) {
											noMoreMoves = false;
											return noMoreMoves;
										}
										// Face-down pass for the card found below: it counts as a
										// move when c3 is one rank above a face-down card of the
										// opposite colour group.
										GameObject[] gos1 = GameObject.FindGameObjectsWithTag("FaceDown");
										for(int j1=0; j1<gos1.Length; j1++) {
											print("Name : "+gos1[j1].name);
											nextCard = gos1[j1];
											CardProperty c4 = gos1[j1].GetComponent<CardProperty>();
											char cardType1 = gos1[j1].name[0];
											if(cardType3 == 's' || cardType3 == 'c') {
												if(cardType1 == 'h' || cardType1 == 'd') {
													if(c3.no == c4.no+1) {
														noMoreMoves = false;
														return noMoreMoves;
													}
												}
											}
											if(cardType3 == 'h' || cardType3 == 'd') {
												if(cardType1 == 's' || cardType1 == 'c') {
													if(c3.no == c4.no+1) {
														noMoreMoves = false;
														return noMoreMoves;
													}									
												}
											}
											Debug.Log(noMoreMoves);
										}
										// The same test as the face-down pass, run against the
										// "FaceUpDeck" cards.
										gos1 = GameObject.FindGameObjectsWithTag("FaceUpDeck");
										for(int j1=0 ; j1<gos1.Length ; j1++) {
											CardProperty c4 = gos1[j1].GetComponent<CardProperty>();
											nextCard = gos1[j1];
											char cardType1 = gos1[j1].name[0];
											if(cardType3 == 's' || cardType3 == 'c') {
												if(cardType1 == 'h' || cardType1 == 'd') {
													if(c3.no == c4.no+1) {
														noMoreMoves = false;
														return noMoreMoves;
													}
												}
											}
											if(cardType3 == 'h' || cardType3 == 'd') {
												if(cardType1 == 's' || cardType1 == 'c') {
													if(c3.no == c4.no+1) {
														noMoreMoves = false;
														return noMoreMoves;
													}									
												}
											}
										}
									}
								}
							}
						}
					}
				}

				// Deck pass: a deck card counts as a move if it fits onto this top card (opposite
				// group, one rank lower), fits its foundation, or is rank 13 while some column is
				// empty.
				if(noMoreMoves) {
					gameObjects = GameObject.FindGameObjectsWithTag("FaceUpDeck");
					for (int z = 0; z < gameObjects.Length; z++) {
						nextCard = gameObjects[z];
						CardProperty deckCard = gameObjects[z].GetComponent<CardProperty>();
						char ch = gameObjects[z].name[0];
						if(cardType=='s' || cardType == 'c') {
							if(ch == 'h' || ch == 'd') {
								// For example, a top 's' card with no 9 against an 'h' or 'd' deck
								// card with no 8 matches.
								if(c.no == deckCard.no+1) {
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
						if(cardType=='h' || cardType == 'd') {
							if(ch == 's' || ch == 'c') {
								if(c.no == deckCard.no+1) {
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
						if(noMoreMoves) {
							if(ch == 's' && deckCard.no==gh.spadeCards+1) {
								noMoreMoves = false;
								return noMoreMoves;
							} else if(ch == 'h' && deckCard.no==gh.heartCards+1) {
								noMoreMoves = false;
								return noMoreMoves;
							} else if(ch == 'c' && deckCard.no==gh.clubCards+1) {
								noMoreMoves = false;
								return noMoreMoves;
							} else if(ch == 'd' && deckCard.no==gh.diamondCards+1) {
								noMoreMoves = false;
								return noMoreMoves;
							}
							if(deckCard.no == 13) {
								if(cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
					}
				}
				// Runs the same three tests as the deck pass, this time against every "FaceDown"
				// card.
				if(noMoreMoves) {
					gameObjects = GameObject.FindGameObjectsWithTag("FaceDown");
					for(int z=0 ; z<gameObjects.Length ; z++) {
						CardProperty downCard = gameObjects[z].GetComponent<CardProperty>();
						print("Name : "+gameObjects[z].name);
						nextCard = gameObjects[z];
						char ch = gameObjects[z].name[0];
						if(cardType == 's' || cardType == 'c') {
							if(ch == 'h' || ch == 'd') {
								if(c.no == downCard.no+1) {
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
						if(cardType == 'h' || cardType == 'd') {
							if(ch == 's' || ch == 'c') {
								if(c.no == downCard.no+1) {
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
						if(noMoreMoves) {
							if(ch == 's' && downCard.no == gh.spadeCards+1) {
								noMoreMoves = false;
								return noMoreMoves;
							} else if(ch == 'h' && downCard.no == gh.heartCards+1) {
								noMoreMoves = false;
								return noMoreMoves;
							} else if(ch == 'c' && downCard.no == gh.clubCards+1) {
								noMoreMoves = false;
								return noMoreMoves;
							} else if(ch == 'd' && downCard.no == gh.diamondCards+1) {
								noMoreMoves = false;
								return noMoreMoves;
							}
							if(downCard.no == 13) {
								if(cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
					}	
				}
				// Face-up pass: for each face-up card, tests whether this top card could take it
				// and whether that would expose something playable.
				if(noMoreMoves) {
					gameObjects = GameObject.FindGameObjectsWithTag("FaceUp");
					for (int z = 0; z < gameObjects.Length; z++) {
						CardProperty upCard = gameObjects[z].GetComponent<CardProperty>();
						// The column walk below switches off colliders of the cards it hits, so
						// all face-up colliders are turned back on before each card is examined.
						GameObject[] gObjects = GameObject.FindGameObjectsWithTag("FaceUp");
						for (int gi = 0; gi < gObjects.Length; gi++) {
							gObjects[gi].collider.enabled = true;
						}
						print("Name : "+gameObjects[z].name);
						nextCard = gameObjects[z];
						string cardName = gameObjects[z].name;
						char ch = gameObjects[z].name[0];
						// Empty-column test for a rank-13 face-up card outside row 0, run before
						// any colour or rank check.
						if(upCard.currentRow != 0 && upCard.no == 13) {
							if(cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
								noMoreMoves = false;
								return noMoreMoves;
							}
						}
						// Same colour-group test as in the top-to-top pairing, with ch as the
						// second card's suit.
						if((cardType == 's' || cardType == 'c') && (ch == 'h' || ch == 'd') || (cardType == 'h' || cardType == 'd') && (ch == 's' || ch == 'c')) {
							if(c.no == upCard.no+1) {
								Vector3 belowPos = new Vector3(0,0,0);
								// A matching face-up card in row 0 counts as a move at once,
								// unless it is rank 13.
								if(upCard.currentRow==0 && upCard.no!=13) {
									noMoreMoves = false;
									return noMoreMoves;
								}
								Debug.Log(noMoreMoves);
								Debug.Log (upCard.currentColumn);
								Debug.Log (cardName);
								// Walks from the column's top index down to upCard's row, casting
								// at each stored card position. Each card hit has its collider
								// turned off so the next ray reaches the card below. The walk
								// stops once the ray hits the card named cardName. belowPos is then
								// the stored position of the card directly beneath upCard, at
								// currentRow - 1.
								if(upCard.currentColumn == 1 && upCard.currentRow > 0) {
									// For example, with i1Top 5 and currentRow 2, k runs 4, 3, 2,
									// so the walk never casts at a row below upCard.
									for(int k=cg.i1Top-1 ; k>upCard.currentRow-1 ; k--) {
										Vector3 point = Camera.main.WorldToScreenPoint(cg.i1Details[k]);
										Ray ray = Camera.main.ScreenPointToRay(point);
										RaycastHit hit;
										if(Physics.Raycast(ray,out hit)) {
											hit.collider.enabled = false;
											if(hit.collider.gameObject.name == cardName) {
												break;
											}
										} else {
											print("No Ray");
										}
									}
									// Set whether or not the walk broke early. For example,
									// currentRow 2 gives i1Details[1].
									belowPos = cg.i1Details[upCard.currentRow-1];
								}

								if(upCard.currentColumn == 2 && upCard.currentRow > 0) {
									for(int k=cg.i2Top-1 ; k>upCard.currentRow-1 ; k--) {
										Vector3 point = Camera.main.WorldToScreenPoint(cg.i2Details[k]);
										Ray ray = Camera.main.ScreenPointToRay(point);
										RaycastHit hit;
										if(Physics.Raycast(ray,out hit)) {
											hit.collider.enabled = false;
											if(hit.collider.gameObject.name == cardName) {
												break;
											}
										} else {
											print("No Ray");
										}
									}
									belowPos = cg.i2Details[upCard.currentRow-1];
								} 

								if(upCard.currentColumn == 3 && upCard.currentRow > 0) {
									for(int k=cg.i3Top-1 ; k>upCard.currentRow-1 ; k--) {
										Vector3 point = Camera.main.WorldToScreenPoint(cg.i3Details[k]);
										Ray ray = Camera.main.ScreenPointToRay(point);
										RaycastHit hit;
										if(Physics.Raycast(ray,out hit)) {
											hit.collider.enabled = false;
											if(hit.collider.gameObject.name == cardName) {
												break;
											}
										} else {
											print("No Ray");
										}
									}
									belowPos = cg.i3Details[upCard.currentRow-1];
								}
								if(upCard.currentColumn == 4 && upCard.currentRow > 0) {
									for(int k=cg.i4Top-1 ; k>upCard.currentRow-1 ; k--) {
										Vector3 point = Camera.main.WorldToScreenPoint(cg.i4Details[k]);
										Ray ray = Camera.main.ScreenPointToRay(point);
										RaycastHit hit;
										if(Physics.Raycast(ray,out hit)) {
											hit.collider.enabled = false;
											if(hit.collider.gameObject.name == cardName) {
												break;
											}
										} else {
											print("No Ray");
										}
									}
									belowPos = cg.i4Details[upCard.currentRow-1];
								}
								if(upCard.currentColumn == 5 && upCard.currentRow > 0) {
									for(int k=cg.i5Top-1 ; k>upCard.currentRow-1 ; k--) {
										Vector3 point = Camera.main.WorldToScreenPoint(cg.i5Details[k]);
										Ray ray = Camera.main.ScreenPointToRay(point);
										RaycastHit hit;
										if(Physics.Raycast(ray,out hit)) {
											hit.collider.enabled = false;
											if(hit.collider.gameObject.name == cardName) {
												break;
											}
										} else {
											print("No Ray");
										}
									}
									belowPos = cg.i5Details[upCard.currentRow-1];
								}
								if(upCard.currentColumn == 6 && upCard.currentRow > 0) {
									for(int k=cg.i6Top-1 ; k>upCard.currentRow-1 ; k--) {
										Vector3 point = Camera.main.WorldToScreenPoint(cg.i6Details[k]);
										Ray ray = Camera.main.ScreenPointToRay(point);
										RaycastHit hit;
										if(Physics.Raycast(ray,out hit)) {
											hit.collider.enabled = false;
											if(hit.collider.gameObject.name == cardName) {
												break;
											}
										} else {
											print("No Ray");
										}
									}
									belowPos = cg.i6Details[upCard.currentRow-1];
								}
								if(upCard.currentColumn == 7 && upCard.currentRow > 0) {
									for(int k=cg.i7Top-1 ; k>upCard.currentRow-1 ; k--) {
										Vector3 point = Camera.main.WorldToScreenPoint(cg.i7Details[k]);
										Ray ray = Camera.main.ScreenPointToRay(point);
										RaycastHit hit;
										if(Physics.Raycast(ray,out hit)) {
											hit.collider.enabled = false;
											if(hit.collider.gameObject.name == cardName) {
												break;
											}
										} else {
											print("No Ray");
										}
									}
									belowPos = cg.i7Details[upCard.currentRow-1];
								}
								// If upCard is a rank-13 card in row 0, no column branch ran, and
								// belowPos is still the world origin.
								Vector3 point1 = Camera.main.WorldToScreenPoint(belowPos);
								Ray ray1 = Camera.main.ScreenPointToRay(point1);
								RaycastHit hit1;
								// Colliders switched off during the walk let this ray reach the
								// card under upCard. That card then gets the same "Positioned",
								// king, foundation, face-down and deck tests used in the
								// top-to-top pass.
								if(Physics.Raycast(ray1,out hit1)) {
									Debug.Log (hit1.collider.gameObject.name);
									if(hit1.collider.gameObject.tag == "Positioned") {
										noMoreMoves = false;
										return noMoreMoves;
									}
									CardProperty c1 = hit1.collider.gameObject.GetComponent<CardProperty>();
									print("Name : "+hit1.collider.gameObject.name);
									if(c1.no == 13 && c1.currentRow != 0) {
										if(cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0) {
											noMoreMoves = false;
											return noMoreMoves;
										}
									}
									char ch1 = hit1.collider.gameObject.name[0];
									if(ch1 == 's' && c1.no == gh.spadeCards+1) {
										noMoreMoves = false;
										return noMoreMoves;
									} else if(ch1 == 'h' && c1.no == gh.heartCards+1) {
										noMoreMoves = false;
										return noMoreMoves;
									} else if(ch1 == 'c' && c1.no == gh.clubCards+1) {
										noMoreMoves = false;
										return noMoreMoves;
									} else if(ch1 == 'd' && c1.no == gh.diamondCards+1) {
										noMoreMoves = false;
										return noMoreMoves;
									}	
									Debug.Log (noMoreMoves);
									// Counts as a move when the exposed card c1 is one rank above
									// a face-down card of the opposite colour group.
									GameObject[] gos5 = GameObject.FindGameObjectsWithTag("FaceDown");
									for(int n = 0; n < gos5.Length; n++) {
										nextCard = gos5[n];
										CardProperty c2 = gos5[n].GetComponent<CardProperty>();
										char ch2 = gos5[n].name[0];
										if(ch1 == 's' || ch1 == 'c') {
											if(ch2 == 'h' || ch2 == 'd') {
												if(c1.no == c2.no+1) {
													noMoreMoves = false;
													return noMoreMoves;
												}	
											}
										} 
										if(ch1 == 'h' || ch1 == 'd') {
											if(ch2 == 's' || ch2 == 'c') {
												if(c1.no == c2.no+1) {
													noMoreMoves = false;
													return noMoreMoves;
												}	
											}
										}
									}
									// The same test, run against the "FaceUpDeck" cards.
									gos5 = GameObject.FindGameObjectsWithTag("FaceUpDeck");
									for(int a = 0; a < gos5.Length; a++) {
										CardProperty c2 = gos5[a].GetComponent<CardProperty>();
										nextCard = gos5[a];
										char ch2 = gos5[a].name[0];
										if(ch1 == 's' || ch1 == 'c') {
											if(ch2 == 'h' || ch2 == 'd') {
												if(c1.no == c2.no+1) {
													noMoreMoves = false;
													return noMoreMoves;
												}	
											}
										} 
										if(ch1 == 'h' || ch1 == 'd') {
											if(ch2 == 's' || ch2 == 'c') {
												if(c1.no == c2.no+1) {
													noMoreMoves = false;
													return noMoreMoves;
												}	
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Reached only when every pass for every top card found nothing, so the value is true.
		// With no "IntTop" cards it is also true.
		return noMoreMoves;
		} finally {
			// Runs after the return value has been decided, so switching colliders back on cannot
			// change the result.
			RestoreColliders();
		}
	}

	/// <summary>
	/// Re-enables colliders on every "IntTop" and "FaceUp" object found by tag at the time of the
	/// call; objects with other tags are left unchanged. Called before each top-to-top probe and on
	/// every exit from MoveChecker.
	/// </summary>
	private void RestoreColliders() {
		GameObject[] tops = GameObject.FindGameObjectsWithTag("IntTop");
		for (int t = 0; t < tops.Length; t++) {
			tops[t].collider.enabled = true;
		}
		GameObject[] ups = GameObject.FindGameObjectsWithTag("FaceUp");
		for (int u = 0; u < ups.Length; u++) {
			ups[u].collider.enabled = true;
		}
	}
}
