/*
 * Moves cards onto the four foundation piles of a draw-three game automatically, one card per
 * pass, and then checks whether any move is still possible. Setting callTheFn makes Update
 * schedule AutoFoundationMoveDT after a short delay. A pass first tests the tableau top cards
 * tagged IntTop; if none fits, it tests the waste card found by raycasts. Each move updates the
 * suit counts and slot positions in DrawThree, the column tops in CardGen and the waste state in
 * StockCardDT, records an undo entry in UndoMoveDT and sets callTheFn again, so passes repeat
 * until no card fits. The pass that moves nothing re-enables colliders, runs the move finders on
 * obj2 and sets dt.proceed.
 */
using UnityEngine;

public class AutoMoveDT : MonoBehaviour
{
    /// <summary>
    /// Scratch reference to the CardProperty of whichever card is being examined; it is reassigned
    /// many times within one pass.
    /// </summary>
    CardProperty cp;
    /// <summary>
    /// Game-state component on this same object, holding the per-suit foundation counts, slot
    /// positions, empty and flag bits, score and move timing; every pass reads and writes it.
    /// </summary>
    DrawThree dt;

    /// <summary>
    /// Object carrying the CardGen component, whose per-column top indices and stored position
    /// arrays are read and decremented here.
    /// </summary>
    public GameObject obj1;
    CardGen cg;
    /// <summary>
    /// Fetched from this object at the start of the waste phase; it supplies the waste spots,
    /// fudTop and lastCard.
    /// </summary>
    StockCardDT sc;
    MoveHandlerDT mhScript;

    bool repeat;
    /// <summary>
    /// Scratch array reused for each FindGameObjectsWithTag result. Inside the tableau loop it is
    /// overwritten with other cards, which is why that loop breaks right after a move.
    /// </summary>
    GameObject[] gos;
    /// <summary>
    /// prevColumn holds the source column of the examined card (1 to 7 are handled below);
    /// nextColumn holds the target foundation code: 10 spade, 11 heart, 12 club, 13 diamond.
    /// </summary>
    int prevColumn = 0,
        nextColumn = 0;
    /// <summary>
    /// Set once a tableau card has a foundation slot; it blocks the later suit branches and
    /// triggers the move.
    /// </summary>
    bool next = false;
    /// <summary>
    /// Waste-phase counterpart of nextColumn, using the same 10 to 13 codes.
    /// </summary>
    int nextCol;
    /// <summary>
    /// Waste-phase counterpart of next.
    /// </summary>
    bool canBeMoved = false;
    /// <summary>
    /// First character of the card object's name, compared with 's', 'h', 'c' and 'd' to choose the
    /// suit branch.
    /// </summary>
    char toc;

    /// <summary>
    /// Foundation slot objects. A suit takes its slot's transform position when it gets its first
    /// card. Their colliders are switched on during a pass and off when the pass ends without a
    /// move.
    /// </summary>
    public GameObject Spade,
        Heart,
        Club,
        Diamond;

    /// <summary>
    /// lastPos is the stored position of the card beneath the one leaving a tableau column and is
    /// used to aim a raycast at it; zero resets it at the start of every pass.
    /// </summary>
    Vector3 lastPos, zero;
    /// <summary>
    /// Public trigger: setting it true makes the next Update schedule a pass, and a pass that moves
    /// a card sets it again to chain another pass.
    /// </summary>
    public bool callTheFn;
    /// <summary>
    /// Set by Update from callTheFn and cleared in the same frame once the pass is scheduled.
    /// </summary>
    public bool tableauMove = false;
    /// <summary>
    /// True when the source column has no stored card beneath the moved one, so no raycast or flip
    /// is attempted.
    /// </summary>
    bool noRay;

    /// <summary>
    /// Waste row of the card leaving the waste, used to shift the rows of the remaining FaceUpDeck
    /// cards.
    /// </summary>
    int previousRow;

    /// <summary>
    /// Object carrying the four move-finder components that are queried after a pass that moves
    /// nothing.
    /// </summary>
    public GameObject obj2;

