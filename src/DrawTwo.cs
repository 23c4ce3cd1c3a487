/*
 * On each release, this class sorts the gesture into a click or a drag by the path the pointer
 * took. It then tries a fixed order of move handlers, chosen by the tag of the card that was
 * pressed. The shared proceed and success fields carry the result from one handler to the next, so
 * later handlers are skipped once a move succeeds. Colliders are switched on and off by tag before
 * the raycast and set back after the release. After a manual move succeeds, and every 10 seconds
 * while StockCardD.fudTop and CardGen.fddTop are both zero, four move finders on obj2 decide
 * noMoves. With the Auto preference at 1, a successful move hands control to AutoMoveD.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Drives one draw-two game: turns a press, drag and release into at most one move handler call,
/// then optionally chains an automatic move.
/// </summary>
public class DrawTwo : MonoBehaviour {
	public bool gameOver;
	public Vector3 prevPos;
	public Vector3 cardPos;
	public Vector3 endPos;
	/// <summary>
	/// proceed gates all input: press handling needs it true, and each move handler's return value
	/// replaces it. success is read as the outcome of the current move; this class only ever clears
	/// it.
	/// </summary>
	public bool proceed;
	public bool success;
	// Click = true - drag false;
	bool click;
	// takes care of drag when select single card;
	bool singleCardDrag;
	// takes care of drag when select single card from faceUpCards;
	bool faceUpDeckDrag;
	/// <summary>
	/// Result of FoundationMoveD.DestMoveD for the current drag; only a true result lets the
	/// foundation drag handler run.
	/// </summary>
	bool fMove;
	/// <summary>
	/// Set for a released card numbered 13; while true, the generic multiple-card drag further down
	/// is skipped, so a king run is handled only by the king branch.
	/// </summary>
	bool kingMove;
	public GameObject curCard;
	/// <summary>
	/// The four suit counts are compared with 13 before each no-moves check.
	/// </summary>
	public int spadeCards;
	public int heartCards;
	public int clubCards;
	public int diamondCards;
	public Vector3 spadePosition;
	public Vector3 heartPosition;
	public Vector3 clubPosition;
	public Vector3 diamondPosition;
	public int score;
	public float firstMoveTime;
	public float lastMoveTime;
	public bool firstMoveFlag;
	public bool lastMoveFlag;
	
	/// <summary>
	/// Component references are fetched again with GetComponent right before each use, so none of
	/// these needs to be set in the inspector.
	/// </summary>
	MouseDragD dragScript;
	FoundationMoveD fScript;
	FoundationDragD fdScript;
	SingleCardDragD scdScript;
	KingCardDragD kScript;
	MultipleCardDragD mdScript;
	FoundationClickD fcScript;
	StockCardD sScript;
	WasteTableauD wtScript;
	WasteFoundationDragD wtdScript;
	WasteFoundationClickD wtcScript;
	AutoMoveD amScript;
	CardGen cg;
	public bool CTL;
	public bool noMoves;
	
	/// <summary>
	/// Scratch array reused by every tag search; each collider loop overwrites it.
	/// </summary>
	GameObject[] gos;
	CardProperty cardProp;
	
	/// <summary>
	/// Bounding box of the pointer path during one press, reset to the press point on mouse down
	/// and widened on every held frame.
	/// </summary>
	float maxX;
	float maxY;
	float minX;
	float minY;
	Vector3 curPosition;
	public bool autoMoveBeginning;
	
	public GameObject theCurrentCard;
	/// <summary>
	/// obj2 carries the four move-finder components used by the no-moves check; obj1 carries
	/// CardGen, whose fddTop is read every frame.
	/// </summary>
	public GameObject obj2;
	public GameObject myNextMoveCard;
	public GameObject obj1;
	/// <summary>
	/// Time.time of the last timed no-moves check; starting at 0, the first timed check runs once
	/// Time.time passes 10.
	/// </summary>
	float lastCalledTime;
	public ParticleEmitter myParticle;
	ParticleEmitter pEm;
	/// <summary>
	/// Tap position in GUI coordinates, used by OnGUI to place the touch button.
	/// </summary>
	int xPos;
	int yPos;
	bool showTouchButton;
	public Texture2D touchButton;
	bool stopAudio;
	public bool spadeEmpty = true;
	public bool heartEmpty = true;
	public bool clubEmpty = true;
	public bool diamondEmpty = true;
	public bool spadeFlag = true;
	public bool heartFlag = true;
	public bool clubFlag = true;
	public bool diamondFlag = true;
	public bool test;
	
	void Start () {
		firstMoveFlag = true;
		lastMoveFlag = true;
		proceed = true;
		success = false;
		score = 0;
		gameOver = false;
		firstMoveTime = 0;
		lastMoveTime = 0;
		noMoves = false;
		autoMoveBeginning = true;
		lastCalledTime = 0;
		// GetInt returns 0 when the key is absent, so the first game stores 1.
		int pl = PlayerPrefs.GetInt("DeckTwoPlayed");
		pl = pl + 1;
		PlayerPrefs.SetInt("DeckTwoPlayed", pl);
		stopAudio = true;
		audio.Play();
	}
	
	void Update () {
		
		// stopAudio makes the Stop call happen once instead of on every frame after the game ends.
		if (gameOver && stopAudio) {
			stopAudio = false;
			audio.Stop();
		}
		// Runs only on the first Update. With Auto at 1, input is closed and AutoMoveD is asked to
		// move after a 0.4 second delay.
		if (autoMoveBeginning) {
			autoMoveBeginning = false;
			int value = PlayerPrefs.GetInt("Auto");
			if (value == 1) {
				proceed = false;
				amScript = gameObject.GetComponent <AutoMoveD>();
				StartCoroutine("Hold");
			}
		}
		
		if (!gameOver) {
			// Positioned colliders are turned off and IntTop and FaceUp colliders on, so the
			// raycast below cannot pick a Positioned card.
			if (Input.GetMouseButtonDown (0)) { 
				gos = GameObject.FindGameObjectsWithTag("Positioned");
				
				for ( int i = 0; i < gos.Length; i++ ) {
					gos[i].collider.enabled = false;
				}	
				
				gos = GameObject.FindGameObjectsWithTag("IntTop");
				
				for ( int i = 0; i < gos.Length; i++ ) {
					gos[i].collider.enabled = true;
				}	
				
				gos = GameObject.FindGameObjectsWithTag("FaceUp");
				
				for ( int i = 0; i < gos.Length; i++ ) {
					gos[i].collider.enabled = true;
				}
				
				// Presses in the bottom 100 pixels, or presses made while input is closed or a
				// success is pending, select no card. They still record prevPos so the release
				// maths works.
				if (proceed && !success && Input.mousePosition.y > 100) { 
					prevPos = Input.mousePosition;
					maxX = minX = prevPos.x;
					maxY = minY = prevPos.y;
					Ray ray = Camera.main.ScreenPointToRay (prevPos);
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit)) {
						curCard = hit.collider.gameObject;
						cardPos = curCard.transform.position;
						// The ring effect is switched off as soon as a card is picked; it is not
						// switched back on here.
						RandomRingGenD rg = GetComponent<RandomRingGenD> ();
						rg.enabled = false;
					}
					else {
						curCard = null;
						int value = PlayerPrefs.GetInt("Auto");
						if (value == 2) {
							if (proceed) {
								if (Input.mousePosition.y > 100) {
									if (Input.mousePosition.x > 80) {
										xPos = (int) Input.mousePosition.x;
										// Mouse y grows upward but GUI y grows downward, so the
										// value is flipped. For example, a tap at y 700 on a 768
										// pixel screen gives yPos 68.
										yPos = (int) (Screen.height - Input.mousePosition.y);
										StartCoroutine("TouchButtonDisplay");
									}
								}
							}
						}
					}
				}
				else {
					prevPos = Input.mousePosition; 
					curCard = null;
				}	
			}
			// While the button is held, MouseDragD moves the picked card each frame and the
			// bounding box grows to include every point the pointer reached.
			if (Input.GetMouseButton (0)) {
				dragScript = gameObject.GetComponent <MouseDragD> ();
				dragScript.DragCardD ();
				curPosition = Input.mousePosition;
				if (curPosition.x > maxX) {
					maxX = curPosition.x;
				}
				if (curPosition.x < minX) {
					minX = curPosition.x;
				}
				if (curPosition.y > maxY) {
					maxY = curPosition.y;
				}
				if (curPosition.y < minY) {
					minY = curPosition.y;
				}
			}
			if (Input.GetMouseButtonUp (0)) {
				dragScript = gameObject.GetComponent <MouseDragD> ();
				if (dragScript != null) {
					// These MouseDragD flags are set back to true on every release, whether or not
					// a card was picked.
					dragScript.drag = true;
					dragScript.mulDrag = true;
				}
				
				if (curCard != null) {
					// The card always snaps back to its press position. A move handler below must
					// place it again if the move is legal.
					curCard.transform.position = cardPos;
				}
				if (curCard != null) {
					if (curCard.tag == "FaceUp") {
						curCard.transform.position = cardPos;
						// Cards that were parented under a FaceUp card for a multi-card drag are
						// released from it here.
						curCard.transform.DetachChildren();
						gos = GameObject.FindGameObjectsWithTag("IntTop");
						
						for ( int i = 0; i < gos.Length; i++ ) {
							gos[i].collider.enabled = true;
						}	
						
						gos = GameObject.FindGameObjectsWithTag("FaceUp");
						
						for ( int i = 0; i < gos.Length; i++ ) {
							gos[i].collider.enabled = true;
						}
					}
				}
				
				endPos = Input.mousePosition;
				Vector3 pos = prevPos-endPos;
				// A click needs a net movement under 30 pixels on both axes, and the whole path
				// must also fit in a 30 pixel box. For example, pressing at (200,300), sliding to
				// (260,300) and returning to (205,302) gives a net movement of (5,2), but the path
				// spans 60 pixels, so it counts as a drag.
				if (Mathf.Abs (pos.x) < 30 && Mathf.Abs (pos.y) < 30) {
					if ((maxX - minX) < 30 && (maxY - minY) < 30) {
						click = true;
					}
					else {
						click = false;
					}	
				}
				else { 
					click = false;
				}
				if (curCard != null) {
					
					if (!click) {
						// Select one card from Foundation;  drag one card to foundation; else drag one card;
						if (proceed) {
							// A dragged IntTop card is first tested against the foundation. If
							// that attempt leaves the card's currentColumn above 9, the tableau
							// drag below is skipped. With Auto at 1, an automatic move is then
							// scheduled through Hold.
							if (curCard.tag == "IntTop" && !success) {
								singleCardDrag = true;
								fScript = gameObject.GetComponent <FoundationMoveD> ();
								fMove = fScript.DestMoveD ();
								Debug.Log (fMove);
								if (fMove && !success) {
									proceed = false;
									fdScript = gameObject.GetComponent <FoundationDragD> ();
									proceed = fdScript.FoundationCardDragD ();
									cardProp = curCard.GetComponent<CardProperty>();
									if (cardProp.currentColumn > 9) {
										singleCardDrag = false;
									}
									// Computer Does an Automatic Move;
									int value = PlayerPrefs.GetInt("Auto");
									if (value == 1) {
										if (success) {
											if (!singleCardDrag) {
												proceed = false;
												amScript = gameObject.GetComponent <AutoMoveD>();
												StartCoroutine("Hold");
											}
										}
									}
								}
								// This is only reached with success still false, so it tries the
								// single-card tableau drag when the foundation was not a target or
								// the attempt failed.
								if (singleCardDrag && !success) {
									proceed = false;
									scdScript = gameObject.GetComponent <SingleCardDragD> ();
									proceed = scdScript.TableauSingleCardDragD ();
									int value = PlayerPrefs.GetInt("Auto");
									if (value == 1) {
										if (success) {
											proceed = false;
											amScript = gameObject.GetComponent <AutoMoveD>();
											// After a tableau move, AutoMoveD is signalled through
											// tableauMove instead of the delayed Hold coroutine.
											amScript.tableauMove = true;
										}
									}
								}
							}
							// Select a Single Card and Drag it to a Vacant Tableau;
							if (proceed && curCard.tag == "Dest" && !success) {
								proceed = false;
								scdScript = gameObject.GetComponent <SingleCardDragD> ();
								proceed = scdScript.TableauSingleCardDragD ();
							}
						}
						// Select a card "K" and drag to vacant pile else drag multiple cards;
						if (proceed) {
							cardProp = curCard.GetComponent<CardProperty>();
							if (cardProp != null) {
								// This branch runs only when the card has a CardProperty. If
								// cardProp is null, or proceed is false, kingMove keeps its value
								// from the last release.
								if (cardProp.no == 13) {
									kingMove = true;
									// Select a card "K" and drag to vacant pile else drag multiple cards;
									if (curCard.tag == "IntTop" && !success) {
										proceed = false;
										kScript = gameObject.GetComponent <KingCardDragD> ();
										proceed = kScript.SingleKingDragD ();
										int value = PlayerPrefs.GetInt("Auto");
										if (value == 1) {
											if (success) {
												proceed = false;
												amScript = gameObject.GetComponent <AutoMoveD>();
												amScript.tableauMove = true;
											}
										}
									}
									if (curCard.tag == "Dest" && !success) {
										proceed = false;
										kScript = gameObject.GetComponent <KingCardDragD> ();
										proceed = kScript.SingleKingDragD ();
									}
									// Select a card "K" from another pile and drag to vacant pile else drag multiple cards;
									if (curCard.tag == "FaceUp" && !success) {
										proceed = false;
										mdScript = gameObject.GetComponent <MultipleCardDragD> ();
										// A king picked from the middle of a face-up run is moved
										// with the multiple-card handler, called with true here
										// and with false in the non-king case below.
										proceed = mdScript.MultipleDragD (true);
										int value = PlayerPrefs.GetInt("Auto");
										if (value == 1) {
											if (success) {
												proceed = false;
												amScript = gameObject.GetComponent <AutoMoveD>();
												amScript.tableauMove = true;
											}
										}
									}
									// Drag King card to Vacant pile from FaceUpDeck;
									if (curCard.tag == "FaceUpDeck" && !success) {
										proceed = false;
										wtScript = gameObject.GetComponent <WasteTableauD> ();
										proceed = wtScript.DragD ();
										int value = PlayerPrefs.GetInt("Auto");
										if (value == 1) {
											if (success) {
												proceed = false;
												amScript = gameObject.GetComponent <AutoMoveD>();
												amScript.tableauMove = true;
											}
										}
									}
								}
								else {
									kingMove = false;
								}
							}
						}
						// Drag Multiple Cards from tableau;
						if (proceed && !kingMove) {
							if (curCard.tag == "FaceUp" && !success) {
								proceed = false;
								mdScript = gameObject.GetComponent <MultipleCardDragD> ();
								proceed = mdScript.MultipleDragD (false);
								int value = PlayerPrefs.GetInt("Auto");
								if (value == 1) {
									if (success) {
										proceed = false;
										amScript = gameObject.GetComponent <AutoMoveD>();
										amScript.tableauMove = true;
									}
								}
							}
						}
						// Drag One Card from FaceUpDeck To Tableau or Pile;
						if (proceed) {
							// Same pattern as IntTop: the waste card is tried on the foundation
							// first, then on the tableau. The currentColumn above 9 test decides
							// between Hold and the tableau attempt.
							if (curCard.tag == "FaceUpDeck" && !success) {
								faceUpDeckDrag = true;
								fScript = gameObject.GetComponent <FoundationMoveD> ();
								fMove = fScript.DestMoveD ();
								Debug.Log (fMove);
								if (fMove && !success) {
									proceed = false;
									wtdScript = gameObject.GetComponent <WasteFoundationDragD> ();
									proceed = wtdScript.WasteToFoundationDragD ();
									cardProp = curCard.GetComponent<CardProperty>();
									if (cardProp.currentColumn > 9) {
										faceUpDeckDrag = false;
									}
									// Computer Does an Automatic Move;
									int value = PlayerPrefs.GetInt("Auto");
									if (value == 1) {
										if (success) {
											if (!faceUpDeckDrag) {
												proceed = false;
												amScript = gameObject.GetComponent <AutoMoveD>();
												StartCoroutine("Hold");
											}
										}
									}
								}
								if (faceUpDeckDrag && !success) {
									proceed = false;
									wtScript = gameObject.GetComponent <WasteTableauD> ();
									proceed = wtScript.DragD ();
									int value = PlayerPrefs.GetInt("Auto");
									if (value == 1) {
										if (success) {
											proceed = false;
											amScript = gameObject.GetComponent <AutoMoveD>();
											amScript.tableauMove = true;
										}
									}
								}
							}
						}
					}
					// Click handlers are tried in tag order IntTop, FaceDown, FaceDownDeck,
					// FaceUpDeck. Each one needs proceed true and success false, so at most one of
					// them moves a card.
					if (click) {
						if (proceed) {
							// Drag One Card from Foundation to the Pile or Move from Foundation;
							if (curCard.tag == "IntTop" && !success) {
								proceed = false;
								fcScript = gameObject.GetComponent <FoundationClickD> ();
								proceed = fcScript.FoundationClickMoveD ();
								int value = PlayerPrefs.GetInt("Auto");
								if (value == 1) {
									if (success) {
										proceed = false;
										amScript = gameObject.GetComponent <AutoMoveD>();
										StartCoroutine("Hold");
									}
								}
							}
							// Sets Cards From Stock To WastePile	
							if (proceed && curCard.tag == "FaceDown" && !success) {
								proceed = false;
								sScript = gameObject.GetComponent <StockCardD> ();
								proceed = sScript.StockToWastePileD ();
								// A new particle emitter is created at the template's pose on
								// every stock click, whatever StockToWastePileD returned.
								pEm = (ParticleEmitter) Instantiate (myParticle, myParticle.transform.position, myParticle.transform.rotation);
								pEm.emit = true;
								int value = PlayerPrefs.GetInt("Auto");
								if (value == 1) {
									if (success) {
										proceed = false;
										amScript = gameObject.GetComponent <AutoMoveD>();
										amScript.tableauMove = true;
									}
								}
							}
							// Sets Cards From Wastepile To Stock if Stock and Tableau are empty and Wastepile has cards;
							if (proceed && curCard.tag == "FaceDownDeck" && !success) {
								proceed = false;
								sScript = gameObject.GetComponent <StockCardD> ();
								proceed = sScript.WastePileToStockD ();
								int value = PlayerPrefs.GetInt("Auto");
								if (value == 1) {
									if (success) {
										proceed = false;
										amScript = gameObject.GetComponent <AutoMoveD>();
										amScript.tableauMove = true;
									}
								}
							}
							// One Card Click from FaceUpDeck and Goes to Foundation;
							if (proceed && curCard.tag == "FaceUpDeck" && !success) {
								proceed = false;
								wtcScript = gameObject.GetComponent <WasteFoundationClickD> ();
								proceed = wtcScript.WasteToFoundationClickD ();
								int value = PlayerPrefs.GetInt("Auto");
								if (value == 1) {
									if (success) {
										proceed = false;
										amScript = gameObject.GetComponent <AutoMoveD>();
										StartCoroutine("Hold");
									}
								}
							}
						}
					}
				}
				int vl = PlayerPrefs.GetInt("Auto");
				// The no-moves check after a manual move runs only when Auto is not 1. All three
				// tags get colliders here before the finders run.
				if (success && (vl != 1)) {
					proceed = false;
					gos = GameObject.FindGameObjectsWithTag("Positioned");
					
					for ( int i = 0; i < gos.Length; i++ ) {
						gos[i].collider.enabled = true;
					}	
					
					gos = GameObject.FindGameObjectsWithTag("FaceUp");
					
					for ( int i = 0; i < gos.Length; i++ ) {
						gos[i].collider.enabled = true;
					}
					
					gos = GameObject.FindGameObjectsWithTag("IntTop");
					
					for ( int i = 0; i < gos.Length; i++ ) {
						gos[i].collider.enabled = true;
					}
					
					// The no-moves check runs unless every suit pile holds 13 cards.
					if (spadeCards != 13 || heartCards != 13 || clubCards != 13 || diamondCards != 13) {
						// The finders are chained so that noMoves ends up true only when all four
						// return true; the first false return skips the remaining ones. proceed is
						// then reopened and success cleared.
						bool moveCalled = true;
						
						StockWasteMoveD swScript = obj2.GetComponent <StockWasteMoveD>();
						TableauSingleMoveD tsScript = obj2.GetComponent <TableauSingleMoveD>();
						TableauMultipleMoveD tmScript = obj2.GetComponent <TableauMultipleMoveD>();
						FoundationBackMoveD fbScript = obj2.GetComponent <FoundationBackMoveD>();
						if (moveCalled) {
							moveCalled = swScript.StockWasteD ();
						}
						if (moveCalled) {
							moveCalled = tsScript.TableauSingleD ();
						}
						if (moveCalled) {
							moveCalled = tmScript.TableauMultipleD ();
						}
						if (moveCalled) {
							moveCalled = fbScript.BringBackD ();
						}
						if (moveCalled) {
							noMoves = true;
						}
						else {
							noMoves = false;
						}
					}
					Debug.Log (noMoves);
					
					proceed = true;
					success = false;
				}
				
				// Whatever happened, the release ends with the press-time collider layout restored;
				// input stays closed while an automatic move runs, until AutoMoveD opens it again.
				success = false;
				// Final release step, reached even when no card was picked.
				lastMoveFlag = true;
				gos = GameObject.FindGameObjectsWithTag("Positioned");
				
				for ( int i = 0; i < gos.Length; i++ ) {
					gos[i].collider.enabled = false;
				}	
				
				gos = GameObject.FindGameObjectsWithTag("IntTop");
				
				for ( int i = 0; i < gos.Length; i++ ) {
					gos[i].collider.enabled = true;
				}	
				
				gos = GameObject.FindGameObjectsWithTag("FaceUp");
				
				for ( int i = 0; i < gos.Length; i++ ) {
					gos[i].collider.enabled = true;
				}	
				gos = GameObject.FindGameObjectsWithTag("IntTop");
				print("LENGTH ::::::::: " + gos.Length);
			}	
			// This check runs every frame the game is not over, independent of mouse input. With
			// both counters at zero it repeats the no-moves check at most once per 10 seconds.
			sScript = GetComponent <StockCardD>();
			cg = obj1.GetComponent <CardGen>();
			if (sScript.fudTop == 0 && cg.fddTop == 0) {
				if ((lastCalledTime + 10.0f) < Time.time) {
					// Input is closed and all colliders are enabled while the finders run; the
					// press-time layout is set back only inside the suit-count test.
					proceed = false;
					gos = GameObject.FindGameObjectsWithTag("Positioned");
					
					for ( int i = 0; i < gos.Length; i++ ) {
						gos[i].collider.enabled = true;
					}	
					
					gos = GameObject.FindGameObjectsWithTag("FaceUp");
					
					for ( int i = 0; i < gos.Length; i++ ) {
						gos[i].collider.enabled = true;
					}
					
					gos = GameObject.FindGameObjectsWithTag("IntTop");
					
					for ( int i = 0; i < gos.Length; i++ ) {
						gos[i].collider.enabled = true;
					}
					
					if (spadeCards != 13 || heartCards != 13 || clubCards != 13 || diamondCards != 13) {
						bool moveCalled = true;
						
						StockWasteMoveD swScript = obj2.GetComponent <StockWasteMoveD>();
						TableauSingleMoveD tsScript = obj2.GetComponent <TableauSingleMoveD>();
						TableauMultipleMoveD tmScript = obj2.GetComponent <TableauMultipleMoveD>();
						FoundationBackMoveD fbScript = obj2.GetComponent <FoundationBackMoveD>();
						if (moveCalled) {
							moveCalled = swScript.StockWasteD ();
						}
						if (moveCalled) {
							moveCalled = tsScript.TableauSingleD ();
						}
						if (moveCalled) {
							moveCalled = tmScript.TableauMultipleD ();
						}
						if (moveCalled) {
							moveCalled = fbScript.BringBackD ();
						}
						if (moveCalled) {
							noMoves = true;
						}
						else {
							noMoves = false;
						}
						
						gos = GameObject.FindGameObjectsWithTag("Positioned");
						
						for ( int i = 0; i < gos.Length; i++ ) {
							gos[i].collider.enabled = false;
						}	
						
						gos = GameObject.FindGameObjectsWithTag("FaceUp");
						
						for ( int i = 0; i < gos.Length; i++ ) {
							gos[i].collider.enabled = true;
						}	
						
						gos = GameObject.FindGameObjectsWithTag("IntTop");
						
						for ( int i = 0; i < gos.Length; i++ ) {
							gos[i].collider.enabled = true;
						}	
					}
					// Input is reopened and the timer restarted even when every suit already holds
					// 13 cards.
					proceed = true;
					success = false;
					lastCalledTime = Time.time;
				}
			}
		}
	}
	/// <summary>
	/// amScript must be assigned before this coroutine starts; every StartCoroutine("Hold") call in
	/// Update sets it just before. After 0.4 seconds it sets callTheFn on AutoMoveD.
	/// </summary>
	IEnumerator Hold () {
		yield return new WaitForSeconds (0.4f);
		amScript.callTheFn = true;
	}
	/// <summary>
	/// The button is shown only if TouchAutoButtonDisplay.RingForAuto(2) returns true 0.1 seconds
	/// after the tap.
	/// </summary>
	IEnumerator TouchButtonDisplay () {
		yield return new WaitForSeconds (0.1f);
		TouchAutoButtonDisplay tabd = GetComponent <TouchAutoButtonDisplay>();
		bool callGUI = tabd.RingForAuto(2);
		if (callGUI) {
			showTouchButton = true;
		}
	}
	/// <summary>
	/// While showTouchButton is set, every GUI pass draws an 80 by 80 button centred on the tap, blocks input
	/// and sets callTheFn again; each pass also starts another 0.3 second timer that clears showTouchButton.
	/// </summary>
	void OnGUI () {
		if (showTouchButton) {
			// xPos and yPos mark the tap, so subtracting 40 from each places it at the centre of
			// the 80 by 80 square.
			GUI.DrawTexture(new Rect(xPos - 40, yPos - 40, 80, 80), touchButton);
			proceed = false;
			AutoMoveD amd = gameObject.GetComponent <AutoMoveD>();
			amd.callTheFn = true;
			StartCoroutine("DisableButtonDisplay");
		}
	}
	/// <summary>
	/// Because OnGUI starts this again on every pass while the button shows, the button is cleared
	/// about 0.3 seconds after the earliest pending timer finishes.
	/// </summary>
	IEnumerator DisableButtonDisplay () {
		yield return new WaitForSeconds (0.3f);
		showTouchButton = false;
	}
}
