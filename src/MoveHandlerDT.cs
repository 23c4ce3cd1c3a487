/*
 * Decides whether the board still offers any legal move, using fields read from cg and dt.
 * MoveFinderDT walks every card tagged IntTop and tries, in turn, a foundation play, a 13 onto an
 * empty column, stacking onto another IntTop card, and plays involving FaceDown, FaceUpDeck and
 * FaceUp cards. It returns false at the first move found and true when none is found. To learn
 * which card lies beneath another, it turns off that card's collider, raycasts from the main
 * camera through a screen point, then turns colliders back on. Start must run before MoveFinderDT
 * so that cg and dt are set.
 */
using UnityEngine;

public class MoveHandlerDT : MonoBehaviour {

	/// <summary>
	/// Object whose CardGen component Start reads into cg; it must carry that component or every
	/// later cg access fails.
	/// </summary>
	public GameObject obj1;
	private CardGen cg;
	private DrawThree dt;
	private GameObject[] gos;
	private GameObject[] gameObjects;
	private bool noMoreMoves;
	private GameObject[] gObjects;
	/// <summary>
	/// Only its position is used: a ray through its screen point picks the card lying on it when
	/// dt.theCurrentCard is not tagged FaceUpDeck.
	/// </summary>
	public GameObject WastePile;
	/// <summary>
	/// Public; each scan step overwrites it, so after MoveFinderDT returns it holds the card
	/// examined last, which is the card being tested when a move is found.
	/// </summary>
	public GameObject nextCard;
	// Use this for initialization
	void Start () 
	{
		// cg comes from obj1 and dt from this same GameObject, so both components must exist
		// before the first MoveFinderDT call.
		cg = obj1.GetComponent<CardGen> ();
		dt = this.gameObject.GetComponent<DrawThree> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Returns false as soon as any move is found and true only when every check fails. The result
	/// is inverted relative to the method name: false means a move exists.
	/// </summary>
	public bool MoveFinderDT()
	{
		// dt.proceed is cleared on every call, before any card is inspected.
		dt.proceed = false;
		// Starts true; each found move sets it false and returns at once, so reaching the end with
		// it still true means no check succeeded.
		noMoreMoves = true;
		if (noMoreMoves)
		{
			Debug.Log (noMoreMoves);
			// The outer loop takes each IntTop card as cp1, with its first name letter k, and runs
			// every later check against it.
			gos = GameObject.FindGameObjectsWithTag ("IntTop");
			for (int i = 0; i < gos.Length; i++) 
			{
				print ("Name :::: " + gos [i].name);
				nextCard = gos [i];
				CardProperty cp1 = gos [i].GetComponent<CardProperty> ();
				// The first letter of the name picks the suit counter: 's' with dt.spadeCards, 'h'
				// with heartCards, 'c' with clubCards and 'd' with diamondCards. A card plays when
				// its no is one above that counter; for example, heartCards 4 and an 'h' card with
				// no 5 is a move.
				char k = gos [i].name [0];
				if (k == 's' && cp1.no == dt.spadeCards + 1) 
				{
					noMoreMoves = false;
					return noMoreMoves;
				}
				if (k == 'h' && cp1.no == dt.heartCards + 1) 
				{
					noMoreMoves = false;
					return noMoreMoves;
				}
				if (k == 'c' && cp1.no == dt.clubCards + 1) 
				{
					noMoreMoves = false;
					return noMoreMoves;
				}
				if (k == 'd' && cp1.no == dt.diamondCards + 1) 
				{
					noMoreMoves = false;
					return noMoreMoves;
				}
				// A 13 that is not already at row 0 counts as a move when any of the seven column
				// tops i1Top..i7Top is zero.
				if  (noMoreMoves && cp1.no == 13 && cp1.currentRow != 0) 
				{
					if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0|| cg.i6Top == 0|| cg.i7Top == 0)
					{
						noMoreMoves = false;
						return noMoreMoves;
					}
				}
				if (noMoreMoves)
				{
					// Inner loop pairs cp1 with each IntTop card cp2, including cp1 itself, which
					// the colour test then rejects.
					GameObject[] gos2 = GameObject.FindGameObjectsWithTag("IntTop");
					for (int j = 0; j < gos2.Length; j++) 
					{
						CardProperty cp2 = gos2 [j].GetComponent<CardProperty> ();
						print ("Name ::: " + gos2[j].name);
						nextCard = gos2 [j];
						// FaceUp colliders are re-enabled on each pass so that a collider left off
						// by an earlier ray does not hide cards from the next raycast.
						GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("FaceUp");
						foreach (GameObject go in gameObjects)
						{
							go.collider.enabled = true;
						}
						char l = gos2 [j].name [0];
						// Letters are paired across the two groups, s or c against h or d, so two
						// cards of the same group never stack.
						if ((k == 's' || k == 'c') && (l == 'h' || l == 'd') || (k == 'h' || k == 'd') && (l == 's' || l == 'c')) 
						{
							// Ranks must differ by exactly one; for example, no 7 and 6 pass,
							// while 7 and 5 skip the whole block.
							if (cp1.no == cp2.no + 1 || cp1.no + 1 == cp2.no) 
							{
								CardProperty cp;
								// When cp1 is one higher, cp2 is the card that would move; its
								// collider is turned off so the ray through its own screen point
								// hits whatever lies under it.
								if (cp1.no == cp2.no + 1) 
								{
									cp = gos2 [j].GetComponent<CardProperty> ();
									gos2[j].collider.enabled = false;
									Vector3 p1 = Camera.main.WorldToScreenPoint(gos2[j].transform.position);
									Ray ray1 = Camera.main.ScreenPointToRay (p1);
									RaycastHit hit1;
									if (Physics.Raycast (ray1, out hit1)) 
									{
										// A Positioned object under the lower card counts as a
										// move straight away, and its collider is restored before
										// returning.
										if (hit1.collider.gameObject.tag.Equals ("Positioned")) 
										{
											gos2[j].collider.enabled = true;
											noMoreMoves = false;
											return noMoreMoves;
										}
									} 

									else {
										print ("No Ray");
									}
								} else if (cp1.no + 1 == cp2.no) {
									// Mirror case: cp1 is the lower card, so the raycast looks
									// under gos[i] instead.
									cp = gos [i].GetComponent<CardProperty> ();
									gos [i].collider.enabled = false;
									Vector3 p2 = Camera.main.WorldToScreenPoint (gos [i].transform.position);
									Ray ray2 = Camera.main.ScreenPointToRay (p2);
									RaycastHit hit2;
									if (Physics.Raycast (ray2, out hit2)) {
										if (hit2.collider.gameObject.tag.Equals ("Positioned")) {
											gos [i].collider.enabled = true;
											noMoreMoves = false;
											return noMoreMoves;
										}
									} else {
										print ("No Ray");
									}
								} else {
									cp = null;
								}
								// A 13 not at row 0 counts as a move here without the empty-column
								// test used elsewhere.
								if(cp.currentRow != 0 && cp.no == 13)
								{
									cp.collider.enabled = true;
									noMoreMoves = false;
									return noMoreMoves;
								}
								Debug.Log (noMoreMoves);
								if (cp != null) 
								{
									Vector3 newPos;
									newPos.x = 0f;
									newPos.y = 0f;
									newPos.z = 0f;
									// newPos is the stored slot one row below cp in its column,
									// taken only when that column's top count exceeds 1; otherwise
									// it stays at the origin. For example, cp at row 3 in column 2
									// with i2Top 4 gives i2Details[2].
									if (cp.currentRow - 1 >= 0) 
									{
										if (cp.currentColumn == 1 && cg.i1Top > 1) {
											newPos = cg.i1Details [cp.currentRow - 1];
										}
										if (cp.currentColumn == 2 && cg.i2Top > 1) {
											newPos = cg.i2Details [cp.currentRow - 1];
										}
										if (cp.currentColumn == 3 && cg.i3Top > 1) {
											newPos = cg.i3Details [cp.currentRow - 1];
										}
										if (cp.currentColumn == 4 && cg.i4Top > 1) {
											newPos = cg.i4Details [cp.currentRow - 1];
										}
										if (cp.currentColumn == 5 && cg.i5Top > 1) {
											newPos = cg.i5Details [cp.currentRow - 1];
										}
										if (cp.currentColumn == 6 && cg.i6Top > 1) {
											newPos = cg.i6Details [cp.currentRow - 1];
										}
										if (cp.currentColumn == 7 && cg.i7Top > 1) {
											newPos = cg.i7Details [cp.currentRow - 1];
										}
									}
									// The ray at newPos finds the card that moving cp would
									// uncover; cp's collider is turned on only after the cast so
									// that cp cannot block it.
									Vector3 p = Camera.main.WorldToScreenPoint (newPos);
									Ray ray = Camera.main.ScreenPointToRay (p);
									RaycastHit hit;
									bool rayHit = Physics.Raycast (ray, out hit);
									cp.collider.enabled = true;
									if (rayHit) 
									{
										if (hit.collider.gameObject.tag.Equals ("Positioned")) 
										{
											noMoreMoves = false;
											return noMoreMoves;
										}
										// cp3 is that uncovered card; it gets the same foundation,
										// 13 and stacking checks as a top card would.
										CardProperty cp3 = hit.collider.gameObject.GetComponent<CardProperty> ();
										print ("Name :: " + hit.collider.gameObject.name);
										nextCard = hit.collider.gameObject;
										if (cp3.no == 13 && cp3.currentRow != 0) 
										{
											if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0|| cg.i6Top == 0|| cg.i7Top == 0)
											{
												noMoreMoves = false;
												return noMoreMoves;
											}
										}
										// Foundation test for the uncovered card, using the same
										// letter-to-counter pairing as for cp1.
										char l1 = hit.collider.gameObject.name [0];
										if (l1 == 's' && cp3.no == dt.spadeCards + 1) 
										{
											noMoreMoves = false;
											return noMoreMoves;
										}
										if (l1 == 'h' && cp3.no == dt.heartCards + 1) 
										{
											noMoreMoves = false;
											return noMoreMoves;
										}
										if (l1 == 'c' && cp3.no == dt.clubCards + 1) 
										{
											noMoreMoves = false;
											return noMoreMoves;
										}
										if (l1 == 'd' && cp3.no == dt.diamondCards + 1) 
										{
											noMoreMoves = false;
											return noMoreMoves;
										}
										// Looks for a FaceDown card that could go onto the
										// uncovered card: opposite letter group and cp3.no exactly
										// one above its no.
										GameObject[] gObjects = GameObject.FindGameObjectsWithTag ("FaceDown");
										for (int m = 0; m < gObjects.Length; m++) 
										{
											print ("Name : " + gObjects [m].name);
											nextCard = gObjects [m];
											CardProperty cp4 = gObjects [m].GetComponent<CardProperty> ();
											char l2 = gObjects [m].name [0];
											int rem;
											// rem selects which FaceDown rows are eligible from
											// fddTop % 3: 0 gives 2, 2 gives 1, 1 gives 0. For
											// example, fddTop 7 gives rem 0, so rows 0, 3, 6 and
											// so on qualify. A negative fddTop yields a negative
											// remainder, so rem becomes 5 and the rem < 3 test
											// skips every card.
											if (cg.fddTop % 3 == 0) 
											{
												rem = 2;
											}
											else if (cg.fddTop % 3 == 2) 
											{
												rem = 1;
											}
											else if (cg.fddTop % 3 == 1) 
											{
												rem = 0;
											}
											else 
											{
												rem = 5;
											}
											if (rem < 3 && cp4.currentRow % 3 == rem) 
											{
												if (l1 == 's' || l1 == 'c') 
												{
													if (l2 == 'h' || l2 == 'd') 
													{
														if (cp3.no == cp4.no + 1) 
														{
															noMoreMoves = false;
															return noMoreMoves;
														}
													}
												}
												if (l1 == 'h' || l1 == 'd') 
												{
													if (l2 == 's' || l2 == 'c') 
													{
														if (cp3.no == cp4.no + 1) 
														{
															noMoreMoves = false;
															return noMoreMoves;
														}
													}
												}
											}
										}
										// Same test against FaceUpDeck cards, but with rem fixed
										// at 0, so only rows divisible by 3 qualify.
										gObjects = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
										for (int m1 = 0; m1 < gObjects.Length; m1++) 
										{
											print ("Name : " + gObjects [m1].name);
											nextCard = gObjects [m1];
											CardProperty cp5 = gObjects [m1].GetComponent<CardProperty> ();
											char l3 = gObjects [m1].name [0];
											int rem = 0;
											if (rem < 3 && cp5.currentRow % 3 == rem) {
											if (l1 == 's' || l1 == 'c') 
											{
												if (l3 == 'h' || l3 == 'd') 
												{
													if (cp3.no == cp5.no + 1) 
													{
														noMoreMoves = false;
														return noMoreMoves;
													}
												}
											}
											if (l1 == 'h' || l1 == 'd') 
											{
												if (l3 == 's' || l3 == 'c') 
												{
													if (cp3.no == cp5.no + 1) 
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
						}
					}
				}
				if (noMoreMoves)
				{
					// Checks whether an eligible FaceDown card could go onto cp1 (opposite group,
					// cp1 one higher), onto its foundation, or, as a 13, into an empty column.
					// rem1 is derived from fddTop exactly as rem above.
					gameObjects = GameObject.FindGameObjectsWithTag("FaceDown");
					for (int n = 0; n < gameObjects.Length; n++) 
					{
						print ("Name :: " + gameObjects [n].name);
						nextCard = gameObjects [n];
						CardProperty cp6 = gameObjects [n].GetComponent<CardProperty> ();
						char l4 = gameObjects [n].name [0];
						int rem1;
						if (cg.fddTop % 3 == 0) 
						{
							rem1 = 2;
						}
						else if (cg.fddTop % 3 == 2) 
						{
							rem1 = 1;
						}
						else if (cg.fddTop % 3 == 1) 
						{
							rem1 = 0;
						}
						else 
						{
							rem1 = 5;
						}
						if (rem1 < 3 && cp6.currentRow % 3 == rem1) 
						{
						if (k == 's' || k == 'c') 
						{
							if (l4== 'h' || l4 == 'd') 
							{
								if (cp1.no == cp6.no + 1) 
								{
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
						if (k == 'h' || k == 'd') {
							if (l4 == 's' || l4 == 'c') {
								if (cp1.no == cp6.no + 1) {
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
						// Always true at this point, since every earlier success has already
						// returned.
						if (noMoreMoves)
						{
							if (l4== 's' && cp6.no == dt.spadeCards + 1) 
							{
								noMoreMoves = false;
								return noMoreMoves;
							}
							if (l4 == 'h' && cp6.no == dt.heartCards + 1) 
							{
								noMoreMoves = false;
								return noMoreMoves;
							}
							if (l4 == 'c' && cp6.no == dt.clubCards + 1) 
							{
								noMoreMoves = false;
								return noMoreMoves;
							}
							if (l4 == 'd' && cp6.no == dt.diamondCards + 1) 
							{
								noMoreMoves = false;
								return noMoreMoves;
							}
							// Unlike the IntTop check, a 13 here needs no row test; any zero
							// column top is enough.
							if (cp6.no == 13) 
							{
								if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0|| cg.i6Top == 0|| cg.i7Top == 0)
								{
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
					}
					}
				}
				if (noMoreMoves)
				{
					// Repeats the FaceDown checks for FaceUpDeck cards, eligible only when
					// currentRow % 3 is 0.
					gameObjects = GameObject.FindGameObjectsWithTag("FaceUpDeck");
					for (int n = 0; n < gameObjects.Length; n++) 
					{
						print ("Name :: " + gameObjects [n].name);
						nextCard = gameObjects [n];
						CardProperty cp6 = gameObjects [n].GetComponent<CardProperty> ();
						char l4 = gameObjects [n].name [0];
						int rem1 = 0;
						if (rem1 < 3 && cp6.currentRow % 3 == rem1) 
						{
						if (k == 's' || k == 'c') 
						{
							if (l4== 'h' || l4 == 'd') 
							{
								if (cp1.no == cp6.no + 1) 
								{
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
						if (k == 'h' || k == 'd') {
							if (l4 == 's' || l4 == 'c') {
								if (cp1.no == cp6.no + 1) {
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
						if (noMoreMoves)
						{
							if (l4== 's' && cp6.no == dt.spadeCards + 1) 
							{
								noMoreMoves = false;
								return noMoreMoves;
							}
							if (l4 == 'h' && cp6.no == dt.heartCards + 1) 
							{
								noMoreMoves = false;
								return noMoreMoves;
							}
							if (l4 == 'c' && cp6.no == dt.clubCards + 1) 
							{
								noMoreMoves = false;
								return noMoreMoves;
							}
							if (l4 == 'd' && cp6.no == dt.diamondCards + 1) 
							{
								noMoreMoves = false;
								return noMoreMoves;
							}
							if (cp6.no == 13) 
							{
								if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0|| cg.i6Top == 0|| cg.i7Top == 0)
								{
									noMoreMoves = false;
									return noMoreMoves;
								}
							}
						}
					}
					}
				}
				if (noMoreMoves)
				{
					// Takes each FaceUp card cp7 and asks whether it, with the cards stacked on
					// it, could go onto cp1 and what that would uncover.
					gameObjects = GameObject.FindGameObjectsWithTag ("FaceUp");
					for (int k1 = 0; k1 < gameObjects.Length; k1++) 
					{
						CardProperty cp7 = gameObjects [k1].GetComponent<CardProperty> ();
						// Every FaceUp collider is restored at the start of each pass, because the
						// column walk below turns colliders off.
						GameObject[]gos3 = GameObject.FindGameObjectsWithTag ("FaceUp");
						foreach (GameObject go in gos3)
						{
							go.collider.enabled = true;
						}
						print ("Name ::: " + gameObjects [k1].name);
						nextCard = gameObjects [k1];
						string str = gameObjects [k1].name;
						char l = gameObjects [k1].name [0];
						// A FaceUp 13 not at row 0 with any empty column is a move, checked before
						// the colour and rank test.
						if (cp7.currentRow != 0 && cp7.no == 13) {
							if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0|| cg.i6Top == 0|| cg.i7Top == 0)
							{
								Debug.Log ("hi");
								noMoreMoves = false;
								return noMoreMoves;
							}
						}
						if ((k == 's' || k == 'c') && (l== 'h' || l == 'd') || (k == 'h' || k == 'd') && (l == 's' || l == 'c')) 
						{
							if (cp1.no == cp7.no + 1) 
							{
								Vector3 newPos;
								newPos.x = 0f;
								newPos.y = 0f;
								newPos.z = 0f;
								// A matching card at row 0 that is not a 13 counts as a move at
								// once, because nothing lies beneath it to inspect.
								if (cp7.currentRow == 0 && cp7.no != 13) 
								{
									noMoreMoves = false;
									return noMoreMoves;
								}
								// Each column block only runs for the column cp7 is in, and only
								// when it has a row beneath it.
								if (cp7.currentColumn == 1 && cp7.currentRow > 0) 
								{
									// Walks the column's stored slots from the top index down to
									// cp7's row, turning off the collider of each card hit and
									// stopping at the card named like cp7. For example, i1Top 5
									// with cp7 at row 2 casts at i1Details[4], [3] and [2], so the
									// later ray at i1Details[1] can reach the card beneath.
									for (int j = cg.i1Top - 1; j > cp7.currentRow - 1; j--) 
									{
										Vector3 p = Camera.main.WorldToScreenPoint (cg.i1Details [j]);
										Ray ray = Camera.main.ScreenPointToRay (p);
										RaycastHit hit;
										if (Physics.Raycast (ray, out hit)) 
										{
											hit.collider.enabled = false;
											if (hit.collider.gameObject.name == str) 
											{
												break;
											}

										} 
										else 
										{
											print ("No Ray");
										}
									}
									// The slot just below cp7 is where the uncovered card sits.
									newPos = cg.i1Details [cp7.currentRow - 1];
								}
								if (cp7.currentColumn == 2 && cp7.currentRow > 0) 
								{
									for (int j = cg.i2Top - 1; j > cp7.currentRow - 1; j--) 
									{
										Vector3 p = Camera.main.WorldToScreenPoint (cg.i2Details [j]);
										Ray ray = Camera.main.ScreenPointToRay (p);
										RaycastHit hit;
										if (Physics.Raycast (ray, out hit)) 
										{
											hit.collider.enabled = false;
											if (hit.collider.gameObject.name == str) 
											{
												break;
											}

										} 
										else 
										{
											print ("No Ray");
										}
									}
									newPos = cg.i2Details [cp7.currentRow - 1];
								}
								if (cp7.currentColumn == 3 && cp7.currentRow > 0) 
								{
									for (int j = cg.i3Top - 1; j > cp7.currentRow - 1; j--) 
									{
										Vector3 p = Camera.main.WorldToScreenPoint (cg.i3Details [j]);
										Ray ray = Camera.main.ScreenPointToRay (p);
										RaycastHit hit;
										if (Physics.Raycast (ray, out hit)) 
										{
											hit.collider.enabled = false;
											if (hit.collider.gameObject.name == str) 
											{
												break;
											}
										} 
										else 
										{
											print ("No Ray");
										}
									}
									newPos = cg.i3Details [cp7.currentRow - 1];
								}
								if (cp7.currentColumn == 4 && cp7.currentRow > 0) 
								{
									for (int j = cg.i4Top - 1; j > cp7.currentRow - 1; j--) 
									{
										Vector3 p = Camera.main.WorldToScreenPoint (cg.i4Details [j]);
										Ray ray = Camera.main.ScreenPointToRay (p);
										RaycastHit hit;
										if (Physics.Raycast (ray, out hit)) 
										{
											hit.collider.enabled = false;
											if (hit.collider.gameObject.name == str) 
											{
												break;
											}

										} 
										else 
										{
											print ("No Ray");
										}
									}
									newPos = cg.i4Details [cp7.currentRow - 1];
								}
								if (cp7.currentColumn == 5 && cp7.currentRow > 0) 
								{
									for (int j = cg.i5Top - 1; j > cp7.currentRow - 1; j--) 
									{
										Vector3 p = Camera.main.WorldToScreenPoint (cg.i5Details [j]);
										Ray ray = Camera.main.ScreenPointToRay (p);
										RaycastHit hit;
										if (Physics.Raycast (ray, out hit)) 
										{
											hit.collider.enabled = false;
											if (hit.collider.gameObject.name == str) 
											{
												break;
											}
										} 
										else 
										{
											print ("No Ray");
										}
									}
									newPos = cg.i5Details [cp7.currentRow - 1];
								}
								if (cp7.currentColumn == 6 && cp7.currentRow > 0) 
								{
									for (int j = cg.i6Top - 1; j > cp7.currentRow - 1; j--) 
									{
										Vector3 p = Camera.main.WorldToScreenPoint (cg.i6Details [j]);
										Ray ray = Camera.main.ScreenPointToRay (p);
										RaycastHit hit;
										if (Physics.Raycast (ray, out hit)) 
										{
											hit.collider.enabled = false;
											if (hit.collider.gameObject.name == str) 
											{
												break;
											}
										} 
										else 
										{
											print ("No Ray");
										}
									}
									newPos = cg.i6Details [cp7.currentRow - 1];
								}
								if (cp7.currentColumn == 7 && cp7.currentRow > 0) 
								{
									for (int j = cg.i7Top - 1; j > cp7.currentRow - 1; j--) 
									{
										Vector3 p = Camera.main.WorldToScreenPoint (cg.i7Details [j]);
										Ray ray = Camera.main.ScreenPointToRay (p);
										RaycastHit hit;
										if (Physics.Raycast (ray, out hit)) 
										{
											hit.collider.enabled = false;
											if (hit.collider.gameObject.name == str) 
											{
												break;
											}
										} 
										else 
										{
											print ("No Ray");
										}
									}
									newPos = cg.i7Details [cp7.currentRow - 1];
								}
								// The exposed card gets the same checks as the one the pairing above exposes.
								Vector3 p1 = Camera.main.WorldToScreenPoint (newPos);
								Ray ray1 = Camera.main.ScreenPointToRay (p1);
								RaycastHit hit1;
								// The ray is cast before colliders are restored;
								// EnableCardColliders runs afterward whether or not it hit.
								bool walkRayHit = Physics.Raycast (ray1, out hit1);
								EnableCardColliders ();
								if (walkRayHit) 
								{
									Debug.Log (hit1.collider.gameObject.name);
									if (hit1.collider.gameObject.tag.Equals ("Positioned")) 
									{
										noMoreMoves = false;
										return noMoreMoves;
									}
									CardProperty cp3 = hit1.collider.gameObject.GetComponent<CardProperty> ();
									print ("Name :: " + hit1.collider.gameObject.name);
									nextCard = hit1.collider.gameObject;
									if (cp3.no == 13 && cp3.currentRow != 0) 
									{
										if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0|| cg.i6Top == 0|| cg.i7Top == 0)
										{
											noMoreMoves = false;
											return noMoreMoves;
										}
									}
									char l1 = hit1.collider.gameObject.name [0];
									if (l1 == 's' && cp3.no == dt.spadeCards + 1) 
									{
										noMoreMoves = false;
										return noMoreMoves;
									}
									if (l1 == 'h' && cp3.no == dt.heartCards + 1) 
									{
										noMoreMoves = false;
										return noMoreMoves;
									}
									if (l1 == 'c' && cp3.no == dt.clubCards + 1) 
									{
										noMoreMoves = false;
										return noMoreMoves;
									}
									if (l1 == 'd' && cp3.no == dt.diamondCards + 1) 
									{
										noMoreMoves = false;
										return noMoreMoves;
									}
									GameObject[] gObjects = GameObject.FindGameObjectsWithTag ("FaceDown");
									for (int m = 0; m < gObjects.Length; m++) 
									{
										print ("Name : " + gObjects [m].name);
										nextCard = gObjects [m];
										CardProperty cp4 = gObjects [m].GetComponent<CardProperty> ();
										char l2 = gObjects [m].name [0];
										int rem;
										if (cg.fddTop % 3 == 0) 
										{
											rem = 2;
										}
										else if (cg.fddTop % 3 == 2) 
										{
											rem = 1;
										}
										else if (cg.fddTop % 3 == 1) 
										{
											rem = 0;
										}
										else 
										{
											rem = 5;
										}
										if (rem < 3 && cp4.currentRow % 3 == rem) 
										{
											if (l1 == 's' || l1 == 'c') 
											{
												if (l2 == 'h' || l2 == 'd') 
												{
													if (cp3.no == cp4.no + 1) 
													{
														noMoreMoves = false;
														return noMoreMoves;
													}
												}
											}
											if (l1 == 'h' || l1 == 'd') 
											{
												if (l2 == 's' || l2 == 'c') 
												{
													if (cp3.no == cp4.no + 1) 
													{
														noMoreMoves = false;
														return noMoreMoves;
													}
												}
											}
										}
									}
									gObjects = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
									for (int m1 = 0; m1 < gObjects.Length; m1++) 
									{
										print ("Name : " + gObjects [m1].name);
										nextCard = gObjects [m1];
										CardProperty cp5 = gObjects [m1].GetComponent<CardProperty> ();
										char l3 = gObjects [m1].name [0];
										int rem = 0;
										if (rem < 3 && cp5.currentRow % 3 == rem) {
											if (l1 == 's' || l1 == 'c') 
											{
												if (l3 == 'h' || l3 == 'd') 
												{
													if (cp3.no == cp5.no + 1) 
													{
														noMoreMoves = false;
														return noMoreMoves;
													}
												}
											}
											if (l1 == 'h' || l1 == 'd') {
												if (l3 == 's' || l3 == 'c') {
													if (cp3.no == cp5.no + 1) {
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
				// Last per-card check: FaceDown cards whose row matches the FaceUpDeck count taken
				// modulo 3.
				if (noMoreMoves)
				{
					GameObject[] gos4 = GameObject.FindGameObjectsWithTag ("FaceUpDeck");

					// rem is the number of FaceUpDeck cards modulo 3; for example, 5 cards give 2,
					// so rows 2, 5 and so on qualify. When rem is 0, the test below skips every
					// card.
					int rem = gos4.Length % 3;
					gos4 = GameObject.FindGameObjectsWithTag ("FaceDown");
					for (int k1 = 0; k1 < gos4.Length; k1++) 
					{
						CardProperty cp = gos4 [k1].GetComponent<CardProperty> ();
						char l = gos4 [k1].name [0];
						nextCard = gos4 [k1];
						Debug.Log(gos4 [k1].name);
						// Eligible cards get the same stack, foundation and 13 checks used for
						// FaceDown cards above.
						if (cp.currentRow % 3 == rem && rem != 0) 
						{
							if (k == 's' || k == 'c') 
							{
								if (l == 'h' || l == 'd') 
								{
									if (cp1.no == cp.no + 1) 
									{
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
							}
							if (k == 'h' || k == 'd') 
							{
								if (l == 's' || l == 'c') 
								{
									if (cp1.no == cp.no + 1) 
									{
										noMoreMoves = false;
										return noMoreMoves;
									}
								}
							}
							if (noMoreMoves)
							{
								if (l == 's' && cp.no == dt.spadeCards + 1) 
								{
									noMoreMoves = false;
									return noMoreMoves;
								}
								if (l == 'h' && cp.no == dt.heartCards + 1) 
								{
									noMoreMoves = false;
									return noMoreMoves;
								}
								if (l == 'c' && cp.no == dt.clubCards + 1) 
								{
									noMoreMoves = false;
									return noMoreMoves;
								}
								if (l == 'd' && cp.no == dt.diamondCards + 1) 
								{
									noMoreMoves = false;
									return noMoreMoves;
								}
								if (cp.no == 13) 
								{
									if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0|| cg.i6Top == 0|| cg.i7Top == 0)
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
		// Runs only when no board move was found. It checks the card held in dt.theCurrentCard, or
		// the card lying on WastePile if the held card is not tagged FaceUpDeck.
		if (noMoreMoves && dt.theCurrentCard != null) 
		{
			print ("Name  : " + dt.theCurrentCard.name);
			// When the ray at WastePile hits nothing, dt.theCurrentCard keeps its earlier card.
			if(dt.theCurrentCard.tag!= "FaceUpDeck")
			{
				Debug.Log("hi");
				Vector3 p1 = Camera.main.WorldToScreenPoint(WastePile.transform.position);
				Ray ray1 = Camera.main.ScreenPointToRay (p1);
				RaycastHit hit1;
				if (Physics.Raycast (ray1, out hit1)) 
				{
					dt.theCurrentCard = hit1.collider.gameObject;
				}
				else
				{
					Debug.Log("hi");
				}
			}
			print ("Name  : " + dt.theCurrentCard.name);
			nextCard = dt.theCurrentCard;
			// cp is read from whatever card dt.theCurrentCard now holds, so that object must carry
			// a CardProperty.
			CardProperty cp = dt.theCurrentCard.GetComponent<CardProperty> ();
			char q = dt.theCurrentCard.name [0];
			GameObject[] gos = GameObject.FindGameObjectsWithTag ("IntTop");
			for (int i = 0; i < gos.Length; i++) 
			{
				print ("Name :: " + gos [i].name);
				char l = gos [i].name [0];
				CardProperty cp1 = gos [i].GetComponent<CardProperty> ();
				// The held card can go onto an IntTop card of the opposite group that is exactly
				// one higher; the method then returns false directly.
				if ((q == 's' || q == 'c') && (l == 'h' || l == 'd') || (q == 'h' || q == 'd') && (l == 's' || l == 'c')) 
				{
					if (cp.no + 1 == cp1.no) 
					{
						return false;
					}
				}
			}
			// Foundation test for the held card, using the same letter-to-counter pairing as for
			// the board cards.
			if (q == 's' && cp.no == dt.spadeCards + 1) 
			{
				noMoreMoves = false;
				return noMoreMoves;
			}
			if (q == 'h' && cp.no == dt.heartCards + 1) 
			{
				noMoreMoves = false;
				return noMoreMoves;
			}
			if (q == 'c' && cp.no == dt.clubCards + 1) 
			{
				noMoreMoves = false;
				return noMoreMoves;
			}
			if (q == 'd' && cp.no == dt.diamondCards + 1) 
			{
				noMoreMoves = false;
				return noMoreMoves;
			}
			// A held 13 is playable whenever any column top is zero.
			if (cp.no == 13) 
			{
				if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0|| cg.i6Top == 0|| cg.i7Top == 0)
				{
					noMoreMoves = false;
					return noMoreMoves;
				}
			}
		}
		// Reaching here with true means neither the board nor the held card offered a move.
		return noMoreMoves;
	}

	/// <summary>
	/// Turns back on every FaceUp and IntTop collider that the column walks in MoveFinderDT turned
	/// off, so later raycasts and clicks can hit those cards.
	/// </summary>
	private void EnableCardColliders()
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag ("FaceUp"))
		{
			go.collider.enabled = true;
		}
		foreach (GameObject go in GameObject.FindGameObjectsWithTag ("IntTop"))
		{
			go.collider.enabled = true;
		}
	}
}
