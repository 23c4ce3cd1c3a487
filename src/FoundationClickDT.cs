/*
 * Moves the current card onto a foundation slot when its number is the next one for its suit, with
 * no drop point to check. FoundationClickMoveDT reads shared game state from the DrawThree
 * component on the same object and the column stacks from the CardGen on obj1. The first card of a
 * suit claims an empty slot for that suit. The method then moves the card, writes a single-card
 * entry to UndoMoveDT, raycasts at the card that lay beneath it in its column to turn that card
 * up, and updates the score and timing fields on DrawThree.
 */
using UnityEngine;

/// <summary>
/// Start must run before FoundationClickMoveDT, because the undo component is looked up only there.
/// The DrawThree and CardGen references are fetched again on every call.
/// </summary>
public class FoundationClickDT : MonoBehaviour
{
    DrawThree dt;
    
    CardProperty cp;
    
    CardGen cg;

    public GameObject obj1;
    
    /// <summary>
    /// Source column read from the card's CardProperty. Columns 1 to 7 are the ones with stacks in
    /// CardGen.
    /// </summary>
    int prevColumn;
    
    /// <summary>
    /// Target code: 10, 11, 12 and 13 stand for the slots taken by spades, hearts, clubs and
    /// diamonds, wherever each of those slots sits.
    /// </summary>
    int nextColumn;
    
    bool next;
    
    bool tempFlag;
    
    /// <summary>
    /// First character of the current card's name. The suit blocks compare it with 's', 'h', 'c'
    /// and 'd', so no move happens for a name starting with any other letter.
    /// </summary>
    char toc;
    
    public GameObject Spade, Heart, Club, Diamond;
    
    /// <summary>
    /// World position of the card beneath the moved one, taken from the source column's position
    /// table. The raycast after the move aims at it.
    /// </summary>
    Vector3 lastPos;
    
    GameObject[] gos;
    
    Vector3 zero;
    
    /// <summary>
    /// Set when the source column has no card beneath the moved one, so the raycast that turns a
    /// card up is skipped.
    /// </summary>
    bool noRay;
    
    public ParticleEmitter spadeParticle;
    
    public ParticleEmitter heartParticle;
    
    public ParticleEmitter clubParticle;
    
    public ParticleEmitter diamondParticle;
    
    ParticleEmitter pEm;
    
    UndoMoveDT uM;
    
    int prevRow;

