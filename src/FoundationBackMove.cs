/*
 * Probes the card layout through BringBack and returns false at the first rejected case, or true
 * when none is found. BringBack reads suit counters (spadeCards, heartCards, clubCards,
 * diamondCards) from a GameHandler, and column counters and slot positions (i1Top..i7Top,
 * i1Details..i7Details) from a CardGen. Start caches both, so it must run first. For each
 * qualifying card tagged IntTop, the method looks for lower cards of the right suit group among
 * objects tagged FaceDown, IntTop and FaceUp. It turns off colliders on those cards and on cards
 * stacked over them, then raycasts from the main camera to see what card lies beneath. Colliders
 * turned off here stay off when the method returns, and GameHandler.myNextMoveCard is overwritten
 * with the card being visited.
 */
using UnityEngine;

public class FoundationBackMove : MonoBehaviour {
/// <summary>
/// Must carry a CardGen component, which Start fetches; without one, cg is null and BringBack
/// throws at its first column-counter access.
/// </summary>
public GameObject obj1;
/// <summary>
/// Must carry a GameHandler component, which Start fetches; BringBack reads its suit counters from
/// the start, so a missing component fails immediately.
/// </summary>
public GameObject obj2;
	/// <summary>
	/// Source of the per-column counters i1Top..i7Top and the slot position arrays
	/// i1Details..i7Details. BringBack uses iNTop - 1 as the highest index into iNDetails.
	/// </summary>
	private CardGen cg;
	/// <summary>
	/// Source of the four suit counters. BringBack also writes myNextMoveCard here on almost every
	/// loop iteration.
	/// </summary>
	private GameHandler gh;
	// Use this for initialization
	void Start () {
		// Caches both components once. If BringBack runs before Start, cg and gh are null and the
		// first counter read throws.
		cg = obj1.GetComponent<CardGen>();
		gh = obj2.GetComponent<GameHandler>();
			
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Returns false as soon as any probe hits an object tagged Positioned, or uncovers a card that
	/// fails the king rule or the next-rank-for-its-suit rule. It returns true only after every
	/// IntTop card has been examined without such a case. The method is not read-only: colliders
	/// and myNextMoveCard are changed as it goes.
	/// </summary>
	public bool BringBack () {
		// This list is fetched once for the outer loop, while each inner pass re-queries its tag,
		// so the inner lists reflect the scene at that moment.
		GameObject[] objectWithTag = GameObject.FindGameObjectsWithTag("IntTop");
		for (int l = 0; l < objectWithTag.Length; l++) {
			// The first character of the object name is treated as the suit letter: s, c, h or d,
			// as the comparisons with spadeCards, clubCards, heartCards and diamondCards show. An
			// object with an empty name would throw here.
			char currentCardStaring = objectWithTag[l].name[0];		
			CardProperty currentCardStaringDetails = objectWithTag[l].GetComponent<CardProperty>();
			
			// Qualifies an s/c card whose rank is one above the heart or diamond counter, or an
			// h/d card whose rank is one above the spade or club counter. Example: a spade with no
			// = 5 and heartCards = 4 passes, because 5 == 4 + 1. Cards that fail are skipped, and
			// the outer loop moves on.
			if ((currentCardStaring == 's' || currentCardStaring == 'c') && (currentCardStaringDetails.no == gh.heartCards + 1 || currentCardStaringDetails.no == gh.diamondCards + 1) || (currentCardStaring == 'h' || currentCardStaring == 'd') && (currentCardStaringDetails.no == gh.spadeCards + 1 || currentCardStaringDetails.no == gh.clubCards + 1)) {
				char neededColor;
				int noNeeded;
				// neededColor becomes 'r' for an s/c top card and 'b' for an h/d one, and noNeeded
				// is one below the top card's rank. For the spade 5 example, neededColor is 'r'
				// and noNeeded is 4.
				if (currentCardStaring == 's' || currentCardStaring == 'c') {
					if (currentCardStaringDetails.no == gh.heartCards + 1 || currentCardStaringDetails.no == gh.diamondCards + 1) {
						neededColor = 'r';
						noNeeded = currentCardStaringDetails.no - 1;
					} else {
						neededColor = 'z';
						noNeeded = -1;
					}
				} else if (currentCardStaring == 'h' || currentCardStaring == 'd') {
					if (currentCardStaringDetails.no == gh.spadeCards + 1 || currentCardStaringDetails.no == gh.clubCards + 1) {
						neededColor = 'b';
						noNeeded = currentCardStaringDetails.no - 1;
					} else {
						neededColor = 'z';
						noNeeded = -1;
					}
				} else {
					neededColor = 'z';
					noNeeded = -1;
				}
				Debug.Log(objectWithTag[l].name);
				// A top card of rank 1 gives noNeeded = 0, so this test skips all four passes for
				// that card, and it cannot cause a false result.
				if (noNeeded > 0 && neededColor != 'z') {
					// First pass: candidate cards tagged FaceDown, each followed by nested
					// searches of IntTop and FaceUp for a card one rank lower still.
					GameObject[] objWithTag = GameObject.FindGameObjectsWithTag("FaceDown");
					
					for (int i = 0; i < objWithTag.Length; i++) {
						print("Name ::: " + objWithTag[i].name);
						// Assigned before any filtering, so the field ends up holding whichever
						// card was being visited when the method returned.
						gh.myNextMoveCard = objWithTag[i];
						CardProperty currentCardStaring2Details = objWithTag[i].GetComponent<CardProperty>();
						char currentCardStaring2 = objWithTag[i].name[0];
						
						// Keeps only cards from the same suit group as the outer top card. With
						// neededColor 'r', the card must be s or c; with 'b', it must be h or d.
						if ((neededColor == 'b' && (currentCardStaring2 == 'h' || currentCardStaring2 == 'd')) || ((neededColor == 'r') && (currentCardStaring2 == 's' || currentCardStaring2 == 'c'))) {
							// The candidate must be two ranks below the top card. For the spade 5
							// example, noNeeded is 4, so only a FaceDown s/c card with no = 3
							// continues.
							if (currentCardStaring2Details.no + 1 == noNeeded) {
								
								// Searches IntTop for a card one rank below the FaceDown
								// candidate, from the opposite group. In the example, that is an
								// h/d card with no = 2.
								GameObject[] objWithTag2 = GameObject.FindGameObjectsWithTag("IntTop");
								for (int m = 0; m < objWithTag2.Length; m++) {
									CardProperty currentCardStaring3Details = objWithTag2[m].GetComponent<CardProperty>();
									char currentCardStaring3 = objWithTag2[m].name[0];
									if ((currentCardStaring2Details.no == currentCardStaring3Details.no + 1)) {
										// Here the colour test runs the other way from the one
										// above: with neededColor 'r', the card must be h or d.
										// This alternates the suit groups down the chain.
										if (neededColor == 'r' && (currentCardStaring3 == 'h' || currentCardStaring3 == 'd') || (neededColor == 'b' && (currentCardStaring3 == 's' || currentCardStaring3 == 'c'))) {
											CardProperty cardFound = null;
											char foundCard = 'z';
											// Default before the ray: if nothing is hit, cardFound
											// stays this card's own component while foundCard
											// stays 'z'. The king rule below can still fire, but
											// no suit rule can match.
											cardFound = objWithTag2[m].GetComponent<CardProperty>();
												// The collider is turned off so the ray cast through
												// this card's screen position passes it and reports
												// whatever lies beneath. The collider is left off
												// after this method returns.
												objWithTag2[m].transform.collider.enabled = false;
												Vector3 dir2 = Camera.main.WorldToScreenPoint (objWithTag2[m].transform.position);
												Ray ray2 = Camera.main.ScreenPointToRay (dir2);
												RaycastHit hit2;
												// The ray runs from the main camera through the
												// card's projected screen point. Turned-off
												// colliders are ignored by Physics.Raycast, so the
												// first remaining collider along it is reported.
												if (Physics.Raycast (ray2, out hit2)) {
													// Any hit on an object tagged Positioned ends the
													// whole method with false, whatever else the scan
													// might find later.
													if(hit2.collider.gameObject.tag == "Positioned") {
														return false;
													}
													print(hit2.collider.gameObject.name);
													cardFound = hit2.collider.gameObject.GetComponent<CardProperty>();
													foundCard = hit2.collider.gameObject.name[0];
												}
												else {
													print ("No Ray");
												}
											if (cardFound != null) {
												// King rule: a rank-13 card not on row 0 rejects the
												// case if any of the seven column counters is zero.
												if(cardFound.no == 13 && cardFound.currentRow != 0) {
													if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0) {
														return false;
													}
												}
												// Suit rule: the uncovered card rejects the case if
												// its rank is exactly one above its own suit's
												// counter. For example, foundCard 'h' with no = 5
												// and heartCards = 4 returns false.
												if(foundCard == 's' && cardFound.no == gh.spadeCards + 1) {
													return false;
												}
												if(foundCard == 'h' && cardFound.no == gh.heartCards + 1) {
													return false;
												}
												if(foundCard == 'c' && cardFound.no == gh.clubCards + 1) {
													return false;
												}
												if(foundCard == 'd' && cardFound.no == gh.diamondCards + 1) {
													return false;
												}
											}
										}
									}
								}
								
								
								// Still inside the FaceDown candidate: searches FaceUp for an
								// opposite-group card one rank below the candidate, the same
								// relation as the IntTop search above.
								GameObject[] objWithTag3 = GameObject.FindGameObjectsWithTag("FaceUp");
								for (int j = 0; j < objWithTag3.Length; j++) {
									
									print("Name ::: " + objWithTag3[j].name);
									gh.myNextMoveCard = objWithTag3[j];
									CardProperty currentCardStaring3Details = objWithTag3[j].GetComponent<CardProperty>();
									char currentCardStaring3 = objWithTag3[j].name[0];
									if ((neededColor == 'r' && (currentCardStaring3 == 'h' || currentCardStaring3 == 'd')) || ((neededColor == 'b') && (currentCardStaring3 == 's' || currentCardStaring3 == 'c'))) {
										if (currentCardStaring2Details.no == currentCardStaring3Details.no + 1) {
											// The name of the FaceUp card; the column walk below
											// stops early once a ray reaches it.
											string theMostOne = objWithTag3[j].name;
											// Stays the zero vector when the card's column is
											// outside 1..7, or when it is a rank-13 card on row 0.
											// The final ray is then cast through the projection of
											// the world origin.
											Vector3 dir4 = new Vector3 (0f, 0f, 0f);
											// Each column number selects its own counter and
											// position array. The seven blocks below differ only
											// in which iNTop and iNDetails they use.
											if(currentCardStaring3Details.currentColumn == 1) {
												if(currentCardStaring3Details.currentRow > 0) {
													// Walks column slots from the top one down to the
													// card's own row, turning off the collider of each
													// card hit. Example: i1Top = 5 and currentRow = 2
													// gives k = 4, 3, 2, and dir4 then becomes
													// i1Details[1].
													for(int k = cg.i1Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i1Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															// Turning off each hit collider lets later rays in
															// this walk, and the final ray, reach cards lower in
															// the stack instead of the same covering card.
															hit3.collider.enabled = false; 
															// The collider is turned off before this name test,
															// so the matching card itself is also made
															// transparent to the final ray.
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													// The slot directly below the card's row, where the
													// final ray looks for the card this card covers. Row
													// must be at least 1 here, so the index is at least
													// 0.
													dir4 = cg.i1Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													// A card on row 0 has no slot below it; only rank 13
													// may sit there without rejecting the case.
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											// Same walk as column 1, using column 2's counter and
											// positions; columns 3 to 7 follow the same pattern.
											if(currentCardStaring3Details.currentColumn == 2) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i2Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i2Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i2Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											if(currentCardStaring3Details.currentColumn == 3) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i3Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i3Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i3Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											if(currentCardStaring3Details.currentColumn == 4) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i4Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i4Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i4Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											if(currentCardStaring3Details.currentColumn == 5) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i5Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i5Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i5Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											if(currentCardStaring3Details.currentColumn == 6) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i6Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i6Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i6Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											if(currentCardStaring3Details.currentColumn == 7) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i7Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i7Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i7Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											
											// Final probe through the slot below the FaceUp card,
											// or the zero-vector fallback. The hit is judged by
											// the Positioned, king and suit rules used above.
											Vector3 dir3_ = Camera.main.WorldToScreenPoint (dir4);
											Ray ray3_ = Camera.main.ScreenPointToRay (dir3_);
											RaycastHit hit3_;
											if (Physics.Raycast (ray3_, out hit3_)) {
												if(hit3_.collider.gameObject.tag == "Positioned") {
													return false;
												}
												// Unlike the earlier probe, there is no null check
												// here. A hit object without a CardProperty, or with
												// an empty name, would throw on the next lines.
												CardProperty tempCardPro = hit3_.collider.gameObject.GetComponent<CardProperty>();
												char cardfound = hit3_.collider.gameObject.name[0];
												// Same king rule as above, applied to the card found
												// under the slot.
												if(tempCardPro.no == 13 && tempCardPro.currentRow != 0) {
													if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0) {
														return false;
													}
												}
												// Same next-rank rule per suit, applied to the card
												// under the slot.
												if(cardfound == 's' && tempCardPro.no == gh.spadeCards + 1) {
													return false;
												}
												if(cardfound == 'h' && tempCardPro.no == gh.heartCards + 1) {
													return false;
												}
												if(cardfound == 'c' && tempCardPro.no == gh.clubCards + 1) {
													return false;
												}
												if(cardfound == 'd' && tempCardPro.no == gh.diamondCards + 1) {
													return false;
												}
											}
										}
									}
								}
							}
						}
					}
					
					// Second pass over FaceDown with the same conditions and probes as the first.
					// Colliders turned off by the first pass are still off, so these rays can stop
					// on different objects.
					objWithTag = GameObject.FindGameObjectsWithTag("FaceDown");
					for (int i = 0; i < objWithTag.Length; i++) {
						print("Name ::: " + objWithTag[i].name);
						gh.myNextMoveCard = objWithTag[i];
						CardProperty currentCardStaring2Details = objWithTag[i].GetComponent<CardProperty>();
						char currentCardStaring2 = objWithTag[i].name[0];
						
						if ((neededColor == 'b' && (currentCardStaring2 == 'h' || currentCardStaring2 == 'd')) || ((neededColor == 'r') && (currentCardStaring2 == 's' || currentCardStaring2 == 'c'))) {
							if (currentCardStaring2Details.no + 1 == noNeeded) {
								
								GameObject[] objWithTag2 = GameObject.FindGameObjectsWithTag("IntTop");
								for (int m = 0; m < objWithTag2.Length; m++) {
									CardProperty currentCardStaring3Details = objWithTag2[m].GetComponent<CardProperty>();
									char currentCardStaring3 = objWithTag2[m].name[0];
									if ((currentCardStaring2Details.no == currentCardStaring3Details.no + 1)) {
										if (neededColor == 'r' && (currentCardStaring3 == 'h' || currentCardStaring3 == 'd') || (neededColor == 'b' && (currentCardStaring3 == 's' || currentCardStaring3 == 'c'))) {
											CardProperty cardFound = null;
											char foundCard = 'z';
											cardFound = objWithTag2[m].GetComponent<CardProperty>();
												// As in the first pass, this collider is turned off
												// before the probe and stays off; any off in the
												// first pass are already passed through.
												objWithTag2[m].transform.collider.enabled = false;
												Vector3 dir2 = Camera.main.WorldToScreenPoint (objWithTag2[m].transform.position);
												Ray ray2 = Camera.main.ScreenPointToRay (dir2);
												RaycastHit hit2;
												if (Physics.Raycast (ray2, out hit2)) {
													if(hit2.collider.gameObject.tag == "Positioned") {
														return false;
													}
													print(hit2.collider.gameObject.name);
													cardFound = hit2.collider.gameObject.GetComponent<CardProperty>();
													foundCard = hit2.collider.gameObject.name[0];
												}
												else {
													print ("No Ray");
												}
											if (cardFound != null) {
												if(cardFound.no == 13 && cardFound.currentRow != 0) {
													if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0) {
														return false;
													}
												}
												if(foundCard == 's' && cardFound.no == gh.spadeCards + 1) {
													return false;
												}
												if(foundCard == 'h' && cardFound.no == gh.heartCards + 1) {
													return false;
												}
												if(foundCard == 'c' && cardFound.no == gh.clubCards + 1) {
													return false;
												}
												if(foundCard == 'd' && cardFound.no == gh.diamondCards + 1) {
													return false;
												}
											}
										}
									}
								}
								
								
								// Same FaceUp search and column walk as in the first pass,
								// repeated under each matching FaceDown candidate.
								GameObject[] objWithTag3 = GameObject.FindGameObjectsWithTag("FaceUp");
								for (int j = 0; j < objWithTag3.Length; j++) {
									
									print("Name ::: " + objWithTag3[j].name);
									gh.myNextMoveCard = objWithTag3[j];
									CardProperty currentCardStaring3Details = objWithTag3[j].GetComponent<CardProperty>();
									char currentCardStaring3 = objWithTag3[j].name[0];
									if ((neededColor == 'r' && (currentCardStaring3 == 'h' || currentCardStaring3 == 'd')) || ((neededColor == 'b') && (currentCardStaring3 == 's' || currentCardStaring3 == 'c'))) {
										if (currentCardStaring2Details.no == currentCardStaring3Details.no + 1) {
											string theMostOne = objWithTag3[j].name;
											
											Vector3 dir4 = new Vector3 (0f, 0f, 0f);
											// Column dispatch identical to the first pass; every
											// collider turned off in earlier walks adds to those
											// already off.
											if(currentCardStaring3Details.currentColumn == 1) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i1Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i1Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i1Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											if(currentCardStaring3Details.currentColumn == 2) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i2Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i2Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i2Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											if(currentCardStaring3Details.currentColumn == 3) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i3Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i3Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i3Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											if(currentCardStaring3Details.currentColumn == 4) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i4Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i4Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i4Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											if(currentCardStaring3Details.currentColumn == 5) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i5Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i5Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i5Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											if(currentCardStaring3Details.currentColumn == 6) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i6Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i6Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i6Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											if(currentCardStaring3Details.currentColumn == 7) {
												if(currentCardStaring3Details.currentRow > 0) {
													for(int k = cg.i7Top - 1 ; k >  currentCardStaring3Details.currentRow  - 1 ; k--) {
														Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i7Details[k]);
														Ray ray3 = Camera.main.ScreenPointToRay (dir3);
														RaycastHit hit3;
														if (Physics.Raycast (ray3, out hit3)) {
															hit3.collider.enabled = false; 
															if(hit3.collider.gameObject.name == theMostOne) {
																break;
															}
														}
														else {
															print ("No Ray");
														}
													}	
													dir4 = cg.i7Details[currentCardStaring3Details.currentRow - 1];	
												} else {
													if(currentCardStaring3Details.no != 13) {
														return false;
													}
												}
											}
											
											// Final probe under the FaceUp card, judged by the
											// same three rejecting rules.
											Vector3 dir3_ = Camera.main.WorldToScreenPoint (dir4);
											Ray ray3_ = Camera.main.ScreenPointToRay (dir3_);
											RaycastHit hit3_;
											if (Physics.Raycast (ray3_, out hit3_)) {
												if(hit3_.collider.gameObject.tag == "Positioned") {
													return false;
												}
												CardProperty tempCardPro = hit3_.collider.gameObject.GetComponent<CardProperty>();
												char cardfound = hit3_.collider.gameObject.name[0];
												if(tempCardPro.no == 13 && tempCardPro.currentRow != 0) {
													if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0) {
														return false;
													}
												}
												if(cardfound == 's' && tempCardPro.no == gh.spadeCards + 1) {
													return false;
												}
												if(cardfound == 'h' && tempCardPro.no == gh.heartCards + 1) {
													return false;
												}
												if(cardfound == 'c' && tempCardPro.no == gh.clubCards + 1) {
													return false;
												}
												if(cardfound == 'd' && tempCardPro.no == gh.diamondCards + 1) {
													return false;
												}
											}
										}
									}
								}
							}
						}
					}
					
					// Third pass: IntTop cards themselves as candidates, with no nested search.
					// Only the candidate's own position is probed.
					objWithTag = GameObject.FindGameObjectsWithTag("IntTop");
					for (int i = 0; i < objWithTag.Length; i++) {
						print("Name ::: " + objWithTag[i].name);
						gh.myNextMoveCard = objWithTag[i];
						CardProperty currentCardStaring2Details = objWithTag[i].GetComponent<CardProperty>();
						char currentCardStaring2 = objWithTag[i].name[0];
						
						if ((neededColor == 'b' && (currentCardStaring2 == 'h' || currentCardStaring2 == 'd')) || ((neededColor == 'r') && (currentCardStaring2 == 's' || currentCardStaring2 == 'c'))) {
							// Same group and rank test as the FaceDown passes: same group as the
							// outer card and two ranks below it. For the spade 5 example, that is
							// an s/c IntTop card with no = 3.
							if (noNeeded == currentCardStaring2Details.no + 1) {
								
								CardProperty cardFound = null;
								char foundCard = 'z';
								cardFound = objWithTag[i].GetComponent<CardProperty>();
									// The candidate's collider is turned off so the ray through
									// its position reports the card beneath it. This pass can
									// include the outer card's own neighbours, but not the outer
									// card, whose rank differs.
									objWithTag[i].transform.collider.enabled = false;
									Vector3 dir2 = Camera.main.WorldToScreenPoint (objWithTag[i].transform.position);
									Ray ray2 = Camera.main.ScreenPointToRay (dir2);
									RaycastHit hit2;
									if (Physics.Raycast (ray2, out hit2)) {
										if(hit2.collider.gameObject.tag == "Positioned") {
											return false;
										}
										print(hit2.collider.gameObject.name);
										cardFound = hit2.collider.gameObject.GetComponent<CardProperty>();
										foundCard = hit2.collider.gameObject.name[0];
									}
									else {
										print ("No Ray");
									}
								// cardFound falls back to the candidate's own component when the
								// ray misses, so only the king rule can fire in that case.
								if (cardFound != null) {
									if(cardFound.no == 13 && cardFound.currentRow != 0) {
										if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0) {
											return false;
										}
									}
									if(foundCard == 's' && cardFound.no == gh.spadeCards + 1) {
										return false;
									}
									if(foundCard == 'h' && cardFound.no == gh.heartCards + 1) {
										return false;
									}
									if(foundCard == 'c' && cardFound.no == gh.clubCards + 1) {
										return false;
									}
									if(foundCard == 'd' && cardFound.no == gh.diamondCards + 1) {
										return false;
									}
								}
							}
						}
					}							
					
					// Fourth pass: FaceUp cards in the outer card's suit group and two ranks below
					// it, probed through the slot under each one.
					objWithTag = GameObject.FindGameObjectsWithTag("FaceUp");
					for (int i = 0; i < objWithTag.Length; i++) {
						print("Name ::: " + objWithTag[i].name);
						gh.myNextMoveCard = objWithTag[i];
						CardProperty currentCardStaring2Details = objWithTag[i].GetComponent<CardProperty>();
						char currentCardStaring2 = objWithTag[i].name[0];
						
						if ((neededColor == 'b' && (currentCardStaring2 == 'h' || currentCardStaring2 == 'd')) || ((neededColor == 'r') && (currentCardStaring2 == 's' || currentCardStaring2 == 'c'))) {
							if (noNeeded == currentCardStaring2Details.no + 1) {
								// Here the stop name is the outer IntTop card, not this candidate.
								// The walk therefore normally runs down to the candidate's own
								// row, and stops early only if a ray meets the outer card.
								string theMostOne = objectWithTag[l].name;
								
								Vector3 dir4 = new Vector3 (0f, 0f, 0f);
								// Same column dispatch as earlier passes, indexed by this
								// candidate's column and row rather than a nested card's.
								if(currentCardStaring2Details.currentColumn == 1) {
									if(currentCardStaring2Details.currentRow > 0) {
										for(int k = cg.i1Top - 1 ; k >  currentCardStaring2Details.currentRow  - 1 ; k--) {
											Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i1Details[k]);
											Ray ray3 = Camera.main.ScreenPointToRay (dir3);
											RaycastHit hit3;
											if (Physics.Raycast (ray3, out hit3)) {
												hit3.collider.enabled = false; 
												if(hit3.collider.gameObject.name == theMostOne) {
													break;
												}
											}
											else {
												print ("No Ray");
											}
										}	
										// The slot one row below the candidate; like the other
										// passes, it relies on currentRow being at least 1 in this
										// branch.
										dir4 = cg.i1Details[currentCardStaring2Details.currentRow - 1];	
									} else {
										// A candidate on row 0 rejects the case unless it is rank
										// 13, leaving dir4 at the zero vector.
										if(currentCardStaring2Details.no != 13) {
											return false;
										}
									}
								}
								if(currentCardStaring2Details.currentColumn == 2) {
									if(currentCardStaring2Details.currentRow > 0) {
										for(int k = cg.i2Top - 1 ; k >  currentCardStaring2Details.currentRow  - 1 ; k--) {
											Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i2Details[k]);
											Ray ray3 = Camera.main.ScreenPointToRay (dir3);
											RaycastHit hit3;
											if (Physics.Raycast (ray3, out hit3)) {
												hit3.collider.enabled = false; 
												if(hit3.collider.gameObject.name == theMostOne) {
													break;
												}
											}
											else {
												print ("No Ray");
											}
										}	
										dir4 = cg.i2Details[currentCardStaring2Details.currentRow - 1];	
									} else {
										if(currentCardStaring2Details.no != 13) {
											return false;
										}
									}
								}
								if(currentCardStaring2Details.currentColumn == 3) {
									if(currentCardStaring2Details.currentRow > 0) {
										for(int k = cg.i3Top - 1 ; k >  currentCardStaring2Details.currentRow  - 1 ; k--) {
											Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i3Details[k]);
											Ray ray3 = Camera.main.ScreenPointToRay (dir3);
											RaycastHit hit3;
											if (Physics.Raycast (ray3, out hit3)) {
												hit3.collider.enabled = false; 
												if(hit3.collider.gameObject.name == theMostOne) {
													break;
												}
											}
											else {
												print ("No Ray");
											}
										}	
										dir4 = cg.i3Details[currentCardStaring2Details.currentRow - 1];	
									} else {
										if(currentCardStaring2Details.no != 13) {
											return false;
										}
									}
								}
								if(currentCardStaring2Details.currentColumn == 4) {
									if(currentCardStaring2Details.currentRow > 0) {
										for(int k = cg.i4Top - 1 ; k >  currentCardStaring2Details.currentRow  - 1 ; k--) {
											Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i4Details[k]);
											Ray ray3 = Camera.main.ScreenPointToRay (dir3);
											RaycastHit hit3;
											if (Physics.Raycast (ray3, out hit3)) {
												hit3.collider.enabled = false; 
												if(hit3.collider.gameObject.name == theMostOne) {
													break;
												}
											}
											else {
												print ("No Ray");
											}
										}	
										dir4 = cg.i4Details[currentCardStaring2Details.currentRow - 1];	
									} else {
										if(currentCardStaring2Details.no != 13) {
											return false;
										}
									}
								}
								if(currentCardStaring2Details.currentColumn == 5) {
									if(currentCardStaring2Details.currentRow > 0) {
										for(int k = cg.i5Top - 1 ; k >  currentCardStaring2Details.currentRow  - 1 ; k--) {
											Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i5Details[k]);
											Ray ray3 = Camera.main.ScreenPointToRay (dir3);
											RaycastHit hit3;
											if (Physics.Raycast (ray3, out hit3)) {
												hit3.collider.enabled = false; 
												if(hit3.collider.gameObject.name == theMostOne) {
													break;
												}
											}
											else {
												print ("No Ray");
											}
										}	
										dir4 = cg.i5Details[currentCardStaring2Details.currentRow - 1];	
									} else {
										if(currentCardStaring2Details.no != 13) {
											return false;
										}
									}
								}
								if(currentCardStaring2Details.currentColumn == 6) {
									if(currentCardStaring2Details.currentRow > 0) {
										for(int k = cg.i6Top - 1 ; k >  currentCardStaring2Details.currentRow  - 1 ; k--) {
											Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i6Details[k]);
											Ray ray3 = Camera.main.ScreenPointToRay (dir3);
											RaycastHit hit3;
											if (Physics.Raycast (ray3, out hit3)) {
												hit3.collider.enabled = false; 
												if(hit3.collider.gameObject.name == theMostOne) {
													break;
												}
											}
											else {
												print ("No Ray");
											}
										}	
										dir4 = cg.i6Details[currentCardStaring2Details.currentRow - 1];	
									} else {
										if(currentCardStaring2Details.no != 13) {
											return false;
										}
									}
								}
								if(currentCardStaring2Details.currentColumn == 7) {
									if(currentCardStaring2Details.currentRow > 0) {
										for(int k = cg.i7Top - 1 ; k >  currentCardStaring2Details.currentRow  - 1 ; k--) {
											Vector3 dir3 = Camera.main.WorldToScreenPoint (cg.i7Details[k]);
											Ray ray3 = Camera.main.ScreenPointToRay (dir3);
											RaycastHit hit3;
											if (Physics.Raycast (ray3, out hit3)) {
												hit3.collider.enabled = false; 
												if(hit3.collider.gameObject.name == theMostOne) {
													break;
												}
											}
											else {
												print ("No Ray");
											}
										}	
										dir4 = cg.i7Details[currentCardStaring2Details.currentRow - 1];	
									} else {
										if(currentCardStaring2Details.no != 13) {
											return false;
										}
									}
								}
								
								// Last probe of the method: the card under the candidate's slot is
								// judged by the Positioned, king and suit rules.
								Vector3 dir3_ = Camera.main.WorldToScreenPoint (dir4);
								Ray ray3_ = Camera.main.ScreenPointToRay (dir3_);
								RaycastHit hit3_;
								if (Physics.Raycast (ray3_, out hit3_)) {
									if(hit3_.collider.gameObject.tag == "Positioned") {
										return false;
									}
									// No null check on the component; a hit object without a
									// CardProperty throws on the next read.
									CardProperty tempCardPro = hit3_.collider.gameObject.GetComponent<CardProperty>();
									char cardfound = hit3_.collider.gameObject.name[0];
									if(tempCardPro.no == 13 && tempCardPro.currentRow != 0) {
										if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0) {
											return false;
										}
									}
									if(cardfound == 's' && tempCardPro.no == gh.spadeCards + 1) {
										return false;
									}
									if(cardfound == 'h' && tempCardPro.no == gh.heartCards + 1) {
										return false;
									}
									if(cardfound == 'c' && tempCardPro.no == gh.clubCards + 1) {
										return false;
									}
									if(cardfound == 'd' && tempCardPro.no == gh.diamondCards + 1) {
										return false;
									}
								}
							}
						}
					}
				}
			}
		}
		// Reached only when every IntTop card has been examined and no probe rejected a case; the
		// collider and myNextMoveCard changes made along the way remain.
		return true; 
	}
}
