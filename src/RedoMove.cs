/*
 * Replays the most recently undone action: reads the top entry of its own history arrays, restores
 * the cards involved, and pushes a mirrored entry onto UndoMove's arrays so the action can be
 * undone again. Update runs DoRedo once when curState is redo, clearing the state first. Three
 * kinds of entry are handled: a stock reset, a single-card move and a multiple-card drag, whose
 * card records sit in separate arrays addressed by index ranges. Column counters in CardGen,
 * StockCard and GameHandler are adjusted to match, and each performed redo moves one entry count
 * from this component to UndoMove.
 */
using UnityEngine;

public class RedoMove : MonoBehaviour {
	
	/// <summary>
	/// Number of used entries in moveDetails; a redo reads the entry at noOfMoves - 1.
	/// </summary>
	public int noOfMoves;
	public int noOfMulCardMoves;
	/// <summary>
	/// One recorded action, holding two states in its c and p fields: a redo places the card at the
	/// p values and hands UndoMove a copy with c and p swapped. The four Empty flags are written
	/// back into GameHandler when the destination column is above 9.
	/// </summary>
	public struct move {
        public GameObject theCard;
        public int cCol;
        public int cRow;
        public int pCol;
        public int pRow;
        public string cTag;
        public string pTag;
        public Vector3 cPos;
        public Vector3 pPos;
	    public GameObject prevCard;
	    public string prevCardPTag;
	    public GameObject otherCard;
	    public bool multipleCardDrag;
	    public bool stockResetMove;
	    public bool spEmpty;
	    public bool heEmpty;
	    public bool clEmpty;
	    public bool diEmpty;
	};
	public move[] moveDetails = new move[200];
	/// <summary>
	/// Multiple-card drag record: startIndex and endIndex mark an inclusive range in mMove, and noc
	/// is carried across unchanged.
	/// </summary>
	public struct info {
		public int startIndex;
		public int endIndex;
	    public GameObject prevCard;
	    public string prevCardPTag;
	    public GameObject otherCard;
	    public int noc;
	};
	public info[] mulMoveDet = new info[200];
	
		public struct mul {
        public GameObject theCard;
        public int cCol;
        public int cRow;
        public int pCol;
        public int pRow;
        public string cTag;
        public string pTag;
        public Vector3 cPos;
        public Vector3 pPos;
	};
	public mul[] mMove = new mul[300];
	
	/// <summary>
	/// Stock reset record, an inclusive index range into stResCardDet.
	/// </summary>
	public struct stRes {
		public int startIndex;
		public int endIndex;
	    public int noc; 	
	}
	public stRes[] stResMoveDet = new stRes[50];

	public struct stResDet {
        public GameObject theCard;
        public int cCol;
        public int cRow;
        public int pCol;
        public int pRow;
        public string cTag;
        public string pTag;
        public Vector3 cPos;
        public Vector3 pPos;
	}
	public stResDet[] stResCardDet = new stResDet[500];	
	
	/// <summary>
	/// Count of mMove records; a multiple-card redo moves cards only when this is above zero.
	/// </summary>
	public int noOfCards;
	public int noOfStockResets;
	public int noOfStResCards;
	/// <summary>
	/// DoRedo does nothing unless this is true.
	/// </summary>
	public bool lastMoveIsUndo;	

	private UndoMove uMove;
	
	public GameObject Spade;
	public GameObject Heart;
	public GameObject Club;
	public GameObject Diamond;
	public GameObject Stock;	
	
	private enum redoState { redo, none };
	
	/// <summary>
	/// Set to redo to request a redo; Update clears it before calling DoRedo, so one request gives
	/// one redo.
	/// </summary>
	private redoState curState;
	/// <summary>
	/// True only while DoRedo runs from Update.
	/// </summary>
	private bool redoIsInProgress;
	
    private GameHandler gh;
	
    private CardGen cg;
    private StockCard sc;
	// Use this for initialization
	void Start () {
		lastMoveIsUndo = false;
		noOfMoves = 0;
		noOfMulCardMoves = 0;
		noOfCards = 0;
		noOfStockResets = 0;
		noOfStResCards = 0;
		
        curState = redoState.none;
        redoIsInProgress = false;
		
		// GameHandler, StockCard and UndoMove are taken from this same GameObject, and CardGen
		// from the object named CardGenObj.
		gh = GetComponent<GameHandler>();
        cg = GameObject.Find("CardGenObj").GetComponent<CardGen>();
        sc = GetComponent<StockCard>();
        uMove = GetComponent<UndoMove>();
	}
	
