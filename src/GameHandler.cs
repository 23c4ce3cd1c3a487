/*
 * Handles the pointer input for a solitaire table. On press it raycasts to pick a card. While the
 * button is held it lets MouseDrag move the card and tracks the pointer's bounding box. On release
 * it classes the gesture as a click or a drag using a 30-pixel limit, then dispatches by the
 * card's tag to sibling move components. The shared proceed flag blocks new picks while a move
 * runs, and success is read after each dispatched call and cleared here. After a success it reruns
 * a chain of four move finders on obj2 to set noMoves, unless the "Auto" preference is 1, in which
 * case it hands off to AutoMove. A tap on empty space with "Auto" set to 2 can show a touch button
 * that starts AutoMove.
 */
using UnityEngine;
using System.Collections;

public class GameHandler : MonoBehaviour {

	/// <summary>
	/// Screen position at press, compared with the release position for the click test.
	/// </summary>
	public Vector3 prevPos;
	/// <summary>
	/// World position of the picked card at press; the card is snapped back here on release before
	/// any move is dispatched.
	/// </summary>
	public Vector3 cardPos;
	public Vector3 endPos;
	public GameObject curCard;
	CardProperty cardProp;
	MouseDrag dragScript;
	TableauSingleCardDrag tScript;
	StockCard sScript;
	FoundationMove fScript;
	FoundationDrag fdScript;
	KingCardDrag kScript;
	MultipleCardDrag mdScript;
	FoundationClick fcScript;
	public bool proceed;
	public bool spadeEmpty = true, heartEmpty = true, clubEmpty = true, diamondEmpty = true;
	public bool spadeFlag = true , heartFlag = true , clubFlag = true , diamondFlag = true; 
	bool kingMove;
	bool fMove;
	bool singleCardDrag;
	bool faceUpDeckDrag;
	/// <summary>
	/// Per-suit counters compared with 13; the no-move check is skipped only when all four equal
	/// 13.
	/// </summary>
	public int spadeCards, heartCards, clubCards, diamondCards;
	public Vector3 spadePosition, heartPosition, clubPosition, diamondPosition;
	GameObject[] gos;
	public bool success;
	public int scoreBeforeCTL, scoreInCTL, score;
	public float firstMoveTime = 0.0f, lastMoveTime = 0.0f;
	public bool firstMoveFlag = true , lastMoveFlag = true;
	public bool gameOver;
	bool click;
	public bool CTL = false;
	public bool autoMoveBeginning;
	public bool noMoves = false;
	/// <summary>
	/// Bounding box of the pointer path during one hold; a click needs both its width and height
	/// under 30 pixels.
	/// </summary>
	float maxX, maxY, minX, minY;
	Vector3 curPosition;
	/// <summary>
	/// obj2 carries the four move-finder components used for the no-move check, and obj1 carries
	/// CardGen.
	/// </summary>
	public GameObject obj2 , myNextMoveCard,obj1;
	AutoMove amScript;
	MoveHandler mhScript;
	MoveFinder mfScript;
	ScoreDisplay scoreScript;
	CardGen cg;
	/// <summary>
	/// Time of the last empty-stock check, so that check runs at most once per 10 seconds.
	/// </summary>
	float lastCalledTime = 0.0f;
	public GameObject Ring;
	public ParticleEmitter myParticle;
	ParticleEmitter pEm;
	public GUIStyle newStyle;
	public Texture2D touchButton;
	int xPos , yPos;
	bool showTouchButton;
	public bool test;
	bool stopAudio;
	
	// Use this for initialization
	void Start () {
		firstMoveFlag = true;
		lastMoveFlag = true;
		proceed = true;
		success = false;
		score = 0;
		scoreBeforeCTL = 0;
		scoreInCTL = 0;
		gameOver = false;
		firstMoveTime = 0.0f;
		lastMoveTime = 0.0f;
		CTL = false;
		autoMoveBeginning = true;
		noMoves = false;
		lastCalledTime = 0.0f;
		showTouchButton = false;
		// Counts games in the "DeckOnePlayed" preference; PlayerPrefs.GetInt returns 0 for a
		// missing key, so the first game stores 1.
		int i = PlayerPrefs.GetInt("DeckOnePlayed");
		i++;
		PlayerPrefs.SetInt("DeckOnePlayed",i);
		
		audio.Play ();
		// Lets Update call audio.Stop only once after gameOver becomes true.
		stopAudio = true;
	}
	
