/*
 * Decides, for the cards tagged "IntTop", whether certain follow-up plays exist, returning false
 * as soon as one is found and true otherwise. A top card is examined only when its rank is one
 * above the foundation count of a suit of the other colour. Related cards are then searched among
 * cards tagged FaceDown, FaceUpDeck, IntTop and FaceUp. To see what lies under a card, the code
 * switches colliders off, casts camera rays through the slot positions that CardGen keeps per
 * column, and then switches them back on. The object hit (a "Positioned" tag, a king, or a card
 * that fits its foundation) decides the result, so Start must have fetched GameHandler and CardGen
 * before any check runs.
 */
using UnityEngine;

public class MoveFinder : MonoBehaviour {

	/// <summary>
	/// Assigned in the Inspector; Start reads its CardGen component, whose per-column top counts
	/// (i1Top to i7Top) and slot positions (i1Details to i7Details) drive the ray casts below.
	/// </summary>
	public GameObject obj1;
	
	/// <summary>
	/// Supplies the per-suit foundation counts; a card fits its own foundation when its no equals
	/// that suit's count plus one.
	/// </summary>
	private GameHandler gh;
	private CardGen cg;
	private bool noMoreMoves;
	/// <summary>
	/// Filled at the start of each check, and walked again by the third pass instead of searching a
	/// second time.
	/// </summary>
	GameObject[] gos;
	