    /// <summary>
    /// Prefabs instantiated, with emission switched on, where a card lands on the matching
    /// foundation.
    /// </summary>
    public ParticleEmitter spadeParticle,
        heartParticle,
        clubParticle,
        diamondParticle;
    ParticleEmitter pEm;

    /// <summary>
    /// Undo recorder: each move fills one entry of its arrays at the current counter and then
    /// advances the counter.
    /// </summary>
    UndoMoveDT uM;
    /// <summary>
    /// Tableau row of the examined card, stored in the undo entry as the previous row.
    /// </summary>
    int prevRow;

    // Use this for initialization
    void Start()
    {
        // Cleared so that no pass runs until something requests one.
        callTheFn = false;
        dt = gameObject.GetComponent<DrawThree>();
        cg = obj1.GetComponent<CardGen>();
        // zero is the origin and is used to reset lastPos at the start of each pass.
        zero.x = 0f;
        zero.y = 0f;
        zero.z = 0f;
        uM = GetComponent<UndoMoveDT>();
    }

    // Update is called once per frame
    void Update()
    {
        // The trigger becomes tableauMove and is consumed in the same frame, so each request
        // schedules exactly one Invoke.
        if (callTheFn)
        {
            tableauMove = true;
            callTheFn = false;
        }

        if (tableauMove)
        {
            tableauMove = false;
            if (dt.curCard != null)
            {
                // The pass is delayed by 0.25 s, or by only 0.05 s when the current card is tagged
                // FaceDownDeck.
                if (dt.curCard.tag != "FaceDownDeck")
                {
                    Invoke("AutoFoundationMoveDT", 0.25f);
                }
                else
                {
                    Invoke("AutoFoundationMoveDT", 0.05f);
                }
            }
            else
            {
                // With no current card the longer delay is used.
                Invoke("AutoFoundationMoveDT", 0.25f);
            }
        }
    }