	// Update is called once per frame
	void Update() {
		if(gameOver == true && stopAudio == true){
			stopAudio = false;
			audio.Stop();
		}
		// Runs on the first Update only. With "Auto" at 1 it blocks input and starts Hold, so
		// AutoMove runs its first pass after 0.4 seconds.
		if (autoMoveBeginning == true) {
			autoMoveBeginning = false;
			int a = PlayerPrefs.GetInt ("Auto");
				if (a == 1) {
					proceed = false;
					amScript = gameObject.GetComponent< AutoMove > ();
					StartCoroutine ("Hold");
				}
		}
		// All input handling and both no-move checks stop once gameOver is set.
		if(gameOver == false){
		if(Input.GetMouseButtonDown(0)){
			// Before the raycast, Positioned colliders are switched off and FaceUp and IntTop
			// colliders on, so only the latter tags can be hit among these three.
			gos = GameObject.FindGameObjectsWithTag("Positioned");
			for(int i = 0 ; i < gos.Length ; i++){
				gos[i].collider.enabled = false;
			}
			gos = GameObject.FindGameObjectsWithTag("FaceUp");
			for(int i = 0 ; i < gos.Length ; i++){
				gos[i].collider.enabled = true;
			}
			gos = GameObject.FindGameObjectsWithTag("IntTop");
			for(int i = 0 ; i < gos.Length ; i++){
				gos[i].collider.enabled = true;
			}
			// A card is picked only when no move is running and no success is pending.
			if (proceed && !success) {
				prevPos = Input.mousePosition;
				// Seeds the bounding box with the press point; the hold branch widens it each
				// frame.
				maxX = minX = prevPos.x;
				maxY = minY = prevPos.y;
				Ray ray = Camera.main.ScreenPointToRay(prevPos);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit)){
					curCard = hit.collider.gameObject;
					cardPos = curCard.transform.position;
					RandomRingGen rg = GetComponent<RandomRingGen>();
					rg.enabled = false;
				}
				else{	
					curCard = null;
					// With "Auto" at 2, a press on empty space above y 100 and right of x 80
					// starts TouchButtonDisplay.
					int a = PlayerPrefs.GetInt("Auto");
					if(a == 2){
						if(proceed){
						if(Input.mousePosition.y > 100){
						if(Input.mousePosition.x > 80){
							xPos = (int) Input.mousePosition.x;
							// GUI coordinates run top-down, so y is flipped. For example, with a
							// screen height of 800 and a mouse y of 300, yPos is 500.
							yPos = (int) (Screen.height - Input.mousePosition.y);
							StartCoroutine("TouchButtonDisplay");
						}
						}
						}
				
					}
				}
			}	
			else{
				// While busy, the press point is recorded but no card is picked, so the release
				// dispatches nothing.
				prevPos = Input.mousePosition;
				curCard = null;
			}
			
		}
		if(Input.GetMouseButton(0)){
			dragScript = gameObject.GetComponent< MouseDrag >();
			dragScript.DragCard();
			curPosition = Input.mousePosition;
			if(curPosition.x > maxX){
				maxX = curPosition.x;
			}
			if(curPosition.x < minX){
				minX = curPosition.x;
			}
			if(curPosition.y > maxY){
				maxY = curPosition.y;
			}
			if(curPosition.y < minY){
				minY = curPosition.y;
			}
		}
		
