/*
 * Moves cards onto the foundations automatically, one card per pass, until no card fits, and then
 * decides whether any move is left. Setting callTheFn starts a chain: Update turns it into a
 * delayed call of AutoFoundationMove, which moves one tableau top (tagged IntTop), or else the top
 * waste card, to its suit's foundation. After a move it sets callTheFn again, so the next frame
 * schedules the next pass. Each move writes a type-1 record into UndoDrawOne, updates the suit
 * counters, foundation positions and score in GameHandler, and shortens CardGen's column count or
 * StockCard's waste count. When a pass moves nothing, it asks the four checkers on obj2 whether a
 * move remains, sets gh.noMoves, switches the foundation colliders off and hands control back
 * through gh.proceed.
 */
using UnityEngine;

public class AutoMove : MonoBehaviour
{
    /// <summary>
    /// Scratch reference to the CardProperty of the card being examined; it is reassigned for each
    /// candidate and reused by the move that follows.
    /// </summary>
    CardProperty cp;
    /// <summary>
    /// GameHandler on this same object, found in Start; it holds the suit counters, foundation
    /// positions, claim flags, score and timing flags that this script updates.
    /// </summary>
    GameHandler gh;

    /// <summary>
    /// Object holding CardGen, whose per-column top counts and position lists i1 to i7 are read and
    /// shortened when a tableau card leaves.
    /// </summary>
    public GameObject obj1;
    CardGen cg;
    /// <summary>
    /// StockCard on this object, fetched again in each waste pass; its WastePile gives the ray
    /// target and its fudTop drops by one per waste card moved.
    /// </summary>
    StockCard sc;

    bool repeat;
    /// <summary>
    /// Scratch array refilled by each tag search; the tableau loop reassigns it in the middle of an
    /// iteration, which is why that loop breaks right after a move.
    /// </summary>
    GameObject[] gos;
    /// <summary>
    /// Column the moving card came from (1 to 7 for the tableau) and the foundation code it goes
    /// to: 10 spades, 11 hearts, 12 clubs, 13 diamonds, chosen by suit and not by which pile the
    /// card lands on.
    /// </summary>
    int prevColumn = 0,
        nextColumn = 0;
    /// <summary>
    /// True once a tableau card has been chosen in the current pass; it decides whether another
    /// pass is queued.
    /// </summary>
    bool next = false;
    /// <summary>
    /// Foundation code (10 to 13) for the waste path, where canBeMoved plays the part that next
    /// plays for the tableau.
    /// </summary>
    int nextCol;
    bool canBeMoved = false;
    /// <summary>
    /// Suit letter taken from the first character of the card's name: s, h, c or d.
    /// </summary>
    char toc;

    /// <summary>
    /// The four foundation piles in claim order; their positions become the suits' base positions,
    /// and their colliders are switched off again only when a pass moves nothing.
    /// </summary>
    public GameObject Spade,
        Heart,
        Club,
        Diamond;

    /// <summary>
    /// lastPos is the stored position used to aim at the card beneath the moving one; zero resets
    /// it at the start of each pass.
    /// </summary>
    Vector3 lastPos, zero;
    /// <summary>
    /// Set by other scripts, or by this one after a successful move, to request the next automatic
    /// pass.
    /// </summary>
    public bool callTheFn;
    /// <summary>
    /// Raised from callTheFn and consumed in the same Update to schedule AutoFoundationMove.
    /// </summary>
    public bool tableauMove = false;
    /// <summary>
    /// Set when the moving card's column has no stored position two below its top count, so there
    /// is nothing to turn up and the ray is not cast.
    /// </summary>
    bool noRay;

    /// <summary>
    /// Object carrying the four no-moves checkers that are queried when a pass moves nothing.
    /// </summary>
    public GameObject obj2;

    /// <summary>
    /// Prefabs cloned at a foundation after each card lands there, one per suit.
    /// </summary>
    public ParticleEmitter spadeParticle,
        heartParticle,
        clubParticle,
        diamondParticle;
    ParticleEmitter pEm;

