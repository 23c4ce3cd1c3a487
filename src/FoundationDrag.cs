/*
 * Places a card the player has dropped onto a foundation slot, judging the drop by its screen
 * position. FoundationCardDrag reads the current card and drop point from the GameHandler on the
 * same object and the column stacks from the CardGen on obj1, then checks that the card is the
 * next number for its suit. While the suit has no slot yet, the drop point must lie near an empty
 * slot before that slot is claimed. On success the method moves the card, writes a single-card
 * entry to UndoDrawOne, shortens the source column or the StockCard pile, raycasts to turn up the
 * card that was beneath, and updates the score and timing on GameHandler.
 */
using UnityEngine;

/// <summary>
/// Start must run before FoundationCardDrag, because it sets the drop tolerances and the undo
/// reference.
/// </summary>
public class FoundationDrag : MonoBehaviour
{
    GameHandler gh;
    
    CardProperty cp;
    
    StockCard sc;
    
    int prevColumn;
    
    int nextColumn;
    
    public GameObject obj1;
    
    GameObject[] gos;
    
    CardGen cg;

    public GameObject Spade, Heart, Club, Diamond;

    /// <summary>
    /// Screen positions of the four slots, recomputed at the start of every call.
    /// </summary>
    Vector3 spPos, hePos, clPos, diPos;

    /// <summary>
    /// World position of the card beneath the dragged one in its source column. The raycast after
    /// the move aims at it.
    /// </summary>
    Vector3 lastPos;
    bool next;
    
    /// <summary>
    /// Set when the source column has no card beneath the dragged one, so no card is turned up.
    /// </summary>
    bool noRay;
    
    /// <summary>
    /// First letter of the card's name, compared with 's', 'h', 'c' and 'd' to choose the suit
    /// block.
    /// </summary>
    char toc;
    
    Vector3 zero;
    
    float valX;
        
    float valY;
    
    public ParticleEmitter spadeParticle;
    
    public ParticleEmitter heartParticle;
    
    public ParticleEmitter clubParticle;
    
    public ParticleEmitter diamondParticle;
    
    ParticleEmitter pEm;
    
    UndoDrawOne uM;
    
    int previousRowValue;
    
    // Use this for initialization
    void Start()
    {
        // Drop tolerances come from the screen size, and a drop counts within twice each value on
        // either side of a slot. On a 1000 by 600 screen, valX is 46 and valY is 49.8, so the
        // window reaches 92 pixels across and 99.6 pixels up or down.
        valX = 0.046f * Screen.width; 
        valY = 0.083f * Screen.height;
        
        zero.x = 0;
        zero.y = 0;
        zero.z = 0;
        uM = GetComponent<UndoDrawOne>();
    }

    // Update is called once per frame
    void Update()
    {
    
    }
    
