/*
 * Searches the face-up cards for a move of a card, with the cards stacked over it, onto the top
 * card of another column, and reports through its return value whether one was found.
 * TableauMultipleDT tries every pairing of a "FaceUp" card with an "IntTop" card. For a pair whose
 * suit groups alternate and whose numbers step down by one, it raycasts down the moving card's
 * column, then raycasts the slot beneath it to see what the move would uncover. Column heights and
 * slot positions come from the CardGen component, and per-suit counts come from the DrawThree
 * component. Start must have run first so both components are cached.
 */
using UnityEngine;

public class TableauMultipleMoveDT : MonoBehaviour {

	/// <summary>
	/// Both must be set in the Inspector: Start reads the CardGen component from obj1 and the
	/// DrawThree component from obj2.
	/// </summary>
	public GameObject obj1, obj2;
	CardGen cg;
	DrawThree dt;

	// Use this for initialization
	void Start () {
	
		// GetComponent by name combined with "as" leaves the field null if the object lacks that
		// component.
		cg = obj1.GetComponent ("CardGen") as CardGen;
		dt = obj2.GetComponent ("DrawThree") as DrawThree;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Returns false as soon as a move is found, leaving dt.myNextMoveCard set to the face-up card
	/// that makes it, and returns true after every pair has been tried. Collider changes act on the
	/// live scene, so a false return can leave colliders disabled by the column walk.
	/// </summary>
	public bool TableauMultipleDT(){

		GameObject[] Unpositioned = GameObject.FindGameObjectsWithTag ("FaceUp");
					for(int i = 0; i< Unpositioned.Length; i++) {
						CardProperty cit = Unpositioned[i].GetComponent("CardProperty") as CardProperty;
						// Only the first character of the name is read, and the pairing rule below
						// compares 's' and 'c' against 'h' and 'd'.
						char cit_name = Unpositioned[i].name[0];
						
						print (Unpositioned[i].name);
						
						// This is set before any check, so it always names the card under test,
						// including the one that caused a false return.
						dt.myNextMoveCard = Unpositioned[i];
						
						// A 13 above row 0 ends the search at once when any column's top count is
						// zero, without looking for a target column.
						if(cit.no == 13 && cit.currentRow != 0){
							if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0){
								return false;
							}
						}
						
							GameObject[] columnTops = GameObject.FindGameObjectsWithTag ("IntTop");
							for(int j = 0; j< columnTops.Length; j++) {
								CardProperty cut = columnTops[j].GetComponent("CardProperty") as CardProperty;
								char cut_name = columnTops[j].name[0];
						
								// Every tagged collider is re-enabled before each pair is tested,
								// undoing whatever the previous pair's walk down a column switched
								// off.
								GameObject[] ToEnable = GameObject.FindGameObjectsWithTag ("Positioned");
								for(int k = 0; k< ToEnable.Length; k++) {
									ToEnable[k].collider.enabled = true;
								}
								ToEnable = GameObject.FindGameObjectsWithTag ("IntTop");
								for(int k = 0; k< ToEnable.Length; k++) {
									ToEnable[k].collider.enabled = true;
								}
								ToEnable = GameObject.FindGameObjectsWithTag ("FaceUp");
								for(int k = 0; k< ToEnable.Length; k++) {
									ToEnable[k].collider.enabled = true;
								}
						
								// A card from the s/c group matches a top card from the h/d group,
								// or the other way round; same-group pairs are skipped.
								if(((cit_name == 's' || cit_name == 'c') && (cut_name == 'h' || cut_name == 'd')) || ((cit_name == 'h' || cit_name == 'd') && (cut_name == 's' || cut_name == 'c'))) {
									string myNextMove = Unpositioned[i].name;
									Vector3 pos = new Vector3(0,0,0);
									
									// Only a card exactly one lower than the target can move, for
									// example a 6 onto a 7.
									if(cit.no == cut.no - 1){
										// The seven column branches are identical apart from which
										// CardGen top count and position array they read.
										if(cit.currentColumn == 1){
											if(cit.currentRow > 0){
												// Walks from the highest occupied slot down to the
												// card's own row, disabling each collider the ray
												// hits, so the later ray at the slot below is not
												// stopped by cards stacked over it. For example,
												// with i1Top 5 and currentRow 2, p takes 4, 3, 2,
												// and the walk stops early once the ray hits the
												// moving card itself.
												for(int p = cg.i1Top - 1; p > cit.currentRow - 1; p--) {	
													Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i1Details[p]);                
													Ray ray = Camera.main.ScreenPointToRay (screenPosition);
													RaycastHit hit;
													if(Physics.Raycast(ray, out hit)) {
														hit.collider.enabled = false;
														if(hit.collider.gameObject.name == myNextMove){
															break;
														}
													}
													else{
														// Nothing was hit at this slot, so the walk just
														// goes on to the next lower one.
														print ("No Ray");
													}
												}
												// This is the slot one row below the moving card,
												// which the move would uncover.
												pos = cg.i1Details[cit.currentRow - 1];
											}
											else if(cit.no != 13){
												return false;
											}
										}
										if(cit.currentColumn == 2){
											if(cit.currentRow > 0){
												for(int p = cg.i2Top - 1; p > cit.currentRow - 1; p--) {	
													Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i2Details[p]);                
													Ray ray = Camera.main.ScreenPointToRay (screenPosition);
													RaycastHit hit;
													if(Physics.Raycast(ray, out hit)) {
														hit.collider.enabled = false;
														if(hit.collider.gameObject.name == myNextMove){
															break;
														}
													}
													else{
														print ("No Ray");
													}
												}
												pos = cg.i2Details[cit.currentRow - 1];
											}
											else if(cit.no != 13){
												return false;
											}
										}
										if(cit.currentColumn == 3){
											if(cit.currentRow > 0){
												for(int p = cg.i3Top - 1; p > cit.currentRow - 1; p--) {	
													Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i3Details[p]);                
													Ray ray = Camera.main.ScreenPointToRay (screenPosition);
													RaycastHit hit;
													if(Physics.Raycast(ray, out hit)) {
														hit.collider.enabled = false;
														if(hit.collider.gameObject.name == myNextMove){
															break;
														}
													}
													else{
														print ("No Ray");
													}
												}
												pos = cg.i3Details[cit.currentRow - 1];
											}
											else if(cit.no != 13){
												return false;
											}
										}
										if(cit.currentColumn == 4){
											if(cit.currentRow > 0){
												for(int p = cg.i4Top - 1; p > cit.currentRow - 1; p--) {
													Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i4Details[p]);
													Ray ray = Camera.main.ScreenPointToRay (screenPosition);
													RaycastHit hit;
													if(Physics.Raycast(ray, out hit)) {
														hit.collider.enabled = false;
														if(hit.collider.gameObject.name == myNextMove){
															break;
														}
													}
													else{
														print ("No Ray");
													}
												}
												pos = cg.i4Details[cit.currentRow - 1];
											}
											else if(cit.no != 13){
												return false;
											}
										}
										if(cit.currentColumn == 5){
											if(cit.currentRow > 0){
												for(int p = cg.i5Top - 1; p > cit.currentRow - 1; p--) {
													Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i5Details[p]);
													Ray ray = Camera.main.ScreenPointToRay (screenPosition);
													RaycastHit hit;
													if(Physics.Raycast(ray, out hit)) {
														hit.collider.enabled = false;
														if(hit.collider.gameObject.name == myNextMove){
															break;
														}
													}
													else{
														print ("No Ray");
													}
												}
												pos = cg.i5Details[cit.currentRow - 1];
											}
											else if(cit.no != 13){
												return false;
											}
										}
										if(cit.currentColumn == 6){
											if(cit.currentRow > 0){
												for(int p = cg.i6Top - 1; p > cit.currentRow - 1; p--) {
													Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i6Details[p]);
													Ray ray = Camera.main.ScreenPointToRay (screenPosition);
													RaycastHit hit;
													if(Physics.Raycast(ray, out hit)) {
														hit.collider.enabled = false;
														if(hit.collider.gameObject.name == myNextMove){
															break;
														}
													}
													else{
														print ("No Ray");
													}
												}
												pos = cg.i6Details[cit.currentRow - 1];
											}
											else if(cit.no != 13){
												return false;
											}
										}
										if(cit.currentColumn == 7){
											if(cit.currentRow > 0){
												for(int p = cg.i7Top - 1; p > cit.currentRow - 1; p--) {
													Vector3 screenPosition = Camera.main.WorldToScreenPoint(cg.i7Details[p]);
													Ray ray = Camera.main.ScreenPointToRay (screenPosition);
													RaycastHit hit;
													if(Physics.Raycast(ray, out hit)) {
														hit.collider.enabled = false;
														if(hit.collider.gameObject.name == myNextMove){
															break;
														}
													}
													else{
														print ("No Ray");
													}
												}
												pos = cg.i7Details[cit.currentRow - 1];
											}
											else if(cit.no != 13){
												return false;
											}
										}
										
										//NOW CAST RAY TO FIND OUT IF THE POSITION OF THE CARD NEED TO BE MOVED ON HAS OTHER CARDS ON IT
										Vector3 screenPosition1 = Camera.main.WorldToScreenPoint(pos);                
										Ray ray1 = Camera.main.ScreenPointToRay (screenPosition1);
										RaycastHit hit1;
										// If this ray hits nothing, the pair gives no result and
										// the loop moves on to the next column top.
										if(Physics.Raycast(ray1, out hit1)) {
											// A card tagged "Positioned" beneath the moving card
											// ends the search with false.
											if(hit1.collider.gameObject.tag == "Positioned"){
												return false;
											}
											CardProperty ct = hit1.collider.gameObject.GetComponent("CardProperty") as CardProperty;
											char ct_name = hit1.collider.gameObject.name[0];
											
											// This applies the same empty-column rule used for the
											// moving card, now to the card the move would uncover.
											if(ct.no == 13 && ct.currentRow != 0){
												if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0){
													return false;
												}
											}
											
											// The search also ends when the uncovered card is one
											// above DrawThree's count for its suit, for example a
											// spade 4 when spadeCards is 3.
											if(ct_name == 's' && ct.no == dt.spadeCards + 1){
												return false;
											}
											if(ct_name == 'h' && ct.no == dt.heartCards + 1){
												return false;
											}
											if(ct_name == 'c' && ct.no == dt.clubCards + 1){
												return false;
											}
											if(ct_name == 'd' && ct.no == dt.diamondCards + 1){
												return false;
											}
										}
									}
								}
							}
				}
		// No face-up card gave a useful move. The colliders the last pair's walk switched off are
		// switched back on for the checks that follow.
		foreach (string tag in new string[] { "Positioned", "IntTop", "FaceUp" }) {
			// Each tag is looked up afresh here, so the restore also reaches cards whose tags
			// changed during the search.
			GameObject[] ToEnable = GameObject.FindGameObjectsWithTag (tag);
			for(int k = 0; k< ToEnable.Length; k++) {
				ToEnable[k].collider.enabled = true;
			}
		}
		return true;
	}
}
