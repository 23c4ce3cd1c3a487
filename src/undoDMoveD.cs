/*
 * Undoes the latest recorded move against the CardGen column counts and the DrawTwo suit state.
 * moveDetails is a stack of move kinds counted by noOfMoves, and sDetails a stack of single-card
 * records counted by singleCardMoves. DoUndo pops one move. When that move is a single-card move,
 * it also pops the newest record and puts the moved card, the card it sat on and one other card
 * back to their stored state. It then shifts the column and suit counts back and, if needed,
 * raycasts the four suit pile placeholders to reset their empty flags.
 */
using UnityEngine;

public class UndoDMoveD : MonoBehaviour {
	enum undoState { undo, none }
	
	/// <summary>
	/// One single-card move. The p fields hold the card's column, row, position and tag before the
	/// move, and the c fields after it. DoUndo reads columns 1 to 7 as tableau columns and columns
	/// 10 to 13 as the spade, heart, club and diamond piles.
	/// </summary>
	public struct SingleCardMove {
		public GameObject theCard;
		public int pCol;
		public int pRow;
		public Vector3 pPos;
		public string pTag;
		
		public int cCol;
		public int cRow;
		public Vector3 cPos;
		public string cTag;
		
		/// <summary>
		/// The card the moved card left behind, with its tag from before the move. A stored
		/// Positioned tag makes DoUndo turn that card back over.
		/// </summary>
		public GameObject prevCard;
		public string prevCardTag;
		
		/// <summary>
		/// A further card whose tag DoUndo restores; nothing else about it changes.
		/// </summary>
		public GameObject otherCard;
		public string otherCardTag;
	};
	
	public struct Move {
		public undoMove curMove;
	};
	
	/// <summary>
	/// noOfMoves and singleCardMoves count the filled entries of moveDetails and sDetails, so the
	/// newest entry of each sits at its count minus 1.
	/// </summary>
	public int noOfMoves;
	public int singleCardMoves;
	public Move[] moveDetails = new Move[500];
	public SingleCardMove[] sDetails = new SingleCardMove[500];
	
	private undoState curState;
	private bool undoIsInProgress;
	private CardGen cg;
	private DrawTwo dt;
	
	public GameObject Spade;
	public GameObject Heart;
	public GameObject Club;
	public GameObject Diamond;
	
	// Use this for initialization
	void Start () {
		noOfMoves = 0;
		singleCardMoves = 0;
		undoIsInProgress = false;
		// Requires a GameObject named CardGenObj carrying a CardGen, and a DrawTwo on this same
		// GameObject.
		cg = GameObject.Find("CardGenObj").GetComponent<CardGen>();
		dt = GetComponent<DrawTwo>();	
	}
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI() {
	}
	