	// Update is called once per frame
	void Update () {
	    if (curState == redoState.redo) {
            curState= redoState.none;
            redoIsInProgress = true;
            DoRedo();
	    }
	}
	
	void DoRedo() {
		Debug.Log("RRRRRRREEEEEEEEEDDDDDDDDDDDDDOOOOOOOO");
		// Runs only when lastMoveIsUndo is set and there is at least one entry; the entry at
		// noOfMoves - 1 is the one redone.
		if (lastMoveIsUndo && noOfMoves > 0) {
			if (moveDetails[noOfMoves-1].stockResetMove) {
				// UndoMove's entry is written at its current counts, which advance only after the
				// copy, at the end of each branch.
				uMove.moveDetails[uMove.noOfMoves].stockResetMove = true;
				if (noOfStockResets > 0) {
			        uMove.stResMoveDet[uMove.noOfStockResets].startIndex = stResMoveDet[noOfStockResets-1].startIndex;
			        uMove.stResMoveDet[uMove.noOfStockResets].endIndex = stResMoveDet[noOfStockResets-1].endIndex;
			        uMove.stResMoveDet[uMove.noOfStockResets].noc = stResMoveDet[noOfStockResets-1].noc;
			        // Each card record is copied to UndoMove with c and p swapped. The card is
			        // then returned to pPos, turned 180 degrees about z and given pTag; cg.fddTop
			        // rises by one and sc.fudTop falls by one but is held at zero. Null card
			        // records are skipped and add no UndoMove record.
			        int i = stResMoveDet[noOfStockResets-1].startIndex;
			        // The loop covers startIndex through endIndex inclusive, and runs only when
			        // startIndex is not above endIndex.
			        if(i <= stResMoveDet[noOfStockResets-1].endIndex) {
			            for(; i <= stResMoveDet[noOfStockResets-1].endIndex; i++) {
			                if(stResCardDet[i].theCard != null) {
			                    uMove.stResCardDet[uMove.noOfStResCards].theCard = stResCardDet[i].theCard;
								uMove.stResCardDet[uMove.noOfStResCards].cCol = stResCardDet[i].pCol;
			                    uMove.stResCardDet[uMove.noOfStResCards].pCol = stResCardDet[i].cCol;
			                    uMove.stResCardDet[uMove.noOfStResCards].cRow = stResCardDet[i].pRow;
			                    uMove.stResCardDet[uMove.noOfStResCards].pRow = stResCardDet[i].cRow;
								uMove.stResCardDet[uMove.noOfStResCards].cTag = stResCardDet[i].pTag;
								uMove.stResCardDet[uMove.noOfStResCards].pTag = stResCardDet[i].cTag;
			                    uMove.stResCardDet[uMove.noOfStResCards].cPos = stResCardDet[i].pPos;
			                    uMove.stResCardDet[uMove.noOfStResCards].pPos = stResCardDet[i].cPos;
			                    stResCardDet[i].theCard.transform.position = stResCardDet[i].pPos;
			                    stResCardDet[i].theCard.transform.Rotate(0,0,180);
			                    stResCardDet[i].theCard.tag = stResCardDet[i].pTag;
			                    cg.fddTop++;
							    if(sc.fudTop > 0) {
				                    sc.fudTop -= 1;
				                } else {
				                    sc.fudTop = 0;
				                }
								uMove.noOfStResCards++;
					        	CardProperty cp = stResCardDet[i].theCard.GetComponent<CardProperty>();
		            			cp.currentColumn = stResCardDet[i].pCol;
							}
						}
					   // The Stock object's collider is switched off once the range has been
					   // processed.
					   Stock.collider.enabled = false;
					}
					// The reset record count passes to UndoMove only when a record exists; the
					// move entry itself still passes at the end.
					noOfStockResets--;
					uMove.noOfStockResets++;
				}				
			} else if (!moveDetails[noOfMoves-1].multipleCardDrag) {
				// Single-card move: positions, columns, rows and tags are mirrored into UndoMove,
				// while prevCard, prevCardPTag and otherCard are copied as they are.
				uMove.moveDetails[uMove.noOfMoves].theCard = moveDetails[noOfMoves-1].theCard;
				uMove.moveDetails[uMove.noOfMoves].cCol = moveDetails[noOfMoves-1].pCol;
				uMove.moveDetails[uMove.noOfMoves].cRow = moveDetails[noOfMoves-1].pRow;
				uMove.moveDetails[uMove.noOfMoves].pCol = moveDetails[noOfMoves-1].cCol;
				uMove.moveDetails[uMove.noOfMoves].pRow = moveDetails[noOfMoves-1].cRow;
				uMove.moveDetails[uMove.noOfMoves].cTag = moveDetails[noOfMoves-1].pTag;
				uMove.moveDetails[uMove.noOfMoves].pTag = moveDetails[noOfMoves-1].cTag;
			    uMove.moveDetails[uMove.noOfMoves].cPos = moveDetails[noOfMoves-1].pPos;
				uMove.moveDetails[uMove.noOfMoves].pPos = moveDetails[noOfMoves-1].cPos;
                uMove.moveDetails[uMove.noOfMoves].prevCard = moveDetails[noOfMoves-1].prevCard;
                uMove.moveDetails[uMove.noOfMoves].prevCardPTag = moveDetails[noOfMoves-1].prevCardPTag;
			    uMove.moveDetails[uMove.noOfMoves].otherCard = moveDetails[noOfMoves-1].otherCard;
				uMove.moveDetails[uMove.noOfMoves].multipleCardDrag = moveDetails[noOfMoves-1].multipleCardDrag;
				// The card that the move exposed gets its earlier tag back; if that tag is
				// Positioned, the card is also turned over and its collider disabled.
				if(moveDetails[noOfMoves-1].prevCard != null) {
					if(moveDetails[noOfMoves-1].prevCardPTag == "Positioned")
				    {   
				        moveDetails[noOfMoves-1].prevCard.transform.Rotate(0,0,180);
			            moveDetails[noOfMoves-1].prevCard.collider.enabled = false;
					 }
	                moveDetails[noOfMoves-1].prevCard.tag = moveDetails[noOfMoves-1].prevCardPTag;
                }
		        // Counters are adjusted from cp.currentColumn, where the card is now, before pCol
		        // replaces it at the end of this block, so that order must stay.
		        if(moveDetails[noOfMoves-1].theCard != null) {
		            moveDetails[noOfMoves-1].theCard.transform.position = moveDetails[noOfMoves-1].pPos;
		            moveDetails[noOfMoves-1].theCard.tag = moveDetails[noOfMoves-1].pTag;
		            CardProperty cp = moveDetails[noOfMoves-1].theCard.GetComponent<CardProperty>();
		            // Leaving a foundation (columns 10 to 13): the suit count drops and the
		            // tableau column pCol gains one. A pCol outside 1 to 7 changes no tableau
		            // count here.
		            if(cp.currentColumn > 9) {    
		                 // A card taken off a foundation lowers that suit's count, and the tableau
		                 // column pCol gains one.
		                 if(cp.currentColumn == 10) {
		                    gh.spadeCards--;
		                } else if(cp.currentColumn == 11) {
		                    gh.heartCards--;
		                } else if(cp.currentColumn == 12) {
		                    gh.clubCards--;
		                } else if(cp.currentColumn == 13) {
		                    gh.diamondCards--;
		                }
		                if(moveDetails[noOfMoves-1].pCol == 1) {
		                    cg.i1Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 2) {
		                    cg.i2Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 3) {
		                    cg.i3Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 4) {
		                    cg.i4Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 5) {
		                    cg.i5Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 6) {
		                    cg.i6Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 7) {
		                    cg.i7Top += 1;
		                }
		            } else if(cp.currentColumn < 8) {
		                 if(cp.currentColumn == 1) {
		                    cg.i1Top -= 1;
		                } else if(cp.currentColumn == 2) {
		                    cg.i2Top -= 1;
		                } else if(cp.currentColumn == 3) {
		                    cg.i3Top -= 1;
		                } else if(cp.currentColumn == 4) {
		                    cg.i4Top -= 1;
		                } else if(cp.currentColumn == 5) {
		                    cg.i5Top -= 1;
		                } else if(cp.currentColumn == 6) {
		                    cg.i6Top -= 1;
		                } else if(cp.currentColumn == 7) {
		                    cg.i7Top -= 1;
		                }
		     
		                if(moveDetails[noOfMoves-1].pCol == 1) {
		                    cg.i1Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 2) {
		                    cg.i2Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 3) {
		                    cg.i3Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 4) {
		                    cg.i4Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 5) {
		                    cg.i5Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 6) {
		                    cg.i6Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 7) {
		                    cg.i7Top += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 9) {
                            sc.fudTop += 1;
		                } else if(moveDetails[noOfMoves-1].pCol == 10) {
                            gh.spadeCards++;
                            gh.spadeFlag = false;
		            	} else if(moveDetails[noOfMoves-1].pCol == 11) {
                            gh.heartCards++;
                            gh.heartFlag = false;
                        } else if(moveDetails[noOfMoves-1].pCol == 12) {
                            gh.clubCards++;
                            gh.clubFlag = false;
		            	} else if(moveDetails[noOfMoves-1].pCol == 13) {
                            gh.diamondCards++;
                            gh.diamondFlag = false;
                        }

                        // For a foundation destination, all four empty flags are reset to the
                        // values stored with the entry.
                        if(moveDetails[noOfMoves-1].pCol > 9) {
                            gh.spadeEmpty = moveDetails[noOfMoves-1].spEmpty;
                            gh.heartEmpty = moveDetails[noOfMoves-1].heEmpty;
                            gh.clubEmpty = moveDetails[noOfMoves-1].clEmpty;
                            gh.diamondEmpty = moveDetails[noOfMoves-1].diEmpty;
                        }
		                if(moveDetails[noOfMoves-1].otherCard != null) {
		                    moveDetails[noOfMoves-1].otherCard.tag = "FaceUp";
		                }
		            } else if(cp.currentColumn == 9) {
						if(moveDetails[noOfMoves-1].pCol == 8) {
		                   moveDetails[noOfMoves-1].theCard.transform.Rotate(0,0,180);
		                   cg.fddTop++;
		                  if(sc.fudTop > 0) {
		                    sc.fudTop -= 1;
		                  } else {
		                    sc.fudTop = 0;
		                  }
						}
		            } else if(cp.currentColumn == 8) {
						if(moveDetails[noOfMoves-1].pCol == 9) {
		                  moveDetails[noOfMoves-1].theCard.transform.Rotate(0,0,180);
		                  cg.fddTop--;
		                  sc.fudTop += 1;
						}
		            }
		            cp.currentColumn = moveDetails[noOfMoves-1].pCol;
		            cp.currentRow = moveDetails[noOfMoves-1].pRow;
		        }
	    	} else {
				// Multiple-card drag: only the flag goes into UndoMove's move entry; the details
				// go into its mulMoveDet and mMove arrays.
				uMove.moveDetails[uMove.noOfMoves].multipleCardDrag = moveDetails[noOfMoves-1].multipleCardDrag;
				// If there is a record but noOfCards is zero, no cards move, yet the record count
				// still passes to UndoMove below.
				if(noOfMulCardMoves > 0)  {
					if(noOfCards > 0) {
					    uMove.mulMoveDet[uMove.noOfMulCardMoves].startIndex = mulMoveDet[noOfMulCardMoves-1].startIndex;
						uMove.mulMoveDet[uMove.noOfMulCardMoves].endIndex = mulMoveDet[noOfMulCardMoves-1].endIndex;
					    uMove.mulMoveDet[uMove.noOfMulCardMoves].prevCard = mulMoveDet[noOfMulCardMoves-1].prevCard;
					    uMove.mulMoveDet[uMove.noOfMulCardMoves].prevCardPTag = mulMoveDet[noOfMulCardMoves-1].prevCardPTag;
					    uMove.mulMoveDet[uMove.noOfMulCardMoves].otherCard = mulMoveDet[noOfMulCardMoves-1].otherCard;
					    uMove.mulMoveDet[uMove.noOfMulCardMoves].noc = mulMoveDet[noOfMulCardMoves-1].noc;
					    if(mulMoveDet[noOfMulCardMoves-1].prevCard != null) {
	    		              if(mulMoveDet[noOfMulCardMoves-1].prevCardPTag == "Positioned")
	                          {
         			              mulMoveDet[noOfMulCardMoves-1].prevCard.transform.Rotate(0,0,180);
				                  mulMoveDet[noOfMulCardMoves-1].prevCard.collider.enabled = false;
						      }
		               mulMoveDet[noOfMulCardMoves-1].prevCard.tag = mulMoveDet[noOfMulCardMoves-1].prevCardPTag;
                      }
	                  // The loop runs only when startIndex is below endIndex, and then covers
	                  // startIndex through endIndex inclusive; for example, 4 to 6 handles records
	                  // 4, 5 and 6.
	                  int i = mulMoveDet[noOfMulCardMoves-1].startIndex;
					  if(i < mulMoveDet[noOfMulCardMoves-1].endIndex) {
					      for(; i <= mulMoveDet[noOfMulCardMoves-1].endIndex; i++) {
						      // Each record is mirrored into UndoMove and counted there even when
						      // its card is null; only non-null cards are moved and retagged.
						      uMove.mMove[uMove.noOfCards].theCard = mMove[i].theCard;
						      uMove.mMove[uMove.noOfCards].cCol = mMove[i].pCol;
						      uMove.mMove[uMove.noOfCards].pCol = mMove[i].cCol;
						      uMove.mMove[uMove.noOfCards].pRow = mMove[i].cRow;
						      uMove.mMove[uMove.noOfCards].cRow = mMove[i].pRow;
						      uMove.mMove[uMove.noOfCards].cPos = mMove[i].pPos;
						      uMove.mMove[uMove.noOfCards].pPos = mMove[i].cPos;
						      uMove.mMove[uMove.noOfCards].cTag = mMove[i].pTag;
						      uMove.mMove[uMove.noOfCards].pTag = mMove[i].cTag;
						      uMove.noOfCards++;
		                      if(mMove[i].theCard != null) {
		                          mMove[i].theCard.transform.position = mMove[i].pPos;
		                          mMove[i].theCard.tag = mMove[i].pTag;
		                          CardProperty cp = mMove[i].theCard.GetComponent<CardProperty>();
		                          // Tableau counts change only when the card is now in columns 1
		                          // to 7 and, for the increase, when pCol is 1 to 7; no other
		                          // counters change in this branch.
		                          if(cp.currentColumn < 8) {
		                              if(cp.currentColumn == 1) {
		                                  cg.i1Top -= 1;
		                              } else if(cp.currentColumn == 2) {
		                                  cg.i2Top -= 1;
		                              } else if(cp.currentColumn == 3) {
		                                  cg.i3Top -= 1;
		                              } else if(cp.currentColumn == 4) {
		                                  cg.i4Top -= 1;
		                              } else if(cp.currentColumn == 5) {
		                                  cg.i5Top -= 1;
		                              } else if(cp.currentColumn == 6) {
		                                  cg.i6Top -= 1;
		                              } else if(cp.currentColumn == 7) {
		                                  cg.i7Top -= 1;
		                              }
		                              if(mMove[i].pCol == 1) {
				                           cg.i1Top += 1;
		                              } else if(mMove[i].pCol == 2) {
				                           cg.i2Top += 1;
		                              } else if(mMove[i].pCol == 3) {
				                           cg.i3Top += 1;
		                              } else if(mMove[i].pCol == 4) {
			    		                   cg.i4Top += 1;
				                      } else if(mMove[i].pCol == 5) {
				                           cg.i5Top += 1;
				                      } else if(mMove[i].pCol == 6) {
				                           cg.i6Top += 1;
				                      } else if(mMove[i].pCol == 7) {
				                           cg.i7Top += 1;
		                              }
		                          }
		                          cp.currentColumn = mMove[i].pCol;
		                          cp.currentRow = mMove[i].pRow;
		                      }
		                  }
	                    // Reached only when the range loop ran; otherCard is then tagged FaceUp
	                    // again.
	                    if(mulMoveDet[noOfMulCardMoves-1].otherCard != null) {
	    		            mulMoveDet[noOfMulCardMoves-1].otherCard.tag = "FaceUp";
	                    }
	                }
				 }
	             noOfMulCardMoves--;
				 uMove.noOfMulCardMoves++;
	    	}
	    	}
		    // Every performed redo moves one entry from this history to UndoMove's, whatever its
		    // kind.
		    noOfMoves--;
			uMove.noOfMoves++;
		}
        redoIsInProgress= false;
	}
	
}