    /// <summary>
    /// Performs one automatic step. It moves at most one card to a foundation, trying the tableau
    /// before the waste, and then either requests another step or, when nothing moved, decides
    /// whether any moves remain.
    /// </summary>
    void AutoFoundationMoveDT()
    {
        // move cards from (FaceUp) positioned decks to foundations

        Spade.collider.enabled = true;
        Heart.collider.enabled = true;
        Club.collider.enabled = true;
        Diamond.collider.enabled = true;

        // Per-pass state is reset, so a target or noRay left from an earlier pass cannot carry
        // into this one.
        prevColumn = 0;
        nextColumn = 0;
        next = false;

        lastPos = zero;
        noRay = false;

        // Colliders on IntTop and FaceUp cards are switched on; the IntTop cards are then fetched
        // again and each is tested as the next card for its suit.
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
        gos = GameObject.FindGameObjectsWithTag("IntTop");
        for (int j = 0; j < gos.Length; j++)
        {
            cp = gos[j].GetComponent<CardProperty>();
            prevColumn = cp.currentColumn;
            prevRow = cp.currentRow;

            // The suit is taken from the card's name rather than from its CardProperty.
            toc = (gos[j].name)[0];

            // A card fits when its number is one more than its suit's foundation count. With
            // dt.spadeCards at 0, a spade with no 1 fits; with dt.spadeCards at 4, one with no 5
            // fits.
            if (toc == 's' && cp.no == dt.spadeCards + 1 && !next)
            {
                // While spadeFlag is set, spades have no slot yet. The four checks give them the
                // first empty slot in the order Spade, Heart, Club, Diamond and then clear the
                // flag, so the later checks are skipped. For example, with the spade and heart
                // slots taken, the club slot is assigned.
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

                // A cleared flag means the suit owns a slot. Its position is raised 0.01 before
                // the card is placed there, so each card sits above the last: the first at slot y
                // + 0.01, the second at y + 0.02. If all four slots were taken, the flag stays set
                // and nothing moves.
                if (dt.spadeFlag == false)
                {
                    next = true;
                    nextColumn = 10;
                    dt.spadePosition.y += 0.01f;
                }
            }
            else if (cp.no == dt.heartCards + 1 && toc == 'h' && !next)
            {
                // Same slot assignment for hearts, with target code 11.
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

                if (dt.heartFlag == false)
                {
                    next = true;
                    nextColumn = 11;
                    dt.heartPosition.y += 0.01f;
                }
            }
            else if (cp.no == dt.clubCards + 1 && toc == 'c' && !next)
            {
                // Same slot assignment for clubs, with target code 12.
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

                if (dt.clubFlag == false)
                {
                    next = true;
                    nextColumn = 12;
                    dt.clubPosition.y += 0.01f;
                }
            }
            else if (cp.no == dt.diamondCards + 1 && toc == 'd' && !next)
            {
                // Same slot assignment for diamonds, with target code 13.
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

                if (dt.diamondFlag == false)
                {
                    next = true;
                    nextColumn = 13;
                    dt.diamondPosition.y += 0.01f;
                }
            }
            else
            {
                // Any card that does not fit clears next, and the loop goes on to the next IntTop
                // card.
                next = false;
            }

            if (next)
            {
                // Undo entry of type 1. noOfMoves advances now, while noOfSingleCardMoves advances
                // only after the entry is complete, so every field below lands in the same slot.
                uM.whichMove[uM.noOfMoves] = 1;
                uM.noOfMoves++;

                // The source card, column, row, position and tag are captured before the card is
                // moved.
                uM.sDetails[uM.noOfSingleCardMoves].cCard = gos[j];
                uM.sDetails[uM.noOfSingleCardMoves].pCol = prevColumn;
                uM.sDetails[uM.noOfSingleCardMoves].pRow = prevRow;
                uM.sDetails[uM.noOfSingleCardMoves].pPos = gos[j].transform.position;
                uM.sDetails[uM.noOfSingleCardMoves].pTag = gos[j].tag;

                // Reads the stored position of the card beneath the moving one in its column. For
                // example, i1Top 3 reads i1Details[1]; with i1Top 1 the index would be -1, so
                // noRay is set instead. A column outside 1 to 7 matches none of these checks and
                // leaves lastPos at zero and noRay false.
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

                // The source column's top index then drops by one. The read above must come first,
                // because it depends on the old top: i1Top 3 becomes 2.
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

                // The card takes the foundation code as its column and 0 as its row.
                cp = gos[j].GetComponent<CardProperty>();
                cp.currentColumn = nextColumn;
                cp.currentRow = 0;

                // Placement: the card moves to its suit's raised slot position, the suit count
                // rises, the card is tagged Dest, and a particle emitter for that suit is spawned
                // there with emission on.
                if (nextColumn == 10)
                {
                    gos[j].transform.position = dt.spadePosition;
                    dt.spadeCards++;
                    gos[j].tag = "Dest";
                    pEm = Instantiate(spadeParticle, dt.spadePosition, spadeParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }
                else if (nextColumn == 11)
                {
                    gos[j].transform.position = dt.heartPosition;
                    dt.heartCards++;
                    gos[j].tag = "Dest";
                    pEm = Instantiate(heartParticle, dt.heartPosition, heartParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }
                else if (nextColumn == 12)
                {
                    gos[j].transform.position = dt.clubPosition;
                    dt.clubCards++;
                    gos[j].tag = "Dest";
                    pEm = Instantiate(clubParticle, dt.clubPosition, clubParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }
                else if (nextColumn == 13)
                {
                    gos[j].transform.position = dt.diamondPosition;
                    dt.diamondCards++;
                    gos[j].tag = "Dest";
                    pEm = Instantiate(diamondParticle, dt.diamondPosition, diamondParticle.transform.rotation) as ParticleEmitter;
                    pEm.emit = true;
                }

                // The resulting position, tag, column and row complete the undo entry, and nCard
                // is set to null.
                uM.sDetails[uM.noOfSingleCardMoves].cPos = gos[j].transform.position;
                uM.sDetails[uM.noOfSingleCardMoves].cTag = gos[j].tag;
                uM.sDetails[uM.noOfSingleCardMoves].cCol = cp.currentColumn;
                uM.sDetails[uM.noOfSingleCardMoves].cRow = cp.currentRow;
                uM.sDetails[uM.noOfSingleCardMoves].nCard = null;

                // The card's own record of position and tag is kept in step with its transform.
                cp.currentPosition = gos[j].transform.position;
                cp.currentTag = gos[j].tag;

                // The ray passes from the camera through the screen point of lastPos; it is cast
                // only after the colliders below have been enabled.
                Vector3 fwd = Camera.main.WorldToScreenPoint(lastPos);
                Ray ray = Camera.main.ScreenPointToRay(fwd);

                // Positioned and FaceUp colliders are switched on, so the ray can hit the card
                // beneath whichever state it is in.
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
                // When a card lies beneath, the hit object and its prior tag go into the undo
                // entry. A Positioned card is turned face up with the CardFlip sound. The hit card
                // is then tagged IntTop, so the next pass treats it as the column top.
                if (!noRay)
                {
                    if (Physics.Raycast(ray, out hit))
                    {
                        uM.sDetails[uM.noOfSingleCardMoves].pCard = hit.collider.gameObject;
                        uM.sDetails[uM.noOfSingleCardMoves].prevCardTag = hit.collider.gameObject.tag;

                        CardProperty cpScript = hit.collider.gameObject.GetComponent<CardProperty>();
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
                // Positioned colliders are switched off again once the cast is done.
                gos = GameObject.FindGameObjectsWithTag("Positioned");
                for (int j2 = 0; j2 < gos.Length; j2++)
                {
                    gos[j2].collider.enabled = false;
                }

                // Scoring: 15 is added to scoreBeforeCTL normally, or subtracted from scoreInCTL
                // while dt.CTL is set.
                if (!dt.CTL)
                {
                    dt.scoreBeforeCTL = dt.scoreBeforeCTL + 15;
                }
                else
                {
                    dt.scoreInCTL = dt.scoreInCTL - 15;
                }

                // Advancing the counter closes this undo entry.
                uM.noOfSingleCardMoves++;

                // When lastMoveFlag is set, lastMoveTime is stamped with the time rounded down. If
                // firstMoveFlag is also set, firstMoveTime is stamped with the time rounded up.
                // Each flag is cleared after its stamp.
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
                // Only one card moves per pass. The break also stops the loop from reading gos,
                // which now holds Positioned cards.
                break;
            }
        }

        // A tableau move requests another pass through Update, so a cascade plays out one card per
        // delay; otherwise the waste is tried.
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

            // Waste-phase state is reset before the search.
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

            // StockCardDT is fetched again each time the waste phase runs.
            sc = gameObject.GetComponent<StockCardDT>();

            // The waste candidate is found by raycasting at the third spot, then the second spot,
            // then the waste pile position. The first hit is kept, so a card at the third spot has
            // priority.
            if (lastGO == null)
            {
                Vector3 fwd = Camera.main.WorldToScreenPoint(sc.thirdPosition);
                Ray ray = Camera.main.ScreenPointToRay(fwd);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    lastGO = hit.collider.gameObject;
                }
                else
                {
                    lastGO = null;
                }
            }

            if (lastGO == null)
            {
                Vector3 fwd = Camera.main.WorldToScreenPoint(sc.secondPosition);
                Ray ray = Camera.main.ScreenPointToRay(fwd);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    lastGO = hit.collider.gameObject;
                }
                else
                {
                    lastGO = null;
                }
            }

            if (lastGO == null)
            {
                Vector3 fwd = Camera.main.WorldToScreenPoint(sc.WastePile.transform.position);
                Ray ray = Camera.main.ScreenPointToRay(fwd);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    lastGO = hit.collider.gameObject;
                }
                else
                {
                    lastGO = null;
                }
            }

            if (lastGO != null)
            {
                // The hit object is tested with the same suit and slot rules as the tableau cards.
                // Its row is kept so the remaining waste rows can be shifted.
                cp = lastGO.GetComponent<CardProperty>();
                previousRow = cp.currentRow;

                toc = (lastGO.name)[0];

                if (toc == 's' && cp.no == dt.spadeCards + 1 && !canBeMoved)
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

                    if (dt.spadeFlag == false)
                    {
                        canBeMoved = true;
                        nextCol = 10;
                        dt.spadePosition.y += 0.01f;
                    }
                }
                else if (cp.no == dt.heartCards + 1 && toc == 'h' && !canBeMoved)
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

                    if (dt.heartFlag == false)
                    {
                        canBeMoved = true;
                        nextCol = 11;
                        dt.heartPosition.y += 0.01f;
                    }
                }
                else if (cp.no == dt.clubCards + 1 && toc == 'c' && !canBeMoved)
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

                    if (dt.clubFlag == false)
                    {
                        canBeMoved = true;
                        nextCol = 12;
                        dt.clubPosition.y += 0.01f;
                    }
                }
                else if (cp.no == dt.diamondCards + 1 && toc == 'd' && !canBeMoved)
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

                    if (dt.diamondFlag == false)
                    {
                        canBeMoved = true;
                        nextCol = 13;
                        dt.diamondPosition.y += 0.01f;
                    }
                }
                else
                {
                    canBeMoved = false;
                }

