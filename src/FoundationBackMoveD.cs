/*
 * Checks the cards on screen, found through Unity tags, and returns false from BringBackD when a
 * camera raycast finds a blocking object, otherwise true. The counters and slot tables it reads
 * come from a CardGen and a DrawTwo component on two objects assigned in the inspector, and Start
 * caches those components, so BringBackD must only be called after Start has run. For each IntTop
 * card whose number fits the DrawTwo counters, BringBackD runs four scans in a fixed order:
 * FaceDown, FaceUpDeck, IntTop, then FaceUp. Each scan casts rays through or beneath candidate
 * cards and tests what they hit. The scans disable colliders along the way and write every visited
 * card into dt.myNextMoveCard, so they leave lasting changes in the scene and in DrawTwo.
 */
using UnityEngine;


/// <summary>
/// A MonoBehaviour whose only working member is BringBackD; Update is empty, so nothing here runs
/// each frame, and the method acts only when another script calls it.
/// </summary>
public class FoundationBackMoveD : MonoBehaviour {

    /// <summary>
    /// obj1 must carry a CardGen and obj2 a DrawTwo. Both are read only once, in Start, so
    /// reassigning them later has no effect on the cached cg and dt.
    /// </summary>
    public GameObject obj1, obj2;
    /// <summary>
    /// Supplies fddTop, the seven counters i1Top to i7Top and the seven position arrays i1Details
    /// to i7Details that the column branches of BringBackD index into.
    /// </summary>
    CardGen cg;
    /// <summary>
    /// Supplies the four suit counters that card numbers are compared against, and receives every
    /// myNextMoveCard write made by the scans.
    /// </summary>
    DrawTwo dt;
	// Use this for initialization
	void Start () {
        // If obj1 has no CardGen, cg is null and nothing fails here; the failure appears later, at
        // the first cg access inside BringBackD.
        cg = obj1.GetComponent<CardGen>();
        // If obj2 has no DrawTwo, dt is null and BringBackD throws at its first suit comparison,
        // which reads dt before anything else.
        dt = obj2.GetComponent<DrawTwo>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Returns false at the first raycast that finds a Positioned object or a card matching one of
    /// the checks below. Returns true only after every qualifying IntTop card has passed all four
    /// scans. Requires every tagged object to have a non-empty name and a CardProperty. The effects
    /// of a call remain after it returns: colliders disabled during the scans stay disabled, and
    /// dt.myNextMoveCard keeps the last card visited.
    /// </summary>
    public bool BringBackD()
    {   
        // A snapshot of the active IntTop objects, taken once. The scans below query the tags
        // again into their own arrays and do not change this one.
        GameObject[] gos = GameObject.FindGameObjectsWithTag("IntTop");
        for (int i = 0; i < gos.Length; i++)
        {
            // The first letter of the name is treated as the suit letter: s and c form one group,
            // h and d the other. An empty name would throw here.
            char c = gos[i].name[0];
            // Assumed present; a tagged object without CardProperty makes cp null, and the next
            // line then throws when it reads cp.no.
            CardProperty cp = gos[i].GetComponent<CardProperty>();


            // A card qualifies when its number is one above a counter of the other group. Example:
            // c = 's', cp.no = 5, dt.heartCards = 4 gives 5 == 4 + 1, so the card goes on. With
            // heartCards = 2 and diamondCards = 3 it is skipped. Any other first letter never
            // qualifies.
            if (((c == 's' || c == 'c') && (cp.no == dt.heartCards + 1 || cp.no == dt.diamondCards + 1)) || ((c == 'h' || c == 'd') && (cp.no == dt.spadeCards + 1 || cp.no == dt.clubCards + 1)))
            {
                // 'z' and -1 are the unset markers that the guard below tests.
                char ch = 'z';
                int n = -1;
                

                // Repeats part of the outer test, so an s or c card that reached this point always
                // gets ch = 'r'.
                if (c == 's' || c == 'c')
                {
                    if (cp.no == dt.heartCards + 1 || cp.no == dt.diamondCards + 1)
                    {
                        ch = 'r';
                        // n is one below the qualifying card; with cp.no = 5, n = 4. Every scan
                        // then looks for cards whose number plus one equals n, that is, cards
                        // numbered 3.
                        n = cp.no - 1;
                    }
                }


                // The mirror case: an h or d card sets ch to 'b'. Because the first letters
                // exclude each other, exactly one of the two blocks runs.
                if (c == 'h' || c == 'd')
                {
                    if (cp.no == dt.spadeCards + 1 || cp.no == dt.clubCards + 1)
                    {
                        ch = 'b';
                        n = cp.no - 1;
                    }
                }


                // n > 0 drops cards numbered 1, for which n = 0, so such a card triggers no scan
                // at all. After the blocks above, ch is never still 'z' here.
                if (n > 0 && ch != 'z')
                {
                    // The first of four scans for this qualifying card. Any false returned inside
                    // ends the whole method, including the outer loop over gos.
                    GameObject[] cards = GameObject.FindGameObjectsWithTag("FaceDown");
                    for (int i3 = 0; i3 < cards.Length; i3++)
                    {
                        // Writes each visited card's name to the Unity console.
                        print("Name ::: " + cards[i3].name);
                        // Overwritten on every iteration. After the call it holds the last card
                        // any scan reached, or the card being examined when false was returned.
                        dt.myNextMoveCard = cards[i3];
                        CardProperty cp2 = cards[i3].GetComponent<CardProperty>();
                        // The suit letter of the FaceDown card, compared with ch below.
                        char c2 = cards[i3].name[0];


                        // Queried again for each FaceDown card; only its length is used, and only
                        // for the parity below.
                        GameObject[] gos1 = GameObject.FindGameObjectsWithTag("FaceUpDeck");
                        // N1 is 1 for an odd number of FaceUpDeck cards and 0 for an even number,
                        // including none.
                        int N1 = (gos1.Length) % 2;
                        // C# % keeps the sign of the left operand, so N2 can be -1, 0 or 1.
                        // Example: fddTop = 5 with three FaceUpDeck cards gives N1 = 1 and (4 - 1)
                        // % 2 = 1. fddTop = 1 with one card gives (0 - 1) % 2 = -1.
                        int N2 = ((cg.fddTop - 1) - N1) % 2;
                        if(N2 < 0)
                        {
                            // The fallback for a negative result: fddTop = 1 yields 1. With fddTop
                            // = 0 and one FaceUpDeck card, the first formula gives -2 % 2 = 0, so
                            // this branch is not taken.
                            N2 = ((cg.fddTop) ) % 2;
                        }

                        // Only FaceDown cards whose row parity equals N2 go on. With N2 = 1, rows
                        // 1, 3 and 5 pass and even rows are skipped.
                        if (cp2.currentRow % 2 == N2)
                        {
                            // Keeps cards from the same group as the qualifying card: ch = 'b'
                            // came from an h or d card and accepts h or d here, and 'r' accepts s
                            // or c.
                            if ((ch == 'b' && (c2 == 'h' || c2 == 'd')) || (ch == 'r' && (c2 == 's' || c2 == 'c')))
                            {
                                // Requires cp2.no = n - 1, two below the qualifying card. With
                                // cp.no = 5 the FaceDown card must be numbered 3.
                                if ((cp2.no + 1) == n)
                                {
                                    // piles holds the IntTop set for this inner loop.
                                    GameObject[] piles = GameObject.FindGameObjectsWithTag("IntTop");
                                    // Each IntTop pile is tested against this FaceDown card. The
                                    // piles array is fresh, not the gos snapshot, but it holds the
                                    // same tagged set.
                                    for (int i2 = 0; i2 < piles.Length; i2++)
                                    {
                                        // The pile's number, which must be one below cp2.
                                        CardProperty cp1 = piles[i2].GetComponent<CardProperty>();
                                        char c1 = piles[i2].name[0];
                                        // With cp2.no = 3 the pile must be numbered 2, which is
                                        // three below the qualifying card.
                                        if (cp2.no == cp1.no + 1)
                                        {
                                            // The opposite group to cp2: ch = 'r' (the qualifying
                                            // card is s or c) accepts h or d piles here.
                                            if ((ch == 'r' && (c1 == 'h' || c1 == 'd')) || (ch == 'b' && (c1 == 's' || c1 == 'c')))
                                            {
                                                // A reference comparison of GameObjects; a pile is
                                                // skipped only when it is the same object as
                                                // cards[i3].
                                                if (piles[i2] != cards[i3])
                                                {
                                                    CardProperty cp3 = null;
                                                    char aChar = 'z';
                                                    // cp3 starts as the pile's own CardProperty and is
                                                    // replaced only if the ray below hits something.
                                                    // With no hit, aChar stays 'z' and only the number
                                                    // 13 check can act.
                                                    cp3 = piles[i2].GetComponent<CardProperty>();

                                                    // Turns off the pile's collider so the ray passes
                                                    // through it and reports what lies beneath. This
                                                    // method never turns it back on, so later rays in
                                                    // the same call also pass through the pile.
                                                    piles[i2].collider.enabled = false;
                                                    // Converts the pile's world position to a screen
                                                    // point, then back into a ray from the main camera
                                                    // through that point. This needs a camera tagged
                                                    // MainCamera.
                                                    Vector3 v3 = Camera.main.WorldToScreenPoint(piles[i2].transform.position);
                                                    Ray r = Camera.main.ScreenPointToRay(v3);
                                                    RaycastHit hit;
                                                    // Physics.Raycast gives only the nearest collider on
                                                    // the ray, so at most one object beneath the pile is
                                                    // examined.
                                                    if (Physics.Raycast(r, out hit))
                                                    {
                                                        // A Positioned object beneath the pile ends the
                                                        // whole method with false.
                                                        if (hit.collider.gameObject.tag == "Positioned")
                                                        {
                                                            return false;
                                                        }
                                                        // Logs the name of the object found beneath the
                                                        // pile.
                                                        print(hit.collider.gameObject.name);
                                                        // This is null when the hit object has no
                                                        // CardProperty; the null test below then skips every
                                                        // check for this pile.
                                                        cp3 = hit.collider.gameObject.GetComponent<CardProperty>();
                                                        // The suit letter of the hit object, used to pick
                                                        // which counter to compare.
                                                        aChar = hit.collider.gameObject.name[0];

                                                    }
                                                    else
                                                    {
                                                        // With no hit, cp3 still refers to the pile itself.
                                                        print("No Ray");
                                                    }

                                                    if (cp3 != null)
                                                    {
                                                        // A card numbered 13 outside row 0 blocks only while
                                                        // at least one of the seven column counters is 0.
                                                        if (cp3.no == 13 && cp3.currentRow != 0)
                                                        {
                                                            // Example: i3Top = 0 with the other six non-zero
                                                            // returns false. All seven at 1 or more falls
                                                            // through to the suit tests.
                                                            if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
                                                            {
                                                                return false;
                                                            }

                                                        }

                                                        // Each suit letter is compared with its own counter.
                                                        // A spade hit numbered spadeCards + 1, for example 7
                                                        // with spadeCards = 6, returns false.
                                                        if (aChar == 's' && cp3.no == dt.spadeCards + 1)
                                                        {
                                                            return false;
                                                        }

                                                        if (aChar == 'h')
                                                        {
                                                            // A heart hit one above heartCards returns false;
                                                            // with heartCards = 0, a heart numbered 1.
                                                            if (cp3.no == dt.heartCards + 1)
                                                            {
                                                                return false;
                                                            }
                                                        }

                                                        if (aChar == 'c')
                                                        {
                                                            // A club hit one above clubCards returns false; with
                                                            // clubCards = 9, a club numbered 10.
                                                            if (cp3.no == dt.clubCards + 1)
                                                            {
                                                                return false;
                                                            }
                                                        }

                                                        if (aChar == 'd')
                                                        {
                                                            // A diamond hit one above diamondCards returns
                                                            // false. Any other letter, including 'z', matches
                                                            // none of the four tests.
                                                            if (cp3.no == dt.diamondCards + 1)
                                                            {
                                                                return false;
                                                            }
                                                        }

                                                    }

                                                    

                                                }

                                            }

                                        }

                                    }
                                    // After the pile checks, the same FaceDown card is paired with
                                    // every FaceUp card.
                                    GameObject[] faceUps = GameObject.FindGameObjectsWithTag("FaceUp");
                                    for (int i8 = 0; i8 < faceUps.Length; i8++)
                                    {
                                        print("Name ::: " + faceUps[i8].name);
                                        // Overwritten for each FaceUp card, as in the outer scan.
                                        dt.myNextMoveCard = faceUps[i8];
                                        CardProperty cp5 = faceUps[i8].GetComponent<CardProperty>();
                                        char c5 = faceUps[i8].name[0];
                                        // The opposite group to cp2, the same rule used for the
                                        // piles.
                                        if ((ch == 'r' && (c5 == 'h' || c5 == 'd')) || (ch == 'b' && (c5 == 's' || c5 == 'c')))
                                        {
                                            // cp5 must be one below cp2; with cp2.no = 3 the
                                            // FaceUp card is a 2.
                                            if (cp2.no == cp5.no + 1)
                                            {
                                                // The name used to stop the column walk when a ray
                                                // reaches this card.
                                                string s = faceUps[i8].name;
                                                // Stays the zero vector when currentColumn is
                                                // outside 1 to 7, or for a 13 in row 0. The final
                                                // ray is then cast through the screen point of the
                                                // world origin.
                                                Vector3 v3 = new Vector3(0, 0, 0);
                                                // currentColumn selects which of the seven counter
                                                // and position pairs in cg is used; columns 2 to 7
                                                // repeat this branch with their own pair.
                                                if (cp5.currentColumn == 1)
                                                {
                                                    // Row 0 has no slot below it, so the walk and the v3
                                                    // assignment happen only for rows above 0.
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Walks slot indices downward from i1Top - 1 to
                                                        // currentRow. Example: i1Top = 5 and currentRow = 2
                                                        // visit 4, 3 and 2. When i1Top is at or below
                                                        // currentRow, no slot is visited.
                                                        for (int i4 = cg.i1Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            // i1Details holds world positions of the column 1
                                                            // slots; each one becomes a camera ray in the same
                                                            // way as for the piles.
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i1Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                // Disables whatever the ray hit, so the final ray
                                                                // below is not stopped by cards lying over the lower
                                                                // slots. These colliders also stay off after the
                                                                // call.
                                                                hit1.collider.enabled = false;

                                                                // Stops the walk once the ray reaches the card named
                                                                // s, whose collider has just been disabled as well.
                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                // A slot with nothing under the ray is logged and
                                                                // the walk continues downward.
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // The slot one index below currentRow; with
                                                        // currentRow = 2 this is i1Details[1]. currentRow
                                                        // must be within the array's length.
                                                        v3 = cg.i1Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        // Reached for row 0: any card other than a 13
                                                        // returns false, while a 13 leaves v3 at zero.
                                                        return false;
                                                    }

                                                }


                                                // Column 2 uses i2Top and i2Details in the same way
                                                // as column 1.
                                                if (cp5.currentColumn == 2)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i2Top = 3 and currentRow = 1 visit
                                                        // indices 2 and 1, then stop.
                                                        for (int i4 = cg.i2Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i2Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                // Disabling each hit lets the next, lower ray reach
                                                                // deeper into column 2.
                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 1 this reads i2Details[0], the
                                                        // lowest slot.
                                                        v3 = cg.i2Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        // A non-13 card in row 0 of column 2 returns false.
                                                        return false;
                                                    }

                                                }


                                                // Column 3 uses i3Top and i3Details.
                                                if (cp5.currentColumn == 3)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i3Top = 7 and currentRow = 4 visit 6, 5
                                                        // and 4; a ray that hits the card named s sooner
                                                        // stops the walk.
                                                        for (int i4 = cg.i3Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i3Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 4 this reads i3Details[3].
                                                        v3 = cg.i3Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        return false;
                                                    }

                                                }


                                                // Column 4 uses i4Top and i4Details.
                                                if (cp5.currentColumn == 4)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i4Top = 4 and currentRow = 4 start at 3,
                                                        // which is not above 3, so no ray is cast and no
                                                        // collider is disabled.
                                                        for (int i4 = cg.i4Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i4Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 4 this still reads i4Details[3],
                                                        // even though the walk visited nothing.
                                                        v3 = cg.i4Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        return false;
                                                    }

                                                }


                                                // Column 5 uses i5Top and i5Details.
                                                if (cp5.currentColumn == 5)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i5Top = 2 and currentRow = 1 visit only
                                                        // index 1.
                                                        for (int i4 = cg.i5Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i5Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 1 this reads i5Details[0].
                                                        v3 = cg.i5Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        return false;
                                                    }

                                                }



                                                // Column 6 uses i6Top and i6Details.
                                                if (cp5.currentColumn == 6)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i6Top = 6 and currentRow = 3 visit 5, 4
                                                        // and 3.
                                                        for (int i4 = cg.i6Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i6Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 3 this reads i6Details[2].
                                                        v3 = cg.i6Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        return false;
                                                    }

                                                }



                                                // Column 7 uses i7Top and i7Details.
                                                if (cp5.currentColumn == 7)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i7Top = 1 and currentRow = 3 start at 0,
                                                        // which is not above 2, so the walk is empty.
                                                        for (int i4 = cg.i7Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i7Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 3 this reads i7Details[2].
                                                        v3 = cg.i7Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        return false;
                                                    }

                                                }


                                                //Checking for collider

                                                Vector3 v = Camera.main.WorldToScreenPoint(v3);
                                                // The final ray, through the slot below cp5.
                                                // Colliders disabled during the walk let it reach
                                                // the card lying in that slot.
                                                Ray r = Camera.main.ScreenPointToRay(v);
                                                RaycastHit hit;
                                                // With no hit, nothing is checked and the loop moves
                                                // to the next FaceUp card.
                                                if (Physics.Raycast(r, out hit))
                                                {

                                                    // A Positioned object in that slot returns false.
                                                    if (hit.collider.gameObject.tag == "Positioned")
                                                    {
                                                        return false;
                                                    }

                                                    // The CardProperty of whatever occupies the slot
                                                    // below cp5.
                                                    CardProperty cp4 = hit.collider.gameObject.GetComponent<CardProperty>();
                                                    char aChar = hit.collider.gameObject.name[0];
                                                    if (cp4 == null)
                                                    {
                                                        // continue applies to the innermost loop over FaceUp
                                                        // cards, so the scan moves on instead of returning.
                                                        continue;
                                                    }

                                                    // The same 13 rule as for the piles: a 13 outside
                                                    // row 0 blocks only while some column counter is 0.
                                                    if (cp4.no == 13 && cp4.currentRow != 0)
                                                    {

                                                        // Example: all seven counters at 2 let the check
                                                        // fall through to the suit tests.
                                                        if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
                                                        {
                                                            return false;
                                                        }

                                                    }

                                                    // A spade hit in that slot one above spadeCards
                                                    // returns false.
                                                    if (aChar == 's' && cp4.no == dt.spadeCards + 1)
                                                    {
                                                        return false;
                                                    }

                                                    if (aChar == 'h')
                                                    {
                                                        // A heart one above heartCards returns false.
                                                        if (cp4.no == dt.heartCards + 1)
                                                        {
                                                            return false;
                                                        }
                                                    }

                                                    if (aChar == 'c')
                                                    {
                                                        // A club one above clubCards returns false.
                                                        if (cp4.no == dt.clubCards + 1)
                                                        {
                                                            return false;
                                                        }
                                                    }

                                                    if (aChar == 'd')
                                                    {
                                                        // A diamond one above diamondCards returns false;
                                                        // when none match, the next FaceUp card is tried.
                                                        if (cp4.no == dt.diamondCards + 1)
                                                        {
                                                            return false;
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





                    // The second scan covers the FaceUpDeck cards, with the same colour and number
                    // tests as the FaceDown scan but a fixed parity. cards is reused for this
                    // array.
                    cards = GameObject.FindGameObjectsWithTag("FaceUpDeck");
                    for (int i3 = 0; i3 < cards.Length; i3++)
                    {
                        print("Name ::: " + cards[i3].name);
                        // Overwritten again, so a later scan replaces whatever the FaceDown scan
                        // left.
                        dt.myNextMoveCard = cards[i3];
                        CardProperty cp2 = cards[i3].GetComponent<CardProperty>();
                        char c2 = cards[i3].name[0];

                        // Only even rows, for example 0, 2 and 4, pass here, instead of the N2
                        // parity computed for FaceDown cards.
                        if (cp2.currentRow % 2 == 0)
                        {
                            // The same group as the qualifying card, as in the first scan.
                            if ((ch == 'b' && (c2 == 'h' || c2 == 'd')) || (ch == 'r' && (c2 == 's' || c2 == 'c')))
                            {
                                // Again cp2.no = n - 1; with n = 4, a FaceUpDeck card numbered 3.
                                if ((cp2.no + 1) == n)
                                {
                                    // piles again holds the IntTop set for this inner loop.
                                    GameObject[] piles = GameObject.FindGameObjectsWithTag("IntTop");
                                    // Each IntTop pile is paired with this FaceUpDeck card.
                                    for (int i2 = 0; i2 < piles.Length; i2++)
                                    {
                                        CardProperty cp1 = piles[i2].GetComponent<CardProperty>();
                                        char c1 = piles[i2].name[0];
                                        // The pile must be one below cp2.
                                        if (cp2.no == cp1.no + 1)
                                        {
                                            // The pile must be from the opposite group to cp2.
                                            if ((ch == 'r' && (c1 == 'h' || c1 == 'd')) || (ch == 'b' && (c1 == 's' || c1 == 'c')))
                                            {
                                                // Compares positions in the two arrays: the pile at
                                                // the same index as this FaceUpDeck card is skipped,
                                                // whatever objects they are.
                                                if (i2 != i3)
                                                {

                                                    CardProperty cp3 = null;
                                                    char aChar = 'z';
                                                    
                                                    // cp3 stays the pile's own property unless the ray
                                                    // hits something.
                                                    cp3 = piles[i2].GetComponent<CardProperty>();

                                                    // The pile's collider is turned off and stays off,
                                                    // so the ray sees what lies beneath it.
                                                    piles[i2].collider.enabled = false;
                                                    // A ray from the main camera through the pile's
                                                    // screen position.
                                                    Vector3 v3 = Camera.main.WorldToScreenPoint(piles[i2].transform.position);
                                                    Ray r = Camera.main.ScreenPointToRay(v3);
                                                    RaycastHit hit;
                                                    if (Physics.Raycast(r, out hit))
                                                    {
                                                        // A Positioned object under the pile returns false.
                                                        if (hit.collider.gameObject.tag == "Positioned")
                                                        {
                                                            return false;
                                                        }
                                                        print(hit.collider.gameObject.name);
                                                        // This may be null, which skips the checks for this
                                                        // pile.
                                                        cp3 = hit.collider.gameObject.GetComponent<CardProperty>();
                                                        aChar = hit.collider.gameObject.name[0];

                                                    }
                                                    else
                                                    {
                                                        // With no hit, aChar stays 'z' and only the 13 rule
                                                        // can apply.
                                                        print("No Ray");
                                                    }

                                                    if (cp3 != null)
                                                    {
                                                        // A 13 outside row 0 blocks only while some column
                                                        // counter is 0.
                                                        if (cp3.no == 13 && cp3.currentRow != 0)
                                                        {
                                                            // Example: i5Top = 0 returns false here.
                                                            if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
                                                            {
                                                                return false;
                                                            }

                                                        }

                                                        // A spade numbered spadeCards + 1 returns false.
                                                        if (aChar == 's' && cp3.no == dt.spadeCards + 1)
                                                        {
                                                            return false;
                                                        }

                                                        if (aChar == 'h')
                                                        {
                                                            // A heart numbered heartCards + 1 returns false.
                                                            if (cp3.no == dt.heartCards + 1)
                                                            {
                                                                return false;
                                                            }
                                                        }

                                                        if (aChar == 'c')
                                                        {
                                                            // A club numbered clubCards + 1 returns false.
                                                            if (cp3.no == dt.clubCards + 1)
                                                            {
                                                                return false;
                                                            }
                                                        }

                                                        if (aChar == 'd')
                                                        {
                                                            // A diamond numbered diamondCards + 1 returns false.
                                                            if (cp3.no == dt.diamondCards + 1)
                                                            {
                                                                return false;
                                                            }
                                                        }

                                                    }

                                                    

                                                }

                                            }

                                        }

                                    }
                                    // Each FaceUp card is paired with this FaceUpDeck card, in the
                                    // same way as in the first scan.
                                    GameObject[] faceUps = GameObject.FindGameObjectsWithTag("FaceUp");
                                    for (int i8 = 0; i8 < faceUps.Length; i8++)
                                    {
                                        print("Name ::: " + faceUps[i8].name);
                                        // Overwritten for each FaceUp card.
                                        dt.myNextMoveCard = faceUps[i8];
                                        CardProperty cp5 = faceUps[i8].GetComponent<CardProperty>();
                                        char c5 = faceUps[i8].name[0];
                                        // The FaceUp card must be from the opposite group to cp2.
                                        if ((ch == 'r' && (c5 == 'h' || c5 == 'd')) || (ch == 'b' && (c5 == 's' || c5 == 'c')))
                                        {
                                            // cp5 must be one below cp2, for example 2 under 3.
                                            if (cp2.no == cp5.no + 1)
                                            {
                                                // The walk stops when a ray reaches this card by
                                                // name.
                                                string s = faceUps[i8].name;
                                                // Stays zero when no column branch assigns it.
                                                Vector3 v3 = new Vector3(0, 0, 0);
                                                // Column 1, using i1Top and i1Details.
                                                if (cp5.currentColumn == 1)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i1Top = 6 and currentRow = 5 visit only
                                                        // index 5.
                                                        for (int i4 = cg.i1Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i1Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                // Hits are disabled so that lower rays, and the
                                                                // final one, pass over them.
                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 5 this reads i1Details[4].
                                                        v3 = cg.i1Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        // A non-13 card in row 0 returns false.
                                                        return false;
                                                    }

                                                }


                                                // Column 2, using i2Top and i2Details.
                                                if (cp5.currentColumn == 2)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i2Top = 4 and currentRow = 2 visit 3 and
                                                        // 2.
                                                        for (int i4 = cg.i2Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i2Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 2 this reads i2Details[1].
                                                        v3 = cg.i2Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        return false;
                                                    }

                                                }


                                                // Column 3, using i3Top and i3Details.
                                                if (cp5.currentColumn == 3)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i3Top = 2 and currentRow = 2 visit
                                                        // nothing, because 1 is not above 1.
                                                        for (int i4 = cg.i3Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i3Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 2 this reads i3Details[1].
                                                        v3 = cg.i3Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        return false;
                                                    }

                                                }


                                                // Column 4, using i4Top and i4Details.
                                                if (cp5.currentColumn == 4)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i4Top = 8 and currentRow = 6 visit 7 and
                                                        // 6.
                                                        for (int i4 = cg.i4Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i4Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 6 this reads i4Details[5].
                                                        v3 = cg.i4Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        return false;
                                                    }

                                                }


                                                // Column 5, using i5Top and i5Details.
                                                if (cp5.currentColumn == 5)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i5Top = 5 and currentRow = 1 visit 4, 3,
                                                        // 2 and 1, unless the card named s is hit sooner.
                                                        for (int i4 = cg.i5Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i5Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 1 this reads i5Details[0].
                                                        v3 = cg.i5Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        return false;
                                                    }

                                                }



                                                // Column 6, using i6Top and i6Details.
                                                if (cp5.currentColumn == 6)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i6Top = 3 and currentRow = 2 visit only
                                                        // index 2.
                                                        for (int i4 = cg.i6Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i6Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 2 this reads i6Details[1].
                                                        v3 = cg.i6Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        return false;
                                                    }

                                                }



                                                // Column 7, using i7Top and i7Details.
                                                if (cp5.currentColumn == 7)
                                                {
                                                    if (cp5.currentRow > 0)
                                                    {
                                                        // Example: i7Top = 7 and currentRow = 6 visit only
                                                        // index 6.
                                                        for (int i4 = cg.i7Top - 1; i4 > cp5.currentRow - 1; i4--)
                                                        {
                                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i7Details[i4]);
                                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                                            RaycastHit hit1;
                                                            if (Physics.Raycast(r1, out hit1))
                                                            {

                                                                hit1.collider.enabled = false;

                                                                if (hit1.collider.gameObject.name == s)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                print("No Ray");
                                                            }

                                                        }
                                                        // With currentRow = 6 this reads i7Details[5].
                                                        v3 = cg.i7Details[cp5.currentRow - 1];

                                                    }
                                                    else if (cp5.no != 13)
                                                    {
                                                        return false;
                                                    }

                                                }


                                                //Checking for collider

                                                Vector3 v = Camera.main.WorldToScreenPoint(v3);
                                                // The final ray, through the slot below cp5 as
                                                // computed above.
                                                Ray r = Camera.main.ScreenPointToRay(v);
                                                RaycastHit hit;
                                                if (Physics.Raycast(r, out hit))
                                                {

                                                    // A Positioned object in that slot returns false.
                                                    if (hit.collider.gameObject.tag == "Positioned")
                                                    {
                                                        return false;
                                                    }

                                                    CardProperty cp4 = hit.collider.gameObject.GetComponent<CardProperty>();
                                                    char aChar = hit.collider.gameObject.name[0];
                                                    if (cp4 == null)
                                                    {
                                                        // Without a CardProperty, the scan moves on to the
                                                        // next FaceUp card.
                                                        continue;
                                                    }

                                                    // The 13 rule again, which depends on whether any
                                                    // column counter is 0.
                                                    if (cp4.no == 13 && cp4.currentRow != 0)
                                                    {

                                                        if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
                                                        {
                                                            return false;
                                                        }

                                                    }

                                                    // A spade one above spadeCards returns false.
                                                    if (aChar == 's' && cp4.no == dt.spadeCards + 1)
                                                    {
                                                        return false;
                                                    }

                                                    if (aChar == 'h')
                                                    {
                                                        // A heart one above heartCards returns false.
                                                        if (cp4.no == dt.heartCards + 1)
                                                        {
                                                            return false;
                                                        }
                                                    }

                                                    if (aChar == 'c')
                                                    {
                                                        // A club one above clubCards returns false.
                                                        if (cp4.no == dt.clubCards + 1)
                                                        {
                                                            return false;
                                                        }
                                                    }

                                                    if (aChar == 'd')
                                                    {
                                                        // A diamond one above diamondCards returns false.
                                                        if (cp4.no == dt.diamondCards + 1)
                                                        {
                                                            return false;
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







                    // The third scan covers IntTop cards directly, without pairing them with a
                    // pile or a FaceUp card.
                    cards = GameObject.FindGameObjectsWithTag("IntTop");
                    for (int i3 = 0; i3 < cards.Length; i3++)
                    {
                        print("Name ::: " + cards[i3].name);
                        // Overwritten for each IntTop card.
                        dt.myNextMoveCard = cards[i3];
                        CardProperty cp2 = cards[i3].GetComponent<CardProperty>();
                        char c2 = cards[i3].name[0];
                        // Cards from the same group as the qualifying card.
                        if ((ch == 'b' && (c2 == 'h' || c2 == 'd')) || (ch == 'r' && (c2 == 's' || c2 == 'c')))
                        {
                            // cp2 must be two below the qualifying card. The qualifying card
                            // itself never matches, because its own number is n + 1.
                            if ((n) == cp2.no + 1)
                            {

                                CardProperty cp3 = null;
                                char aChar = 'z';

                                // cp3 remains this card's own property if the ray hits nothing.
                                cp3 = cards[i3].GetComponent<CardProperty>();

                                // This card's collider is turned off and stays off, so the ray
                                // reports what lies under it.
                                cards[i3].collider.enabled = false;
                                // A ray from the main camera through this card's screen position.
                                Vector3 v3 = Camera.main.WorldToScreenPoint(cards[i3].transform.position);
                                Ray r = Camera.main.ScreenPointToRay(v3);
                                RaycastHit hit;
                                if (Physics.Raycast(r, out hit))
                                {
                                    // A Positioned object under the card returns false.
                                    if (hit.collider.gameObject.tag == "Positioned")
                                    {
                                        return false;
                                    }
                                    print(hit.collider.gameObject.name);
                                    // This may be null, which skips the checks below.
                                    cp3 = hit.collider.gameObject.GetComponent<CardProperty>();
                                    aChar = hit.collider.gameObject.name[0];

                                }
                                else
                                {
                                    // With no hit, aChar stays 'z' and only the 13 rule can apply.
                                    print("No Ray");
                                }

                                if (cp3 != null)
                                {
                                    // A 13 outside row 0 blocks while any column counter is 0.
                                    if (cp3.no == 13 && cp3.currentRow != 0)
                                    {
                                        // Example: i7Top = 0 returns false.
                                        if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
                                        {
                                            return false;
                                        }

                                    }

                                    // A spade one above spadeCards returns false.
                                    if (aChar == 's' && cp3.no == dt.spadeCards + 1)
                                    {
                                        return false;
                                    }

                                    if (aChar == 'h')
                                    {
                                        // A heart one above heartCards returns false.
                                        if (cp3.no == dt.heartCards + 1)
                                        {
                                            return false;
                                        }
                                    }

                                    if (aChar == 'c')
                                    {
                                        // A club one above clubCards returns false.
                                        if (cp3.no == dt.clubCards + 1)
                                        {
                                            return false;
                                        }
                                    }

                                    if (aChar == 'd')
                                    {
                                        // A diamond one above diamondCards returns false.
                                        if (cp3.no == dt.diamondCards + 1)
                                        {
                                            return false;
                                        }
                                    }

                                }
                            }

                        }

                    }


                    // The last scan covers FaceUp cards from the same group as the qualifying
                    // card, numbered n - 1. They go straight to the column walk, without any
                    // pairing.
                    cards = GameObject.FindGameObjectsWithTag("FaceUp");
                    for (int i8 = 0; i8 < cards.Length; i8++)
                    {
                        print("Name ::: " + cards[i8].name);
                        // Overwritten for each FaceUp card; after a true result it holds the last
                        // FaceUp card.
                        dt.myNextMoveCard = cards[i8];
                        CardProperty cp2 = cards[i8].GetComponent<CardProperty>();
                        char c2 = cards[i8].name[0];
                        // The same group as the qualifying card.
                        if ((ch == 'b' && (c2 == 'h' || c2 == 'd')) || (ch == 'r' && (c2 == 's' || c2 == 'c')))
                        {
                            // With n = 4 the FaceUp card is numbered 3.
                            if ((cp2.no + 1) == n)
                            {
                                // Here the walk stops on the name of the qualifying IntTop card,
                                // gos[i], not on the name of cp2's card.
                                string s = gos[i].name;
                                // Stays zero when currentColumn is outside 1 to 7, or for a 13 in
                                // row 0.
                                Vector3 v3 = new Vector3(0, 0, 0);
                                // Column 1, using i1Top and i1Details.
                                if (cp2.currentColumn == 1)
                                {
                                    if (cp2.currentRow > 0)
                                    {
                                        // Example: i1Top = 4 and currentRow = 1 visit 3, 2 and 1.
                                        for (int i4 = cg.i1Top - 1; i4 > cp2.currentRow - 1; i4--)
                                        {
                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i1Details[i4]);
                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                            RaycastHit hit1;
                                            if (Physics.Raycast(r1, out hit1))
                                            {

                                                // Each hit is disabled so the final ray can reach
                                                // the slot below cp2.
                                                hit1.collider.enabled = false;

                                                if (hit1.collider.gameObject.name == s)
                                                {
                                                    break;
                                                }

                                            }
                                            else
                                            {
                                                print("No Ray");
                                            }

                                        }
                                        // With currentRow = 1 this reads i1Details[0].
                                        v3 = cg.i1Details[cp2.currentRow - 1];

                                    }
                                    else if (cp2.no != 13)
                                    {
                                        // A non-13 FaceUp card in row 0 returns false.
                                        return false;
                                    }

                                }


                                // Column 2, using i2Top and i2Details.
                                if (cp2.currentColumn == 2)
                                {
                                    if (cp2.currentRow > 0)
                                    {
                                        // Example: i2Top = 5 and currentRow = 3 visit 4 and 3.
                                        for (int i4 = cg.i2Top - 1; i4 > cp2.currentRow - 1; i4--)
                                        {
                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i2Details[i4]);
                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                            RaycastHit hit1;
                                            if (Physics.Raycast(r1, out hit1))
                                            {

                                                hit1.collider.enabled = false;

                                                if (hit1.collider.gameObject.name == s)
                                                {
                                                    break;
                                                }

                                            }
                                            else
                                            {
                                                print("No Ray");
                                            }

                                        }
                                        // With currentRow = 3 this reads i2Details[2].
                                        v3 = cg.i2Details[cp2.currentRow - 1];

                                    }
                                    else if (cp2.no != 13)
                                    {
                                        return false;
                                    }

                                }


                                // Column 3, using i3Top and i3Details.
                                if (cp2.currentColumn == 3)
                                {
                                    if (cp2.currentRow > 0)
                                    {
                                        // Example: i3Top = 3 and currentRow = 1 visit 2 and 1.
                                        for (int i4 = cg.i3Top - 1; i4 > cp2.currentRow - 1; i4--)
                                        {
                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i3Details[i4]);
                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                            RaycastHit hit1;
                                            if (Physics.Raycast(r1, out hit1))
                                            {

                                                hit1.collider.enabled = false;

                                                if (hit1.collider.gameObject.name == s)
                                                {
                                                    break;
                                                }

                                            }
                                            else
                                            {
                                                print("No Ray");
                                            }

                                        }
                                        // With currentRow = 1 this reads i3Details[0].
                                        v3 = cg.i3Details[cp2.currentRow - 1];

                                    }
                                    else if (cp2.no != 13)
                                    {
                                        return false;
                                    }

                                }


                                // Column 4, using i4Top and i4Details.
                                if (cp2.currentColumn == 4)
                                {
                                    if (cp2.currentRow > 0)
                                    {
                                        // Example: i4Top = 6 and currentRow = 5 visit only index
                                        // 5.
                                        for (int i4 = cg.i4Top - 1; i4 > cp2.currentRow - 1; i4--)
                                        {
                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i4Details[i4]);
                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                            RaycastHit hit1;
                                            if (Physics.Raycast(r1, out hit1))
                                            {

                                                hit1.collider.enabled = false;

                                                if (hit1.collider.gameObject.name == s)
                                                {
                                                    break;
                                                }

                                            }
                                            else
                                            {
                                                print("No Ray");
                                            }

                                        }
                                        // With currentRow = 5 this reads i4Details[4].
                                        v3 = cg.i4Details[cp2.currentRow - 1];

                                    }
                                    else if (cp2.no != 13)
                                    {
                                        return false;
                                    }

                                }


                                // Column 5, using i5Top and i5Details.
                                if (cp2.currentColumn == 5)
                                {
                                    if (cp2.currentRow > 0)
                                    {
                                        // Example: i5Top = 0 starts at -1, so no index is visited.
                                        for (int i4 = cg.i5Top - 1; i4 > cp2.currentRow - 1; i4--)
                                        {
                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i5Details[i4]);
                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                            RaycastHit hit1;
                                            if (Physics.Raycast(r1, out hit1))
                                            {

                                                hit1.collider.enabled = false;

                                                if (hit1.collider.gameObject.name == s)
                                                {
                                                    break;
                                                }

                                            }
                                            else
                                            {
                                                print("No Ray");
                                            }

                                        }
                                        // currentRow - 1 indexes i5Details whether or not the walk
                                        // ran.
                                        v3 = cg.i5Details[cp2.currentRow - 1];

                                    }
                                    else if (cp2.no != 13)
                                    {
                                        return false;
                                    }

                                }



                                // Column 6, using i6Top and i6Details.
                                if (cp2.currentColumn == 6)
                                {
                                    if (cp2.currentRow > 0)
                                    {
                                        // Example: i6Top = 9 and currentRow = 7 visit 8 and 7.
                                        for (int i4 = cg.i6Top - 1; i4 > cp2.currentRow - 1; i4--)
                                        {
                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i6Details[i4]);
                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                            RaycastHit hit1;
                                            if (Physics.Raycast(r1, out hit1))
                                            {

                                                hit1.collider.enabled = false;

                                                if (hit1.collider.gameObject.name == s)
                                                {
                                                    break;
                                                }

                                            }
                                            else
                                            {
                                                print("No Ray");
                                            }

                                        }
                                        // With currentRow = 7 this reads i6Details[6].
                                        v3 = cg.i6Details[cp2.currentRow - 1];

                                    }
                                    else if (cp2.no != 13)
                                    {
                                        return false;
                                    }

                                }



                                // Column 7, using i7Top and i7Details.
                                if (cp2.currentColumn == 7)
                                {
                                    if (cp2.currentRow > 0)
                                    {
                                        // Example: i7Top = 2 and currentRow = 1 visit only index
                                        // 1.
                                        for (int i4 = cg.i7Top - 1; i4 > cp2.currentRow - 1; i4--)
                                        {
                                            Vector3 v4 = Camera.main.WorldToScreenPoint(cg.i7Details[i4]);
                                            Ray r1 = Camera.main.ScreenPointToRay(v4);
                                            RaycastHit hit1;
                                            if (Physics.Raycast(r1, out hit1))
                                            {

                                                hit1.collider.enabled = false;

                                                if (hit1.collider.gameObject.name == s)
                                                {
                                                    break;
                                                }

                                            }
                                            else
                                            {
                                                print("No Ray");
                                            }

                                        }
                                        // With currentRow = 1 this reads i7Details[0].
                                        v3 = cg.i7Details[cp2.currentRow - 1];

                                    }
                                    else if (cp2.no != 13)
                                    {
                                        return false;
                                    }

                                }


                                //Checking for collider

                                Vector3 v = Camera.main.WorldToScreenPoint(v3);
                                // The final ray, through the slot below cp2.
                                Ray r = Camera.main.ScreenPointToRay(v);
                                RaycastHit hit;
                                if (Physics.Raycast(r, out hit))
                                {

                                    // A Positioned object in that slot returns false.
                                    if (hit.collider.gameObject.tag == "Positioned")
                                    {
                                        return false;
                                    }

                                    CardProperty cp4 = hit.collider.gameObject.GetComponent<CardProperty>();
                                    char aChar = hit.collider.gameObject.name[0];
                                    if (cp4 == null)
                                    {
                                        // Without a CardProperty, the scan moves on to the next
                                        // FaceUp card.
                                        continue;
                                    }

                                    // A 13 outside row 0 blocks while any column counter is 0.
                                    if (cp4.no == 13 && cp4.currentRow != 0)
                                    {

                                        if (cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0 || cg.i5Top == 0 || cg.i6Top == 0 || cg.i7Top == 0)
                                        {
                                            return false;
                                        }

                                    }

                                    // A spade one above spadeCards returns false.
                                    if (aChar == 's' && cp4.no == dt.spadeCards + 1)
                                    {
                                        return false;
                                    }

                                    if (aChar == 'h')
                                    {
                                        // A heart one above heartCards returns false.
                                        if (cp4.no == dt.heartCards + 1)
                                        {
                                            return false;
                                        }
                                    }

                                    if (aChar == 'c')
                                    {
                                        // A club one above clubCards returns false.
                                        if (cp4.no == dt.clubCards + 1)
                                        {
                                            return false;
                                        }
                                    }

                                    if (aChar == 'd')
                                    {
                                        // A diamond one above diamondCards returns false; when
                                        // none match, the scan continues.
                                        if (cp4.no == dt.diamondCards + 1)
                                        {
                                            return false;
                                        }
                                    }


                                }

                            }

                        }

                    }




                }
            }
        }

        // Reached when every qualifying IntTop card passed all four scans, or when none qualified,
        // for example when no object carries the IntTop tag.
        return true;
       
    }
}
