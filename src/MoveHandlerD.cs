/*
 * Searches the card layout for any available move through MoveFinderD, which returns false as soon
 * as one check finds a move and true when none does. It reads the board in three ways: by tags
 * (IntTop, FaceUp, FaceDown, FaceUpDeck, Positioned), through the column counts and stored row
 * positions on the CardGen fetched from obj1, and through the counters and current card on the
 * DrawTwo on this same object. Where the card beneath another is not tracked directly, it casts
 * rays from the main camera through stored world positions. To let those rays reach the lower
 * card, it switches colliders off for a moment. Start must run before MoveFinderD. The search may
 * overwrite dt.theCurrentCard, and it leaves nextCard on the last card it examined.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoveHandlerD : MonoBehaviour {
	/// <summary>
	/// Object carrying the CardGen component. Start reads it, so it must be assigned before the
	/// scene starts.
	/// </summary>
	public GameObject obj1;
	/// <summary>
	/// Supplies the seven column counts i1Top to i7Top, the per-row positions i1Details to
	/// i7Details, and fddTop, whose parity picks which face-down rows are tested.
	/// </summary>
	CardGen cg;
	/// <summary>
	/// Taken from this same GameObject. A card counts as a move when its no is one above the
	/// spadeCards, heartCards, clubCards or diamondCards counter for its letter, and theCurrentCard
	/// is tested in the fallback at the end of the search.
	/// </summary>
	DrawTwo dt;
	GameObject[] gos;
	GameObject[] gameObjects;
	/// <summary>
	/// Result of the latest search: reset to true at the start of MoveFinderD and set to false by
	/// whichever check first finds a move.
	/// </summary>
	bool noMoreMoves;
	GameObject[] gObjects;
	/// <summary>
	/// Its position is the point the final ray is cast through when dt.theCurrentCard is not tagged
	/// FaceUpDeck.
	/// </summary>
	public GameObject WastePile;
	/// <summary>
	/// Reassigned to each card as it is examined, so after MoveFinderD returns it holds the last
	/// card the search touched, which is not necessarily one of the two cards in the move found.
	/// </summary>
	public GameObject nextCard;
	// Use this for initialization
	void Start () {
		// Both lookups happen only here. MoveFinderD dereferences cg and dt without checks, so
		// calling it before Start, or without these components present, throws.
		cg = obj1.GetComponent<CardGen>();
		dt=gameObject.GetComponent<DrawTwo>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Returns false when a move exists and true otherwise. Each IntTop card in turn serves as the
	/// anchor and is tested, in order, against its counter, against the empty-column rule for a 13,
	/// against the other IntTop cards, and then against FaceUpDeck, FaceDown and FaceUp cards, with
	/// FaceDown cards tested again under the FaceUpDeck-count parity. The first check that passes
	/// returns. Only when every anchor fails does it test the current card.
	/// </summary>
	public bool MoveFinderD()	//Showing Hints
	{
		// Starts as true so each block below runs; any block that finds a move sets it false and
		// returns at once.
		noMoreMoves = true;
		if(noMoreMoves){
			Debug.Log(noMoreMoves);
			// An empty IntTop set skips this loop and leaves only the current-card test at the
			// end.
			gos = GameObject.FindGameObjectsWithTag ("IntTop");
			for (int i = 0; i < gos.Length; i++) {
				print("Name :::: "+gos[i].name);
				nextCard =gos[i];
				CardProperty cps = gos [i].GetComponent<CardProperty> ();
				// The first character of the name picks the counter that applies and the letter
				// group, s/c or h/d, that the card belongs to. A pair below counts only when its
				// two cards fall in opposite groups. A card with an empty name throws here.
				char intt = gos[i].name[0];
				if (intt == 's') {
					// Example: with dt.spadeCards at 4, a card whose name starts with s and whose
					// no is 5 is a move.
					if (cps.no == dt.spadeCards + 1) {
						noMoreMoves = false;
						return noMoreMoves;
					}
				}
				else if (intt == 'h') {
					if (cps.no == dt.heartCards + 1) {
						noMoreMoves = false;
						return noMoreMoves;
					}
				}
				else if (intt == 'c') {
					if (cps.no == dt.clubCards + 1) {
						noMoreMoves = false;
						return noMoreMoves;
					}
				}
				else if (intt == 'd') {
					if (cps.no == dt.diamondCards+ 1) {
						noMoreMoves = false;
						return noMoreMoves;
					}
				}
				if (noMoreMoves) {
					if (cps.no == 13) {
						if (cps.currentRow != 0) {
							// A 13 that is not already in row 0 counts as a move when any of the
							// seven column counts is 0.
							if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
							{
								noMoreMoves = false;
								return noMoreMoves;
							}
						}
					}
				}
				if(noMoreMoves){
					// Pairs the anchor with every IntTop card, including itself; a card paired
					// with itself fails the letter-group test below.
					GameObject[] gos1 = GameObject.FindGameObjectsWithTag ("IntTop");
					for (int i1 = 0; i1 < gos1.Length; i1++) {
						CardProperty cps1 = gos1 [i1].GetComponent<CardProperty> ();
						GameObject[] gos3 = GameObject.FindGameObjectsWithTag ("FaceUp");
						for (int i2 = 0; i2 < gos3.Length; i2++) {
							// Turns every FaceUp collider on before each pairing, so the rays in
							// this block can hit any face-up card.
							gos3[i2].collider.enabled=true;
						}
						char intt1 = gos1[i1].name[0];
						nextCard = gos1[i1];
						print("Name : "+gos1[i1].name);
						if(cps1.currentRow != 0 && cps1.no == 13){
							if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
							{
								noMoreMoves = false;
								return noMoreMoves;
							}
						}
						// Opposite-group test: an s or c card paired with an h or d card, or the
						// reverse.
						if ((intt == 's' || intt == 'c') && (intt1 == 'h' || intt1 == 'd') || (intt == 'h' || intt == 'd') && (intt1 == 's' || intt1 == 'c')) {
							// The two numbers must differ by exactly one. The branches below take
							// the lower of the two as cpsm, the card whose row beneath is then
							// looked at.
							if(cps.no == cps1.no+1 || cps.no+1 == cps1.no){
								CardProperty cpsm;
								if(cps.no == cps1.no+1){
									cpsm= gos1[i1].GetComponent<CardProperty>();
									// The lower card's collider is switched off so the ray passes
									// through it, and a hit tagged Positioned counts as a move.
									// Otherwise the collider stays off until after the second ray
									// below, so that ray cannot stop on this card.
									gos1[i1].collider.enabled=false;
									Vector3 screenPosition = Camera.main.WorldToScreenPoint (gos1[i1].transform.position);
									Ray rayn = Camera.main.ScreenPointToRay(screenPosition);
									RaycastHit hit1;
									if(Physics.Raycast(rayn, out hit1)){

										if(hit1.collider.gameObject.tag == "Positioned")
										{
											gos1[i1].collider.enabled=true;
											noMoreMoves = false;
											return noMoreMoves;
										}
									}else {
										print ("No Ray");
									}
								}
								else if(cps.no+1 == cps1.no){
									// Mirror case: the anchor is the lower card, so it is the one
									// hidden from the rays.
									cpsm= gos[i].GetComponent<CardProperty>();
									gos[i].collider.enabled=false;
									Vector3 screenPosition = Camera.main.WorldToScreenPoint (gos[i].transform.position);
									Ray rayn = Camera.main.ScreenPointToRay(screenPosition);
									RaycastHit hit1;									
									if(Physics.Raycast(rayn, out hit1)){
										
										if(hit1.collider.gameObject.tag == "Positioned")
										{
											gos[i].collider.enabled=true;
											noMoreMoves = false;
											return noMoreMoves;
										}
									}else{
										print("No Ray");
									}
								}
								else{
									cpsm=null;
								}
								if(cpsm.currentRow!=0 && cpsm.no == 13){
									cpsm.collider.enabled=true;
									noMoreMoves = false;
									return noMoreMoves;
								}
								if(cpsm != null){
									Vector3 ip;
									// ip stays at the world origin unless the column lookup below
									// succeeds; in that case the ray is cast through the origin's
									// screen point.
									ip.x = 0f;
									ip.y = 0f;
									ip.z = 0f;
									// Takes the stored position one row beneath the card in its
									// column, but only when that column's count is above 1.
									// Example: a card in column 3 at row 2 with i3Top 4 gives ip =
									// cg.i3Details[1].
									if(cpsm.currentRow-1>=0){
										if(cpsm.currentColumn == 1 && cg.i1Top>1){
											ip = cg.i1Details[cpsm.currentRow-1];
										}
										if(cpsm.currentColumn == 2 && cg.i2Top>1){
											ip = cg.i2Details[cpsm.currentRow-1];
										}
										if(cpsm.currentColumn == 3 && cg.i3Top>1){
											ip = cg.i3Details[cpsm.currentRow-1];
										}
										if(cpsm.currentColumn == 4 && cg.i4Top>1){
											ip = cg.i4Details[cpsm.currentRow-1];
										}
										if(cpsm.currentColumn == 5 && cg.i5Top>1){
											ip = cg.i5Details[cpsm.currentRow-1];
										}
										if(cpsm.currentColumn == 6 && cg.i6Top>1){
											ip = cg.i6Details[cpsm.currentRow-1];
										}
										if(cpsm.currentColumn == 7 && cg.i7Top>1){
											ip = cg.i7Details[cpsm.currentRow-1];
										}
									}
									Vector3 screenPosition2 = Camera.main.WorldToScreenPoint (ip);
									Ray ray2 = Camera.main.ScreenPointToRay(screenPosition2);
									RaycastHit hit2;
									bool hitFound2 = Physics.Raycast(ray2, out hit2);
									// Turns the lower card's collider back on now that both rays
									// have been cast, before any of the returns below.
									cpsm.collider.enabled=true;
									if(hitFound2){
										if(hit2.collider.gameObject.tag == "Positioned"){
											noMoreMoves = false;
											return noMoreMoves;
										}
										// cps2 is the card the ray found at the row beneath the
										// lower card. The tests that follow ask whether that card
										// has a move of its own: a 13 with an empty column, its
										// counter, then FaceDown and FaceUpDeck cards.
										CardProperty cps2 = hit2.collider.gameObject.GetComponent<CardProperty>();
										print ("Name :: "+hit2.collider.gameObject.name);
										if(cps2.no == 13 && cps2.currentRow!=0){
											if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
											{
												noMoreMoves = false;
												return noMoreMoves;
											}
										}
										char intt2 = hit2.collider.gameObject.name[0];
										if (intt2 == 's') {
											if (cps2.no == dt.spadeCards + 1) {
												noMoreMoves = false;
												return noMoreMoves;
											}
										}
										else if (intt2 == 'h') {
											if (cps2.no == dt.heartCards + 1) {
												noMoreMoves = false;
												return noMoreMoves;
											}
										}
										else if (intt2 == 'c') {
											if (cps2.no == dt.clubCards + 1) {
												noMoreMoves = false;
												return noMoreMoves;
											}
										}
										else if (intt2 == 'd') {
											if (cps2.no == dt.diamondCards+ 1) {
												noMoreMoves = false;
												return noMoreMoves;
											}
										}
										GameObject[] gos2 = GameObject.FindGameObjectsWithTag ("FaceDown");
										for (int i2 = 0; i2 < gos2.Length; i2++) {
											print ("Name :: "+ gos2[i2].name);
											nextCard = gos2[i2];
											CardProperty cpsb = gos2 [i2].GetComponent<CardProperty> ();
											char intt3 = gos2[i2].name[0];
											int odd;
											// Parity gate for FaceDown cards: an even fddTop
											// admits only odd rows, and an odd one only even rows.
											// A negative odd fddTop gives -1 under C#'s remainder,
											// so it lands on 5, fails odd<2, and admits no
											// FaceDown card. Example: fddTop 6 gives odd 1, so
											// rows 1, 3 and 5 qualify.
											if(cg.fddTop % 2 == 0){
												odd = 1;
											}
											else if(cg.fddTop % 2 == 1){
												odd = 0;
											}
											else{
												odd = 5;
											}
											if(odd<2 && cpsb.currentRow % 2 == odd){
												if((intt2 == 's' || intt2 == 'c') ){
													if(intt3 == 'h' || intt3 == 'd'){
														// The hit card must be exactly one higher than the
														// candidate and in the opposite group.
														if(cps2.no == cpsb.no+1){
															noMoreMoves = false;
															return noMoreMoves;
														}
													}
												}
												if((intt2 == 'h' || intt2 == 'd') ){
													if(intt3 == 's' || intt3 == 'c'){
														if(cps2.no == cpsb.no+1){
															noMoreMoves = false;
															return noMoreMoves;
														}
													}
												}
											}
										}
										gos2 = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
										for (int i3 = 0; i3 < gos2.Length; i3++) {
											print ("Name :: "+ gos2[i3].name);
											nextCard = gos2[i3];
											CardProperty cpst = gos2 [i3].GetComponent<CardProperty> ();
											char intt4 = gos2[i3].name[0];
											// FaceUpDeck cards use a fixed value of 0, so only
											// those in even rows are considered.
											int odd1 = 0;
											
											if(odd1<2 && cpst.currentRow % 2 == odd1){
												if((intt2 == 's' || intt2 == 'c') ){
													if(intt4 == 'h' || intt4 == 'd'){
														if(cps2.no == cpst.no+1){
															noMoreMoves = false;
															return noMoreMoves;
														}
													}
												}
												if((intt2 == 'h' || intt2 == 'd') ){
													if(intt4 == 's' || intt4 == 'c'){
														if(cps2.no == cpst.no+1){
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

				if(noMoreMoves){
					// Tests FaceUpDeck cards in even rows against the anchor in three ways:
					// opposite group with the anchor exactly one higher, the card one above its
					// own counter, or a 13 with an empty column.
					gameObjects = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
					for(int i4 = 0; i4 < gameObjects.Length; i4++){
						CardProperty cpsb = gameObjects [i4].GetComponent<CardProperty> ();
						nextCard = gameObjects[i4];
						char intt5 = gameObjects[i4].name[0];
						int odd1 = 0;
						if(odd1<2 && cpsb.currentRow % 2 == odd1){
							Debug.Log(gameObjects [i4].name);
							if((intt == 's' || intt == 'c') ){
								if(intt5 == 'h' || intt5 == 'd'){
									if(cps.no == cpsb.no+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
							}
							if((intt == 'h' || intt == 'd') ){
								if(intt5 == 's' || intt5 == 'c'){
									if(cps.no == cpsb.no+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
							}
							if(noMoreMoves){
								if(intt5 == 's'){
									if(cpsb.no == dt.spadeCards+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
								if(intt5 == 'h'){
									if(cpsb.no == dt.heartCards+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
								if(intt5 == 'c'){
									if(cpsb.no == dt.clubCards+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
								if(intt5 == 'd'){
									if(cpsb.no == dt.diamondCards+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
								if(cpsb.no == 13){
									if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
									{
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
							}
						}
					}
				}
				if(noMoreMoves){
					// The same three tests for FaceDown cards, gated by the fddTop parity rule
					// used above.
					gameObjects = GameObject.FindGameObjectsWithTag ("FaceDown");
					for(int i4 = 0; i4 < gameObjects.Length; i4++){
						nextCard = gameObjects[i4];
						CardProperty cpsba = gameObjects [i4].GetComponent<CardProperty> ();
						Debug.Log (gameObjects [i4].name);
						char intt5 = gameObjects[i4].name[0];
						int odd2;
						if(cg.fddTop % 2 == 0){
							odd2 = 1;
						}
						else if(cg.fddTop % 2 == 1){
							odd2 = 0;
						}
						else{
							odd2 = 5;
						}
						if(odd2<2 && cpsba.currentRow % 2 == odd2){
							if((intt == 's' || intt == 'c') ){
								if(intt5 == 'h' || intt5 == 'd'){
									if(cps.no == cpsba.no+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
							}
							if((intt == 'h' || intt == 'd') ){
								if(intt5 == 's' || intt5 == 'c'){
									if(cps.no == cpsba.no+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
							}
							if(noMoreMoves){
								if(intt5 == 's'){
									if(cpsba.no == dt.spadeCards+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
								if(intt5 == 'h'){
									if(cpsba.no == dt.heartCards+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
								if(intt5 == 'c'){
									if(cpsba.no == dt.clubCards+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
								if(intt5 == 'd'){
									if(cpsba.no == dt.diamondCards+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
								if(cpsba.no == 13){
									if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
									{
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
							}
						}
					}
				}
				if(noMoreMoves){
					// Tests FaceUp cards that are one lower than the anchor and in the opposite
					// group, then looks at what lies beneath each one in its column.
					gameObjects = GameObject.FindGameObjectsWithTag ("FaceUp");
					for (int j = 0; j < gameObjects.Length; j++) {
						CardProperty cpss = gameObjects [j].GetComponent<CardProperty> ();
						// Rescans and turns on every FaceUp collider on each pass, so every
						// face-up card can be hit by this pass's rays.
						GameObject[] gos2 = GameObject.FindGameObjectsWithTag ("FaceUp");
						for (int i2 = 0; i2 < gos2.Length; i2++) {
							gos2[i2].collider.enabled=true;
						}
						nextCard = gameObjects[j];
						Debug.Log (gameObjects [j].name);
						if(cpss.no == 13){
							if(cpss.currentRow != 0){
								if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
								{
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
						// The walk down the column compares each ray hit's name with cname to know
						// when it has reached this card. Another object with the same name would
						// end the walk early.
						string cname = gameObjects[j].name;
						char intt5 = gameObjects[j].name[0];
						if((intt == 's' || intt == 'c') && (intt5 == 'h' || intt5 == 'd') || (intt == 'h' || intt == 'd') && (intt5 == 's' || intt5 == 'c')) {
							if(cps.no == cpss.no+1){
								Vector3 ippp;
								List<Collider> offColliders = new List<Collider>();
								ippp.x = 0f;
								ippp.y = 0f;
								ippp.z = 0f;
								// A qualifying card already in row 0 counts as a move outright,
								// unless its no is 13.
								if(cpss.currentRow == 0 && cpss.no != 13){
									noMoreMoves = false;
									return noMoreMoves;
								}
								if(cpss.currentColumn == 1 && cpss.currentRow>0){
									// Working down from the column's top, each card covering cpss
									// has its collider turned off until the ray reaches cpss
									// itself. That clears the way for the ray below to reach the
									// card under cpss. These colliders are turned back on once
									// that ray has been cast.
									for(int ii = cg.i1Top-1;ii>cpss.currentRow-1;ii--){
										Vector3 screenPosition3 = Camera.main.WorldToScreenPoint (cg.i1Details[ii]);
										Ray ray3 = Camera.main.ScreenPointToRay(screenPosition3);
										RaycastHit hit3;
										if(Physics.Raycast(ray3, out hit3)){
											hit3.collider.enabled=false;
											offColliders.Add(hit3.collider);
											if(hit3.collider.gameObject.name == cname){
												break;
											}
										}else {
											print ("No Ray");
										}
									}
									// ippp is the stored position of the row beneath cpss in
									// column 1.
									ippp = cg.i1Details[cpss.currentRow-1];
								}
								if(cpss.currentColumn == 2 && cpss.currentRow>0){
									// The same walk as in column 1. Example: with i2Top 5 and cpss
									// at row 2, rays are cast at i2Details[4], [3] and [2],
									// stopping early if cpss is hit, and then ippp becomes
									// i2Details[1].
									for(int ii = cg.i2Top-1;ii>cpss.currentRow-1;ii--){
										Vector3 screenPosition3 = Camera.main.WorldToScreenPoint (cg.i2Details[ii]);
										Ray ray3 = Camera.main.ScreenPointToRay(screenPosition3);
										RaycastHit hit3;
										if(Physics.Raycast(ray3, out hit3)){
											hit3.collider.enabled=false;
											offColliders.Add(hit3.collider);
											if(hit3.collider.gameObject.name == cname){
												break;
											}
										}else {
											print ("No Ray");
										}
									}
									ippp = cg.i2Details[cpss.currentRow-1];
								}
								if(cpss.currentColumn == 3 && cpss.currentRow>0){
									for(int ii = cg.i3Top-1;ii>cpss.currentRow-1;ii--){
										Vector3 screenPosition3 = Camera.main.WorldToScreenPoint (cg.i3Details[ii]);
										Ray ray3 = Camera.main.ScreenPointToRay(screenPosition3);
										RaycastHit hit3;
										if(Physics.Raycast(ray3, out hit3)){
											hit3.collider.enabled=false;
											offColliders.Add(hit3.collider);
											if(hit3.collider.gameObject.name == cname){
												break;
											}
										}else {
											print ("No Ray");
										}
									}
									ippp = cg.i3Details[cpss.currentRow-1];
								}
								if(cpss.currentColumn == 4 && cpss.currentRow>0){
									for(int ii = cg.i4Top-1;ii>cpss.currentRow-1;ii--){
										Vector3 screenPosition3 = Camera.main.WorldToScreenPoint (cg.i4Details[ii]);
										Ray ray3 = Camera.main.ScreenPointToRay(screenPosition3);
										RaycastHit hit3;
										if(Physics.Raycast(ray3, out hit3)){
											hit3.collider.enabled=false;
											offColliders.Add(hit3.collider);
											if(hit3.collider.gameObject.name == cname){
												break;
											}
										}else {
											print ("No Ray");
										}
									}
									ippp = cg.i4Details[cpss.currentRow-1];
								}
								if(cpss.currentColumn == 5 && cpss.currentRow>0){
									for(int ii = cg.i5Top-1;ii>cpss.currentRow-1;ii--){
										Vector3 screenPosition3 = Camera.main.WorldToScreenPoint (cg.i5Details[ii]);
										Ray ray3 = Camera.main.ScreenPointToRay(screenPosition3);
										RaycastHit hit3;
										if(Physics.Raycast(ray3, out hit3)){
											hit3.collider.enabled=false;
											offColliders.Add(hit3.collider);
											if(hit3.collider.gameObject.name == cname){
												break;
											}
										}else {
											print ("No Ray");
										}
									}
									ippp = cg.i5Details[cpss.currentRow-1];
								}
								if(cpss.currentColumn == 6 && cpss.currentRow>0){
									for(int ii = cg.i6Top-1;ii>cpss.currentRow-1;ii--){
										Vector3 screenPosition3 = Camera.main.WorldToScreenPoint (cg.i6Details[ii]);
										Ray ray3 = Camera.main.ScreenPointToRay(screenPosition3);
										RaycastHit hit3;
										if(Physics.Raycast(ray3, out hit3)){
											hit3.collider.enabled=false;
											offColliders.Add(hit3.collider);
											if(hit3.collider.gameObject.name == cname){
												break;
											}
										}else {
											print ("No Ray");
										}
									}
									ippp = cg.i6Details[cpss.currentRow-1];
								}
								if(cpss.currentColumn == 7 && cpss.currentRow>0){
									for(int ii = cg.i7Top-1;ii>cpss.currentRow-1;ii--){
										Vector3 screenPosition3 = Camera.main.WorldToScreenPoint (cg.i7Details[ii]);
										Ray ray3 = Camera.main.ScreenPointToRay(screenPosition3);
										RaycastHit hit3;
										if(Physics.Raycast(ray3, out hit3)){
											hit3.collider.enabled=false;
											offColliders.Add(hit3.collider);
											if(hit3.collider.gameObject.name == cname){
												break;
											}
										}else {
											print ("No Ray");
										}
									}
									ippp = cg.i7Details[cpss.currentRow-1];
								}
								// If cpss is above row 0 but its column is outside 1 to 7, ippp is
								// still the origin here.
								Vector3 screenPosition2 = Camera.main.WorldToScreenPoint (ippp);
								Ray ray2 = Camera.main.ScreenPointToRay(screenPosition2);
								RaycastHit hit2;
								bool hitFound2 = Physics.Raycast(ray2, out hit2);
								// Turns back on every collider the walk switched off, before the
								// hit is examined, so the returns below leave those colliders
								// enabled.
								foreach(Collider offCollider in offColliders){
									offCollider.enabled=true;
								}
								if(hitFound2){
									Debug.Log(hit2.collider.gameObject.name);
									if(hit2.collider.gameObject.tag == "Positioned"){
										noMoreMoves = false;
										return noMoreMoves;
									}
									// The card beneath cpss now goes through the same tests used
									// for the hit card in the IntTop block above.
									CardProperty cps2 = hit2.collider.gameObject.GetComponent<CardProperty>();
									if(cps2.no == 13 && cps2.currentRow!=0){
										if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
										{
											noMoreMoves = false;
											return noMoreMoves;
										}
									}
									char intt2 = hit2.collider.gameObject.name[0];
									if (intt2 == 's') {
										if (cps2.no == dt.spadeCards + 1) {
											noMoreMoves = false;
											return noMoreMoves;
										}
									}
									else if (intt2 == 'h') {
										if (cps2.no == dt.heartCards + 1) {
											noMoreMoves = false;
											return noMoreMoves;
										}
									}
									else if (intt2 == 'c') {
										if (cps2.no == dt.clubCards + 1) {
											noMoreMoves = false;
											return noMoreMoves;
										}
									}
									else if (intt2 == 'd') {
										if (cps2.no == dt.diamondCards+ 1) {
											noMoreMoves = false;
											return noMoreMoves;
										}
									}
									GameObject[] gos1 = GameObject.FindGameObjectsWithTag ("FaceDown");
									for (int i1 = 0; i1 < gos1.Length; i1++) {
										CardProperty cpsb = gos1 [i1].GetComponent<CardProperty> ();
										print ("Name : "+ gos1 [i1].name);
										nextCard = gos1[i1];
										char intt3 = gos1[i1].name[0];
										int odd1;
										if(cg.fddTop % 2 == 0){
											odd1 = 1;
										}
										else if(cg.fddTop % 2 == 1){
											odd1 = 0;
										}
										else{
											odd1 = 5;
										}
										if(odd1<2 && cpsb.currentRow % 2 == odd1){
											if((intt2 == 's' || intt2 == 'c') ){
												if(intt3 == 'h' || intt3 == 'd'){
													if(cps2.no == cpsb.no+1){
														noMoreMoves = false;
														return noMoreMoves;
													}
												}
											}
											if((intt2 == 'h' || intt2 == 'd') ){
												if(intt3 == 's' || intt3 == 'c'){
													if(cps2.no == cpsb.no+1){
														noMoreMoves = false;
														return noMoreMoves;
													}
												}
											}
										}
									}
									gos1 = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
									for (int i2 = 0; i2 < gos1.Length; i2++) {
										CardProperty cpst = gos1 [i2].GetComponent<CardProperty> ();
										print ("Name : "+ gos1 [i2].name);
										nextCard = gos1[i2];
										char intt4 = gos1[i2].name[0];
										int odd1 = 0;
										if(odd1<2 && cpst.currentRow % 2 == odd1){
											if((intt2 == 's' || intt2 == 'c') ){
												if(intt4 == 'h' || intt4 == 'd'){
													if(cps2.no == cpst.no+1){
														noMoreMoves = false;
														return noMoreMoves;
													}
												}
											}
											if((intt2 == 'h' || intt2 == 'd') ){
												if(intt4 == 's' || intt4 == 'c'){
													if(cps2.no == cpst.no+1){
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
				if(noMoreMoves){
					// check2 is the parity of the FaceUpDeck count. When it is 0, the check2!=0
					// guard rejects every FaceDown card; when it is 1, only odd rows qualify.
					// Example: 7 FaceUpDeck cards give check2 1.
					GameObject[] gos2 = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
					int check2 = gos2.Length%2;
					gos2 = GameObject.FindGameObjectsWithTag ("FaceDown");
					for (int i2 = 0; i2 < gos2.Length; i2++) {
						CardProperty cpsbb = gos2 [i2].GetComponent<CardProperty> ();
						char intt3 = gos2[i2].name[0];
						Debug.Log(gos2[i2].name);
						nextCard = gos2[i2];
						if(cpsbb.currentRow % 2 == check2 && check2!=0){
							if((intt == 's' || intt == 'c') ){
								if(intt3 == 'h' || intt3 == 'd'){
									if(cps.no == cpsbb.no+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
							}
							if((intt == 'h' || intt == 'd') ){
								if(intt3 == 's' || intt3 == 'c'){
									if(cps.no == cpsbb.no+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
							}
							if(noMoreMoves){
								if(intt3 == 's'){
									if(cpsbb.no == dt.spadeCards+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
								if(intt3 == 'h'){
									if(cpsbb.no == dt.heartCards+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
								if(intt3 == 'c'){
									if(cpsbb.no == dt.clubCards+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
								if(intt3 == 'd'){
									if(cpsbb.no == dt.diamondCards+1){
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
								if(cpsbb.no == 13){
									if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
									{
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
		// Reached only when no anchor produced a move. A null dt.theCurrentCard skips this block
		// and the method returns true.
		if(noMoreMoves && dt.theCurrentCard!=null){
			print ("Name  : "+ dt.theCurrentCard.name);
			// Unless the current card is tagged FaceUpDeck, it is replaced on dt itself by
			// whatever the ray through the WastePile position hits first, so this search changes
			// DrawTwo's state. If the ray hits nothing, the old card is kept.
			if(dt.theCurrentCard.tag!="FaceUpDeck"){
				Vector3 screenPosition2 = Camera.main.WorldToScreenPoint (WastePile.transform.position);
				Ray ray2 = Camera.main.ScreenPointToRay(screenPosition2);
				RaycastHit hit2;
				if(Physics.Raycast(ray2, out hit2)){
					dt.theCurrentCard=hit2.collider.gameObject;
				}								
			}
			print ("Name  : "+ dt.theCurrentCard.name);
			nextCard = dt.theCurrentCard;
			// Needs the current card to carry CardProperty and to have a name with at least one
			// character.
			CardProperty cpsbx = dt.theCurrentCard.GetComponent<CardProperty> ();
			char intt = dt.theCurrentCard.name[0];
			GameObject[] gos2 = GameObject.FindGameObjectsWithTag ("IntTop");
			for (int i2 = 0; i2 < gos2.Length; i2++) {
				print ("Name :: "+ gos2[i2].name);
				char intt4 = gos2[i2].name[0];
				CardProperty cpstx = gos2 [i2].GetComponent<CardProperty> ();
				if((intt == 's' || intt == 'c') ){
					if(intt4 == 'h' || intt4 == 'd'){
						// An IntTop card that is one higher than the current card and in the
						// opposite group lets the current card go onto it. This path returns false
						// directly without clearing noMoreMoves, so the field stays true
						// afterwards.
						if(cpsbx.no+1 == cpstx.no){
							return false;
						}
					}
				}
				if((intt == 'h' || intt == 'd') ){
					if(intt4 == 's' || intt4 == 'c'){
						if(cpsbx.no+1 == cpstx.no){
							return false;
						}
					}
				}
			}
			// Last test: the current card is one above its own counter.
			if(intt == 's'){
				if(cpsbx.no == dt.spadeCards+1){
					noMoreMoves = false;
					return noMoreMoves;
				}
			}
			if(intt == 'h'){
				if(cpsbx.no == dt.heartCards+1){
					noMoreMoves = false;
					return noMoreMoves;
				}
			}
			if(intt == 'c'){
				if(cpsbx.no == dt.clubCards+1){
					noMoreMoves = false;
					return noMoreMoves;
				}
			}
			if(intt == 'd'){
				if(cpsbx.no == dt.diamondCards+1){
					noMoreMoves = false;
					return noMoreMoves;
				}
			}
		}
		// True here means every check failed.
		return noMoreMoves;
	}
}