                if (canBeMoved)
                {
                    // Undo entry of type 3 with move code 2. The card, its tag and its position
                    // are stored before anything changes.
                    uM.whichMove[uM.noOfMoves] = 3;
                    uM.noOfMoves++;

                    uM.wMove[uM.noOfWCardMoves].move = 2;
                    uM.wMove[uM.noOfWCardMoves].theCard = lastGO;
                    uM.wMove[uM.noOfWCardMoves].p1Tag = lastGO.tag;
                    uM.wMove[uM.noOfWCardMoves].p1Pos = lastGO.transform.position;

                    // fudTop drops by one but never below 0: 3 becomes 2, and 0 stays 0.
                    if (sc.fudTop > 0)
                    {
                        sc.fudTop--;
                    }
                    else
                    {
                        sc.fudTop = 0;
                    }

                    // DrawThree takes StockCardDT's lastCard before that reference is cleared
                    // below.
                    dt.lastCard = sc.lastCard;

                    // Waste cards above the removed one move down a row: removing row 1 turns rows
                    // 2 and 3 into 1 and 2. The removed card's own row equals previousRow, so it
                    // is unchanged, and p1Row below still records it.
                    gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
                    for (int j = 0; j < gos.Length; j++)
                    {
                        CardProperty cp1 = gos[j].GetComponent<CardProperty>();
                        if (cp1.currentRow > previousRow)
                        {
                            cp1.currentRow--;
                        }
                    }

                    // lastCard is saved as lCard before it is cleared.
                    uM.wMove[uM.noOfWCardMoves].lCard = sc.lastCard;

                    // With no lastCard, every FaceUpDeck collider is enabled; otherwise only
                    // lastCard's collider is enabled and the StockCardDT reference is cleared.
                    if (sc.lastCard == null)
                    {
                        gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
                        for (int j = 0; j < gos.Length; j++)
                        {
                            gos[j].collider.enabled = true;
                        }
                    }

                    if (sc.lastCard != null)
                    {
                        sc.lastCard.collider.enabled = true;
                        sc.lastCard = null;
                    }

                    // Column and row are saved into the undo entry before they are replaced with
                    // the foundation code and row 0.
                    cp = lastGO.GetComponent<CardProperty>();

                    uM.wMove[uM.noOfWCardMoves].p1Col = cp.currentColumn;
                    uM.wMove[uM.noOfWCardMoves].p1Row = cp.currentRow;

                    cp.currentColumn = nextCol;
                    cp.currentRow = 0;

                    // Placement follows the same steps as a tableau move: raised slot position,
                    // count increment, Dest tag and particle emitter.
                    if (nextCol == 10)
                    {
                        lastGO.transform.position = dt.spadePosition;
                        dt.spadeCards++;
                        lastGO.tag = "Dest";
                        pEm = Instantiate(spadeParticle, dt.spadePosition, spadeParticle.transform.rotation) as ParticleEmitter;
                        pEm.emit = true;
                    }
                    else if (nextCol == 11)
                    {
                        lastGO.transform.position = dt.heartPosition;
                        dt.heartCards++;
                        lastGO.tag = "Dest";
                        pEm = Instantiate(heartParticle, dt.heartPosition, heartParticle.transform.rotation) as ParticleEmitter;
                        pEm.emit = true;
                    }
                    else if (nextCol == 12)
                    {
                        lastGO.transform.position = dt.clubPosition;
                        dt.clubCards++;
                        lastGO.tag = "Dest";
                        pEm = Instantiate(clubParticle, dt.clubPosition, clubParticle.transform.rotation) as ParticleEmitter;
                        pEm.emit = true;
                    }
                    else if (nextCol == 13)
                    {
                        lastGO.transform.position = dt.diamondPosition;
                        dt.diamondCards++;
                        lastGO.tag = "Dest";
                        pEm = Instantiate(diamondParticle, dt.diamondPosition, diamondParticle.transform.rotation) as ParticleEmitter;
                        pEm.emit = true;
                    }

                    // The resulting column, row, tag and position complete the waste undo entry,
                    // and nCard is set to null.
                    uM.wMove[uM.noOfWCardMoves].c1Col = cp.currentColumn;
                    uM.wMove[uM.noOfWCardMoves].c1Row = cp.currentRow;
                    uM.wMove[uM.noOfWCardMoves].c1Tag = lastGO.tag;
                    uM.wMove[uM.noOfWCardMoves].c1Pos = lastGO.transform.position;

                    uM.wMove[uM.noOfWCardMoves].nCard = null;

                    cp.currentPosition = lastGO.transform.position;
                    cp.currentTag = lastGO.tag;

                    // The score changes by the same 15 points, in the direction chosen by dt.CTL.
                    if (!dt.CTL)
                    {
                        dt.scoreBeforeCTL = dt.scoreBeforeCTL + 15;
                    }
                    else
                    {
                        dt.scoreInCTL = dt.scoreInCTL - 15;
                    }

                    // Advancing the counter closes this waste undo entry.
                    uM.noOfWCardMoves++;

                    // Move timing is stamped under the same flag rules as in the tableau phase.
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
                }
            }

            // A waste move chains another pass; a pass in which nothing moved falls through to the
            // closing branch.
            if (canBeMoved)
            {
                canBeMoved = false;
                callTheFn = true;
            }
            else
            {
                // All Positioned, FaceUp and IntTop colliders are re-enabled before the finders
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
                if (dt.spadeCards != 13 || dt.heartCards != 13 || dt.clubCards != 13 || dt.diamondCards != 13)
                {
                    // MoveFinderDT runs first, and its result is stored in dt.noMoves, which the
                    // chain below then sets again.
                    mhScript = gameObject.GetComponent<MoveHandlerDT>();

                    dt.noMoves = mhScript.MoveFinderDT();

                    // fFlag starts true, and each finder runs only while all the earlier ones
                    // returned true. noMoves ends true only when all four returned true; the first
                    // false skips the rest.
                    bool fFlag = true;

                    // Check if move is possible from waste pile
                    StockWasteMoveDT swMoveScript = obj2.GetComponent<StockWasteMoveDT>();

                    // Check if move is possible from single card to single card in tableau
                    TableauSingleMoveDT tsMoveScript = obj2.GetComponent<TableauSingleMoveDT>();

                    // Check if move is possible from mulitple cards in tableau
                    TableauMultipleMoveDT tmMoveScript = obj2.GetComponent<TableauMultipleMoveDT>();

                    // Check if move is possible from foundation pile back to tableau
                    FoundationBackMoveDT fBackScript = obj2.GetComponent<FoundationBackMoveDT>();

                    if (fFlag)
                    {
                        fFlag = swMoveScript.StockWasteDT();
                    }

                    if (fFlag)
                    {
                        fFlag = tsMoveScript.TableauSingleDT();
                    }

                    if (fFlag)
                    {
                        fFlag = tmMoveScript.TableauMultipleDT();
                    }

                    if (fFlag)
                    {
                        fFlag = fBackScript.BringBackDT();
                    }

                    if (fFlag)
                    {
                        dt.noMoves = true;
                    }
                    else
                    {
                        dt.noMoves = false;
                    }
                }

                // Closing state: foundation colliders go off, and both triggers are cleared, so no
                // further pass is scheduled. dt.proceed is set and dt.success is cleared.
                Spade.collider.enabled = false;
                Heart.collider.enabled = false;
                Club.collider.enabled = false;
                Diamond.collider.enabled = false;
                tableauMove = false;
                callTheFn = false;
                dt.proceed = true;
                dt.success = false;
            }
        }
    }
}
