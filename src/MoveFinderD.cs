/*
 * Decides, through MoveCheckerFoundation, whether a set of table conditions holds for the cards
 * tagged IntTop. It returns false as soon as any one of many checks matches, and true only if none
 * does. Each check reads a card's rank, row and column from CardProperty, its suit from the first
 * letter of the object's name, and per-suit counters from the DrawTwo on the same object. Column
 * top counts and slot positions come from the CardGen on obj1. Start must run first because it
 * fills both references, and the raycast checks disable colliders they hit, so each call changes
 * what later raycasts can reach.
 */
using UnityEngine;

public class MoveFinderD : MonoBehaviour 
{
	/// <summary>
	/// Scene object holding the CardGen read in Start; it must be assigned before Start runs.
	/// </summary>
	public GameObject obj1;
	private DrawTwo dt;
	private CardGen cg;
	/// <summary>
	/// Cards tagged IntTop, found again at each call and walked twice: once for the entry test and
	/// once by the foundation pass.
	/// </summary>
	private GameObject[] gos;
	
	/// <summary>
	/// Caches CardGen from obj1 and DrawTwo from this object; MoveCheckerFoundation reads both and
	/// fails on a null reference if called before this.
	/// </summary>
	private void Start ()
	{
		cg = obj1.GetComponent<CardGen> ();
		dt = gameObject.GetComponent<DrawTwo>();
	}
	
	private void Update ()
	{
	}
	