    /// <summary>
    /// Always returns true. A completed move is shown by gh.success, the advanced undo counters and
    /// the card's "Dest" tag. With no match, only the collider toggling takes effect.
    /// </summary>
    public bool FoundationCardDrag()
    {
        spPos = Camera.main.WorldToScreenPoint(Spade.transform.position);
        hePos = Camera.main.WorldToScreenPoint(Heart.transform.position);
        clPos = Camera.main.WorldToScreenPoint(Club.transform.position);
        diPos = Camera.main.WorldToScreenPoint(Diamond.transform.position);

        // Per-call fields are reset here because the reset at the end runs only after a completed
        // move.
        prevColumn = 0;
        nextColumn = 0;
        next = false;
        noRay = false;
        lastPos = zero;
        
        Spade.collider.enabled = true;
        Heart.collider.enabled = true;
        Club.collider.enabled = true;
        Diamond.collider.enabled = true;
        
        gh = gameObject.GetComponent<GameHandler>();
        cg = obj1.GetComponent<CardGen>();
        cp = gh.curCard.GetComponent<CardProperty>();
        
        toc = (gh.curCard.name)[0];
        prevColumn = cp.currentColumn;
        previousRowValue = cp.currentRow;
        
        // The dragged card's collider stays off for the whole call, so the raycast below cannot
        // hit it. It is switched back on at the end on every path.
        gh.curCard.collider.enabled = false;

        // Index Top - 2 is the card under the dragged one: with i5Top = 4 the ray aims at
        // i5Details[2], and with i5Top below 2 noRay is set. Column 9 is not looked up here. Its
        // raycast is skipped further down.
        if (prevColumn == 1)
        {
            if (cg.i1Top - 2 >= 0)
                lastPos = cg.i1Details[cg.i1Top - 2];
            else
                noRay = true;
        }
        if (prevColumn == 2)
        {
            if (cg.i2Top - 2 >= 0)
                lastPos = cg.i2Details[cg.i2Top - 2];
            else
                noRay = true;
        }
        if (prevColumn == 3)
        {
            if (cg.i3Top - 2 >= 0)
                lastPos = cg.i3Details[cg.i3Top - 2];
            else
                noRay = true;
        }              
        if (prevColumn == 4)
        {
            if (cg.i4Top - 2 >= 0)
                lastPos = cg.i4Details[cg.i4Top - 2];
            else
                noRay = true;
        }     
        if (prevColumn == 5)
        {
            if (cg.i5Top - 2 >= 0)
                lastPos = cg.i5Details[cg.i5Top - 2];
            else
                noRay = true;
        }                 
        if (prevColumn == 6)
        {
            if (cg.i6Top - 2 >= 0)
                lastPos = cg.i6Details[cg.i6Top - 2];
            else
                noRay = true;
        }              
        if (prevColumn == 7)
        {
            if (cg.i7Top - 2 >= 0)
                lastPos = cg.i7Details[cg.i7Top - 2];
            else
                noRay = true;
        }
       
        // Passes only if the card's no is one above the spades already placed. While spadeFlag is
        // set, a slot is claimed only if it is empty and endPos lies inside its window. Slots are
        // tried in the order Spade, Heart, Club, Diamond, so with overlapping windows the first
        // empty one wins. Once spadeFlag is clear, the drop point is not checked and the card goes
        // to the suit's slot.
        if(toc == 's' && gh.spadeCards == cp.no - 1)
        {
            if (gh.spadeFlag && gh.spadeEmpty && gh.endPos.x > (spPos.x - 2 * valX) && gh.endPos.x < (spPos.x + (2 * valX)) && gh.endPos.y > (spPos.y - 2*valY) && gh.endPos.y < (spPos.y + (2 * valY)))
            {
                gh.spadePosition = Spade.transform.position;
                gh.spadeEmpty = false;
                gh.spadeFlag = false;
            }
            if (gh.spadeFlag && gh.heartEmpty && gh.endPos.x > (hePos.x - 2 * valX) && gh.endPos.x < (hePos.x + (2 * valX)) && gh.endPos.y > (hePos.y - 2*valY) && gh.endPos.y < (hePos.y + (2 * valY)))
            {
                gh.spadePosition = Heart.transform.position;
                gh.heartEmpty = false;
                gh.spadeFlag = false;
            }
            if (gh.spadeFlag && gh.clubEmpty && gh.endPos.x > (clPos.x - 2 * valX) && gh.endPos.x < (clPos.x + (2 * valX)) && gh.endPos.y > (clPos.y - 2*valY) && gh.endPos.y < (clPos.y + (2 * valY)))
            {
                gh.spadePosition = Club.transform.position;
                gh.clubEmpty = false;
                gh.spadeFlag = false;
            }
            if (gh.spadeFlag && gh.diamondEmpty && gh.endPos.x > (diPos.x - 2 * valX) && gh.endPos.x < (diPos.x + (2 * valX)) && gh.endPos.y > (diPos.y - 2*valY) && gh.endPos.y < (diPos.y + (2 * valY)))
            {
                gh.spadePosition = Diamond.transform.position;
                gh.diamondEmpty = false;
                gh.spadeFlag = false;
            }
            // If the flag is still set, the drop missed every empty slot or none was empty, and
            // the card stays put. Each placed card sits 0.01 higher than the one before.
            if(!gh.spadeFlag)
            {
                next = true;
                nextColumn = 10;
                gh.spadePosition.y = gh.spadePosition.y + 0.01f;
            }
        }

        if(toc == 'h' && gh.heartCards == cp.no - 1)
        {
            if (gh.heartFlag && gh.spadeEmpty && gh.endPos.x > (spPos.x - 2 * valX) && gh.endPos.x < (spPos.x + (2 * valX)) && gh.endPos.y > (spPos.y - 2*valY) && gh.endPos.y < (spPos.y + (2 * valY)))
            {
                gh.heartPosition = Spade.transform.position;
                gh.spadeEmpty = false;
                gh.heartFlag = false;
            }
            if (gh.heartFlag && gh.heartEmpty && gh.endPos.x > (hePos.x - 2 * valX) && gh.endPos.x < (hePos.x + (2 * valX)) && gh.endPos.y > (hePos.y - 2*valY) && gh.endPos.y < (hePos.y + (2 * valY)))
            {
                gh.heartPosition = Heart.transform.position;
                gh.heartEmpty = false;
                gh.heartFlag = false;
            }
            if (gh.heartFlag && gh.clubEmpty && gh.endPos.x > (clPos.x - 2 * valX) && gh.endPos.x < (clPos.x + (2 * valX)) && gh.endPos.y > (clPos.y - 2*valY) && gh.endPos.y < (clPos.y + (2 * valY)))
            {
                gh.heartPosition = Club.transform.position;
                gh.clubEmpty = false;
                gh.heartFlag = false;
            }
            if (gh.heartFlag && gh.diamondEmpty && gh.endPos.x > (diPos.x - 2 * valX) && gh.endPos.x < (diPos.x + (2 * valX)) && gh.endPos.y > (diPos.y - 2*valY) && gh.endPos.y < (diPos.y + (2 * valY)))
            {
                gh.heartPosition = Diamond.transform.position;
                gh.diamondEmpty = false;
                gh.heartFlag = false;
            }
            if(!gh.heartFlag)
            {
                next = true;
                nextColumn = 11;
                gh.heartPosition.y = gh.heartPosition.y + 0.01f;
            }
        }
        
        if(toc == 'c' && gh.clubCards == cp.no - 1)
        {
            if (gh.clubFlag && gh.spadeEmpty && gh.endPos.x > (spPos.x - 2 * valX) && gh.endPos.x < (spPos.x + (2 * valX)) && gh.endPos.y > (spPos.y - 2*valY) && gh.endPos.y < (spPos.y + (2 * valY)))
            {
                gh.clubPosition = Spade.transform.position;
                gh.spadeEmpty = false;
                gh.clubFlag = false;
            }
            if (gh.clubFlag && gh.heartEmpty && gh.endPos.x > (hePos.x - 2 * valX) && gh.endPos.x < (hePos.x + (2 * valX)) && gh.endPos.y > (hePos.y - 2*valY) && gh.endPos.y < (hePos.y + (2 * valY)))
            {
                gh.clubPosition = Heart.transform.position;
                gh.heartEmpty = false;
                gh.clubFlag = false;
            }
            if (gh.clubFlag && gh.clubEmpty && gh.endPos.x > (clPos.x - 2 * valX) && gh.endPos.x < (clPos.x + (2 * valX)) && gh.endPos.y > (clPos.y - 2*valY) && gh.endPos.y < (clPos.y + (2 * valY)))
            {
                gh.clubPosition = Club.transform.position;
                gh.clubEmpty = false;
                gh.clubFlag = false;
            }
            if (gh.clubFlag && gh.diamondEmpty && gh.endPos.x > (diPos.x - 2 * valX) && gh.endPos.x < (diPos.x + (2 * valX)) && gh.endPos.y > (diPos.y - 2*valY) && gh.endPos.y < (diPos.y + (2 * valY)))
            {
                gh.clubPosition = Diamond.transform.position;
                gh.diamondEmpty = false;
                gh.clubFlag = false;
            }
            if(!gh.clubFlag)
            {
                next = true;
                nextColumn = 12;
                gh.clubPosition.y = gh.clubPosition.y + 0.01f;
            }
        }
        
        if(toc == 'd' && gh.diamondCards == cp.no - 1)
        {
            if (gh.diamondFlag && gh.spadeEmpty && gh.endPos.x > (spPos.x - 2 * valX) && gh.endPos.x < (spPos.x + (2 * valX)) && gh.endPos.y > (spPos.y - 2*valY) && gh.endPos.y < (spPos.y + (2 * valY)))
            {
                gh.diamondPosition = Spade.transform.position;
                gh.spadeEmpty = false;
                gh.diamondFlag = false;
            }
            if (gh.diamondFlag && gh.heartEmpty && gh.endPos.x > (hePos.x - 2 * valX) && gh.endPos.x < (hePos.x + (2 * valX)) && gh.endPos.y > (hePos.y - 2*valY) && gh.endPos.y < (hePos.y + (2 * valY)))
            {
                gh.diamondPosition = Heart.transform.position;
                gh.heartEmpty = false;
                gh.diamondFlag = false;
            }
            if (gh.diamondFlag && gh.clubEmpty && gh.endPos.x > (clPos.x - 2 * valX) && gh.endPos.x < (clPos.x + (2 * valX)) && gh.endPos.y > (clPos.y - 2*valY) && gh.endPos.y < (clPos.y + (2 * valY)))
            {
                gh.diamondPosition = Club.transform.position;
                gh.clubEmpty = false;
                gh.diamondFlag = false;
            }
            if (gh.diamondFlag && gh.diamondEmpty && gh.endPos.x > (diPos.x - 2 * valX) && gh.endPos.x < (diPos.x + (2 * valX)) && gh.endPos.y > (diPos.y - 2*valY) && gh.endPos.y < (diPos.y + (2 * valY)))
            {
                gh.diamondPosition = Diamond.transform.position;
                gh.diamondEmpty = false;
                gh.diamondFlag = false;
            }
            if(!gh.diamondFlag)
            {
                next = true;
                nextColumn = 13;
                gh.diamondPosition.y = gh.diamondPosition.y + 0.01f;
            }
        }
        
        // Skipped when the card's column already equals the target code.
        if (next && prevColumn != nextColumn)
        {
            if (prevColumn != 0 || nextColumn != 0)
            {
                // Type 1 in whichMove marks a single-card move. Its fields go to sDetails at
                // noOfSingleCardMoves, which is advanced only at the end. The card's position and
                // tag are saved before it moves.
                uM.whichMove[uM.noOfMoves] = 1;
                uM.noOfMoves++;
                uM.sDetails[uM.noOfSingleCardMoves].cCard = gh.curCard;
                uM.sDetails[uM.noOfSingleCardMoves].cCol = nextColumn;
                uM.sDetails[uM.noOfSingleCardMoves].pPos = gh.curCard.transform.position;
                uM.sDetails[uM.noOfSingleCardMoves].pTag = gh.curCard.tag;
                // Shrinks the source column's stack by one, so its next card counts as the top.
                if (prevColumn == 1)
                {
                    cg.i1Top--;
                }
                if (prevColumn == 2)
                {
                    cg.i2Top--;
                }
                if (prevColumn == 3)
                {
                    cg.i3Top--;
                }
                if (prevColumn == 4)
                {
                    cg.i4Top--;
                }
                if (prevColumn == 5)
                {
                    cg.i5Top--;
                }
                if (prevColumn == 6)
                {
                    cg.i6Top--;
                }
                if (prevColumn == 7)
                {
                    cg.i7Top--;
                }
                // For column 9, the StockCard counter on this object is lowered, but never below
                // 0.
                if (prevColumn == 9)
                {
                    sc = gameObject.GetComponent<StockCard>();
                    if (sc.fudTop > 0)
                    {
                        sc.fudTop--;
                    }
                    else
                        sc.fudTop = 0;
                }
                
                // pCol and pRow are read from the card before currentColumn and currentRow are
                // replaced with the target code and 0.
                cp = gh.curCard.GetComponent<CardProperty>();
                uM.sDetails[uM.noOfSingleCardMoves].pCol = cp.currentColumn;
                uM.sDetails[uM.noOfSingleCardMoves].pRow = cp.currentRow;
                cp.currentColumn = nextColumn;
                cp.currentRow = 0;
                uM.sDetails[uM.noOfSingleCardMoves].cRow = cp.currentColumn;
                
                // Each branch moves the card to its suit's slot, raises the suit's count for the
                // next number check, tags it "Dest" and starts a particle burst there.
                if (nextColumn == 10)
                {
                    gh.curCard.transform.position = gh.spadePosition;
                    gh.spadeCards ++;
                    gh.curCard.tag = "Dest";
                    pEm = Instantiate(spadeParticle, gh.spadePosition, spadeParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }
                if (nextColumn == 11)
                {
                    gh.curCard.transform.position = gh.heartPosition;
                    gh.heartCards ++;
                    gh.curCard.tag = "Dest";
                    pEm = Instantiate(heartParticle, gh.heartPosition, heartParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }
                if (nextColumn == 12)
                {
                    gh.curCard.transform.position = gh.clubPosition;
                    gh.clubCards ++;
                    gh.curCard.tag = "Dest";
                    pEm = Instantiate(clubParticle, gh.clubPosition, clubParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }
                if (nextColumn == 13)
                {
                    gh.curCard.transform.position = gh.diamondPosition;
                    gh.diamondCards ++;
                    gh.curCard.tag = "Dest";
                    pEm = Instantiate(diamondParticle, gh.diamondPosition, diamondParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }    
                // Saved after the branches, so the entry holds the slot position the card was
                // moved to.
                uM.sDetails[uM.noOfSingleCardMoves].cPos = gh.curCard.transform.position;
                uM.sDetails[uM.noOfSingleCardMoves].cTag = gh.curCard.tag;
                uM.sDetails[uM.noOfSingleCardMoves].nCard = null;
                
                cp.currentPosition = gh.curCard.transform.position;
                cp.currentTag = gh.curCard.tag;

                Vector3 initPos;
                // lastPos is projected to the screen and back into a ray from the main camera, so
                // the ray crosses the card that lay beneath.
                initPos = Camera.main.WorldToScreenPoint(lastPos);
                Ray checkRay = Camera.main.ScreenPointToRay(initPos);
                
                gos = GameObject.FindGameObjectsWithTag("Positioned");
                
                RaycastHit hit1;
                
                // Colliders of all "Positioned" and "FaceUp" objects are switched on so the ray
                // can hit them.
                for (int i = 0;i < gos.Length; i++)
                {
                    gos[i].collider.enabled = true;
                }
                
                gos = GameObject.FindGameObjectsWithTag("FaceUp");
                
                for (int i = 0;i < gos.Length; i++)
                {
                    gos[i].collider.enabled = true;
                }
                
                // No raycast for column 9, since no position under it was looked up, nor when the
                // column had no second card.
                if (prevColumn != 9 && !noRay)
                {
                    if (Physics.Raycast(checkRay, out hit1))
                    {
                        // The hit card and its old tag are saved for undo before retagging. A
                        // "Positioned" card is turned 180 degrees about z, plays the CardFlip
                        // sound and is marked visible. Any hit card then becomes "IntTop".
                        uM.sDetails[uM.noOfSingleCardMoves].pCard = hit1.collider.gameObject;
                        uM.sDetails[uM.noOfSingleCardMoves].prevCardTag = hit1.collider.gameObject.tag;
                        CardProperty cp1 = hit1.collider.gameObject.GetComponent<CardProperty>();
                        if (hit1.collider.gameObject.tag == "Positioned")
                        {
                            GameObject.Find("CardFlip").audio.Play();
                            hit1.collider.gameObject.transform.Rotate(0,0,180);
                            cp1.visible = true;
                        }
                        hit1.collider.gameObject.tag = "IntTop";
                        cp1.currentTag = hit1.collider.gameObject.tag;
                    }
                    else
                    {
                        print("No ray");
                    }
                }

                
                // Only objects still tagged "Positioned" lose their collider again. The card just
                // retagged "IntTop" keeps its own.
                gos = GameObject.FindGameObjectsWithTag("Positioned");
                
                for (int i = 0;i < gos.Length; i++)
                {
                    gos[i].collider.enabled = false;
                }

                // Adds 15 to scoreBeforeCTL while CTL is off, or takes 15 from scoreInCTL while it
                // is on.
                if (!gh.CTL)
                    gh.scoreBeforeCTL = gh.scoreBeforeCTL + 15;
                else
                    gh.scoreInCTL = gh.scoreInCTL - 15;
                
                gh.success = true;
                // Advancing the counter last closes the undo entry written above.
                uM.noOfSingleCardMoves++;
                
                // firstMoveTime is set only when lastMoveFlag is also set, because its test is
                // nested.
                if (gh.lastMoveFlag)
                {
                    gh.lastMoveTime = Mathf.Floor(Time.time);
                    gh.lastMoveFlag = false;
                    if (gh.firstMoveFlag)
                    {
                        gh.firstMoveTime = Mathf.Ceil(Time.time);
                        gh.firstMoveFlag = false;
                    }
                }
                
                // noRay ends true here, but the next call resets it to false before use.
                prevColumn = 0;
                nextColumn = 0;
                next = false;
                lastPos = zero;
                noRay = true;
            }
        }
        // Runs whether or not a move happened: slot colliders go off and the dragged card's
        // collider comes back on.
        Spade.collider.enabled = false;
        Heart.collider.enabled = false;
        Club.collider.enabled = false;
        Diamond.collider.enabled = false;
        gh.curCard.collider.enabled = true;
        return true;
    }

}