    // Use this for initialization
    void Start()
    {
        zero.x = 0;
        zero.y = 0;
        zero.z = 0;
        // The undo log is shared. Entries written here are indexed by its noOfMoves and
        // noOfSingleCardMoves counters.
        uM = GetComponent<UndoMoveDT>();
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    /// <summary>
    /// Always returns true. A completed move is shown by dt.success being set, the undo counters
    /// advancing and the card's tag becoming "Dest". Nothing moves when the number or suit does not
    /// match or when no slot is free.
    /// </summary>
    public bool FoundationClickMoveDT()
    {
        // The four slot colliders are enabled on entry, and this method never disables them again.
        Spade.collider.enabled = true;
        Heart.collider.enabled = true;
        Club.collider.enabled = true;
        Diamond.collider.enabled = true;
        
        dt = gameObject.GetComponent<DrawThree>();
        cg = obj1.GetComponent<CardGen>();
        
        toc = (dt.curCard.name)[0];
        prevColumn = 0;
        nextColumn = 0;
        lastPos = zero;
        next = false;
        noRay = false;
        
        cp = dt.curCard.GetComponent<CardProperty>();
        prevColumn = cp.currentColumn;
        prevRow = cp.currentRow;

        // Index Top - 2 is read as the card under the moved one. With i1Top = 3 the ray aims at
        // i1Details[1]. With i1Top at 0 or 1 there is nothing to aim at, so noRay is set. For a
        // source column outside 1 to 7, lastPos stays zero and noRay stays false.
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
        
         // A spade passes only when its no is one above the spades already placed: with spadeCards
         // = 0, only no 1 passes. While spadeFlag is set the suit has no slot, so the first empty
         // slot in the order Spade, Heart, Club, Diamond is claimed. Clearing the flag then stops
         // the later checks from claiming a second slot. The other suits below repeat this
         // pattern.
         if (cp.no == (dt.spadeCards + 1) && toc == 's' && !next)
        {
            if (dt.spadeFlag && dt.spadeEmpty)
            {
                dt.spadePosition = Spade.transform.position;
                dt.spadeEmpty = false;
                dt.spadeFlag = false;
            }
            if (dt.spadeFlag && dt.heartEmpty)
            {
                dt.spadePosition = Heart.transform.position;
                dt.heartEmpty = false;
                dt.spadeFlag = false;
            }
            if (dt.spadeFlag && dt.clubEmpty)
            {
                dt.spadePosition = Club.transform.position;
                dt.clubEmpty = false;
                dt.spadeFlag = false;
            }
            if (dt.spadeFlag && dt.diamondEmpty)
            {
                dt.spadePosition = Diamond.transform.position;
                dt.diamondEmpty = false;
                dt.spadeFlag = false;
            }
            // Also reached with the flag already clear, when the suit owns a slot from an earlier
            // move. If the flag is still set here, every slot was taken and no move is made. Each
            // placed card is lifted 0.01 above the previous one.
            if (!dt.spadeFlag)
            {
                next = true;
                nextColumn = 10;
                dt.spadePosition.y = dt.spadePosition.y + 0.01f;
            }
        }

        // The !next test stops a second suit block from running once one has chosen a target.
        if (cp.no == (dt.heartCards + 1) && toc == 'h' && !next)
        {
            if (dt.heartFlag && dt.spadeEmpty)
            {
                dt.heartPosition = Spade.transform.position;
                dt.spadeEmpty = false;
                dt.heartFlag = false;
            }
            if (dt.heartFlag && dt.heartEmpty)
            {
                dt.heartPosition = Heart.transform.position;
                dt.heartEmpty = false;
                dt.heartFlag = false;
            }
            if (dt.heartFlag && dt.clubEmpty)
            {
                dt.heartPosition = Club.transform.position;
                dt.clubEmpty = false;
                dt.heartFlag = false;
            }
            if (dt.heartFlag && dt.diamondEmpty)
            {
                dt.heartPosition = Diamond.transform.position;
                dt.diamondEmpty = false;
                dt.heartFlag = false;
            }
            if (!dt.heartFlag)
            {
                next = true;
                nextColumn = 11;
                dt.heartPosition.y = dt.heartPosition.y + 0.01f;
            }
        }

        if (cp.no == (dt.clubCards + 1) && toc == 'c' && !next)
        {
            if (dt.clubFlag && dt.spadeEmpty)
            {
                dt.clubPosition = Spade.transform.position;
                dt.spadeEmpty = false;
                dt.clubFlag = false;
            }
            if (dt.clubFlag && dt.heartEmpty)
            {
                dt.clubPosition = Heart.transform.position;
                dt.heartEmpty = false;
                dt.clubFlag = false;
            }
            if (dt.clubFlag && dt.clubEmpty)
            {
                dt.clubPosition = Club.transform.position;
                dt.clubEmpty = false;
                dt.clubFlag = false;
            }
            if (dt.clubFlag && dt.diamondEmpty)
            {
                dt.clubPosition = Diamond.transform.position;
                dt.diamondEmpty = false;
                dt.clubFlag = false;
            }
            if (!dt.clubFlag)
            {
                next = true;
                nextColumn = 12;
                dt.clubPosition.y = dt.clubPosition.y + 0.01f;
            }
        }

        if (cp.no == (dt.diamondCards + 1) && toc == 'd' && !next)
        {
            if (dt.diamondFlag && dt.spadeEmpty)
            {
                dt.diamondPosition = Spade.transform.position;
                dt.spadeEmpty = false;
                dt.diamondFlag = false;
            }
            if (dt.diamondFlag && dt.heartEmpty)
            {
                dt.diamondPosition = Heart.transform.position;
                dt.heartEmpty = false;
                dt.diamondFlag = false;
            }
            if (dt.diamondFlag && dt.clubEmpty)
            {
                dt.diamondPosition = Club.transform.position;
                dt.clubEmpty = false;
                dt.diamondFlag = false;
            }
            if (dt.diamondFlag && dt.diamondEmpty)
            {
                dt.diamondPosition = Diamond.transform.position;
                dt.diamondEmpty = false;
                dt.diamondFlag = false;
            }
            if (!dt.diamondFlag)
            {
                next = true;
                nextColumn = 13;
                dt.diamondPosition.y = dt.diamondPosition.y + 0.01f;
            }
        }
        
        // Skips the move when the card's column already equals the target code.
        if (next && prevColumn != nextColumn)
        {
            if (prevColumn != 0 || nextColumn != 0)
            {
                // Type 1 in whichMove marks a single-card move. Its details go into sDetails at
                // noOfSingleCardMoves, which is advanced only at the end, so every field below
                // lands in the same entry. The previous position and tag are saved before the card
                // is moved or retagged.
                uM.whichMove[uM.noOfMoves] = 1;
                uM.noOfMoves++;
                uM.sDetails[uM.noOfSingleCardMoves].cCard = dt.curCard;
                uM.sDetails[uM.noOfSingleCardMoves].pCol = prevColumn;
                uM.sDetails[uM.noOfSingleCardMoves].cCol = nextColumn;
                uM.sDetails[uM.noOfSingleCardMoves].pPos = dt.curCard.transform.position;
                uM.sDetails[uM.noOfSingleCardMoves].pTag = dt.curCard.tag;
                // Shrinks the source column's stack by one, so the card beneath counts as its top
                // in later moves.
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
                
                // pRow is saved before currentRow is reset to 0. From here on, the card's column
                // is the foundation target code.
                cp = dt.curCard.GetComponent<CardProperty>();
                uM.sDetails[uM.noOfSingleCardMoves].pRow = cp.currentRow;
                cp.currentColumn = nextColumn;
                cp.currentRow = 0;
                
                // Each branch places the card at its suit's slot, raises the suit's count for the
                // next number check, tags the card "Dest" and starts a particle burst at the slot.
                if (nextColumn == 10)
                {
                    dt.curCard.transform.position = dt.spadePosition;
                    uM.sDetails[uM.noOfSingleCardMoves].cPos = dt.curCard.transform.position;
                    dt.spadeCards ++;
                    dt.curCard.tag = "Dest";
                    pEm = Instantiate(spadeParticle, dt.spadePosition, spadeParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }
                if (nextColumn == 11)
                {
                    dt.curCard.transform.position = dt.heartPosition;
                    uM.sDetails[uM.noOfSingleCardMoves].cPos = dt.curCard.transform.position;
                    dt.heartCards ++;
                    dt.curCard.tag = "Dest";
                    pEm = Instantiate(heartParticle, dt.heartPosition, heartParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }
                if (nextColumn == 12)
                {
                    dt.curCard.transform.position = dt.clubPosition;
                    uM.sDetails[uM.noOfSingleCardMoves].cPos = dt.curCard.transform.position;
                    dt.clubCards ++;
                    dt.curCard.tag = "Dest";
                    pEm = Instantiate(clubParticle, dt.clubPosition, clubParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }
                if (nextColumn == 13)
                {
                    dt.curCard.transform.position = dt.diamondPosition;
                    uM.sDetails[uM.noOfSingleCardMoves].cPos = dt.curCard.transform.position;
                    dt.diamondCards ++;
                    dt.curCard.tag = "Dest";
                    pEm = Instantiate(diamondParticle, dt.diamondPosition, diamondParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }     
                uM.sDetails[uM.noOfSingleCardMoves].cTag = dt.curCard.tag;
                uM.sDetails[uM.noOfSingleCardMoves].nCard = null;
                
                cp.currentPosition = dt.curCard.transform.position;
                cp.currentTag = dt.curCard.tag;
                
                Vector3 initPos;
                // lastPos is projected to the screen and back into a ray from the main camera, so
                // the ray passes through the card that lay beneath the moved one.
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
                
                if (!noRay)
                {
                    if (Physics.Raycast(checkRay, out hit1))
                    {
                        // The hit card and its tag are saved before the tag is overwritten, so the
                        // undo step can restore both. A "Positioned" card is turned 180 degrees
                        // about z, plays the CardFlip sound and is marked visible. Every hit card
                        // then becomes "IntTop".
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
                
                
                // A foundation move adds 15 to scoreBeforeCTL while CTL is off, and takes 15 from
                // scoreInCTL while it is on.
                if (!dt.CTL)
                    dt.scoreBeforeCTL = dt.scoreBeforeCTL + 15;
                else
                    dt.scoreInCTL = dt.scoreInCTL - 15;
                
                // Only objects still tagged "Positioned" lose their collider again. The card just
                // retagged "IntTop" and all "FaceUp" cards keep theirs.
                gos = GameObject.FindGameObjectsWithTag("Positioned");
                
                for (int i = 0;i < gos.Length; i++)
                {
                    gos[i].collider.enabled = false;
                }
                
                dt.success = true;
                // Advancing the counter last closes the undo entry that every line above wrote
                // into.
                uM.noOfSingleCardMoves++;
                
                // firstMoveTime is set only when lastMoveFlag is also set, because its test is
                // nested. Last time is rounded down and first time rounded up.
                if (dt.lastMoveFlag)
                {
                    dt.lastMoveTime = Mathf.Floor(Time.time);
                    dt.lastMoveFlag = false;
                    if (dt.firstMoveFlag)
                    {
                        dt.firstMoveTime = Mathf.Ceil(Time.time);
                        dt.firstMoveFlag = false;
                    }
                }
                
                // Clears the per-call fields after a completed move.
                prevColumn = 0;
                nextColumn = 0;
                next = false;
                noRay = false;
                lastPos = zero;
            }
        }
        
        return true;
    }
}