    /// <summary>
    /// Undo log shared with the move scripts: whichMove lists move types in order, sDetails holds
    /// single-card move details, and each move here grows both counters by one.
    /// </summary>
    UndoDrawOne uM;
    /// <summary>
    /// Row of the moving card in its column, saved into the undo record.
    /// </summary>
    int prevRow;

    // Use this for initialization
    void Start()
    {
        // Clears any pending request so no pass runs before something asks for one; obj1 must
        // already be set here, since CardGen is resolved through it.
        callTheFn = false;
        gh = gameObject.GetComponent<GameHandler>();
        cg = obj1.GetComponent<CardGen>();
        zero.x = 0f;
        zero.y = 0f;
        zero.z = 0f;
        uM = GetComponent<UndoDrawOne>();
    }

    // Update is called once per frame
    void Update()
    {
        // The two flags hand off within one frame: callTheFn becomes tableauMove, which is cleared
        // at once and turned into a single Invoke, so each request schedules exactly one pass.
        if (callTheFn)
        {
            tableauMove = true;
            callTheFn = false;
        }

        if (tableauMove)
        {
            tableauMove = false;
            // A pass requested while the current card is the stock waits 0.05 seconds; after any
            // other card, or with no current card, it waits 0.25 seconds.
            if (gh.curCard != null)
            {
                if (gh.curCard.tag != "FaceDownDeck")
                {
                    Invoke("AutoFoundationMove", 0.25f);
                }
                else
                {
                    Invoke("AutoFoundationMove", 0.05f);
                }
            }
            else
            {
                Invoke("AutoFoundationMove", 0.25f);
            }
        }
    }