	/// <summary>
	/// Walks every IntTop card, and for each that passes the entry test runs the stock, foundation
	/// and face-up passes below; with no IntTop cards it returns true at once.
	/// </summary>
	public bool MoveCheckerFoundation()
	{
		print ("Foundationnnnnnnnnnnnnnnnnnn");
		gos = GameObject.FindGameObjectsWithTag ("IntTop");
		for (int i = 0; i < gos.Length; i++) 
		{
			print ("Name ::::: " + gos [i].name);
			CardProperty cp = gos [i].GetComponent<CardProperty> ();
			// Moving onto foundation from the top face-up card in the tableau
			char c = gos[i].name[0];
			// A black card (s or c) enters when its rank is one above the heart or diamond
			// counter, and a red card when its rank is one above the spade or club counter; for
			// example, with heartCards 4, a club of rank 5 enters.
			if ((c == 's' || c == 'c') && (cp.no == dt.heartCards + 1 || cp.no == dt.diamondCards + 1) || 
					(c == 'h' || c == 'd') && (cp.no == dt.spadeCards + 1 || cp.no == dt.clubCards + 1)) 
			{
				print ("Inside");
				// color holds the opposite colour letter and value is rank minus one. The later
				// tests value == no + 1 then pick cards of the same colour as c that are two ranks
				// lower: for a 7 of spades, color 'r' and value 6 select black cards of rank 5.
				char color = 'z';
				int value = -1;
				if (c == 's' || c == 'c') {
					if (cp.no == dt.heartCards + 1 || cp.no == dt.diamondCards + 1) {
						color = 'r';
						value = cp.no-1;
					}
				}
				if (c == 'h' || c == 'd') {
					if (cp.no == dt.spadeCards + 1 || cp.no == dt.clubCards + 1) {
						color = 'b';
						value = cp.no-1;
					}
				}
				// value > 0 skips aces, since rank 1 gives 0; the entry test already guarantees
				// that one branch above set color.
				if (value > 0 && color != 'z')
				{
					// Checking Deck(stock)
					GameObject[] faceDown = GameObject.FindGameObjectsWithTag ("FaceDown");
					print ("Stock");
					for (int j = 0; j < faceDown.Length; j++) {
						print ("Name ::: " + faceDown [j].name);
						CardProperty cpt = faceDown [j].GetComponent<CardProperty> ();
						char d = faceDown[j].name[0];
						int last;
						// last comes from the parity of cg.fddTop: even gives 1 and odd gives 0. A
						// negative odd fddTop leaves remainder -1 in C#, so last becomes 5 and the
						// row test can never pass. For example, fddTop 3 admits only stock cards
						// in rows 0, 2, 4 and so on.
						if(cg.fddTop%2 == 0)
							last = 1;
						else if (cg.fddTop%2 == 1)
							last = 0;
						else 
							last=5;
						if(last<2 && cpt.currentRow % 2 == last)
						if (color == 'b' && (d == 'h' || d == 'd') || color == 'r' && (d == 's' || d == 'c')) {
							// A stock card of the matching colour two ranks below the IntTop card
							// ends the whole check with false.
							if (value == cpt.no + 1) {
								return false;
							}
						}
					}

					//Checking Foundation
					for (int j = 0; j < gos.Length; j++) {
						print ("Name ::: " + gos [j].name);
						CardProperty cpt = gos [j].GetComponent<CardProperty> ();
						char d = gos[j].name[0];
						// Same colour-and-rank test as the stock pass, now applied to the IntTop
						// cards themselves.
						if (color == 'b' && (d == 'h' || d == 'd') || color == 'r' && (d == 's' || d == 'c') ) {
							if (value == cpt.no + 1) {
								CardProperty cpSrc = null;
								cpSrc = gos [j].GetComponent<CardProperty> ();
								// Disabling this card's collider lets the ray through its own
								// position hit whatever lies beneath it; the collider is not
								// re-enabled within this method.
								gos[j].collider.enabled = false;

								Vector3 scr = Camera.main.WorldToScreenPoint (gos[j].transform.position);
								Ray r = Camera.main.ScreenPointToRay (scr);
								RaycastHit hit;
								// A hit on an object tagged Positioned under the card returns
								// false; a miss only prints.
								if (Physics.Raycast(r, out hit)) {
									if(hit.collider.gameObject.tag == "Positioned")
										return false;
								} else {
									print ("No Ray");
								}

								print ("hiiiiii");
								if(cpSrc!=null)
								{
									// A king (rank 13) outside row 0 returns false.
									if(cpSrc.currentRow != 0 && cpSrc.no == 13)
										return false;

									Vector3 v3 = new Vector3(0,0,0);
									// v3 becomes the slot one row up in the card's column, but
									// only when that column's top count exceeds 1. Otherwise v3
									// stays the origin and the ray below is cast through the world
									// origin.
									if(cpSrc.currentColumn == 1 && cg.i1Top>1)
									{
										v3 = cg.i1Details[cpSrc.currentRow-1];
									}
									if(cpSrc.currentColumn == 2 && cg.i2Top>1)
									{
										v3 = cg.i2Details[cpSrc.currentRow-1];
									}
									if(cpSrc.currentColumn == 3 && cg.i3Top>1)
									{
										v3 = cg.i3Details[cpSrc.currentRow-1];
									}
									if(cpSrc.currentColumn == 4 && cg.i4Top>1)
									{
										v3 = cg.i4Details[cpSrc.currentRow-1];
									}
									if(cpSrc.currentColumn == 5 && cg.i5Top>1)
									{
										v3 = cg.i5Details[cpSrc.currentRow-1];
									}
									if(cpSrc.currentColumn == 6 && cg.i6Top>1)
									{
										v3 = cg.i6Details[cpSrc.currentRow-1];
									}
									if(cpSrc.currentColumn == 7 && cg.i7Top>1)
									{
										v3 = cg.i7Details[cpSrc.currentRow-1];
									}

									print ("Position : " + v3);
									Vector3 scrNext = Camera.main.WorldToScreenPoint (v3);
									Ray rNext = Camera.main.ScreenPointToRay (scrNext);
									RaycastHit hitNext;
									if(Physics.Raycast(rNext, out hitNext))
									{
										if(hitNext.collider.gameObject.tag == "Positioned")
											return false;

										print ("Name : " + hitNext.collider.gameObject.name);

										CardProperty cpNext = hitNext.collider.gameObject.GetComponent<CardProperty>();
										// A king found outside row 0 returns false if any of the
										// seven columns has top count 0.
										if(cpNext.no == 13 && cpNext.currentRow != 0)
										{
											if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
												return false;
										}
										char d2 = hitNext.collider.gameObject.name[0];
										// Goes on only if the card found is exactly the next rank
										// for its own suit's counter; for example, a heart of rank
										// 3 passes when heartCards is 2.
										if( d2 == 's' && cpNext.no == dt.spadeCards + 1 || d2 == 'h' && cpNext.no == dt.heartCards + 1 ||
												d2 =='c' && cpNext.no == dt.clubCards + 1 || d2 == 'd' && cpNext.no == dt.diamondCards + 1) 
										{
											//Checking Of Top Faces
											faceDown = GameObject.FindGameObjectsWithTag("FaceDown");
											// A stock card of the same suit, one rank above the
											// found card and in a row of the admitted parity,
											// returns false.
											for(int k=0;k<faceDown.Length;k++)
											{
												CardProperty cpc = faceDown[k].GetComponent<CardProperty>();
												int last;
												char d3 = faceDown[k].name[0];
												if(cg.fddTop%2 == 0)
													last = 1;
												else if (cg.fddTop%2 == 1)
													last = 0;
												else 
													last=5;
												if(last<2 && cpc.currentRow % 2 == last)
												{
													if (cpc.no == cpNext.no + 1 && d3 == d2) 
													{
														return false;
													}
												}
											}

											//Checking Of Foundation
											faceDown = GameObject.FindGameObjectsWithTag("IntTop");
											// faceDown is reused to hold the IntTop set; an IntTop
											// card of the same suit one rank above the found card
											// returns false.
											for(int k=0;k<faceDown.Length;k++)
											{
												CardProperty cpncf = faceDown[k].GetComponent<CardProperty>();
												char d3 = faceDown[k].name[0];
												if (cpncf.no == cpNext.no + 1 && d3 == d2) 
												{
													return false;
												}
											}
										}
									}
									else
									{
										print("No Ray");
									}
								}
							}
						}
					}

					// Last pass: the same colour-and-rank test, applied to FaceUp cards.
					GameObject []fd = GameObject.FindGameObjectsWithTag("FaceUp");
					print("FFFFFFFFFFFFFAAAAAAAAAAAACCCCCCCCCC");
					for(int k =0; k< fd.Length;k++)
					{
						CardProperty cpi = fd[k].GetComponent<CardProperty>();
						print ("Name :: " + fd[k].name);
						string name = fd[k].name;
						char d = fd[k].name[0];
						if (color == 'b' && (d == 'h' || d == 'd') || color == 'r' && (d == 's' || d == 'c') ) {
							if (value == cpi.no + 1) {
								Vector3 pt;
								pt.x = 0;
								pt.y = 0;
								pt.z = 0;
								// A match in row 0 returns false unless it is a king; a row-0 king
								// skips every column branch below, so pt stays the origin.
								if(cpi.currentRow == 0 && cpi.no != 13)
								{
									return false;
								}
								Debug.Log(cpi.currentColumn);
								Debug.Log(name);

								// Casts a ray at each slot of the column from the top down to this
								// card's row and disables each collider it hits, so the next cast
								// reaches the card beneath. The walk stops once it hits this card
								// by name, and pt is then set to the slot one row above. For
								// example, with i1Top 5 and currentRow 2, m takes 4, 3, 2 and pt
								// is i1Details[1].
								if(cpi.currentColumn == 1 && cpi.currentRow>0)
								{
									for(int m=cg.i1Top-1; m>cpi.currentRow-1; m--)
									{
										Vector3 scrn = Camera.main.WorldToScreenPoint (cg.i1Details[m]);
										Ray rn = Camera.main.ScreenPointToRay (scrn);
										RaycastHit hitn;
										if(Physics.Raycast(rn, out hitn))
										{
											hitn.collider.enabled = false;
											if(hitn.collider.gameObject.name == name)
											{
												break;
											}
										}
										else
										{
											print("No Ray");
										}
									}
									pt = cg.i1Details[cpi.currentRow-1];
								}
								// Columns 2 to 7 repeat the column 1 steps with their own top
								// count and slot list.
								if(cpi.currentColumn == 2 && cpi.currentRow>0)
								{
									for(int m=cg.i2Top-1; m>cpi.currentRow-1; m--)
									{
										Vector3 scrn = Camera.main.WorldToScreenPoint (cg.i2Details[m]);
										Ray rn = Camera.main.ScreenPointToRay (scrn);
										RaycastHit hitn;
										if(Physics.Raycast(rn, out hitn))
										{
											hitn.collider.enabled = false;
											if(hitn.collider.gameObject.name == name)
											{
												break;
											}
										}
										else
										{
											print("No Ray");
										}
									}
									pt = cg.i2Details[cpi.currentRow-1];
								}
								if(cpi.currentColumn == 3 && cpi.currentRow>0)
								{
									for(int m=cg.i3Top-1; m>cpi.currentRow-1; m--)
									{
										Vector3 scrn = Camera.main.WorldToScreenPoint (cg.i3Details[m]);
										Ray rn = Camera.main.ScreenPointToRay (scrn);
										RaycastHit hitn;
										if(Physics.Raycast(rn, out hitn))
										{
											hitn.collider.enabled = false;
											if(hitn.collider.gameObject.name == name)
											{
												break;
											}
										}
										else
										{
											print("No Ray");
										}
									}
									pt = cg.i3Details[cpi.currentRow-1];
								}
								if(cpi.currentColumn == 4 && cpi.currentRow>0)
								{
									for(int m=cg.i4Top-1; m>cpi.currentRow-1; m--)
									{
										Vector3 scrn = Camera.main.WorldToScreenPoint (cg.i4Details[m]);
										Ray rn = Camera.main.ScreenPointToRay (scrn);
										RaycastHit hitn;
										if(Physics.Raycast(rn, out hitn))
										{
											hitn.collider.enabled = false;
											if(hitn.collider.gameObject.name == name)
											{
												break;
											}
										}
										else
										{
											print("No Ray");
										}
									}
									pt = cg.i4Details[cpi.currentRow-1];
								}
								if(cpi.currentColumn == 5 && cpi.currentRow>0)
								{
									for(int m=cg.i5Top-1; m>cpi.currentRow-1; m--)
									{
										Vector3 scrn = Camera.main.WorldToScreenPoint (cg.i5Details[m]);
										Ray rn = Camera.main.ScreenPointToRay (scrn);
										RaycastHit hitn;
										if(Physics.Raycast(rn, out hitn))
										{
											hitn.collider.enabled = false;
											if(hitn.collider.gameObject.name == name)
											{
												break;
											}
										}
										else
										{
											print("No Ray");
										}
									}
									pt = cg.i5Details[cpi.currentRow-1];
								}
								if(cpi.currentColumn == 6 && cpi.currentRow>0)
								{
									for(int m=cg.i6Top-1; m>cpi.currentRow-1; m--)
									{
										Vector3 scrn = Camera.main.WorldToScreenPoint (cg.i6Details[m]);
										Ray rn = Camera.main.ScreenPointToRay (scrn);
										RaycastHit hitn;
										if(Physics.Raycast(rn, out hitn))
										{
											hitn.collider.enabled = false;
											if(hitn.collider.gameObject.name == name)
											{
												break;
											}
										}
										else
										{
											print("No Ray");
										}
									}
									pt = cg.i6Details[cpi.currentRow-1];
								}
								if(cpi.currentColumn == 7 && cpi.currentRow>0)
								{
									for(int m=cg.i7Top-1; m>cpi.currentRow-1; m--)
									{
										Vector3 scrn = Camera.main.WorldToScreenPoint (cg.i7Details[m]);
										Ray rn = Camera.main.ScreenPointToRay (scrn);
										RaycastHit hitn;
										if(Physics.Raycast(rn, out hitn))
										{
											hitn.collider.enabled = false;
											if(hitn.collider.gameObject.name == name)
											{
												break;
											}
										}
										else
										{
											print("No Ray");
										}
									}
									pt = cg.i7Details[cpi.currentRow-1];
								}
								print ("World pos : " + pt);
								Vector3 scr = Camera.main.WorldToScreenPoint (pt);
								Ray r = Camera.main.ScreenPointToRay (scr);
								RaycastHit hit;
								// The ray through pt finds the card left uncovered above; if it is
								// tagged Positioned, the check returns false.
								if(Physics.Raycast(r, out hit))
								{
									Debug.Log(hit.collider.gameObject.name);
									if(hit.collider.gameObject.tag == "Positioned")
										return false;

									CardProperty cpNext = hit.collider.gameObject.GetComponent<CardProperty>();
									print ("Name : " + hit.collider.gameObject.name);
									// Tests cpNext.currentRow, the uncovered card's row, as in
									// the similar check above.
									if(cpNext.no == 13 && cpNext.currentRow != 0)
									{
										if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
											return false;
									}
									// Returns false when the uncovered card is the next rank for
									// its suit's counter.
									char d3 = hit.collider.gameObject.name[0];
									if (d3 == 's' && cpNext.no == dt.spadeCards + 1) {
										return false;
									}
									if (d3 == 'h' && cpNext.no == dt.heartCards + 1) {
										return false;
									}
									if (d3 == 'c' && cpNext.no == dt.clubCards + 1) {
										return false;
									}
									if (d3 == 'd' && cpNext.no == dt.diamondCards + 1) {
										return false;
									}
								}
							}
						}
					}
				}
			}
		}
		// Reached only when no IntTop card triggered any of the false returns.
		return true;
	}
}