		if(Input.GetMouseButtonUp(0)){
			dragScript = gameObject.GetComponent< MouseDrag >();
			if(dragScript != null){ 
			// Resets MouseDrag's drag flags on every release.
			dragScript.drag = true; 
			dragScript.mulDrag = true;
			}
			if(curCard != null){
				curCard.transform.position = cardPos;
			}
			// For a FaceUp card, DetachChildren unparents whatever was dragged along with it
			// before the move is resolved.
			if(curCard != null && curCard.tag == "FaceUp"){
				curCard.transform.position = cardPos;
				Debug.Log ("cardPos 2= " + cardPos);
				curCard.transform.DetachChildren();
				gos = GameObject.FindGameObjectsWithTag("IntTop");
				for(int i = 0 ; i < gos.Length ; i++){
					gos[i].collider.enabled = true;
				}
				gos = GameObject.FindGameObjectsWithTag("FaceUp");
				for(int i = 0 ; i < gos.Length ; i++){
					gos[i].collider.enabled = true;
				}
			}	
			endPos = Input.mousePosition;
			Vector3 posDiff = prevPos - endPos;
			// Both the net displacement and the whole path must stay under 30 pixels. For example,
			// a press at (100,100) that wanders to (140,100) and is released at (105,100) has a
			// net move of 5 but a box width of 40, so it counts as a drag.
			if(Mathf.Abs(posDiff.x) < 30 && Mathf.Abs(posDiff.y) < 30){
				if(maxX - minX < 30 && maxY - minY < 30){
					click = true;
				}
				else{
					click = false;
				}
			}
			else{
				click = false;
			}
			if(curCard != null){
				if(click == false){
				// Every branch below is gated by proceed and !success, so once one component
				// reports success, the later branches in this release do nothing.
				if(proceed && curCard.tag == "IntTop" && !success){
					singleCardDrag = true;
					fScript = gameObject.GetComponent< FoundationMove >();
					// An IntTop card first tries the foundation through FoundationMove.DestMove.
					// FoundationDrag then sets proceed from its own return value.
					fMove = fScript.DestMove();
					if(fMove && !success){
						proceed = false;
						fdScript = gameObject.GetComponent< FoundationDrag >();
						proceed = fdScript.FoundationCardDrag();
						cardProp = curCard.GetComponent< CardProperty >();
						// When the card's currentColumn is above 9 after the foundation drag, the
						// tableau drag below is skipped. With "Auto" at 1 and success, Hold starts
						// AutoMove instead.
						if(cardProp.currentColumn > 9){
							singleCardDrag = false;
						}
						int a = PlayerPrefs.GetInt("Auto");
						if(a == 1 && success && !singleCardDrag){
							proceed = false;
							amScript = gameObject.GetComponent< AutoMove >();
							StartCoroutine("Hold");
						}
					}
					if(singleCardDrag && !success){
						proceed = false;
						tScript = gameObject.GetComponent< TableauSingleCardDrag >();
						proceed = tScript.SingleCardDrag();
						int a = PlayerPrefs.GetInt("Auto");
						// With "Auto" at 1, a successful tableau move sets AutoMove.tableauMove
						// rather than starting Hold.
						if(a == 1 && success){
							proceed = false;
							amScript = gameObject.GetComponent< AutoMove >();
							amScript.tableauMove= true;
						}
					}
				}
				// A FaceUpDeck card follows the same foundation-then-tableau order as IntTop.
				if(proceed && curCard.tag == "FaceUpDeck" && !success){
					faceUpDeckDrag = true;
					fScript = gameObject.GetComponent< FoundationMove >();
					fMove = fScript.DestMove();
					if(fMove && !success){
						proceed = false;
						fdScript = gameObject.GetComponent< FoundationDrag >();
						proceed = fdScript.FoundationCardDrag();
						cardProp = curCard.GetComponent< CardProperty >();
						if(cardProp.currentColumn > 9){
							faceUpDeckDrag = false;
						}
						int a = PlayerPrefs.GetInt("Auto");
						if(a == 1 && success && !faceUpDeckDrag){
							proceed = false;
							amScript = gameObject.GetComponent< AutoMove >();
							StartCoroutine("Hold");
						}
					}
					if(faceUpDeckDrag && !success){
						proceed = false;
						tScript = gameObject.GetComponent< TableauSingleCardDrag >();
						proceed = tScript.SingleCardDrag();
						int a = PlayerPrefs.GetInt("Auto");
						if(a == 1 && success){
						proceed = false;
						amScript = gameObject.GetComponent< AutoMove >();
						amScript.tableauMove= true;
						}
					}
				}
				if(proceed && curCard.tag == "Dest" && !success){
					cardProp = curCard.GetComponent< CardProperty >();
					// A Dest card that is not a 13 goes to the single-card drag; a 13 falls
					// through to the branch below.
					if(cardProp.no != 13){
						proceed = false;
						tScript = gameObject.GetComponent< TableauSingleCardDrag >();
						proceed = tScript.SingleCardDrag();
					}
				}
				if(proceed){
					cardProp = curCard.GetComponent< CardProperty >();
					if(cardProp != null){
					// Cards with no 13 are routed to KingCardDrag for the IntTop, FaceUpDeck and
					// Dest tags, and to MultipleDrag(true) for FaceUp.
					if(cardProp.no == 13){
						kingMove = true;
						if(curCard.tag == "IntTop" && !success){
							proceed = false;
							kScript = gameObject.GetComponent< KingCardDrag >();
							proceed = kScript.SingleKingDrag();
							int a = PlayerPrefs.GetInt("Auto");
							if(a == 1 && success){
								proceed = false;
								amScript = gameObject.GetComponent< AutoMove >();
								amScript.tableauMove= true;
							}
						}
						if(curCard.tag == "FaceUpDeck" && !success){
							proceed = false;
							kScript = gameObject.GetComponent< KingCardDrag >();
							proceed = kScript.SingleKingDrag();
							int a = PlayerPrefs.GetInt("Auto");
							if(a == 1 && success){
								proceed = false;
								amScript = gameObject.GetComponent< AutoMove >();
								amScript.tableauMove= true;
							}
						}
						if(curCard.tag == "Dest" && !success){
							proceed = false;
							kScript = gameObject.GetComponent< KingCardDrag >();
							proceed = kScript.SingleKingDrag();
						}
						if(curCard.tag == "FaceUp" && !success){
							proceed = false;
							mdScript = gameObject.GetComponent< MultipleCardDrag >();
							proceed = mdScript.MultipleDrag(true);
							int a = PlayerPrefs.GetInt("Auto");
							if(a == 1 && success){
								proceed = false;
								amScript = gameObject.GetComponent< AutoMove >();
								amScript.tableauMove= true;
							}
						}
					}
					else{
						// Clearing kingMove lets the non-13 FaceUp branch below run.
						kingMove = false;
					}
					}
				}
				if(proceed && !kingMove && curCard.tag == "FaceUp" && !success){
					proceed = false;
					mdScript = gameObject.GetComponent< MultipleCardDrag >();
					proceed = mdScript.MultipleDrag(false);
					int a = PlayerPrefs.GetInt("Auto");
					if(a == 1 && success){
						proceed = false;
						amScript = gameObject.GetComponent< AutoMove >();
						amScript.tableauMove= true;
						}
				}
				
				}
				if(click == true){
						// The click path covers four tags. FaceDown moves stock to waste,
						// FaceDownDeck moves waste back to stock, and FaceUpDeck and IntTop try
						// FoundationClickMove.
						if(proceed && curCard.tag == "FaceDown" && !success){
							proceed = false;
							sScript = gameObject.GetComponent< StockCard >();
							proceed = sScript.StockToWastePile();
							int a = PlayerPrefs.GetInt("Auto");
							if(a == 1 && success){
								proceed = false;
								amScript = gameObject.GetComponent< AutoMove >();
								amScript.tableauMove= true;
								}
						}
						if(proceed && curCard.tag == "FaceDownDeck" && !success){
							proceed = false;
							sScript = gameObject.GetComponent< StockCard >();
							proceed = sScript.WastePileToStock();
							int a = PlayerPrefs.GetInt("Auto");
							if(a == 1 && success){
								proceed = false;
								amScript = gameObject.GetComponent< AutoMove >();
								amScript.tableauMove= true;
								}
						}
						if(proceed && curCard.tag == "FaceUpDeck" && !success){
							proceed = false;
							fcScript = gameObject.GetComponent< FoundationClick >();
							proceed = fcScript.FoundationClickMove();
							int a = PlayerPrefs.GetInt("Auto");
							if(a == 1 && success){
								proceed = false;
								amScript = gameObject.GetComponent< AutoMove >();
								amScript.tableauMove= true;
								}
						}
						if(proceed && curCard.tag == "IntTop" && !success){
							proceed = false;
							fcScript = gameObject.GetComponent< FoundationClick >();
							proceed = fcScript.FoundationClickMove();
							int a = PlayerPrefs.GetInt("Auto");
							if(a == 1 && success){
								proceed = false;
								amScript = gameObject.GetComponent< AutoMove >();
								amScript.tableauMove= true;
								}
						}
					}
				int a1 = PlayerPrefs.GetInt("Auto");
				// After a success without "Auto" at 1, all three tags get colliders back on so the
				// finders below can work with them.
				if(success && a1 != 1){
						proceed = false;
						gos = GameObject.FindGameObjectsWithTag("Positioned");
						for(int i = 0 ; i < gos.Length ; i++){
							gos[i].collider.enabled = true;
						}
						gos = GameObject.FindGameObjectsWithTag("FaceUp");
						for(int i = 0 ; i < gos.Length ; i++){
							gos[i].collider.enabled = true;
						}
						gos = GameObject.FindGameObjectsWithTag("IntTop");
						for(int i = 0 ; i < gos.Length ; i++){
							gos[i].collider.enabled = true;
						}
						
						// The check is skipped once every suit has all 13 cards on its foundation.
						if(spadeCards != 13 || heartCards != 13 || clubCards != 13 || diamondCards != 13){
							bool moveCalled = true;
							StockWasteMove swScript = obj2.GetComponent< StockWasteMove >();
							TableauSingleMove tsScript = obj2.GetComponent< TableauSingleMove >();
							TableauMultipleMove tmScript = obj2.GetComponent< TableauMultipleMove >();
							FoundationBackMove fbScript = obj2.GetComponent< FoundationBackMove >();
							
							// Each finder runs only while the previous one returned true, and
							// noMoves is true only if all four return true. If StockWaste returns
							// true and TableauSingle returns false, the chain stops and noMoves is
							// false.
							if(moveCalled){
								moveCalled = swScript.StockWaste();
							}
							if(moveCalled){
								moveCalled = tsScript.TableauSingle();
							}
							if(moveCalled){
								moveCalled = tmScript.TableauMultiple();
							}
							if(moveCalled){
								moveCalled = fbScript.BringBack();
							}
							if(moveCalled){
								noMoves = true;
							}
							else{
								noMoves = false;
							}
						
						}
						// Input reopens after the check.
						proceed = true;
						success = false;
				}
				
			}
			// Runs after every release. It clears success and restores the press-time collider
			// layout: Positioned off, FaceUp and IntTop on.
			success = false;
			lastMoveFlag = true;
			gos = GameObject.FindGameObjectsWithTag("Positioned");
						for(int i = 0 ; i < gos.Length ; i++){
							gos[i].collider.enabled = false;
						}
						gos = GameObject.FindGameObjectsWithTag("FaceUp");
						for(int i = 0 ; i < gos.Length ; i++){
							gos[i].collider.enabled = true;
						}
						gos = GameObject.FindGameObjectsWithTag("IntTop");
						for(int i = 0 ; i < gos.Length ; i++){
							gos[i].collider.enabled = true;
						}
			
		}
		sScript = GetComponent< StockCard >();
		cg = obj1.GetComponent<CardGen>();
		// Checked every frame before game over. It fires when StockCard.fudTop and CardGen.fddTop
		// are both 0 and more than 10 seconds have passed since lastCalledTime. Because
		// lastCalledTime starts at 0, the first possible run is after 10 seconds of play.
		if(sScript.fudTop == 0 && cg.fddTop == 0 && lastCalledTime + 10 < Time.time){
			proceed = false;
			gos = GameObject.FindGameObjectsWithTag("Positioned");
						for(int i = 0 ; i < gos.Length ; i++){
							gos[i].collider.enabled = true;
						}
						gos = GameObject.FindGameObjectsWithTag("FaceUp");
						for(int i = 0 ; i < gos.Length ; i++){
							gos[i].collider.enabled = true;
						}
						gos = GameObject.FindGameObjectsWithTag("IntTop");
						for(int i = 0 ; i < gos.Length ; i++){
							gos[i].collider.enabled = true;
						}
						
						// Same finder chain as after a move. The collider layout is restored
						// afterwards inside this branch.
						if(spadeCards != 13 || heartCards != 13 || clubCards != 13 || diamondCards != 13){
							bool moveCalled = true;
							StockWasteMove swScript = obj2.GetComponent< StockWasteMove >();
							TableauSingleMove tsScript = obj2.GetComponent< TableauSingleMove >();
							TableauMultipleMove tmScript = obj2.GetComponent< TableauMultipleMove >();
							FoundationBackMove fbScript = obj2.GetComponent< FoundationBackMove >();
							
							
						
							if(moveCalled){
								moveCalled = swScript.StockWaste();
							}
							if(moveCalled){
								moveCalled = tsScript.TableauSingle();
							}
							if(moveCalled){
								moveCalled = tmScript.TableauMultiple();
							}
							if(moveCalled){
								moveCalled = fbScript.BringBack();
							}
							if(moveCalled){
								noMoves = true;
							}
							else{
								noMoves = false;
							}
							gos = GameObject.FindGameObjectsWithTag("Positioned");
						for(int i = 0 ; i < gos.Length ; i++){
							gos[i].collider.enabled = false;
						}
						gos = GameObject.FindGameObjectsWithTag("FaceUp");
						for(int i = 0 ; i < gos.Length ; i++){
							gos[i].collider.enabled = true;
						}
						gos = GameObject.FindGameObjectsWithTag("IntTop");
						for(int i = 0 ; i < gos.Length ; i++){
							gos[i].collider.enabled = true;
						}
						}
						// These resets and the timestamp apply whenever the timed check fires,
						// even when all suits are complete.
						proceed = true;
						success = false;
						lastCalledTime = Time.time;
		}
		}
	}
	
	/// <summary>
	/// Sets AutoMove.callTheFn after 0.4 seconds. Every start site fetches amScript just before
	/// starting this coroutine.
	/// </summary>
	IEnumerator Hold() {
  		yield return new WaitForSeconds(0.4f);
		amScript.callTheFn = true;
	}
	/// <summary>
	/// After 0.1 seconds, RandomRingGen is re-enabled only if RingForAuto(1) returns true.
	/// </summary>
	IEnumerator TouchButton() {
  		yield return new WaitForSeconds(0.1f);
		TouchAutoButtonDisplay tabd = GetComponent< TouchAutoButtonDisplay >();
		bool callGUI = tabd.RingForAuto(1); 
		if(callGUI){
			RandomRingGen rg = GetComponent<RandomRingGen>();
			rg.enabled = true;
		}
	}
	/// <summary>
	/// After 0.1 seconds, asks TouchAutoButtonDisplay whether the button should show. OnGUI draws
	/// it while showTouchButton is set.
	/// </summary>
	IEnumerator TouchButtonDisplay() {
  		yield return new WaitForSeconds(0.1f);
		TouchAutoButtonDisplay tabd = GetComponent< TouchAutoButtonDisplay >();
		bool callGUI = tabd.RingForAuto(1); 
		if(callGUI){
			showTouchButton = true;
		}
	}
	
	void OnGUI(){
		if (showTouchButton){ 
		// Draws an 80-pixel square centred on the tap point. For example, xPos 300 and yPos 500
		// give a rectangle from (260,460).
		GUI.DrawTexture(new Rect(xPos-40, yPos-40, 80, 80), touchButton);
		// OnGUI can run several times per frame, and clearing proceed makes the AutoMove trigger
		// fire once per display. The image keeps drawing until DisableButtonDisplay hides it.
		if(proceed == true){
			proceed = false;
			AutoMove am = gameObject.GetComponent< AutoMove >();
			am.callTheFn = true;
			StartCoroutine("DisableButtonDisplay");
		}
		}
	}
	/// <summary>
	/// Hides the touch button 0.3 seconds after it has triggered AutoMove.
	/// </summary>
	IEnumerator DisableButtonDisplay() {
  		yield return new WaitForSeconds(0.3f);
		showTouchButton = false;
	}
}