	void DoUndo() {
		print ("hi");
		if (noOfMoves > 0) {
			// Only single-card moves are restored here. Any other move kind just loses its entry
			// through noOfMoves-- below.
			if (moveDetails[noOfMoves-1].curMove == undoMove.singleCardMove) {
				if (singleCardMoves > 0) {
					if (sDetails[singleCardMoves-1].prevCard != null) {
						
						// A prevCard stored as Positioned is rotated 180 degrees about Z and its
						// collider switched off before its old tag is put back.
						if (sDetails[singleCardMoves-1].prevCardTag == "Positioned") {
							sDetails[singleCardMoves-1].prevCard.transform.Rotate(0,0,180);
							sDetails[singleCardMoves-1].prevCard.collider.enabled = false;
						}
						
						sDetails[singleCardMoves-1].prevCard.tag = sDetails[singleCardMoves-1].prevCardTag;
					}
					
					if (sDetails[singleCardMoves-1].otherCard != null) {
						sDetails[singleCardMoves-1].otherCard.tag = sDetails[singleCardMoves-1].otherCardTag;
					}
					
					// The card returns to its stored position, tag, column and row. The counts
					// then move: a card undone from column 5 back to column 2 lowers cg.i5Top by 1
					// and raises cg.i2Top by 1.
					if (sDetails[singleCardMoves-1].theCard != null) {
						sDetails[singleCardMoves-1].theCard.transform.position = sDetails[singleCardMoves-1].pPos;
						sDetails[singleCardMoves-1].theCard.tag = sDetails[singleCardMoves-1].pTag;
						CardProperty cP = sDetails[singleCardMoves-1].theCard.GetComponent<CardProperty>();	
						cP.currentColumn = sDetails[singleCardMoves-1].pCol;
						cP.currentRow = sDetails[singleCardMoves-1].pRow;
						
						if (sDetails[singleCardMoves-1].cCol == 1) {
							cg.i1Top -= 1;
						}
						
						if (sDetails[singleCardMoves-1].cCol == 2) {
							cg.i2Top -= 1;
						}
						
						if (sDetails[singleCardMoves-1].cCol == 3) {
							cg.i3Top -= 1;
						}
						
						if (sDetails[singleCardMoves-1].cCol == 4) {
							cg.i4Top -= 1;
						}
						
						if (sDetails[singleCardMoves-1].cCol == 5) {
							cg.i5Top -= 1;
						}
						
						if (sDetails[singleCardMoves-1].cCol == 6) {
							cg.i6Top -= 1;
						}
						
						if (sDetails[singleCardMoves-1].cCol == 7) {
							cg.i7Top -= 1;
						}
						
						// Columns 10 to 13 map to the DrawTwo spade, heart, club and diamond
						// counts. Undoing a heart from pile 11 back to column 4 lowers
						// dt.heartCards and raises cg.i4Top.
						if (sDetails[singleCardMoves-1].cCol == 10) {
							dt.spadeCards -= 1;
						}
						if (sDetails[singleCardMoves-1].cCol == 11) {
							dt.heartCards -= 1;
						}
						if (sDetails[singleCardMoves-1].cCol == 12) {
							dt.clubCards -= 1;
						}
						if (sDetails[singleCardMoves-1].cCol == 13) {
							dt.diamondCards -= 1;
						}
						
						if (sDetails[singleCardMoves-1].pCol == 1) {
							cg.i1Top += 1;
						}
						
						if (sDetails[singleCardMoves-1].pCol == 2) {
							cg.i2Top += 1;
						}
						
						if (sDetails[singleCardMoves-1].pCol == 3) {
							cg.i3Top += 1;
						}
						
						if (sDetails[singleCardMoves-1].pCol == 4) {
							cg.i4Top += 1;
						}
						
						if (sDetails[singleCardMoves-1].pCol == 5) {
							cg.i5Top += 1;
						}
						
						if (sDetails[singleCardMoves-1].pCol == 6) {
							cg.i6Top += 1;
						}
						
						if (sDetails[singleCardMoves-1].pCol == 7) {
							cg.i7Top += 1;
						}
						
						// When the undone move had landed in row 0 of a suit pile, every suit
						// whose count is now 0 gets its flag set, and each pile is checked again
						// for emptiness.
						if (sDetails[singleCardMoves-1].cCol > 9 &&  sDetails[singleCardMoves-1].cRow == 0) {
							if (dt.spadeCards == 0) {
								dt.spadeFlag = true;	
							}
							
							if (dt.heartCards == 0) {
								dt.heartFlag = true;
							}
							
							if (dt.clubCards == 0) {
								dt.clubFlag = true;	
							}
							
							if (dt.diamondCards == 0) {
								dt.diamondFlag = true;
							}
							
							// The placeholders' colliders are on only for these four raycasts. A
							// pile counts as empty when the first hit is the placeholder itself
							// rather than a card lying on it.
							Spade.collider.enabled = true;
							Heart.collider.enabled = true;
							Club.collider.enabled = true;
							Diamond.collider.enabled = true;
							
							Vector3 nPS = Camera.main.WorldToScreenPoint(Spade.transform.position);
							Ray rS = Camera.main.ScreenPointToRay(nPS);
							RaycastHit hitS;
							
							Vector3 nPH = Camera.main.WorldToScreenPoint(Heart.transform.position);
							Ray rH = Camera.main.ScreenPointToRay(nPH);
							RaycastHit hitH;
							
							Vector3 nPC = Camera.main.WorldToScreenPoint(Club.transform.position);
							Ray rC = Camera.main.ScreenPointToRay(nPC);
							RaycastHit hitC;
							
							Vector3 nPD = Camera.main.WorldToScreenPoint(Diamond.transform.position);
							Ray rD = Camera.main.ScreenPointToRay(nPD);
							RaycastHit hitD;
							
							
							if (Physics.Raycast(rS, out hitS)) {
								if (hitS.collider.name == "Spade") {
									dt.spadeEmpty = true;
								}
								else {
									dt.spadeEmpty = false;
								}
							}
							else {
								dt.spadeEmpty = false;	
							}
							
							
							if (Physics.Raycast(rH, out hitH)) {
								if (hitH.collider.name == "Heart") {
									dt.heartEmpty = true;
								}
								else {
									dt.heartEmpty = false;
								}
							}
							else {
								dt.heartEmpty = false;	
							}
							
							
							if (Physics.Raycast(rC, out hitC)) {
								if (hitC.collider.name == "Club") {
									dt.clubEmpty = true;
								}
								else {
									dt.clubEmpty = false;
								}
							}
							else {
								dt.clubEmpty = false;	
							}
							
							
							if (Physics.Raycast(rD, out hitD)) {
								if (hitD.collider.name == "Diamond") {
									dt.diamondEmpty = true;
								}
								else {
									dt.diamondEmpty = false;
								}
							}
							else {
								dt.diamondEmpty = false;	
							}
							
							Spade.collider.enabled = false;
							Heart.collider.enabled = false;
							Club.collider.enabled = false;
							Diamond.collider.enabled = false;
						}
					}
					// The record is dropped only inside a single-card undo. With singleCardMoves
					// at 0, nothing is restored, but the move entry is still removed.
					singleCardMoves--;
				}
			}	
			noOfMoves--;
		}
		
		// Cleared on every call, including when there was nothing to undo.
		undoIsInProgress = false;
	}
}