	// Use this for initialization
	void Start () {
		// GameHandler must sit on this same GameObject; if either lookup fails, the first use of
		// gh or cg inside the check raises an exception.
		gh = this.gameObject.GetComponent<GameHandler>();
		cg = obj1.GetComponent<CardGen> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Returns false at the first candidate found and true only when every IntTop card passes
	/// without one. Example: a heart 7 with spadeCards at 6 qualifies, giving color 'b' and value
	/// 6. Names must start with the suit letter s, h, c or d, because that character picks the
	/// colour.
	/// </summary>
	public bool MoveCheckerFoundation(){
		gos = GameObject.FindGameObjectsWithTag("IntTop");
		
		for(int j=0; j<gos.Length; j++){
			
			print("Name ::::: "+gos[j].name);
			CardProperty ss = gos[j].GetComponent<CardProperty>();
			char csuit = gos[j].name[0];
			if(	((csuit =='s' || csuit == 'c') && ( ss.no == gh.heartCards+1 || ss.no == gh.diamondCards+1)) ||
				((csuit =='h' || csuit == 'd') && ( ss.no == gh.spadeCards+1 || ss.no == gh.clubCards+1))	){
				
					char color;
					int value;

					// Inside the outer guard these branches test the same conditions again, so a
					// spade or club top gets 'r' and a heart or diamond top gets 'b'.
					if( (csuit =='s' || csuit == 'c') ){
						if(ss.no == gh.heartCards+1 || ss.no == gh.diamondCards+1){
							color = 'r';
							value = ss.no - 1;
						}
						else{
							color ='z';
							value =-1;
						}
					}
					else if( (csuit =='h' || csuit == 'd') ){
						if(ss.no == gh.spadeCards+1 || ss.no== gh.clubCards+1){
							color = 'b';	
							value = ss.no - 1;
						}
						else{
							color ='z';
							// Only the first guard sets color to 'z'; this fallback is
							// reached only if that guard and these branches disagree.
							value =-1;
						}
					}
					else{
						color ='z';
							value =-1;
					}

					// value is the number one rank below this top card; requiring it above 0
					// skips the search when the top card is an ace sitting on a foundation at 0.
					if( value > 0 && color != 'z'){
						// Each scan matches names of the top card's own colour ('b' pairs with h
						// or d, 'r' with s or c) whose no is value minus 1; with the heart 7
						// example that is a heart or diamond 5. Face-down cards are searched
						// first, and a match ends the check.
						GameObject[] cards = GameObject.FindGameObjectsWithTag("FaceDown");
						
						for(int i=0; i<cards.Length; i++){
							
							print("Name ::: "+cards[i].name);
							
							CardProperty ps =cards[i].GetComponent<CardProperty>();
							char chk = cards[i].name[0];
							
							if(	(color == 'b' && ( chk == 'h' || chk == 'd') ) ||
								(color == 'r' && ( chk == 's' || chk == 'c') )	){
									
									// A match is a card of the colour opposite the top card and
									// one rank lower than value, so a value of no + 1 equal to
									// value means it fits the same chain.
									if(value == ps.no + 1){
										return false;
									}
							
							}
						}
					
						// The same colour and rank test, repeated over cards tagged FaceUpDeck.
						cards = GameObject.FindGameObjectsWithTag("FaceUpDeck");

						for(int i=0; i<cards.Length; i++){
							
							print("Name ::: "+cards[i].name);
							
							CardProperty ps =cards[i].GetComponent<CardProperty>();
							char chk = cards[i].name[0];
							
							if(	(color == 'b' && ( chk == 'h' || chk == 'd') ) ||
								(color == 'r' && ( chk == 's' || chk == 'c') )	){
									
									if(value == ps.no + 1){
										return false;
									}
							
							}
						}
						
						// Third pass, over the IntTop cards themselves. A match is examined by
						// casting rays beneath it, and every FaceUp collider is switched back on
						// at the start of each iteration.
						for(int i=0; i<gos.Length; i++){
							
							print("Name ::: "+gos[i].name);
							
							CardProperty ps =gos[i].GetComponent<CardProperty>();
							char chk = gos[i].name[0];
							
							GameObject[] faceUps = GameObject.FindGameObjectsWithTag("FaceUp");

							for (int c = 0; c < faceUps.Length; c++) {
								faceUps[c].collider.enabled = true;
							}

							if(	(color == 'b' && ( chk == 'h' || chk == 'd') ) ||
								(color == 'r' && ( chk == 's' || chk == 'c') )	){
									
									if(value == ps.no + 1){

										CardProperty otd = null;


										otd = gos[i].GetComponent<CardProperty>();
										// The card's own collider is turned off so the ray through
										// its centre passes it and reaches whatever lies behind.
										// It is turned on again before any of the returns below.
										gos[i].collider.enabled = false;



										Vector3 otdP = Camera.main.WorldToScreenPoint(gos[i].transform.position);
										Ray otdR = Camera.main.ScreenPointToRay(otdP);
										RaycastHit otdhit;
										
										if (Physics.Raycast(otdR, out otdhit)){
											// Something tagged Positioned directly under the card
											// ends the check with false.
											if(otdhit.collider.gameObject.tag == "Positioned"){
												gos[i].collider.enabled = true;
												return false;
											}
										}
										else{
											print("No Ray");	
										}
										
										if(otd != null){
											// A king that is not in row 0 ends the check at once.
											if(otd.currentRow!=0&&otd.no==13){
												gos[i].collider.enabled = true;
												return false;
											}

											// rem stays at the world origin unless the card's
											// column holds more than one card, in which case it
											// becomes the slot one row below the card. Example:
											// column 4, row 3 with i4Top at 5 reads i4Details[2].
											Vector3 rem = new Vector3(0,0,0);
											
											if(otd.currentColumn == 1 && cg.i1Top > 1){
												rem = cg.i1Details[otd.currentRow-1];	}

											if(otd.currentColumn == 2 && cg.i2Top > 1){
												rem = cg.i2Details[otd.currentRow-1];	}
											
											if(otd.currentColumn == 3 && cg.i3Top > 1){
												rem = cg.i3Details[otd.currentRow-1];	}
											
											if(otd.currentColumn == 4 && cg.i4Top > 1){
												rem = cg.i4Details[otd.currentRow-1];	}
											
											if(otd.currentColumn == 5 && cg.i5Top > 1){
												rem = cg.i5Details[otd.currentRow-1];	}
											
											if(otd.currentColumn == 6 && cg.i6Top > 1){
												rem = cg.i6Details[otd.currentRow-1];	}
											
											if(otd.currentColumn == 7 && cg.i7Top > 1){
												rem = cg.i7Details[otd.currentRow-1];	}
													
											Vector3 p = Camera.main.WorldToScreenPoint(rem);
											Ray r = Camera.main.ScreenPointToRay(p);
											RaycastHit hit;
											
											// The result is stored so the card's collider can be
											// restored before any of the returns that follow.
											bool remHit = Physics.Raycast(r, out hit);
											gos[i].collider.enabled = true;
											if (remHit) {
												
												if(hit.collider.gameObject.tag == "Positioned"){
													return false;
												}
												
												print ("Name : "+ hit.collider.gameObject.name);
												
												CardProperty cps = hit.collider.gameObject.GetComponent<CardProperty>();
												
												// A king outside row 0 under the card ends the check
												// when any of the seven columns has a top count of
												// 0.
												if(cps.no == 13 && cps.currentRow!=0){
													
													if(cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0){
														return false;
													}
												}
												
												char chks = hit.collider.gameObject.name[0];
												
												// When the card underneath could go onto its own
												// foundation, the check looks for the next card of
												// its suit (no plus one) among face-down and IntTop
												// cards. Finding one returns false.
												if((chks == 's' && cps.no == gh.spadeCards+1)||
												   (chks == 'h' && cps.no == gh.heartCards+1)||
												   (chks == 'c' && cps.no == gh.clubCards+1)||
												   (chks == 'd' && cps.no == gh.diamondCards+1)){
													
													GameObject[] freeCards = GameObject.FindGameObjectsWithTag("FaceDown");
													
													for(int k=0; k<freeCards.Length; k++){
													
														
														CardProperty psfree =freeCards[k].GetComponent<CardProperty>();
														char chkfree = freeCards[k].name[0];
														
														if(	psfree.no == cps.no+1 && chkfree == chks	){
															
															return false;
														
														}
													}


													freeCards = GameObject.FindGameObjectsWithTag("IntTop");
													
													for(int k=0; k<freeCards.Length; k++){
														
														
														CardProperty psfree =freeCards[k].GetComponent<CardProperty>();
														char chkfree = freeCards[k].name[0];
														
														if(psfree.no == cps.no+1 && chkfree == chks	){
															
															return false;
															
														}
													}
												}
											}else{
												print("No Ray");	
											}
										}
									}
								}
						}

					
						// Last pass, over FaceUp cards, using the same colour and rank test as
						// above.
						cards = GameObject.FindGameObjectsWithTag("FaceUp");
						
						for(int i=0; i<cards.Length; i++){
							
							CardProperty ps =cards[i].GetComponent<CardProperty>();
							print("Name : "+cards[i].name);
							string psname =cards[i].name;
							char chk = cards[i].name[0];
							
							if(	(color == 'b' && ( chk == 'h' || chk == 'd') ) ||
								(color == 'r' && ( chk == 's' || chk == 'c') )	){
									
									if(value == ps.no + 1){
										Vector3 rem;
										rem.x=0;
										rem.y=0;
										rem.z=0;
											
											// A match in row 0 returns false unless it is a king.
											if(ps.currentRow == 0 && ps.no != 13){
												return false;
											}
											
											// Casts rays from the column's topmost slot down to
											// the matched card's row, disabling each collider hit
											// so the next ray reaches deeper, and stops once the
											// matched card's own collider is off. Example: i1Top 5
											// and currentRow 2 give tr 4, 3, 2, and rem then reads
											// slot 1, the card under the match.
											if(ps.currentColumn == 1 && ps.currentRow > 0){
												for(int tr=cg.i1Top-1; tr>ps.currentRow-1; tr--){
													Vector3 tris = Camera.main.WorldToScreenPoint(cg.i1Details[tr]);
													Ray s = Camera.main.ScreenPointToRay(tris);
													RaycastHit h;
													
													if (Physics.Raycast(s, out h)) {
														// These colliders are left disabled until the ray
														// under the matched card has been cast, and are
														// switched back on right after it.
														h.collider.enabled = false;
														if(h.collider.gameObject.name == psname){
															break;
														}
													}else{
														print("No Ray");	
													}
												}
												rem = cg.i1Details[ps.currentRow-1];	
											}
											
											// Columns 2 to 7 repeat the column 1 walk with their
											// own top counts and slot arrays. A column number
											// outside 1 to 7 leaves rem at the origin.
											if(ps.currentColumn == 2 && ps.currentRow > 0){
												for(int tr=cg.i2Top-1; tr>ps.currentRow-1; tr--){
													Vector3 tris = Camera.main.WorldToScreenPoint(cg.i2Details[tr]);
													Ray s = Camera.main.ScreenPointToRay(tris);
													RaycastHit h;
													
													if (Physics.Raycast(s, out h)) {
														h.collider.enabled = false;
														if(h.collider.gameObject.name == psname){
															break;
														}
													}else{
														print("No Ray");	
													}
												}
												rem = cg.i2Details[ps.currentRow-1];	}
											
											if(ps.currentColumn == 3 && ps.currentRow > 0){
												for(int tr=cg.i3Top-1; tr>ps.currentRow-1; tr--){
													Vector3 tris = Camera.main.WorldToScreenPoint(cg.i3Details[tr]);
													Ray s = Camera.main.ScreenPointToRay(tris);
													RaycastHit h;
													
													if (Physics.Raycast(s, out h)) {
														h.collider.enabled = false;
														if(h.collider.gameObject.name == psname){
															break;
														}
													}else{
														print("No Ray");	
													}
												}
												rem = cg.i3Details[ps.currentRow-1];	}
											
											if(ps.currentColumn == 4 && ps.currentRow > 0){
												for(int tr=cg.i4Top-1; tr>ps.currentRow-1; tr--){
													Vector3 tris = Camera.main.WorldToScreenPoint(cg.i4Details[tr]);
													Ray s = Camera.main.ScreenPointToRay(tris);
													RaycastHit h;
													
													if (Physics.Raycast(s, out h)) {
														h.collider.enabled = false;
														if(h.collider.gameObject.name == psname){
															break;
														}
													}else{
														print("No Ray");	
													}
												}
												rem = cg.i4Details[ps.currentRow-1];	}
											
											if(ps.currentColumn == 5 && ps.currentRow > 0){
												for(int tr=cg.i5Top-1; tr>ps.currentRow-1; tr--){
													Vector3 tris = Camera.main.WorldToScreenPoint(cg.i5Details[tr]);
													Ray s = Camera.main.ScreenPointToRay(tris);
													RaycastHit h;
													
													if (Physics.Raycast(s, out h)) {
														h.collider.enabled = false;
														if(h.collider.gameObject.name == psname){
															break;
														}
													}else{
														print("No Ray");	
													}
												}
												rem = cg.i5Details[ps.currentRow-1];	}
											
											if(ps.currentColumn == 6 && ps.currentRow > 0){
												for(int tr=cg.i6Top-1; tr>ps.currentRow-1; tr--){
													Vector3 tris = Camera.main.WorldToScreenPoint(cg.i6Details[tr]);
													Ray s = Camera.main.ScreenPointToRay(tris);
													RaycastHit h;
													
													if (Physics.Raycast(s, out h)) {
														h.collider.enabled = false;
														if(h.collider.gameObject.name == psname){
															break;
														}
													}else{
														print("No Ray");	
													}
												}
												rem = cg.i6Details[ps.currentRow-1];	}
											
											if(ps.currentColumn == 7 && ps.currentRow > 0){
												for(int tr=cg.i7Top-1; tr>ps.currentRow-1; tr--){
													Vector3 tris = Camera.main.WorldToScreenPoint(cg.i7Details[tr]);
													Ray s = Camera.main.ScreenPointToRay(tris);
													RaycastHit h;
													
													if (Physics.Raycast(s, out h)) {
														h.collider.enabled = false;
														if(h.collider.gameObject.name == psname){
															break;
														}
													}else{
														print("No Ray");	
													}
												}
												rem = cg.i7Details[ps.currentRow-1];	}
											
											
											
											Vector3 p = Camera.main.WorldToScreenPoint(rem);
											Ray r = Camera.main.ScreenPointToRay(p);
											RaycastHit hit;
											
											// The ray is cast while the upper cards are still
											// switched off, and its result is stored before the
											// FaceUp and IntTop colliders are restored.
											bool upHit = Physics.Raycast(r, out hit);
											EnableColliders("FaceUp");
											EnableColliders("IntTop");
											if (upHit) {
											
												Debug.Log (hit.collider.gameObject.name);
												
												if(hit.collider.gameObject.tag == "Positioned"){
													return false;
												}
												
												CardProperty cps = hit.collider.gameObject.GetComponent<CardProperty>();
												
												print ("Name : "+ hit.collider.gameObject.name);
												
												// Like the earlier king check, this one tests the row
												// of the card hit.
												if(cps.no == 13 && cps.currentRow!=0){
	
													if(cg.i1Top==0 || cg.i2Top==0 || cg.i3Top==0 || cg.i4Top==0 || cg.i5Top==0 || cg.i6Top==0 || cg.i7Top==0){
															return false;
													}
												}
														
														// The hit card ends the check with false when its
														// rank is exactly one above its own suit's
														// foundation count, for example a club 4 with
														// clubCards at 3.
														char chks = hit.collider.gameObject.name[0];
														
														if(chks == 's' && cps.no == gh.spadeCards+1){
															return false;												
														}
														if(chks == 'h' && cps.no == gh.heartCards+1){
															return false;												
														}
														if(chks == 'c' && cps.no == gh.clubCards+1){
															return false;
														}
														if(chks == 'd' && cps.no == gh.diamondCards+1){
															return false;
														}
														
											}
										}
									}
						}
					}
			}
		}
		// Reached only when no IntTop card triggered any of the returns above, which includes the
		// case where there are no IntTop cards at all.
		return true;
	}
	
	/// <summary>
	/// Switches on the collider of every object that currently carries the given tag. It is used
	/// after the face-up ray walk to restore the FaceUp and IntTop cards it turned off.
	/// </summary>
	private void EnableColliders(string tag){
		GameObject[] objs = GameObject.FindGameObjectsWithTag(tag);
		for (int c = 0; c < objs.Length; c++) {
			objs[c].collider.enabled = true;
		}
	}
}