    /// <summary>
    /// One pass: tries the tableau tops first and, only if none fits, the top waste card; at most
    /// one card moves per pass.
    /// </summary>
    void AutoFoundationMove()
    {
        // move cards from (FaceUp) positioned decks to foundations

        Spade.collider.enabled = true;
        Heart.collider.enabled = true;
        Club.collider.enabled = true;
        Diamond.collider.enabled = true;

        // Per-pass state is reset so a previous pass's source column, target or turn-up position
        // cannot carry over.
        prevColumn = 0;
        nextColumn = 0;
        next = false;

        lastPos = zero;
        noRay = false;

        // Colliders on tableau tops and face-up cards are turned on so that the rays cast later in
        // the pass can hit them.
        gos = GameObject.FindGameObjectsWithTag("IntTop");
        for (int j = 0; j < gos.Length; j++)
        {
            gos[j].collider.enabled = true;
        }
        gos = GameObject.FindGameObjectsWithTag("FaceUp");
        for (int j = 0; j < gos.Length; j++)
        {
            gos[j].collider.enabled = true;
        }
        // Only cards tagged IntTop, the uncovered top of each column, are candidates; they are
        // tried in the order the search returns them, and the first that fits is taken.
        gos = GameObject.FindGameObjectsWithTag("IntTop");
        for (int j = 0; j < gos.Length; j++)
        {
            cp = gos[j].GetComponent<CardProperty>();
            prevColumn = cp.currentColumn;
            prevRow = cp.currentRow;

            toc = (gos[j].name)[0];

            // A card fits when its number is one above its suit's count on the foundations: with
            // gh.spadeCards at 0 only the spade numbered 1 qualifies, and at 4 only the 5.
            if (toc == 's' && cp.no == gh.spadeCards + 1 && !next)
            {
                // While a suit's flag is set, it owns no pile yet and claims the first empty pile
                // in the order Spade, Heart, Club, Diamond, whatever suit the pile is named for.
                // Example: if the first card to go up is the heart numbered 1, gh.heartPosition
                // becomes the Spade pile's position and spadeEmpty turns false; a later first
                // spade then takes the Heart pile if it is still empty.
                if (gh.spadeFlag && gh.spadeEmpty)
                {
                    gh.spadePosition = Spade.transform.position;
                    gh.spadeEmpty = false;
                    gh.spadeFlag = false;
                }

                if (gh.spadeFlag && gh.heartEmpty)
                {
                    gh.spadePosition = Heart.transform.position;
                    gh.heartEmpty = false;
                    gh.spadeFlag = false;
                }

                if (gh.spadeFlag && gh.clubEmpty)
                {
                    gh.spadePosition = Club.transform.position;
                    gh.clubEmpty = false;
                    gh.spadeFlag = false;
                }

                if (gh.spadeFlag && gh.diamondEmpty)
                {
                    gh.spadePosition = Diamond.transform.position;
                    gh.diamondEmpty = false;
                    gh.spadeFlag = false;
                }

                // A cleared flag means the suit has a pile, claimed just now or earlier; if the
                // flag is still set because no pile was empty, the card stays where it is. Each
                // card goes 0.01 above the last: on a pile at height 0, the first card sits at
                // 0.01 and the second at 0.02.
                if (gh.spadeFlag == false)
                {
                    next = true;
                    nextColumn = 10;
                    gh.spadePosition.y += 0.01f;
                }
            }
            else if (cp.no == gh.heartCards + 1 && toc == 'h' && !next)
            {
                // Hearts follow the spade steps exactly with code 11; clubs and diamonds below do
                // the same with 12 and 13.
                if (gh.heartFlag && gh.spadeEmpty)
                {
                    gh.heartPosition = Spade.transform.position;
                    gh.spadeEmpty = false;
                    gh.heartFlag = false;
                }

                if (gh.heartFlag && gh.heartEmpty)
                {
                    gh.heartPosition = Heart.transform.position;
                    gh.heartEmpty = false;
                    gh.heartFlag = false;
                }

                if (gh.heartFlag && gh.clubEmpty)
                {
                    gh.heartPosition = Club.transform.position;
                    gh.clubEmpty = false;
                    gh.heartFlag = false;
                }

                if (gh.heartFlag && gh.diamondEmpty)
                {
                    gh.heartPosition = Diamond.transform.position;
                    gh.diamondEmpty = false;
                    gh.heartFlag = false;
                }

                if (gh.heartFlag == false)
                {
                    next = true;
                    nextColumn = 11;
                    gh.heartPosition.y += 0.01f;
                }
            }
            else if (cp.no == gh.clubCards + 1 && toc == 'c' && !next)
            {
                if (gh.clubFlag && gh.spadeEmpty)
                {
                    gh.clubPosition = Spade.transform.position;
                    gh.spadeEmpty = false;
                    gh.clubFlag = false;
                }

                if (gh.clubFlag && gh.heartEmpty)
                {
                    gh.clubPosition = Heart.transform.position;
                    gh.heartEmpty = false;
                    gh.clubFlag = false;
                }

                if (gh.clubFlag && gh.clubEmpty)
                {
                    gh.clubPosition = Club.transform.position;
                    gh.clubEmpty = false;
                    gh.clubFlag = false;
                }

                if (gh.clubFlag && gh.diamondEmpty)
                {
                    gh.clubPosition = Diamond.transform.position;
                    gh.diamondEmpty = false;
                    gh.clubFlag = false;
                }

                if (gh.clubFlag == false)
                {
                    next = true;
                    nextColumn = 12;
                    gh.clubPosition.y += 0.01f;
                }
            }
            else if (cp.no == gh.diamondCards + 1 && toc == 'd' && !next)
            {
                if (gh.diamondFlag && gh.spadeEmpty)
                {
                    gh.diamondPosition = Spade.transform.position;
                    gh.spadeEmpty = false;
                    gh.diamondFlag = false;
                }

                if (gh.diamondFlag && gh.heartEmpty)
                {
                    gh.diamondPosition = Heart.transform.position;
                    gh.heartEmpty = false;
                    gh.diamondFlag = false;
                }

                if (gh.diamondFlag && gh.clubEmpty)
                {
                    gh.diamondPosition = Club.transform.position;
                    gh.clubEmpty = false;
                    gh.diamondFlag = false;
                }

                if (gh.diamondFlag && gh.diamondEmpty)
                {
                    gh.diamondPosition = Diamond.transform.position;
                    gh.diamondEmpty = false;
                    gh.diamondFlag = false;
                }

                if (gh.diamondFlag == false)
                {
                    next = true;
                    nextColumn = 13;
                    gh.diamondPosition.y += 0.01f;
                }
            }
            else
            {
                // A card that fits no suit leaves next false, and the loop goes on to the next
                // top.
                next = false;
            }

            if (next)
            {
                // Undo record type 1 for one single-card move; the previous fields are captured
                // before anything changes, and the current fields after the card lands.
                uM.whichMove[uM.noOfMoves] = 1;
                uM.noOfMoves++;

                uM.sDetails[uM.noOfSingleCardMoves].cCard = gos[j];
                uM.sDetails[uM.noOfSingleCardMoves].pCol = prevColumn;
                uM.sDetails[uM.noOfSingleCardMoves].pRow = prevRow;
                uM.sDetails[uM.noOfSingleCardMoves].pPos = gos[j].transform.position;
                uM.sDetails[uM.noOfSingleCardMoves].pTag = gos[j].tag;

                // The position used to aim at the card beneath is the column's stored entry at top
                // count minus 2. Example: with i3Top at 4, lastPos is i3Details[2]; with i3Top at
                // 1 there is no such entry, so noRay is set.
                if (prevColumn == 1)
                {
                    if (cg.i1Top - 2 >= 0)
                    {
                        lastPos = cg.i1Details[cg.i1Top - 2];
                    }
                    else
                    {
                        noRay = true;
                    }
                }

                if (prevColumn == 2)
                {
                    if (cg.i2Top - 2 >= 0)
                    {
                        lastPos = cg.i2Details[cg.i2Top - 2];
                    }
                    else
                    {
                        noRay = true;
                    }
                }

                if (prevColumn == 3)
                {
                    if (cg.i3Top - 2 >= 0)
                    {
                        lastPos = cg.i3Details[cg.i3Top - 2];
                    }
                    else
                    {
                        noRay = true;
                    }
                }

                if (prevColumn == 4)
                {
                    if (cg.i4Top - 2 >= 0)
                    {
                        lastPos = cg.i4Details[cg.i4Top - 2];
                    }
                    else
                    {
                        noRay = true;
                    }
                }

                if (prevColumn == 5)
                {
                    if (cg.i5Top - 2 >= 0)
                    {
                        lastPos = cg.i5Details[cg.i5Top - 2];
                    }
                    else
                    {
                        noRay = true;
                    }
                }

                if (prevColumn == 6)
                {
                    if (cg.i6Top - 2 >= 0)
                    {
                        lastPos = cg.i6Details[cg.i6Top - 2];
                    }
                    else
                    {
                        noRay = true;
                    }
                }

                if (prevColumn == 7)
                {
                    if (cg.i7Top - 2 >= 0)
                    {
                        lastPos = cg.i7Details[cg.i7Top - 2];
                    }
                    else
                    {
                        noRay = true;
                    }
                }

                // The column count drops by one only after lastPos is read, so that read uses the
                // count as it stood before the move.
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

                // The card takes its suit's foundation code and row 0, whichever physical pile it
                // lands on.
                cp = gos[j].GetComponent<CardProperty>();
                cp.currentColumn = nextColumn;
                cp.currentRow = 0;

                // The card is placed at the suit's raised position, counted, retagged Dest so it
                // is no longer a tableau top, and a particle clone plays there.
                if (nextColumn == 10)
                {
                    gos[j].transform.position = gh.spadePosition;
                    gh.spadeCards++;
                    gos[j].tag = "Dest";
                    pEm = Instantiate(spadeParticle, gh.spadePosition, spadeParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }
                else if (nextColumn == 11)
                {
                    gos[j].transform.position = gh.heartPosition;
                    gh.heartCards++;
                    gos[j].tag = "Dest";
                    pEm = Instantiate(heartParticle, gh.heartPosition, heartParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }
                else if (nextColumn == 12)
                {
                    gos[j].transform.position = gh.clubPosition;
                    gh.clubCards++;
                    gos[j].tag = "Dest";
                    pEm = Instantiate(clubParticle, gh.clubPosition, clubParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }
                else if (nextColumn == 13)
                {
                    gos[j].transform.position = gh.diamondPosition;
                    gh.diamondCards++;
                    gos[j].tag = "Dest";
                    pEm = Instantiate(diamondParticle, gh.diamondPosition, diamondParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }

                // cCol and cRow are copied from CardProperty after the move, and nCard is cleared
                // because this move carries no second card.
                uM.sDetails[uM.noOfSingleCardMoves].cPos = gos[j].transform.position;
                uM.sDetails[uM.noOfSingleCardMoves].cTag = gos[j].tag;
                uM.sDetails[uM.noOfSingleCardMoves].cCol = cp.currentColumn;
                uM.sDetails[uM.noOfSingleCardMoves].cRow = cp.currentRow;
                uM.sDetails[uM.noOfSingleCardMoves].nCard = null;

                cp.currentPosition = gos[j].transform.position;
                cp.currentTag = gos[j].tag;

                // The ray runs from the camera through the screen point of lastPos, so it hits the
                // card whose collider is at that spot; when noRay is set, lastPos is still zero
                // and the ray is built but never cast.
                Vector3 fwd = Camera.main.WorldToScreenPoint(lastPos);
                Ray ray = Camera.main.ScreenPointToRay(fwd);

                // Face-down cards (tagged Positioned) get colliders only for this cast and lose
                // them right after it, while face-up cards keep theirs.
                gos = GameObject.FindGameObjectsWithTag("Positioned");
                for (int j2 = 0; j2 < gos.Length; j2++)
                {
                    gos[j2].collider.enabled = true;
                }
                gos = GameObject.FindGameObjectsWithTag("FaceUp");
                for (int j2 = 0; j2 < gos.Length; j2++)
                {
                    gos[j2].collider.enabled = true;
                }
                RaycastHit hit;
                if (!noRay)
                {
                    if (Physics.Raycast(ray, out hit))
                    {
                        // The undo record keeps the card found beneath and its tag from before it
                        // is changed, so undo can restore both.
                        uM.sDetails[uM.noOfSingleCardMoves].pCard = hit.collider.gameObject;
                        uM.sDetails[uM.noOfSingleCardMoves].prevCardTag = hit.collider.gameObject.tag;

                        CardProperty cpScript = hit.collider.gameObject.GetComponent<CardProperty>();
                        // A face-down card is turned over by a 180 degree rotation about z, with
                        // the flip sound, and marked visible; face-down or not, the hit card
                        // becomes its column's new IntTop.
                        if (hit.collider.gameObject.tag == "Positioned")
                        {
                            GameObject.Find("CardFlip").audio.Play();
                            hit.collider.gameObject.transform.Rotate(0f, 0f, 180f);
                            cpScript.visible = true;
                        }
                        hit.collider.gameObject.tag = "IntTop";
                        cpScript.currentTag = hit.collider.tag;
                    }
                    else
                    {
                        print("No ray");
                    }
                }
                gos = GameObject.FindGameObjectsWithTag("Positioned");
                for (int j2 = 0; j2 < gos.Length; j2++)
                {
                    gos[j2].collider.enabled = false;
                }

                // A foundation move adds 15 to the normal score, or takes 15 off the CTL score
                // while CTL is on.
                if (!gh.CTL)
                {
                    gh.scoreBeforeCTL = gh.scoreBeforeCTL + 15;
                }
                else
                {
                    gh.scoreInCTL = gh.scoreInCTL - 15;
                }

                uM.noOfSingleCardMoves++;

                // Timing: lastMoveTime is floored and, only when the first-move flag is also set,
                // firstMoveTime is ceiled; at Time.time 12.4 they become 12 and 13. Each flag is
                // cleared once used, so later moves here leave the times alone while the flags
                // stay clear.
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
                // The break is required: gos was refilled by the collider searches above, so the
                // loop index no longer refers to the IntTop array.
                break;
            }
        }

        // A moved card queues another pass through Update, so cards keep going up, one per delay,
        // until none fits.
        if (next)
        {
            next = false;
            callTheFn = true;
        }
        else
        {
            // Move from stock / waste to destination

            Spade.collider.enabled = true;
            Heart.collider.enabled = true;
            Club.collider.enabled = true;
            Diamond.collider.enabled = true;

            // Waste path, reached only when no tableau top fits in this pass.
            nextCol = 0;
            canBeMoved = false;

            GameObject lastGO = null;

            gos = GameObject.FindGameObjectsWithTag("IntTop");
            for (int j = 0; j < gos.Length; j++)
            {
                gos[j].collider.enabled = true;
            }

            gos = GameObject.FindGameObjectsWithTag("FaceUp");
            for (int j = 0; j < gos.Length; j++)
            {
                gos[j].collider.enabled = true;
            }

            sc = gameObject.GetComponent<StockCard>();

            // The draw-one waste shows one card. A ray through the waste pile position hits the
            // top one, as in TouchAutoButtonDisplay.
            Vector3 fwd = Camera.main.WorldToScreenPoint(sc.WastePile.transform.position);
            Ray ray = Camera.main.ScreenPointToRay(fwd);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                lastGO = hit.collider.gameObject;
            }

            // If the ray hits nothing, lastGO stays null and the pass ends as a no-move pass.
            if (lastGO != null)
            {
                cp = lastGO.GetComponent<CardProperty>();

                toc = (lastGO.name)[0];

                // Same suit test, pile claim and 0.01 raise as the tableau path.
                if (toc == 's' && cp.no == gh.spadeCards + 1 && !canBeMoved)
                {
                    if (gh.spadeFlag && gh.spadeEmpty)
                    {
                        gh.spadePosition = Spade.transform.position;
                        gh.spadeEmpty = false;
                        gh.spadeFlag = false;
                    }

                    if (gh.spadeFlag && gh.heartEmpty)
                    {
                        gh.spadePosition = Heart.transform.position;
                        gh.heartEmpty = false;
                        gh.spadeFlag = false;
                    }

                    if (gh.spadeFlag && gh.clubEmpty)
                    {
                        gh.spadePosition = Club.transform.position;
                        gh.clubEmpty = false;
                        gh.spadeFlag = false;
                    }

                    if (gh.spadeFlag && gh.diamondEmpty)
                    {
                        gh.spadePosition = Diamond.transform.position;
                        gh.diamondEmpty = false;
                        gh.spadeFlag = false;
                    }

                    if (gh.spadeFlag == false)
                    {
                        canBeMoved = true;
                        nextCol = 10;
                        gh.spadePosition.y += 0.01f;
                    }
                }
                else if (cp.no == gh.heartCards + 1 && toc == 'h' && !canBeMoved)
                {
                    if (gh.heartFlag && gh.spadeEmpty)
                    {
                        gh.heartPosition = Spade.transform.position;
                        gh.spadeEmpty = false;
                        gh.heartFlag = false;
                    }

                    if (gh.heartFlag && gh.heartEmpty)
                    {
                        gh.heartPosition = Heart.transform.position;
                        gh.heartEmpty = false;
                        gh.heartFlag = false;
                    }

                    if (gh.heartFlag && gh.clubEmpty)
                    {
                        gh.heartPosition = Club.transform.position;
                        gh.clubEmpty = false;
                        gh.heartFlag = false;
                    }

                    if (gh.heartFlag && gh.diamondEmpty)
                    {
                        gh.heartPosition = Diamond.transform.position;
                        gh.diamondEmpty = false;
                        gh.heartFlag = false;
                    }

                    if (gh.heartFlag == false)
                    {
                        canBeMoved = true;
                        nextCol = 11;
                        gh.heartPosition.y += 0.01f;
                    }
                }
                else if (cp.no == gh.clubCards + 1 && toc == 'c' && !canBeMoved)
                {
                    if (gh.clubFlag && gh.spadeEmpty)
                    {
                        gh.clubPosition = Spade.transform.position;
                        gh.spadeEmpty = false;
                        gh.clubFlag = false;
                    }

                    if (gh.clubFlag && gh.heartEmpty)
                    {
                        gh.clubPosition = Heart.transform.position;
                        gh.heartEmpty = false;
                        gh.clubFlag = false;
                    }

                    if (gh.clubFlag && gh.clubEmpty)
                    {
                        gh.clubPosition = Club.transform.position;
                        gh.clubEmpty = false;
                        gh.clubFlag = false;
                    }

                    if (gh.clubFlag && gh.diamondEmpty)
                    {
                        gh.clubPosition = Diamond.transform.position;
                        gh.diamondEmpty = false;
                        gh.clubFlag = false;
                    }

                    if (gh.clubFlag == false)
                    {
                        canBeMoved = true;
                        nextCol = 12;
                        gh.clubPosition.y += 0.01f;
                    }
                }
                else if (cp.no == gh.diamondCards + 1 && toc == 'd' && !canBeMoved)
                {
                    if (gh.diamondFlag && gh.spadeEmpty)
                    {
                        gh.diamondPosition = Spade.transform.position;
                        gh.spadeEmpty = false;
                        gh.diamondFlag = false;
                    }

                    if (gh.diamondFlag && gh.heartEmpty)
                    {
                        gh.diamondPosition = Heart.transform.position;
                        gh.heartEmpty = false;
                        gh.diamondFlag = false;
                    }

                    if (gh.diamondFlag && gh.clubEmpty)
                    {
                        gh.diamondPosition = Club.transform.position;
                        gh.clubEmpty = false;
                        gh.diamondFlag = false;
                    }

                    if (gh.diamondFlag && gh.diamondEmpty)
                    {
                        gh.diamondPosition = Diamond.transform.position;
                        gh.diamondEmpty = false;
                        gh.diamondFlag = false;
                    }

                    if (gh.diamondFlag == false)
                    {
                        canBeMoved = true;
                        nextCol = 13;
                        gh.diamondPosition.y += 0.01f;
                    }
                }
                else
                {
                    canBeMoved = false;
                }

                if (canBeMoved)
                {
                    // Undo record type 1, filled as FoundationClick fills it for a waste card:
                    // pCard stays empty because nothing beneath is turned up.
                    uM.whichMove[uM.noOfMoves] = 1;
                    uM.noOfMoves++;

                    // pCol holds the waste card's own column, and cCol is written up front from
                    // nextCol instead of being read back after the move.
                    uM.sDetails[uM.noOfSingleCardMoves].cCard = lastGO;
                    uM.sDetails[uM.noOfSingleCardMoves].pCol = cp.currentColumn;
                    uM.sDetails[uM.noOfSingleCardMoves].cCol = nextCol;
                    uM.sDetails[uM.noOfSingleCardMoves].pRow = cp.currentRow;
                    uM.sDetails[uM.noOfSingleCardMoves].pPos = lastGO.transform.position;
                    uM.sDetails[uM.noOfSingleCardMoves].pTag = lastGO.tag;

                    // The waste count drops by one per card taken and is held at 0, so it never
                    // goes negative.
                    if (sc.fudTop > 0)
                    {
                        sc.fudTop--;
                    }
                    else
                    {
                        sc.fudTop = 0;
                    }

                    // No card is turned up and no tableau count changes here; the rest matches the
                    // tableau move: placement, Dest tag, particles, score and timing.
                    cp.currentColumn = nextCol;
                    cp.currentRow = 0;

                    if (nextCol == 10)
                    {
                        lastGO.transform.position = gh.spadePosition;
                        gh.spadeCards++;
                        lastGO.tag = "Dest";
                        pEm = Instantiate(spadeParticle, gh.spadePosition, spadeParticle.transform.rotation) as ParticleEmitter;
                        pEm.emit = true;
                    }
                    else if (nextCol == 11)
                    {
                        lastGO.transform.position = gh.heartPosition;
                        gh.heartCards++;
                        lastGO.tag = "Dest";
                        pEm = Instantiate(heartParticle, gh.heartPosition, heartParticle.transform.rotation) as ParticleEmitter;
                        pEm.emit = true;
                    }
                    else if (nextCol == 12)
                    {
                        lastGO.transform.position = gh.clubPosition;
                        gh.clubCards++;
                        lastGO.tag = "Dest";
                        pEm = Instantiate(clubParticle, gh.clubPosition, clubParticle.transform.rotation) as ParticleEmitter;
                        pEm.emit = true;
                    }
                    else if (nextCol == 13)
                    {
                        lastGO.transform.position = gh.diamondPosition;
                        gh.diamondCards++;
                        lastGO.tag = "Dest";
                        pEm = Instantiate(diamondParticle, gh.diamondPosition, diamondParticle.transform.rotation) as ParticleEmitter;
                        pEm.emit = true;
                    }

                    uM.sDetails[uM.noOfSingleCardMoves].cPos = lastGO.transform.position;
                    uM.sDetails[uM.noOfSingleCardMoves].cTag = lastGO.tag;
                    uM.sDetails[uM.noOfSingleCardMoves].nCard = null;

                    cp.currentPosition = lastGO.transform.position;
                    cp.currentTag = lastGO.tag;

                    if (!gh.CTL)
                    {
                        gh.scoreBeforeCTL = gh.scoreBeforeCTL + 15;
                    }
                    else
                    {
                        gh.scoreInCTL = gh.scoreInCTL - 15;
                    }

                    uM.noOfSingleCardMoves++;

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
                }
            }

            // A moved waste card also queues another pass; otherwise the chain ends in this
            // branch.
            if (canBeMoved)
            {
                canBeMoved = false;
                callTheFn = true;
            }
            else
            {
                // All card colliders, face-down ones included, are turned on before the checkers
                // run.
                gos = GameObject.FindGameObjectsWithTag("Positioned");
                for (int j = 0; j < gos.Length; j++)
                {
                    gos[j].collider.enabled = true;
                }
                gos = GameObject.FindGameObjectsWithTag("FaceUp");
                for (int j = 0; j < gos.Length; j++)
                {
                    gos[j].collider.enabled = true;
                }
                gos = GameObject.FindGameObjectsWithTag("IntTop");
                for (int j = 0; j < gos.Length; j++)
                {
                    gos[j].collider.enabled = true;
                }

                // The remaining-move search runs unless all four foundations hold 13 cards.
                if (gh.spadeCards != 13 || gh.heartCards != 13 || gh.clubCards != 13 || gh.diamondCards != 13)
                {
                    // fFlag stays true only while every checker returns true; the first false
                    // skips the rest and leaves noMoves false. With all four foundations at 13
                    // cards, this block is skipped and noMoves keeps its earlier value.
                    bool fFlag = true;

                    // Check if move is possible from waste pile
                    StockWasteMove swMoveScript = obj2.GetComponent<StockWasteMove>();

                    // Check if move is possible from single card to single card in tableau
                    TableauSingleMove tsMoveScript = obj2.GetComponent<TableauSingleMove>();

                    // Check if move is possible from mulitple cards in tableau
                    TableauMultipleMove tmMoveScript = obj2.GetComponent<TableauMultipleMove>();

                    // Check if move is possible from foundation pile back to tableau
                    FoundationBackMove fBackScript = obj2.GetComponent<FoundationBackMove>();

                    if (fFlag)
                    {
                        fFlag = swMoveScript.StockWaste();
                    }

                    if (fFlag)
                    {
                        fFlag = tsMoveScript.TableauSingle();
                    }

                    if (fFlag)
                    {
                        fFlag = tmMoveScript.TableauMultiple();
                    }

                    if (fFlag)
                    {
                        fFlag = fBackScript.BringBack();
                    }

                    if (fFlag)
                    {
                        gh.noMoves = true;
                    }
                    else
                    {
                        gh.noMoves = false;
                    }
                }

                // Closing the chain: foundation colliders go off, both request flags are cleared,
                // and GameHandler gets proceed set and success cleared.
                Spade.collider.enabled = false;
                Heart.collider.enabled = false;
                Club.collider.enabled = false;
                Diamond.collider.enabled = false;
                tableauMove = false;
                callTheFn = false;
                gh.proceed = true;
                gh.success = false;
            }
        }
    }
}
