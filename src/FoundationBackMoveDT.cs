/*
 * Decides whether the foundation-related moves found in the scene may go ahead: it returns false
 * as soon as one candidate move would uncover a card that is blocked, and true otherwise. It
 * starts from each card tagged IntTop whose rank is one more than a foundation counter of the
 * other colour. From there it searches cards tagged FaceDown, FaceUpDeck, IntTop and FaceUp for a
 * descending run below that rank, in the colour pattern the tests below impose. The code finds
 * what lies under a card by casting physics rays from Camera.main and switching colliders off, not
 * by reading stored lists. Start must run before BringBackDT, because the method reads column
 * tops, slot positions, the deck top and foundation counters from the cached CardGen and
 * DrawThree. Each scanned candidate is also written to dt.myNextMoveCard, so that field holds the
 * last card examined when the method returns.
 */
using UnityEngine;

 public class FoundationBackMoveDT : MonoBehaviour {

	/// <summary>
	/// obj1 must carry a CardGen and obj2 a DrawThree; Start looks them up by component type, so
	/// swapping or omitting them leaves cg or dt null, and BringBackDT then throws on its first
	/// counter read.
	/// </summary>
	public GameObject obj1,obj2;
	private CardGen cg;
	private DrawThree dt;

    /// <summary>
    /// Caches both components once; BringBackDT depends on these references and does not fetch them
    /// itself.
    /// </summary>
    void  Start (){
		cg = obj1.GetComponent<CardGen>();
		dt = obj2.GetComponent<DrawThree>();
	}

	void  Update (){

	}

	/// <summary>
	/// The scan runs in nested phases for each qualifying IntTop card: face-down candidates,
	/// face-up deck candidates, other IntTop cards, then FaceUp cards. Within each phase, cards
	/// lying under the candidate are probed by raycast. Any probe that lands on a Positioned
	/// object, on a rank-13 card off row 0 while some column is empty, or on a card that is next
	/// for its suit's foundation ends the call with false.
	/// </summary>
	public bool BringBackDT () {

		// Only active objects carrying the tag are returned, and their order is not fixed; if
		// there are none, the loop is skipped and the method returns true.
		GameObject[] cards = GameObject.FindGameObjectsWithTag("IntTop");
		for(int i=0; i<cards.Length;i++){

					// The first character of the name is used as the suit letter ('s', 'c', 'h' or
					// 'd'), so every tagged card needs a non-empty name.
					char cardColor = cards[i].name[0];
					CardProperty cp = cards[i].GetComponent<CardProperty>();

					// && binds tighter than ||, so this reads as (black and one above a red
					// counter) or (red and one above a black counter). Example: a spade of rank 5
					// with dt.heartCards equal to 4 passes.
					if((cardColor=='s' || cardColor=='c') && (cp.no == dt.heartCards+1 || cp.no == dt.diamondCards+1) || (cardColor=='h' || cardColor=='d') && (cp.no == dt.spadeCards+1 || cp.no == dt.clubCards+1)){

						// Inside this block the tests below set neededColor to 'r' for an 's' or
						// 'c' card and to 'b' for an 'h' or 'd' card, with no set to the card's
						// rank minus one. For the spade 5 above, neededColor is 'r' and no is 4.
						char neededColor;
						int no = -1;
						if(cardColor=='s' || cardColor=='c'){
							if(cp.no == dt.heartCards+1 || cp.no == dt.diamondCards+1){
								neededColor = 'r';
								no = cp.no-1;
							}else
								neededColor='z';
						}else
						if(cardColor=='h' || cardColor=='d'){
							if(cp.no == dt.spadeCards+1 || cp.no == dt.clubCards+1){
								neededColor = 'b';
								no = cp.no-1;
							}else
								neededColor='z';
						}else
							neededColor='z';

						// An ace gives no = 0, so it is skipped. neededColor holds the colour a
						// partner card must have: 'r' for red, 'b' for black, and 'z' means none.
						if(no>0 && neededColor != 'z'){
							// Phase one looks for a face-down card that could continue the run
							// below the IntTop card.
							GameObject[] cardsC = GameObject.FindGameObjectsWithTag("FaceDown");
							for(int j=0; j<cardsC.Length;j++){
								print("Name ::: "+cardsC[j].name);
								// This shared DrawThree field is overwritten for every card
								// examined, including cards that fail the tests below.
								dt.myNextMoveCard = cardsC[j];
								CardProperty cp1 = cardsC[j].GetComponent<CardProperty>();
								char cardColor1 = cardsC[j].name[0];

								GameObject[] deckCards = GameObject.FindGameObjectsWithTag("FaceUpDeck");
								// shift maps the number of face-up deck cards modulo 3 onto an
								// offset: a remainder of 2 gives 1, a remainder of 1 gives 2, and
								// 0 gives 0. For example, 7 deck cards leave remainder 1, so shift
								// is 2.
								int shift;
								if(deckCards.Length%3 == 2){
									shift = 1;
								}else if(deckCards.Length%3 == 1){
									shift = 2;
								}else{
									shift = 0;
								}
								// C# keeps the sign of the dividend in %, so a negative left side
								// gives a negative remainder. Example: fddTop 2 with shift 2 gives
								// (2-1-2)%3 = -1, and the fallback then uses 2%3 = 2. With fddTop
								// 5 and shift 1 the result is (5-1-1)%3 = 0.
								int deckRow = (cg.fddTop-1-shift)%3;
								if(deckRow<0){
									deckRow = cg.fddTop%3;
								}

								// Only a face-down card whose row, taken modulo 3, equals the
								// computed deck row is considered further.
								if(cp1.currentRow%3 == deckRow){
									// With neededColor 'r', this test accepts only an 's' or 'c'
									// candidate; with 'b', only 'h' or 'd'.
									if(neededColor=='b' && (cardColor1=='h' || cardColor1=='d') || neededColor=='r' && (cardColor1=='s' || cardColor1=='c')){
										// The candidate's rank must be no minus one, which is two
										// below the IntTop card: for the spade 5, that means rank
										// 3.
										if(cp1.no+1 == no){
											// cardsC is reused for the inner IntTop scan, so the
											// face-down array is kept here and restored
											// afterwards; without that, index j would point into
											// the wrong array for the rest of the outer loop.
											GameObject[] faceDownCards = cardsC;
											cardsC = GameObject.FindGameObjectsWithTag("IntTop");
											for(int q=0; q<cardsC.Length;q++){
												CardProperty cp2 = cardsC[q].GetComponent<CardProperty>();
												char cardColor2 = cardsC[q].name[0];
												// This selects IntTop cards one rank below the
												// face-down candidate. The colour test below then
												// requires 'h' or 'd' when neededColor is 'r', and
												// 's' or 'c' when it is 'b'.
												if(cp1.no == cp2.no+1){
													if((neededColor=='r' && (cardColor2=='h' || cardColor2=='d')) || (neededColor =='b' && (cardColor2=='s' || cardColor2 =='c'))){
														// Skips the entry that is the same object as the
														// current face-down candidate.
														if(cardsC[q] != faceDownCards[j]){
															CardProperty cp3 = null;
															char cardColor3 = 'z';

															cp3 = cardsC[q].GetComponent<CardProperty>();
															// With this card's collider off, the ray through its
															// position passes it and hits whatever lies beneath
															// it.
															cardsC[q].collider.enabled = false;

															Vector3 pos = Camera.main.WorldToScreenPoint(cardsC[q].transform.position);
															Ray ray = Camera.main.ScreenPointToRay (pos);
															
															RaycastHit hit;
															// If the ray hits nothing, cp3 stays this card's own
															// property and cardColor3 stays 'z'. The suit tests
															// below then cannot match, and only the rank-13 test
															// applies, to the card itself.
															if (Physics.Raycast (ray, out hit)) {
																// A hit on an object tagged Positioned blocks the
																// move at once.
																if(hit.collider.gameObject.tag=="Positioned"){
																	return false;
																}
																print(hit.collider.gameObject.name);
																cp3 = hit.collider.gameObject.GetComponent<CardProperty>();
																cardColor3 = hit.collider.gameObject.name[0];
															}else{
																print("No Ray");
															}

															if(cp3!=null){
																// A rank-13 card that is not in row 0 blocks the
																// move while any of the seven column-top counters is
																// zero.
																if(cp3.no == 13 && cp3.currentRow != 0){
																	if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0){
																		return false;
																	}
																}
																// These four tests return false when the uncovered
																// card's rank is exactly one above its own suit's
																// foundation counter.
																if(cardColor3  == 's' && cp3.no == dt.spadeCards+1){
																	return false;
																}
																if(cardColor3  == 'h' && cp3.no == dt.heartCards+1){
																	return false;
																}
																if(cardColor3  == 'c' && cp3.no == dt.clubCards+1){
																	return false;
																}
																if(cardColor3  == 'd' && cp3.no == dt.diamondCards+1){
																	return false;
																}
															}
														}
													}
												}
											}

											// Restores the face-down array that the outer loop
											// indexes with j.
											cardsC = faceDownCards;
											// Next, FaceUp cards one rank below the face-down
											// candidate are checked. For each one, the card lying
											// under it in its column is probed.
											GameObject[] faceUpCards = GameObject.FindGameObjectsWithTag("FaceUp");
											for(int w=0; w<faceUpCards.Length;w++){
												print("Name ::: "+faceUpCards[w].name);
												dt.myNextMoveCard = faceUpCards[w];
												CardProperty cp2 = faceUpCards[w].GetComponent<CardProperty>();
												char cardColor2 = faceUpCards[w].name[0];
												// With neededColor 'r' this accepts only 'h' or 'd'
												// cards, and with 'b' only 's' or 'c'.
												if((neededColor=='r' && (cardColor2=='h' || cardColor2=='d')) || (neededColor =='b' && (cardColor2=='s' || cardColor2 =='c'))){
													if(cp1.no == cp2.no+1){
														// The starting IntTop card's name lets the downward
														// walk stop when the ray reaches that card.
														string name = cards[i].name;
														Vector3 cardDetails = new Vector3(0,0,0);
														// The seven column blocks are identical except for
														// which iNTop counter and iNDetails position array
														// they read; at most one block runs, chosen by
														// currentColumn.
														if(cp2.currentColumn==1){
															if(cp2.currentRow>0){
																// The walk runs from the column's top slot down to
																// the card's own row, switching off each collider it
																// hits so the later ray can reach further down.
																// Example: i1Top 6 and currentRow 3 probe slots 5, 4
																// and 3.
																for(int k=cg.i1Top-1; k>cp2.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i1Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																// The position one slot below the card, for example
																// i1Details[2] for row 3, is where the final ray is
																// aimed.
																cardDetails = cg.i1Details[cp2.currentRow-1];
															}else{
																// In row 0 there is no slot below, so only a rank-13
																// card passes; cardDetails then keeps the zero
																// vector, and the final ray is aimed at the world
																// origin.
																if(cp2.no != 13)
																	return false;
															}
														}
														if(cp2.currentColumn==2){
															if(cp2.currentRow>0){
																for(int k=cg.i2Top-1; k>cp2.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i2Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i2Details[cp2.currentRow-1];
															}else{
																if(cp2.no != 13)
																	return false;
															}
														}
														if(cp2.currentColumn==3){
															if(cp2.currentRow>0){
																for(int k=cg.i3Top-1; k>cp2.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i3Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i3Details[cp2.currentRow-1];
															}else{
																if(cp2.no != 13)
																	return false;
															}
														}
														if(cp2.currentColumn==4){
															if(cp2.currentRow>0){
																for(int k=cg.i4Top-1; k>cp2.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i4Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i4Details[cp2.currentRow-1];
															}else{
																if(cp2.no != 13)
																	return false;
															}
														}
														if(cp2.currentColumn==5){
															if(cp2.currentRow>0){
																for(int k=cg.i5Top-1; k>cp2.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i5Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i5Details[cp2.currentRow-1];
															}else{
																if(cp2.no != 13)
																	return false;
															}
														}
														if(cp2.currentColumn==6){
															if(cp2.currentRow>0){
																for(int k=cg.i6Top-1; k>cp2.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i6Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i6Details[cp2.currentRow-1];
															}else{
																if(cp2.no != 13)
																	return false;
															}
														}
														if(cp2.currentColumn==7){
															if(cp2.currentRow>0){
																for(int k=cg.i7Top-1; k>cp2.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i7Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i7Details[cp2.currentRow-1];
															}else{
																if(cp2.no != 13)
																	return false;
															}
														}

														// The final probe hits the topmost collider still
														// enabled at the slot below the card.
														Vector3 pos = Camera.main.WorldToScreenPoint(cardDetails);
														Ray ray = Camera.main.ScreenPointToRay (pos);

														RaycastHit hit;
														if (Physics.Raycast (ray, out hit)) {

															if(hit.collider.gameObject.tag=="Positioned"){
																return false;
															}

															CardProperty cp3 = hit.collider.gameObject.GetComponent<CardProperty>();
															char cardColor3 = hit.collider.gameObject.name[0];

															// These are the same blocking tests as in the IntTop
															// scan, now applied to the card found under the
															// FaceUp card.
															if(cp3.no == 13 && cp3.currentRow != 0){
																if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0){
																	return false;
																}
															}
															if(cardColor3  == 's' && cp3.no == dt.spadeCards+1){
																return false;
															}
															if(cardColor3  == 'h' && cp3.no == dt.heartCards+1){
																return false;
															}
															if(cardColor3  == 'c' && cp3.no == dt.clubCards+1){
																return false;
															}
															if(cardColor3  == 'd' && cp3.no == dt.diamondCards+1){
																return false;
															}
														}
													}
												}
											}
										}
									}
								}
							}

							// Phase two repeats the search with face-up deck cards in place of
							// face-down cards.
							cardsC = GameObject.FindGameObjectsWithTag("FaceUpDeck");
							for(int q=0; q<cardsC.Length;q++){
								print("Name ::: "+cardsC[q].name);
								dt.myNextMoveCard = cardsC[q];
								CardProperty cp2 = cardsC[q].GetComponent<CardProperty>();
								char cardColor2 = cardsC[q].name[0];

								// Only deck cards whose row is a multiple of 3 qualify; unlike
								// phase one, no shift is computed here.
								if(cp2.currentRow%3 == 0){
									if(neededColor=='b' && (cardColor2=='h' || cardColor2=='d') || neededColor=='r' && (cardColor2=='s' || cardColor2=='c')){
										// As in phase one, the candidate's rank must be two below
										// the IntTop card's rank.
										if(cp2.no+1 == no){
											// The deck array is saved so that index q still refers
											// to it once the inner IntTop scan has reused cardsC.
											GameObject[] faceUpDeckCards = cardsC;
											cardsC = GameObject.FindGameObjectsWithTag("IntTop");
											for(int w=0; w<cardsC.Length;w++){
												CardProperty cp3 = cardsC[w].GetComponent<CardProperty>();
												char cardColor3 = cardsC[w].name[0];
												// This selects IntTop cards one rank below the deck
												// candidate, of the colour this test admits for
												// neededColor.
												if(cp2.no == cp3.no+1){
													if((neededColor=='r' && (cardColor3=='h' || cardColor3=='d')) || (neededColor =='b' && (cardColor3=='s' || cardColor3 =='c'))){
														if(cardsC[w] != faceUpDeckCards[q]){
															CardProperty cp4 = null;
															char cardColor4 = 'z';

															cp4 = cardsC[w].GetComponent<CardProperty>();
															// Switching the collider off lets the following ray
															// report what lies under this card.
															cardsC[w].collider.enabled = false;

															Vector3 pos = Camera.main.WorldToScreenPoint(cardsC[w].transform.position);
															Ray ray = Camera.main.ScreenPointToRay (pos);
															
															RaycastHit hit;
															// If the ray misses, cp4 stays this card's own
															// property and cardColor4 stays 'z', so only the
															// rank-13 test can fail.
															if (Physics.Raycast (ray, out hit)) {
																if(hit.collider.gameObject.tag=="Positioned"){
																	return false;
																}
																print(hit.collider.gameObject.name);
																cp4 = hit.collider.gameObject.GetComponent<CardProperty>();
																cardColor4 = hit.collider.gameObject.name[0];
															}else{
																print("No Ray");
															}

															if(cp4!=null){
																// The uncovered card blocks the move in the same
																// cases as in phase one.
																if(cp4.no == 13 && cp4.currentRow != 0){
																	if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0){
																		return false;
																	}
																}
																if(cardColor4  == 's' && cp4.no == dt.spadeCards+1){
																	return false;
																}
																if(cardColor4  == 'h' && cp4.no == dt.heartCards+1){
																	return false;
																}
																if(cardColor4  == 'c' && cp4.no == dt.clubCards+1){
																	return false;
																}
																if(cardColor4  == 'd' && cp4.no == dt.diamondCards+1){
																	return false;
																}
															}
														}
													}
												}
											}
											
											// Restores the deck array before the FaceUp scan.
											cardsC = faceUpDeckCards;
											// This FaceUp scan mirrors phase one, but it is keyed
											// to the deck candidate's rank (cp2.no) instead of the
											// face-down candidate's.
											GameObject[] faceUpCards = GameObject.FindGameObjectsWithTag("FaceUp");
											for(int w=0; w<faceUpCards.Length;w++){
												print("Name ::: "+faceUpCards[w].name);
												dt.myNextMoveCard = faceUpCards[w];
												CardProperty cp3 = faceUpCards[w].GetComponent<CardProperty>();
												char cardColor3 = faceUpCards[w].name[0];
												if((neededColor=='r' && (cardColor3=='h' || cardColor3=='d')) || (neededColor =='b' && (cardColor3=='s' || cardColor3 =='c'))){
													if(cp2.no == cp3.no+1){
														// The starting IntTop card's name again bounds the
														// downward walk in each column.
														string name = cards[i].name;
														Vector3 cardDetails = new Vector3(0,0,0);
														// The same per-column walk and slot lookup as in
														// phase one, driven by cp3's column and row.
														if(cp3.currentColumn==1){
															if(cp3.currentRow>0){
																// Example: i4Top 5 and currentRow 1 probe slots 4
																// through 1; the walk stops early if the hit object
																// is named like the starting card.
																for(int k=cg.i1Top-1; k>cp3.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i1Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i1Details[cp3.currentRow-1];
															}else{
																if(cp3.no != 13)
																	return false;
															}
														}
														if(cp3.currentColumn==2){
															if(cp3.currentRow>0){
																for(int k=cg.i2Top-1; k>cp3.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i2Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i2Details[cp3.currentRow-1];
															}else{
																if(cp3.no != 13)
																	return false;
															}
														}
														if(cp3.currentColumn==3){
															if(cp3.currentRow>0){
																for(int k=cg.i3Top-1; k>cp3.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i3Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i3Details[cp3.currentRow-1];
															}else{
																if(cp3.no != 13)
																	return false;
															}
														}
														if(cp3.currentColumn==4){
															if(cp3.currentRow>0){
																for(int k=cg.i4Top-1; k>cp3.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i4Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i4Details[cp3.currentRow-1];
															}else{
																if(cp3.no != 13)
																	return false;
															}
														}
														if(cp3.currentColumn==5){
															if(cp3.currentRow>0){
																for(int k=cg.i5Top-1; k>cp3.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i5Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i5Details[cp3.currentRow-1];
															}else{
																if(cp3.no != 13)
																	return false;
															}
														}
														if(cp3.currentColumn==6){
															if(cp3.currentRow>0){
																for(int k=cg.i6Top-1; k>cp3.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i6Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i6Details[cp3.currentRow-1];
															}else{
																if(cp3.no != 13)
																	return false;
															}
														}
														if(cp3.currentColumn==7){
															if(cp3.currentRow>0){
																for(int k=cg.i7Top-1; k>cp3.currentRow-1; k--){
																	Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i7Details[k]);
																	Ray ray1 = Camera.main.ScreenPointToRay (pos1);
																	RaycastHit hit1;
																	if (Physics.Raycast (ray1, out hit1)) {
																		hit1.collider.enabled = false;
																		if(hit1.collider.gameObject.name == name){
																			break;
																		}
																	}else{
																		print("No Ray");
																	}
																}
																cardDetails = cg.i7Details[cp3.currentRow-1];
															}else{
																if(cp3.no != 13)
																	return false;
															}
														}
														
														// Aims at the slot below cp3; after the walk, the
														// ray reaches the card there.
														Vector3 pos = Camera.main.WorldToScreenPoint(cardDetails);
														Ray ray = Camera.main.ScreenPointToRay (pos);

														RaycastHit hit;
														if (Physics.Raycast (ray, out hit)) {
															
															if(hit.collider.gameObject.tag=="Positioned"){
																return false;
															}
															
															CardProperty cp4 = hit.collider.gameObject.GetComponent<CardProperty>();
															char cardColor4 = hit.collider.gameObject.name[0];
															
															// A card found under cp3 blocks the move in the same
															// cases as before.
															if(cp4.no == 13 && cp4.currentRow != 0){
																if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0){
																	return false;
																}
															}
															if(cardColor4  == 's' && cp4.no == dt.spadeCards+1){
																return false;
															}
															if(cardColor4  == 'h' && cp4.no == dt.heartCards+1){
																return false;
															}
															if(cardColor4  == 'c' && cp4.no == dt.clubCards+1){
																return false;
															}
															if(cardColor4  == 'd' && cp4.no == dt.diamondCards+1){
																return false;
															}
														}
													}
												}
											}
										}
									}
								}
							}

							// Phase three takes other IntTop cards directly as candidates, without
							// passing through a face-down or deck card.
							cardsC = GameObject.FindGameObjectsWithTag("IntTop");
							for(int q=0; q<cardsC.Length;q++){
								print("Name ::: "+cardsC[q].name);
								dt.myNextMoveCard = cardsC[q];
								CardProperty cp1 = cardsC[q].GetComponent<CardProperty>();
								char cardColor1 = cardsC[q].name[0];

								if(neededColor=='b' && (cardColor1=='h' || cardColor1=='d') || neededColor=='r' && (cardColor1=='s' || cardColor1=='c')){
									// no == cp1.no + 1 means the candidate is two ranks below the
									// starting card: for the spade 5, rank 3.
									if(no == cp1.no+1){
										CardProperty cp3 = null;
										char cardColor3 = 'z';
										
										cp3 = cardsC[q].GetComponent<CardProperty>();
										// With the candidate's collider off, the ray finds the
										// object beneath it.
										cardsC[q].collider.enabled = false;
										
										Vector3 pos = Camera.main.WorldToScreenPoint(cardsC[q].transform.position);
										Ray ray = Camera.main.ScreenPointToRay (pos);
										
										RaycastHit hit;
										// If the ray misses, cp3 remains the candidate's own
										// property and cardColor3 stays 'z', so only the rank-13
										// test is applied.
										if (Physics.Raycast (ray, out hit)) {
											if(hit.collider.gameObject.tag=="Positioned"){
												return false;
											}
											print(hit.collider.gameObject.name);
											cp3 = hit.collider.gameObject.GetComponent<CardProperty>();
											cardColor3 = hit.collider.gameObject.name[0];
										}else{
											print("No Ray");
										}
										
										if(cp3!=null){
											// The same blocking tests apply to whatever this
											// candidate would uncover.
											if(cp3.no == 13 && cp3.currentRow != 0){
												if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0){
													return false;
												}
											}
											if(cardColor3  == 's' && cp3.no == dt.spadeCards+1){
												return false;
											}
											if(cardColor3  == 'h' && cp3.no == dt.heartCards+1){
												return false;
											}
											if(cardColor3  == 'c' && cp3.no == dt.clubCards+1){
												return false;
											}
											if(cardColor3  == 'd' && cp3.no == dt.diamondCards+1){
												return false;
											}
										}
									}
								}
							}

							// Phase four takes FaceUp cards directly as candidates, again two
							// ranks below the starting card.
							cardsC = GameObject.FindGameObjectsWithTag("FaceUp");
							for(int q=0; q<cardsC.Length;q++){
								print("Name ::: "+cardsC[q].name);
								dt.myNextMoveCard = cardsC[q];
								CardProperty cp1 = cardsC[q].GetComponent<CardProperty>();
								char cardColor1 = cardsC[q].name[0];
								
								if(neededColor=='b' && (cardColor1=='h' || cardColor1=='d') || neededColor=='r' && (cardColor1=='s' || cardColor1=='c')){
									if(no == cp1.no+1){
										// The walk in the candidate's column stops once the ray
										// reaches an object named like the starting card.
										string name = cards[i].name;
										Vector3 cardDetails = new Vector3(0,0,0);
										// Each column block walks from its top slot down to the
										// candidate's row, then picks the slot just below it; row
										// 0 passes only for rank 13.
										if(cp1.currentColumn==1){
											if(cp1.currentRow>0){
												// Example: i1Top 4 and currentRow 2 probe slots 3
												// and 2, then aim the final ray at i1Details[1].
												for(int k=cg.i1Top-1; k>cp1.currentRow-1; k--){
													Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i1Details[k]);
													Ray ray1 = Camera.main.ScreenPointToRay (pos1);
													RaycastHit hit1;
													if (Physics.Raycast (ray1, out hit1)) {
														hit1.collider.enabled = false;
														if(hit1.collider.gameObject.name == name){
															break;
														}
													}else{
														print("No Ray");
													}
												}
												cardDetails = cg.i1Details[cp1.currentRow-1];
											}else{
												if(cp1.no != 13)
													return false;
											}
										}
										if(cp1.currentColumn==2){
											if(cp1.currentRow>0){
												for(int k=cg.i2Top-1; k>cp1.currentRow-1; k--){
													Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i2Details[k]);
													Ray ray1 = Camera.main.ScreenPointToRay (pos1);
													RaycastHit hit1;
													if (Physics.Raycast (ray1, out hit1)) {
														hit1.collider.enabled = false;
														if(hit1.collider.gameObject.name == name){
															break;
														}
													}else{
														print("No Ray");
													}
												}
												cardDetails = cg.i2Details[cp1.currentRow-1];
											}else{
												if(cp1.no != 13)
													return false;
											}
										}
										if(cp1.currentColumn==3){
											if(cp1.currentRow>0){
												for(int k=cg.i3Top-1; k>cp1.currentRow-1; k--){
													Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i3Details[k]);
													Ray ray1 = Camera.main.ScreenPointToRay (pos1);
													RaycastHit hit1;
													if (Physics.Raycast (ray1, out hit1)) {
														hit1.collider.enabled = false;
														if(hit1.collider.gameObject.name == name){
															break;
														}
													}else{
														print("No Ray");
													}
												}
												cardDetails = cg.i3Details[cp1.currentRow-1];
											}else{
												if(cp1.no != 13)
													return false;
											}
										}
										if(cp1.currentColumn==4){
											if(cp1.currentRow>0){
												for(int k=cg.i4Top-1; k>cp1.currentRow-1; k--){
													Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i4Details[k]);
													Ray ray1 = Camera.main.ScreenPointToRay (pos1);
													RaycastHit hit1;
													if (Physics.Raycast (ray1, out hit1)) {
														hit1.collider.enabled = false;
														if(hit1.collider.gameObject.name == name){
															break;
														}
													}else{
														print("No Ray");
													}
												}
												cardDetails = cg.i4Details[cp1.currentRow-1];
											}else{
												if(cp1.no != 13)
													return false;
											}
										}
										if(cp1.currentColumn==5){
											if(cp1.currentRow>0){
												for(int k=cg.i5Top-1; k>cp1.currentRow-1; k--){
													Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i5Details[k]);
													Ray ray1 = Camera.main.ScreenPointToRay (pos1);
													RaycastHit hit1;
													if (Physics.Raycast (ray1, out hit1)) {
														hit1.collider.enabled = false;
														if(hit1.collider.gameObject.name == name){
															break;
														}
													}else{
														print("No Ray");
													}
												}
												cardDetails = cg.i5Details[cp1.currentRow-1];
											}else{
												if(cp1.no != 13)
													return false;
											}
										}
										if(cp1.currentColumn==6){
											if(cp1.currentRow>0){
												for(int k=cg.i6Top-1; k>cp1.currentRow-1; k--){
													Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i6Details[k]);
													Ray ray1 = Camera.main.ScreenPointToRay (pos1);
													RaycastHit hit1;
													if (Physics.Raycast (ray1, out hit1)) {
														hit1.collider.enabled = false;
														if(hit1.collider.gameObject.name == name){
															break;
														}
													}else{
														print("No Ray");
													}
												}
												cardDetails = cg.i6Details[cp1.currentRow-1];
											}else{
												if(cp1.no != 13)
													return false;
											}
										}
										if(cp1.currentColumn==7){
											if(cp1.currentRow>0){
												for(int k=cg.i7Top-1; k>cp1.currentRow-1; k--){
													Vector3 pos1 = Camera.main.WorldToScreenPoint(cg.i7Details[k]);
													Ray ray1 = Camera.main.ScreenPointToRay (pos1);
													RaycastHit hit1;
													if (Physics.Raycast (ray1, out hit1)) {
														hit1.collider.enabled = false;
														if(hit1.collider.gameObject.name == name){
															break;
														}
													}else{
														print("No Ray");
													}
												}
												cardDetails = cg.i7Details[cp1.currentRow-1];
											}else{
												if(cp1.no != 13)
													return false;
											}
										}
										
										// The final ray hits whatever is now topmost at the slot
										// below the candidate.
										Vector3 pos = Camera.main.WorldToScreenPoint(cardDetails);
										Ray ray = Camera.main.ScreenPointToRay (pos);
										
										RaycastHit hit;
										if (Physics.Raycast (ray, out hit)) {
											
											if(hit.collider.gameObject.tag=="Positioned"){
												return false;
											}
											
											CardProperty cp3 = hit.collider.gameObject.GetComponent<CardProperty>();
											char cardColor3 = hit.collider.gameObject.name[0];
											
											// The move is blocked by a rank-13 card off row 0
											// while any column is empty, or by a card that is next
											// for its suit's foundation.
											if(cp3.no == 13 && cp3.currentRow != 0){
												if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0){
													return false;
												}
											}
											if(cardColor3  == 's' && cp3.no == dt.spadeCards+1){
												return false;
											}
											if(cardColor3  == 'h' && cp3.no == dt.heartCards+1){
												return false;
											}
											if(cardColor3  == 'c' && cp3.no == dt.clubCards+1){
												return false;
											}
											if(cardColor3  == 'd' && cp3.no == dt.diamondCards+1){
												return false;
											}
										}
									}
								}
							}
						}
					}
				}
			// Reached only when no probe in any phase found a blocking case, including the case
			// where no IntTop card qualified.
			return true;
	}
}
