/*
 * Turns left-button press, hold and release into card moves between seven piles stored in obj3, a
 * face-down deck, a face-up deck and four suit bases. The press picks temp with a cursor raycast
 * and records startPos and prevPos. Holding drags temp, with any collected run parented to it. The
 * release treats a short press as a click; otherwise it matches prevPos and endPos against screen
 * boxes around stored pile positions. Cards are found by raycasting at stored world positions, so
 * which colliders are enabled decides what each ray hits. Completed moves update pile counts,
 * position arrays, suit counters, score and move times shared across Player.
 */
using UnityEngine;

public partial class Player : MonoBehaviour {

	// Set once the run above the grabbed card has been parented for the current press.
	private bool runCollected = false;

	/// <summary>
	/// Runs every frame. The press, hold and release blocks are separate ifs in that order, so the
	/// hold block also runs on the frame of a press. The release depends on the temp, startPos and
	/// prevPos fields that the press set, so a release without a matching press does nothing beyond
	/// toggling colliders.
	/// </summary>
	void Update()
	{
		if (Input.GetMouseButtonDown (0)) {
			// Cleared on each new press so the hold block can collect the run again for this
			// press. Without the reset, only the first press of the game could ever parent a run
			// to the grabbed card.
			runCollected = false;
			Ray mousepos = Camera.main.ScreenPointToRay (Input.mousePosition);
			// gos is scratch storage shared by every tag search in Update. Each
			// FindGameObjectsWithTag call replaces it before it is read, so no block relies on
			// results left by another.
			gos = GameObject.FindGameObjectsWithTag ("IntTop");

			for(int i=0;i<gos.Length;i++)
			{
				gos[i].collider.enabled = true;
			}
			gos = GameObject.FindGameObjectsWithTag ("FaceUp");
			for(int i=0;i<gos.Length;i++)
			{
				gos[i].collider.enabled = true;
			}
			RaycastHit hit;
			// Whatever the cursor ray hits becomes temp, whatever its tag. The hold and release
			// blocks then decide from temp.tag what the press means. IntTop and FaceUp colliders
			// were switched on just above, so pile tops and face-up cards can both be picked.
			if(Physics.Raycast(mousepos, out hit))
			{
				// prevPos is kept in screen pixels. On release it is subtracted from endPos to
				// tell a click from a drag, and it is tested against the pick boxes of each pile
				// to find which pile the card came from.
				prevPos = Input.mousePosition;
				temp = hit.collider.gameObject;

				// startPos is the world position before any dragging. The release returns a card
				// here when no move succeeds. The click-to-base path finds the source pile by
				// exact equality between a pile's stored top position and startPos.
				startPos = temp.transform.position;

				// Positioned colliders are switched on only after the press ray has been cast. A
				// Positioned card whose collider was off therefore cannot be the one picked by
				// this press, but it can answer the rays cast later in the hold and release
				// blocks.
				gos = GameObject.FindGameObjectsWithTag ("Positioned");
				
				for(int i=0;i<gos.Length;i++)
				{
					gos[i].collider.enabled = true;
				}

			}
			else
			{
				// A press on empty space clears temp, so the hold block moves nothing and the
				// release skips all move rules. prevPos is still recorded, keeping the pixel
				// comparison defined.
				temp = null;
				prevPos =  Input.mousePosition;
			}
		}
		
		if(Input.GetMouseButton(0))
		{

			// Only the x and z of this world point are used; the height comes from dPos. The card
			// therefore slides in a plane of constant height while following the cursor.
			curPos = Input.mousePosition;
			Vector3 temp_curPos = Camera.main.ScreenToWorldPoint(curPos);

			if(temp != null)
			{
				// dPos takes temp's position only while drag is true, and drag is then cleared.
				// The card is held 1.3 units above that height for the rest of the drag; if drag
				// stays false, dPos keeps whatever value it had before.
				if(drag)
				{
					dPos = temp.transform.position;
					drag = false;
				}
				// Any tag outside this list follows the cursor freely, for example IntTop,
				// FaceUpDeck or Dest. FaceDown, FaceDownDeck, Positioned and Untagged objects
				// never move here. FaceUp cards move only through the branch below, which may
				// carry the cards stacked on them.
				if(temp.tag != "FaceUp" && temp.tag != "Positioned" && temp.tag != "FaceDown" && temp.tag != "FaceDownDeck" && temp.tag != "Untagged")
				{
					temp.transform.position = new Vector3(temp_curPos.x,dPos.y+1.3f,temp_curPos.z);
				}
				else if(temp.tag == "FaceUp")
				{
					// Run collection needs mulDrag. runCollected limits it to the first held frame
					// of the press, because parenting the cards once is enough for them to follow
					// temp until release.
					if(mulDrag && !runCollected)
					{
						runCollected = true;
						// Positions are compared after flooring x, y and z times ten, so two
						// positions match when they fall in the same 0.1-unit cell. For example, x
						// values of 1.234 and 1.25 both give 12, which absorbs small float drift
						// between stored and actual positions.
						initPos.x = Mathf.Floor(startPos.x*10);
						initPos.y = Mathf.Floor(startPos.y*10);
						initPos.z = Mathf.Floor(startPos.z*10);
						// Each entry of the first pile is compared with startPos. On a match, the
						// inner loop below runs i up to the pile top, so the scan of this pile
						// ends there.
						for(int i=0;i<obj3.i1Top;i++)
						{
							objPos.x = Mathf.Floor(obj3.i1Details[i].x*10);
							objPos.y = Mathf.Floor(obj3.i1Details[i].y*10);
							objPos.z = Mathf.Floor(obj3.i1Details[i].z*10);
							if(initPos == objPos)
							{
								// The inner loop starts just above the match and reads slots from
								// the pile top downward. With i1Top of 5 and a match at index 1,
								// it runs three times, for indices 4, 3 and 2: the cards stacked
								// on the grabbed one.
								i++;
								int j=1;
								for(;i<obj3.i1Top;i++)
								{
									// The stored world position is projected to a screen point and
									// turned back into a camera ray, so physics can report the
									// card lying at that slot.
									Vector3 pos55 = Camera.main.WorldToScreenPoint(obj3.i1Details[obj3.i1Top-j]);
									Ray slotRay = Camera.main.ScreenPointToRay(pos55);
									RaycastHit hit;
									if(Physics.Raycast(slotRay, out hit))
									{
										// Parenting to temp makes each collected card follow temp
										// as it moves. Its collider is switched off so it cannot
										// block rays cast at lower slots. DetachChildren on
										// release frees them again.
										hit.transform.parent = temp.transform;
										hit.collider.enabled = false;
									}
									j++;
								}
							}
						}
						// The second pile is scanned with the same 0.1-cell comparison. The
						// grabbed card matches in the pile that holds it; other piles collect
						// nothing unless they have an entry in the same cell.
						for(int i=0;i<obj3.i2Top;i++)
						{
							objPos.x = Mathf.Floor(obj3.i2Details[i].x*10);
							objPos.y = Mathf.Floor(obj3.i2Details[i].y*10);
							objPos.z = Mathf.Floor(obj3.i2Details[i].z*10);
							if(initPos == objPos)
							{
								i++;
								int j=1;
								for(;i<obj3.i2Top;i++)
								{
									Vector3 pos55 = Camera.main.WorldToScreenPoint(obj3.i2Details[obj3.i2Top-j]);
									Ray slotRay = Camera.main.ScreenPointToRay(pos55);
									RaycastHit hit;
									if(Physics.Raycast(slotRay, out hit))
									{
										hit.transform.parent = temp.transform;
										hit.collider.enabled = false;
									}
									j++;
								}
							}
						}
						// Third pile, collected the same way. The two logs print the compared
						// cells for every entry scanned.
						for(int i=0;i<obj3.i3Top;i++)
						{
							objPos.x = Mathf.Floor(obj3.i3Details[i].x*10);
							objPos.y = Mathf.Floor(obj3.i3Details[i].y*10);
							objPos.z = Mathf.Floor(obj3.i3Details[i].z*10);
							Debug.Log(initPos);
							Debug.Log(objPos);
							if(initPos == objPos)
							{
								i++;
								int j=1;
								for(;i<obj3.i3Top;i++)
								{
									Vector3 pos55 = Camera.main.WorldToScreenPoint(obj3.i3Details[obj3.i3Top-j]);
									Ray slotRay = Camera.main.ScreenPointToRay(pos55);
									RaycastHit hit;
									if(Physics.Raycast(slotRay, out hit))
									{
										hit.transform.parent = temp.transform;
										hit.collider.enabled = false;
									}
									j++;
								}
							}
						}
						
						// Fourth pile, collected the same way. The log prints the name of each
						// card parented to temp.
						for(int i=0;i<obj3.i4Top;i++)
						{
							objPos.x = Mathf.Floor(obj3.i4Details[i].x*10);
							objPos.y = Mathf.Floor(obj3.i4Details[i].y*10);
							objPos.z = Mathf.Floor(obj3.i4Details[i].z*10);
							if(initPos == objPos)
							{
								i++;
								int j=1;
								for(;i<obj3.i4Top;i++)
								{
									Vector3 pos55 = Camera.main.WorldToScreenPoint(obj3.i4Details[obj3.i4Top-j]);
									Ray slotRay = Camera.main.ScreenPointToRay(pos55);
									RaycastHit hit;
									if(Physics.Raycast(slotRay, out hit))
									{
										hit.transform.parent = temp.transform;
										hit.collider.enabled = false;
										Debug.Log(hit.collider.gameObject.name);
									}
									j++;
								}
							}
						}
						// Fifth pile, same collection: each card above the match is parented to
						// temp and has its collider switched off.
						for(int i=0;i<obj3.i5Top;i++)
						{
							objPos.x = Mathf.Floor(obj3.i5Details[i].x*10);
							objPos.y = Mathf.Floor(obj3.i5Details[i].y*10);
							objPos.z = Mathf.Floor(obj3.i5Details[i].z*10);
							if(initPos == objPos)
							{
								i++;
								int j=1;
								for(;i<obj3.i5Top;i++)
								{
									Vector3 pos55 = Camera.main.WorldToScreenPoint(obj3.i5Details[obj3.i5Top-j]);
									Ray slotRay = Camera.main.ScreenPointToRay(pos55);
									RaycastHit hit;
									if(Physics.Raycast(slotRay, out hit))
									{
										hit.transform.parent = temp.transform;
										hit.collider.enabled = false;
									}
									j++;
								}
							}
						}
						
						
						// Sixth pile, same collection as the piles above.
						for(int i=0;i<obj3.i6Top;i++)
						{
							objPos.x = Mathf.Floor(obj3.i6Details[i].x*10);
							objPos.y = Mathf.Floor(obj3.i6Details[i].y*10);
							objPos.z = Mathf.Floor(obj3.i6Details[i].z*10);
							if(initPos == objPos)
							{
								i++;
								int j=1;
								for(;i<obj3.i6Top;i++)
								{
									Vector3 pos55 = Camera.main.WorldToScreenPoint(obj3.i6Details[obj3.i6Top-j]);
									Ray slotRay = Camera.main.ScreenPointToRay(pos55);
									RaycastHit hit;
									if(Physics.Raycast(slotRay, out hit))
									{
										hit.transform.parent = temp.transform;
										hit.collider.enabled = false;
									}
									j++;
								}
							}
						}
						
						
						// Seventh pile, the last one scanned. After this, every pile holding an
						// entry in startPos's cell has given up its upper cards to temp.
						for(int i=0;i<obj3.i7Top;i++)
						{
							objPos.x = Mathf.Floor(obj3.i7Details[i].x*10);
							objPos.y = Mathf.Floor(obj3.i7Details[i].y*10);
							objPos.z = Mathf.Floor(obj3.i7Details[i].z*10);
							if(initPos == objPos)
							{
								i++;
								int j=1;
								for(;i<obj3.i7Top;i++)
								{
									Vector3 pos55 = Camera.main.WorldToScreenPoint(obj3.i7Details[obj3.i7Top-j]);
									Ray slotRay = Camera.main.ScreenPointToRay(pos55);
									RaycastHit hit;
									if(Physics.Raycast(slotRay, out hit))
									{
										hit.transform.parent = temp.transform;
										hit.collider.enabled = false;
									}
									j++;
								}
							}
						}
					}

					// The grabbed FaceUp card follows the cursor on every held frame at the lifted
					// height, whether or not a run was collected. Without mulDrag it moves alone.
					temp.transform.position = new Vector3(temp_curPos.x, dPos.y+1.3f,temp_curPos.z);

				}
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			// FaceUp colliders are switched off and IntTop ones on before any release ray. Rays
			// cast during the release then land on pile top cards rather than buried face-up ones.
			// The branches that move runs switch FaceUp back on when they need it, and the end of
			// the release restores both.
			gos = GameObject.FindGameObjectsWithTag ("FaceUp");
			
			for(int i=0;i<gos.Length;i++)
			{
				gos[i].collider.enabled = false;
			}

			gos = GameObject.FindGameObjectsWithTag ("IntTop");
			
			for(int i=0;i<gos.Length;i++)
			{
				gos[i].collider.enabled = true;
			}
			// endPos is the release point in screen pixels. It is compared with prevPos and tested
			// against the same kind of boxes around stored positions.
			endPos = Input.mousePosition;
			print ("End Pos : "+endPos);
			// Everything below needs a card picked at press time. A release with temp null only
			// does the collider toggles above.
			if(temp != null)
			{
				// A FaceUp card is put back at startPos and its parented run released before any
				// rule runs. A legal run move later places each card from the pile arrays, not
				// from where the drag left it.
				if(temp.tag == "FaceUp")
				{
					temp.transform.position = startPos;
					temp.transform.DetachChildren();
				}
				// prevPos minus endPos gives the cursor travel in pixels, and travel under 15 on
				// both axes counts as a click. A press at (400,300) released at (410,295) gives
				// (-10,5), a click; a release at (430,300) gives -30 on x, a drag.
				Vector3 temp_prevPos = prevPos-endPos;
				print ("X : "+temp_prevPos.x);
				print ("Y : "+temp_prevPos.y);
				if(Mathf.Abs(temp_prevPos.x)<15 && Mathf.Abs(temp_prevPos.y)<15)		//For mouse click
				{
					print("Mouse Click");
					// lp and np are cleared so values from an earlier release cannot feed the drag
					// rules, which may still run after a click that moved the cursor slightly.
					lp = false;
					np = false;

					// A click on a FaceDown card draws one card from the face-down deck. It
					// happens only when the release lands inside the box around the deck's top
					// stored position.
					if(temp.tag=="FaceDown")
					{
						// With FaceDownDeck colliders off, the ray cast at the top slot cannot
						// stop on a deck object and reaches the card instead.
						gos = GameObject.FindGameObjectsWithTag ("FaceDownDeck");
						for(int i=0;i<gos.Length;i++)
						{
							gos[i].collider.enabled = false;
						}
						// kk indexes the top entry of fddDetails. With fddTop of 0 it is -1, the
						// deck is empty and nothing is drawn.
						int kk = obj3.fddTop - 1;

						if(kk >= 0)
						{
							// The box spans valX left and right and valY above and below the
							// slot's screen point. With the slot at (100,500), valX 30 and valY
							// 40, the release must fall strictly inside x 70 to 130 and y 460 to
							// 540.
							pos1 = Camera.main.WorldToScreenPoint(obj3.fddDetails[kk]);
							pos2.x = pos1.x - valX;
							pos3.x = pos1.x + valX;
							pos2.y = pos1.y - valY;
							pos3.y = pos1.y + valY;
							if(endPos.x > pos2.x && endPos.x < pos3.x && endPos.y > pos2.y && endPos.y < pos3.y && obj3.fddTop>0)
							{
								// The drawn card is found by a ray at the top slot, not taken from
								// temp. Whichever card lies on top is drawn, even if the press
								// picked one below it.
								tempNo = obj3.fddTop-1;
								Vector3 pos5 = Camera.main.WorldToScreenPoint(obj3.fddDetails[tempNo]);
								r = Camera.main.ScreenPointToRay(pos5);

								if(Physics.Raycast(r, out h))
								{
									// success marks that this release made a move. It stops every
									// later rule from acting on the same release, and it keeps
									// temp from being sent back to startPos at the end.
									success = true;

									// lastMoveTime is stamped only on the first success of a
									// release, because lastMoveFlag drops to false here and is set
									// back to true only when the release finishes. Update never
									// sets firstMoveFlag back to true, so firstMoveTime is stamped
									// once.
									if(success==true && lastMoveFlag==true)
									{
										lastMoveTime = Mathf.Floor(Time.time);
										lastMoveFlag = false;

										//First Move time so that second move not passed as first move. Assigned first time only
										if(firstMoveFlag == true)
										{
											firstMoveTime = Mathf.Floor(Time.time);
											firstMoveFlag = false;
										}
									}


									tr = h.collider.gameObject;

									// The card goes to the FaceUpDeck object's position, raised by
									// aa for each card the face-up deck will hold. With fudTop of
									// 2 before the draw, y rises by 3·aa, so each newer card sits
									// above the previous one.
									Vector3 temp2 = FaceUpDeck.transform.position;
									temp2.y += aa*(fudTop+1);
									tr.transform.position = temp2;
									// A half turn about z flips the card over. The reset path
									// turns returned cards back with the same rotation.
									tr.transform.Rotate(0,0,180);
									tr.tag = "FaceUpDeck";
									tr.collider.enabled = false;

									trrProp = tr.GetComponent<CardProperty>();
									trrProp.visible = true;

									// The position is written at fudTop before fudTop grows, so
									// fudDetails[fudTop-1] holds the face-up deck's top slot after
									// the draw.
									fudDetails[fudTop] = tr.transform.position;
									fudTop++;

									// Every pass touches only tr, and the last pass has i equal to
									// fudTop-1, so the net effect is that the drawn card's
									// collider is left on.
									for(int i=0;i<fudTop;i++)
									{
										if(i == fudTop-1)
										{
											tr.collider.enabled = true;
										}
										else
										{
											tr.collider.enabled = false;
										}
									}
									
									// The face-down count drops only after the card has left. The
									// guard keeps it from going below zero.
									if(obj3.fddTop>0)
									{
										obj3.fddTop--;
									}
									// FaceDown colliders are switched back on so the ray at the
									// new top slot can find the next card. That card's collider is
									// then enabled as the next one to click.
									gos = GameObject.FindGameObjectsWithTag ("FaceDown");
									for(int i=0;i<gos.Length;i++)
									{
										gos[i].collider.enabled = true;
									}
									kk = obj3.fddTop - 1;
									if(kk >= 0)
									{
										Vector3 pos55 = Camera.main.WorldToScreenPoint(obj3.fddDetails[kk]);
										Ray stockRay = Camera.main.ScreenPointToRay(pos55);
										if(Physics.Raycast(stockRay, out h))
										{
											trr = h.collider.gameObject;
											trr.collider.enabled = true;
										}
									}
									
								}
								else{
									print("No ray");
								}
								// When the last card has been drawn, the FaceDownDeck objects get
								// their colliders back. The next click can then hit the deck
								// itself and start the reset path below.
								if(obj3.fddTop == 0)
								{
									gos = GameObject.FindGameObjectsWithTag ("FaceDownDeck");
									for(int i=0;i<gos.Length;i++)
									{
										gos[i].collider.enabled = true;
									}
								}

							}
						}
					}
					// A click on a FaceDownDeck object turns the whole face-up deck back over, but
					// only once the face-down deck is empty.
					if(temp.tag=="FaceDownDeck")
					{
						if(obj3.fddTop==0)
						{
							// The move time is stamped only when there are face-up cards to
							// return.
							if(fudTop > 0)
							{
								lastMoveTime = Mathf.Floor(Time.time);
								lastMoveFlag = false;
							}

							//For Deduction of 50 points for resetting the stock
							stockReset++;
							// The first reset is free: stockReset becomes 1 and nothing is taken.
							// From the second reset on, each costs 50, so three resets cost 100 in
							// all.
							if(stockReset > 1)
							{
								score -= 50;
							}
							Debug.Log("score "+score);

							// Deck object colliders stay off while cards are returned. FaceUpDeck
							// colliders are switched on so each ray at a face-up slot can hit its
							// card.
							gos = GameObject.FindGameObjectsWithTag ("FaceDownDeck");
							for(int i=0;i<gos.Length;i++)
							{
								gos[i].collider.enabled = false;
							}

							// h1 starts at fddTop, which is 0 in this path, and rises in step with
							// fddTop. Each returned card therefore takes the next stored slot
							// counting up from the bottom.
							int h1 = obj3.fddTop;
							gos = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
							for(int i=0;i<gos.Length;i++)
							{
								gos[i].collider.enabled = true;
							}
							// Cards are taken from the top of the face-up deck down. With three
							// face-up cards, the top one goes to slot 0, the middle to slot 1 and
							// the first one drawn to slot 2. Slot 2 becomes the new top, so
							// drawing again repeats the original order.
							while(fudTop>0)
							{
								tempNo = fudTop - 1;

								Vector3 pos5 = Camera.main.WorldToScreenPoint(fudDetails[tempNo]);
								r = Camera.main.ScreenPointToRay(pos5);
								
								if(Physics.Raycast(r, out h))
								{
									tr = h.collider.gameObject;

									
									// visible is cleared and the card turned back with the same
									// half turn used at draw time, so both stay in agreement.
									trrProp = tr.GetComponent<CardProperty>();
									trrProp.visible = false;
									
									tr.transform.Rotate(0,0,180);
									tr.transform.position = obj3.fddDetails[h1++];
									tr.tag = "FaceDown";
									tr.collider.enabled = false;
									
									// The slot written is the one just read through h1, so the
									// stored position is unchanged. fddTop ends equal to the
									// number of cards returned.
									obj3.fddDetails[obj3.fddTop] = tr.transform.position;
									obj3.fddTop++;
									
								}
								else{
									print ("No Ray");
								}
								// fudTop drops even when the ray misses, so the loop always ends.
								// A missed card is left out of both decks' counts.
								fudTop--;

								// Only the last returned card, which ends on top of the face-down
								// deck, gets its collider enabled; tr still refers to it here.
								if(fudTop==0)
								{
									tr.collider.enabled = true;
								}

							}
						}
					}
					else
					{
						// A click on a pile top card tries to send it to a suit base. Base
						// colliders are on only for this test and are switched off again after it.
						// A card drawn earlier in this click has set success, which keeps it out
						// of this block.
						if (temp.tag=="IntTop" && success==false)
						{	Spade.collider.enabled = true;
							Heart.collider.enabled = true;
							Club.collider.enabled = true;
							Diamond.collider.enabled = true;

							// hitObj gives the card's suit letter toc and value no. A card is
							// accepted when the counter for its letter equals no minus one, so
							// each base takes cards one value at a time starting from no 1.
							hitObj = temp.GetComponent<CardProperty>();
							
							if(hitObj.toc == 's' && sd==(hitObj.no-1))
							{
								
								// While spadeFlag is true, no base has been chosen for s cards.
								// Each base is probed by a ray at its own position. The hit
								// reports the base's own name only when nothing lies on top of it,
								// so the first uncovered base in Spade, Heart, Club, Diamond order
								// is claimed.
								if(spadeFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Spade.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									
									if(Physics.Raycast(r, out h) && h.collider.name == "Spade")
									{
										// spadePos becomes that base's position and spadeFlag
										// drops, so later s cards reuse this base without probing.
										// spadeEmpty is cleared to mark the Spade base as taken.
										spadePos = Spade.transform.position;
										spadeFlag = false;
										spadeEmpty = false;
									}
								}
								
								// Each later probe runs only while spadeFlag is still true, so at
								// most one base is claimed for s cards.
								if(spadeFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Heart.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									if(Physics.Raycast(r, out h) && h.collider.name == "Heart")
									{
										spadePos = Heart.transform.position;
										spadeFlag = false;
										heartEmpty = false;
									}
								}
								
								if(spadeFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Club.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									if(Physics.Raycast(r, out h) && h.collider.name == "Club")
									{
										spadePos = Club.transform.position;
										spadeFlag = false;
										clubEmpty = false;
									}
								}
								
								if(spadeFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Diamond.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									if(Physics.Raycast(r, out h) && h.collider.name == "Diamond")
									{
										spadePos = Diamond.transform.position;
										spadeFlag = false;
										diamondEmpty = false;
									}
								}
								
								// The counter rises before the height offset is added. xp is set
								// so the end of the release reduces the source pile; the one-card
								// pile case below clears xp because it reduces its pile itself.
								sd++;
								xp = true;
								success = true;

								// Same first-success stamping as the draw: lastMoveTime is taken
								// once per release, and firstMoveTime once.
								if(success==true && lastMoveFlag==true)
								{
									lastMoveTime = Mathf.Floor(Time.time);
									lastMoveFlag = false;

									//First Move time so that second move not passed as first move. Assigned first time only
									if(firstMoveFlag == true)
									{
										firstMoveTime = Mathf.Floor(Time.time);
										firstMoveFlag = false;
									}
								}

								//******Score Calculation ******
								if(temp.tag == "IntTop" && success == true)
								{
									// A card sent to a base by a click earns 15 points. The tag
									// test repeats what the enclosing condition already required.
									score += 15;
								}
								
								// spadePos.y grows on each accepted card by aa times the new count
								// plus one. With sd going from 0 to 1, y rises by 2·aa; when sd
								// reaches 2 it rises by a further 3·aa, so the offsets add up
								// across cards.
								if(spadeFlag == false)
								{
									spadePos.y += aa*(sd+1);
									print ("Spade Pos : "+spadePos);
								}
								
								print (startPos);
								
								// The source pile is found by exact equality between its stored
								// top position and startPos. Only a matching pile sends temp to
								// the base and retags it Dest.
								if(obj3.i1Top>0)
								{
									print (obj3.i1Details[obj3.i1Top-1]);
									if(obj3.i1Details[obj3.i1Top-1] == startPos)
									{
										print ("--inside--");
										temp.transform.position = spadePos;
										temp.tag = "Dest";
										// With one card in the pile, the count is reduced here and
										// xp cleared. With more, the count is left for the end of
										// the release, which reduces the pile named by pno and
										// turns over the card at lastPos, the entry just below the
										// top.
										if(obj3.i1Top == 1)
										{
											obj3.i1Top-=1;
											xp=false;
										}
										if(obj3.i1Top>1)
										{
											lastPos = obj3.i1Details[obj3.i1Top-2];
											pno=1;
										}
									}
								}
								
								// Each remaining pile is tested independently in the same way, by
								// exact equality of its top slot with startPos.
								if(obj3.i2Top>0)
								{
									print (obj3.i2Details[obj3.i2Top-1]);
									if(obj3.i2Details[obj3.i2Top-1]==startPos)
									{
										print ("--inside--");
										temp.transform.position = spadePos;
										temp.tag = "Dest";
										if(obj3.i2Top == 1)
										{
											obj3.i2Top-=1;
											xp=false;
										}
										if(obj3.i2Top>1)
										{
											lastPos = obj3.i2Details[obj3.i2Top-2];
											pno=2;
										}
									}
								}
								if(obj3.i3Top>0)
								{
									print (obj3.i3Details[obj3.i3Top-1]);
									if(obj3.i3Details[obj3.i3Top-1]==startPos)
									{
										print ("--inside--");
										temp.transform.position = spadePos;
										temp.tag = "Dest";
										if(obj3.i3Top == 1)
										{
											obj3.i3Top-=1;
											xp=false;
										}
										if(obj3.i3Top>1)
										{
											lastPos = obj3.i3Details[obj3.i3Top-2];
											pno=3;
										}
									}
								}
								if(obj3.i4Top>0)
								{
									print (obj3.i4Details[obj3.i4Top-1]);
									if(obj3.i4Details[obj3.i4Top-1]==startPos)
									{
										print ("--inside--");
										temp.transform.position = spadePos;
										temp.tag = "Dest";
										if(obj3.i4Top == 1)
										{
											obj3.i4Top-=1;
											xp=false;
										}
										if(obj3.i4Top>1)
										{
											lastPos = obj3.i4Details[obj3.i4Top-2];
											pno=4;
										}
									}
								}
								if(obj3.i5Top>0)
								{
									print (obj3.i5Details[obj3.i5Top-1]);
									if(obj3.i5Details[obj3.i5Top-1]==startPos)
									{
										print ("--inside--");
										temp.transform.position = spadePos;
										temp.tag = "Dest";
										if(obj3.i5Top == 1)
										{
											obj3.i5Top-=1;
											xp=false;
										}
										if(obj3.i5Top>1)
										{
											lastPos = obj3.i5Details[obj3.i5Top-2];
											pno=5;
										}
									}
								}
								if(obj3.i6Top>0)
								{
									print (obj3.i6Details[obj3.i6Top-1]);
									if(obj3.i6Details[obj3.i6Top-1]==startPos)
									{
										print ("--inside--");
										temp.transform.position = spadePos;
										temp.tag = "Dest";
										if(obj3.i6Top == 1)
										{
											obj3.i6Top-=1;
											xp=false;
										}
										if(obj3.i6Top>1)
										{
											lastPos = obj3.i6Details[obj3.i6Top-2];
											pno=6;
										}
									}
								}
								if(obj3.i7Top>0)
								{
									print (obj3.i7Details[obj3.i7Top-1]);
									if(obj3.i7Details[obj3.i7Top-1]==startPos)
									{
										print ("--inside--");
										temp.transform.position = spadePos;
										temp.tag = "Dest";
										if(obj3.i7Top == 1)
										{
											obj3.i7Top-=1;
											xp=false;
										}
										if(obj3.i7Top>1)
										{
											lastPos = obj3.i7Details[obj3.i7Top-2];
											pno=7;
										}
									}
								}
								// When a one-card pile cleared xp, the end-of-release block that
								// would call AutoFoundationMove is skipped, so it is called here
								// instead.
								if(xp == false && success==true)
								{
									print ("Empty");
									AutoFoundationMove();
								}
							}

							// The same rule for h cards, using hd, heartFlag and heartPos. Bases
							// are probed in the same Spade, Heart, Club, Diamond order, so
							// whichever uncovered base comes first is claimed, whatever its name.
							if(hitObj.toc == 'h' && hd==(hitObj.no-1))
							{
								if(heartFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Spade.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									
									if(Physics.Raycast(r, out h) && h.collider.name == "Spade")
									{
										heartPos = Spade.transform.position;
										heartFlag = false;
										spadeEmpty = false;
									}
								}
								
								if(heartFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Heart.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									if(Physics.Raycast(r, out h) && h.collider.name == "Heart")
									{
										heartPos = Heart.transform.position;
										heartFlag = false;
										heartEmpty = false;
									}
								}
								
								if(heartFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Club.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									if(Physics.Raycast(r, out h) && h.collider.name == "Club")
									{
										heartPos = Club.transform.position;
										heartFlag = false;
										clubEmpty = false;
									}
								}
								
								if(heartFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Diamond.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									if(Physics.Raycast(r, out h) && h.collider.name == "Diamond")
									{
										heartPos = Diamond.transform.position;
										heartFlag = false;
										diamondEmpty = false;
									}
								}
								// hd rises before the height offset, exactly as sd does for s
								// cards.
								hd++;
								xp = true;
								success = true;
								if(success==true && lastMoveFlag==true)
								{
									lastMoveTime = Mathf.Floor(Time.time);
									lastMoveFlag = false;

									//First Move time so that second move not passed as first move. Assigned first time only
									if(firstMoveFlag == true)
									{
										firstMoveTime = Mathf.Floor(Time.time);
										firstMoveFlag = false;
									}
								}


								//******Score Calculation ******
								if(temp.tag == "IntTop" && success == true)
								{
									score +=15;
								}
								
								// With hd going from 2 to 3, heartPos.y rises by 4·aa on top of
								// the earlier offsets.
								if(heartFlag == false)
								{
									heartPos.y += aa*(hd+1);
								}
								
								// The source pile is again found by equality of its top slot with
								// startPos; the same one-card and many-card handling applies.
								if(obj3.i1Top>0)
								{
									if(obj3.i1Details[obj3.i1Top-1]==startPos)
									{
										temp.transform.position = heartPos;
										temp.tag = "Dest";
										if(obj3.i1Top == 1)
										{
											obj3.i1Top-=1;
											xp=false;
										}
										if(obj3.i1Top>1)
										{
											lastPos = obj3.i1Details[obj3.i1Top-2];
											pno=1;
										}
									}
								}
								
								if(obj3.i2Top>0)
								{
									if(obj3.i2Details[obj3.i2Top-1]==startPos)
									{
										temp.transform.position = heartPos;
										temp.tag = "Dest";
										if(obj3.i2Top == 1)
										{
											obj3.i2Top-=1;
											xp=false;
										}
										if(obj3.i2Top>1)
										{
											lastPos = obj3.i2Details[obj3.i2Top-2];
											pno=2;
										}
									}
								}
								if(obj3.i3Top>0)
								{
									if(obj3.i3Details[obj3.i3Top-1]==startPos)
									{
										temp.transform.position = heartPos;
										temp.tag = "Dest";
										if(obj3.i3Top == 1)
										{
											obj3.i3Top-=1;
											xp=false;
										}
										if(obj3.i3Top>1)
										{
											lastPos = obj3.i3Details[obj3.i3Top-2];
											pno=3;
										}
									}
								}
								if(obj3.i4Top>0)
								{
									if(obj3.i4Details[obj3.i4Top-1]==startPos)
									{
										temp.transform.position = heartPos;
										temp.tag = "Dest";
										if(obj3.i4Top == 1)
										{
											obj3.i4Top-=1;
											xp=false;
										}
										if(obj3.i4Top>1)
										{
											lastPos = obj3.i4Details[obj3.i4Top-2];
											pno=4;
										}
									}
								}
								if(obj3.i5Top>0)
								{
									if(obj3.i5Details[obj3.i5Top-1]==startPos)
									{
										temp.transform.position = heartPos;
										temp.tag = "Dest";
										if(obj3.i5Top == 1)
										{
											obj3.i5Top-=1;
											xp=false;
										}
										if(obj3.i5Top>1)
										{
											lastPos = obj3.i5Details[obj3.i5Top-2];
											pno=5;
										}
									}
								}
								if(obj3.i6Top>0)
								{
									if(obj3.i6Details[obj3.i6Top-1]==startPos)
									{
										temp.transform.position = heartPos;
										temp.tag = "Dest";
										if(obj3.i6Top == 1)
										{
											obj3.i6Top-=1;
											xp=false;
										}
										if(obj3.i6Top>1)
										{
											lastPos = obj3.i6Details[obj3.i6Top-2];
											pno=6;
										}
									}
								}
								if(obj3.i7Top>0)
								{
									if(obj3.i7Details[obj3.i7Top-1]==startPos)
									{
										temp.transform.position = heartPos;
										temp.tag = "Dest";
										if(obj3.i7Top == 1)
										{
											obj3.i7Top-=1;
											xp=false;
										}
										if(obj3.i7Top>1)
										{
											lastPos = obj3.i7Details[obj3.i7Top-2];
											pno=7;
										}
									}
								}
								if(xp == false  && success==true)
								{

									print ("Empty");
									AutoFoundationMove();
								}	
							}

							// The same rule for c cards with cd, clubFlag and clubPos.
							if(hitObj.toc == 'c' && cd==(hitObj.no-1))
							{
								if(clubFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Spade.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									
									if(Physics.Raycast(r, out h) && h.collider.name == "Spade")
									{
										clubPos = Spade.transform.position;
										clubFlag = false;
										spadeEmpty = false;
									}
								}
								
								if(clubFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Heart.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									if(Physics.Raycast(r, out h) && h.collider.name == "Heart")
									{
										clubPos = Heart.transform.position;
										clubFlag = false;
										heartEmpty = false;
									}
								}
								
								if(clubFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Club.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									if(Physics.Raycast(r, out h) && h.collider.name == "Club")
									{
										clubPos = Club.transform.position;
										clubFlag = false;
										clubEmpty = false;
									}
								}
								
								if(clubFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Diamond.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									if(Physics.Raycast(r, out h) && h.collider.name == "Diamond")
									{
										clubPos = Diamond.transform.position;
										clubFlag = false;
										diamondEmpty = false;
									}
								}
								// cd rises before xp and success are set; the score and timing
								// below follow the same pattern as for the other suits.
								cd++;
								
								xp = true;
								success = true;
								if(success==true && lastMoveFlag==true)
								{
									lastMoveTime = Mathf.Floor(Time.time);
									lastMoveFlag = false;

									//First Move time so that second move not passed as first move. Assigned first time only
									if(firstMoveFlag == true)
									{
										firstMoveTime = Mathf.Floor(Time.time);
										firstMoveFlag = false;
									}
								}


								//******Score Calculation ******
								if(temp.tag == "IntTop" && success == true)
								{
									score +=15;
								}
								
								// With cd going from 0 to 1 after a base is claimed, clubPos.y
								// rises by 2·aa.
								if(clubFlag == false)
								{
									clubPos.y += aa*(cd+1);
								}
								
								if(obj3.i1Top>0)
								{
									if(obj3.i1Details[obj3.i1Top-1]==startPos)
									{
										temp.transform.position = clubPos;
										temp.tag = "Dest";
										if(obj3.i1Top == 1)
										{
											obj3.i1Top-=1;
											xp=false;
										}
										if(obj3.i1Top>1)
										{
											lastPos = obj3.i1Details[obj3.i1Top-2];
											pno=1;
										}
									}
								}
								
								if(obj3.i2Top>0)
								{
									if(obj3.i2Details[obj3.i2Top-1]==startPos)
									{
										temp.transform.position = clubPos;
										temp.tag = "Dest";
										if(obj3.i2Top == 1)
										{
											obj3.i2Top-=1;
											xp=false;
										}
										if(obj3.i2Top>1)
										{
											lastPos = obj3.i2Details[obj3.i2Top-2];
											pno=2;
										}
									}
								}
								
								if(obj3.i3Top>0)
								{
									if(obj3.i3Details[obj3.i3Top-1]==startPos)
									{
										temp.transform.position = clubPos;
										temp.tag = "Dest";
										if(obj3.i3Top == 1)
										{
											obj3.i3Top-=1;
											xp=false;
										}
										if(obj3.i3Top>1)
										{
											lastPos = obj3.i3Details[obj3.i3Top-2];
											pno=3;
										}
									}
								}
								if(obj3.i4Top>0)
								{
									if(obj3.i4Details[obj3.i4Top-1]==startPos)
									{
										temp.transform.position = clubPos;
										temp.tag = "Dest";
										if(obj3.i4Top == 1)
										{
											obj3.i4Top-=1;
											xp=false;
										}
										if(obj3.i4Top>1)
										{
											lastPos = obj3.i4Details[obj3.i4Top-2];
											pno=4;
										}
									}
								}
								if(obj3.i5Top>0)
								{
									if(obj3.i5Details[obj3.i5Top-1]==startPos)
									{
										temp.transform.position = clubPos;
										temp.tag = "Dest";
										if(obj3.i5Top == 1)
										{
											obj3.i5Top-=1;
											xp=false;
										}
										if(obj3.i5Top>1)
										{
											lastPos = obj3.i5Details[obj3.i5Top-2];
											pno=5;
										}
									}
								}
								if(obj3.i6Top>0)
								{
									if(obj3.i6Details[obj3.i6Top-1]==startPos)
									{
										temp.transform.position = clubPos;
										temp.tag = "Dest";
										if(obj3.i6Top == 1)
										{
											obj3.i6Top-=1;
											xp=false;
										}
										if(obj3.i6Top>1)
										{
											lastPos = obj3.i6Details[obj3.i6Top-2];
											pno=6;
										}
									}
								}
								if(obj3.i7Top>0)
								{
									if(obj3.i7Details[obj3.i7Top-1]==startPos)
									{
										temp.transform.position = clubPos;
										temp.tag = "Dest";
										if(obj3.i7Top == 1)
										{
											obj3.i7Top-=1;
											xp=false;
										}
										if(obj3.i7Top>1)
										{
											lastPos = obj3.i7Details[obj3.i7Top-2];
											pno=7;
										}
									}
								}
								if(xp == false && success==true)
								{
									print ("Empty");
									AutoFoundationMove();
								}
							}
							
							

							// The same rule for d cards with dd, diamondFlag and diamondPos. All
							// four suit blocks are plain ifs, but only the one whose letter equals
							// the card's toc can pass.
							if(hitObj.toc == 'd' && dd==(hitObj.no-1))
							{
								if(diamondFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Spade.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									
									if(Physics.Raycast(r, out h) && h.collider.name == "Spade")
									{
										diamondPos = Spade.transform.position;
										diamondFlag = false;
										spadeEmpty = false;
									}
								}
								
								if(diamondFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Heart.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									if(Physics.Raycast(r, out h) && h.collider.name == "Heart")
									{
										diamondPos = Heart.transform.position;
										diamondFlag = false;
										heartEmpty = false;
									}
								}
								
								if(diamondFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Club.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									if(Physics.Raycast(r, out h) && h.collider.name == "Club")
									{
										diamondPos = Club.transform.position;
										diamondFlag = false;
										clubEmpty = false;
									}
								}
								
								if(diamondFlag == true)
								{
									Vector3 pos5 = Camera.main.WorldToScreenPoint(Diamond.transform.position);
									Ray r = Camera.main.ScreenPointToRay(pos5);
									RaycastHit h;
									if(Physics.Raycast(r, out h) && h.collider.name == "Diamond")
									{
										diamondPos = Diamond.transform.position;
										diamondFlag = false;
										diamondEmpty = false;
									}
								}
								
								// dd rises before the height offset and the pile lookup.
								dd++;
								
								xp = true;
								success = true;
								if(success==true && lastMoveFlag==true)
								{
									lastMoveTime = Mathf.Floor(Time.time);
									lastMoveFlag = false;

									//First Move time so that second move not passed as first move. Assigned first time only
									if(firstMoveFlag == true)
									{
										firstMoveTime = Mathf.Floor(Time.time);
										firstMoveFlag = false;
									}
								}

								//******Score Calculation ******
								if(temp.tag == "IntTop" && success == true)
								{
									score +=15;
								}
								
								// diamondPos.y gains aa times dd plus one, so the stacked card
								// rises with each value placed.
								if(diamondFlag == false)
								{
									diamondPos.y += aa*(dd+1);
								}
								
								if(obj3.i1Top>0)
								{
									if(obj3.i1Details[obj3.i1Top-1]==startPos)
									{
										temp.transform.position = diamondPos;
										temp.tag = "Dest";
										if(obj3.i1Top == 1)
										{
											obj3.i1Top-=1;
											xp=false;
										}
										if(obj3.i1Top>1)
										{
											lastPos = obj3.i1Details[obj3.i1Top-2];
											pno=1;
										}
									}
								}
								
								if(obj3.i2Top>0)
								{
									if(obj3.i2Details[obj3.i2Top-1]==startPos)
									{
										temp.transform.position = diamondPos;
										temp.tag = "Dest";
										if(obj3.i2Top == 1)
										{
											obj3.i2Top-=1;
											xp=false;
										}
										if(obj3.i2Top>1)
										{
											lastPos = obj3.i2Details[obj3.i2Top-2];
											pno=2;
										}
									}
								}
								if(obj3.i3Top>0)
								{
									if(obj3.i3Details[obj3.i3Top-1]==startPos)
									{
										temp.transform.position = diamondPos;
										temp.tag = "Dest";
										if(obj3.i3Top == 1)
										{
											obj3.i3Top-=1;
											xp=false;
										}
										if(obj3.i3Top>1)
										{
											lastPos = obj3.i3Details[obj3.i3Top-2];
											pno=3;
										}
									}
								}
								if(obj3.i4Top>0)
								{
									if(obj3.i4Details[obj3.i4Top-1]==startPos)
									{
										temp.transform.position = diamondPos;
										temp.tag = "Dest";
										if(obj3.i4Top == 1)
										{
											obj3.i4Top-=1;
											xp=false;
										}
										if(obj3.i4Top>1)
										{
											lastPos = obj3.i4Details[obj3.i4Top-2];
											pno=4;
										}
									}
								}
								if(obj3.i5Top>0)
								{
									if(obj3.i5Details[obj3.i5Top-1]==startPos)
									{
										temp.transform.position = diamondPos;
										temp.tag = "Dest";
										if(obj3.i5Top == 1)
										{
											obj3.i5Top-=1;
											xp=false;
										}
										if(obj3.i5Top>1)
										{
											lastPos = obj3.i5Details[obj3.i5Top-2];
											pno=5;
										}
									}
								}
								if(obj3.i6Top>0)
								{
									if(obj3.i6Details[obj3.i6Top-1]==startPos)
									{
										temp.transform.position = diamondPos;
										temp.tag = "Dest";
										if(obj3.i6Top == 1)
										{
											obj3.i6Top-=1;
											xp=false;
										}
										if(obj3.i6Top>1)
										{
											lastPos = obj3.i6Details[obj3.i6Top-2];
											pno=6;
										}
									}
								}
								if(obj3.i7Top>0)
								{
									if(obj3.i7Details[obj3.i7Top-1]==startPos)
									{
										temp.transform.position = diamondPos;
										temp.tag = "Dest";
										if(obj3.i7Top == 1)
										{
											obj3.i7Top-=1;
											xp=false;
										}
										if(obj3.i7Top>1)
										{
											lastPos = obj3.i7Details[obj3.i7Top-2];
											pno=7;
										}
									}
								}
								if(xp == false && success==true)
								{
									print ("Empty");
									AutoFoundationMove();
								}
							}

							// Base colliders are switched off again so they cannot catch the rays
							// of later rules or the next press.
							Spade.collider.enabled = false;
							Heart.collider.enabled = false;
							Club.collider.enabled = false;
							Diamond.collider.enabled = false;
						}

						// A click on a face-up deck card also tries the bases. Here each base's
						// emptiness is measured first into the four Empty flags, and a success
						// takes one card off fudTop. A card drawn earlier in this click may now
						// carry the FaceUpDeck tag, but success keeps it out.
						if(temp.tag == "FaceUpDeck" && success==false)
						{
							Spade.collider.enabled = true;
							Heart.collider.enabled = true;
							Club.collider.enabled = true;
							Diamond.collider.enabled = true;

							hitObj = temp.GetComponent<CardProperty>();
							print ("hi1");
							Vector3 pos4 = Camera.main.WorldToScreenPoint(Spade.transform.position);
							Ray r = Camera.main.ScreenPointToRay(pos4);
							RaycastHit h;
							// A ray that reaches the Spade object itself means nothing lies on it.
							// Any other hit, or no hit, marks that base as taken.
							if(Physics.Raycast(r, out h))
							{
								if(h.collider.name == "Spade")
								{
									spadeEmpty = true;
								}
								else
								{
									spadeEmpty = false;
								}
							}
							else
							{
								spadeEmpty = false;
							}


							// The same probe for the Heart object, writing heartEmpty.
							Vector3 pos3 = Camera.main.WorldToScreenPoint(Heart.transform.position);
							Ray r2 = Camera.main.ScreenPointToRay(pos3);
							RaycastHit h2;
							if(Physics.Raycast(r2, out h2))
							{
								if(h2.collider.name == "Heart")
								{
									heartEmpty = true;
								}
								else
								{
									heartEmpty = false;
								}
							}
							else
							{
								heartEmpty = false;
							}


							Vector3 pos2 = Camera.main.WorldToScreenPoint(Club.transform.position);
							Ray r3 = Camera.main.ScreenPointToRay(pos2);
							RaycastHit h3;
							if(Physics.Raycast(r3, out h3))
							{
								if(h3.collider.name == "Club")
								{
									clubEmpty = true;
								}
								else
								{
									clubEmpty = false;
								}
							}
							else
							{
								clubEmpty = false;
							}

							Vector3 pos1 = Camera.main.WorldToScreenPoint(Diamond.transform.position);
							Ray r4 = Camera.main.ScreenPointToRay(pos1);
							RaycastHit h4;
							if(Physics.Raycast(r4, out h4))
							{
								if(h4.collider.name == "Diamond")
								{
									diamondEmpty = true;
								}
								else
								{
									diamondEmpty = false;
								}
							}
							else
							{
								diamondEmpty = false;
							}

							// Unlike the pile path, the counter rises first and the offset is
							// added unconditionally. With sd going from 0 to 1, the card sits 2·aa
							// above the claimed base position.
							if(hitObj.toc == 's' && sd==(hitObj.no-1))
							{
								success = true;
								if(success==true && lastMoveFlag==true)
								{
									lastMoveTime = Mathf.Floor(Time.time);
									lastMoveFlag = false;
								}

								//******Score Calculation ******
								if(temp.tag == "FaceUpDeck" && success == true)
								{
									score +=15;
								}

								// The first empty base in Spade, Heart, Club, Diamond order is
								// claimed using the flags measured above. Claiming clears that
								// flag, so it no longer offers the base.
								if(spadeFlag == true)
								{
									if(spadeEmpty == true && spadeFlag == true)
									{
										spadePos = Spade.transform.position;
										spadeFlag = false;
										spadeEmpty = false;
									}
									
									if(heartEmpty == true && spadeFlag == true)
									{
										spadePos = Heart.transform.position;
										spadeFlag = false;
										heartEmpty = false;
									}
									
									if(clubEmpty == true && spadeFlag == true)
									{
										spadePos = Club.transform.position;
										spadeFlag = false;
										clubEmpty = false;
									}
									
									if(diamondEmpty == true && spadeFlag == true)
									{
										spadePos = Diamond.transform.position;
										spadeFlag = false;
										diamondEmpty = false;
									}
								}
								
								// With sd going from 4 to 5, spadePos.y rises by 6·aa, and the
								// card is placed there.
								sd++;
								spadePos.y += aa*(sd+1);
							
								temp.transform.position = spadePos;
								temp.tag = "Dest";
							
								// yp asks the block after the click rules to switch on the face-up
								// deck's new top card and to run AutoFoundationMove.
								yp = true;
								// Only the count drops. The old fudDetails entry stays in the
								// array beyond the count and is overwritten by the next draw.
								fudTop--;
							}

							// The same face-up deck rule for h cards, with hd and heartPos.
							if(hitObj.toc == 'h' && hd==(hitObj.no-1))
							{
								success = true;
								if(success==true && lastMoveFlag==true)
								{
									lastMoveTime = Mathf.Floor(Time.time);
									lastMoveFlag = false;
								}

								//******Score Calculation ******
								if(temp.tag == "FaceUpDeck" && success == true)
								{
									score +=15;
								}

								if(heartFlag == true)
								{
									if(spadeEmpty == true && heartFlag == true)
									{
										heartPos = Spade.transform.position;
										heartFlag = false;
										spadeEmpty = false;
									}
									
									if(heartEmpty == true && heartFlag == true)
									{
										heartPos = Heart.transform.position;
										heartFlag = false;
										heartEmpty = false;
									}
									
									if(clubEmpty == true && heartFlag == true)
									{
										heartPos = Club.transform.position;
										heartFlag = false;
										clubEmpty = false;
									}
									
									if(diamondEmpty == true && heartFlag == true)
									{
										heartPos = Diamond.transform.position;
										heartFlag = false;
										diamondEmpty = false;
									}
								}

								hd++;
								heartPos.y += aa*(hd+1);
								
								temp.transform.position = heartPos;
								temp.tag = "Dest";
								
								yp = true;
								fudTop--;
							}

							// The same face-up deck rule for c cards, with cd and clubPos.
							if(hitObj.toc == 'c' && cd==(hitObj.no-1))
							{
								success = true;
								if(success==true && lastMoveFlag==true)
								{
									lastMoveTime = Mathf.Floor(Time.time);
									lastMoveFlag = false;
								}

								//******Score Calculation ******
								if(temp.tag == "FaceUpDeck" && success == true)
								{
									score +=15;
								}

								if(clubFlag == true)
								{
									if(spadeEmpty == true && clubFlag == true)
									{
										clubPos = Spade.transform.position;
										clubFlag = false;
										spadeEmpty = false;
									}
									
									if(heartEmpty == true && clubFlag == true)
									{
										clubPos = Heart.transform.position;
										clubFlag = false;
										heartEmpty = false;
									}
									
									if(clubEmpty == true && clubFlag == true)
									{
										clubPos = Club.transform.position;
										clubFlag = false;
										clubEmpty = false;
									}
									
									if(diamondEmpty == true && clubFlag == true)
									{
										clubPos = Diamond.transform.position;
										clubFlag = false;
										diamondEmpty = false;
									}
								}
								
								cd++;
								clubPos.y += aa*(cd+1);
								
								temp.transform.position = clubPos;
								temp.tag = "Dest";
								
								yp = true;
								fudTop--;
							}
							// The same face-up deck rule for d cards, with dd and diamondPos.
							if(hitObj.toc == 'd' && dd==(hitObj.no-1))
							{
								success = true;
								if(success==true && lastMoveFlag==true)
								{
									lastMoveTime = Mathf.Floor(Time.time);
									lastMoveFlag = false;
								}

								//******Score Calculation ******
								if(temp.tag == "FaceUpDeck" && success == true)
								{
									score +=15;
								}

								if(diamondFlag == true)
								{
									if(spadeEmpty == true && diamondFlag == true)
									{
										diamondPos = Spade.transform.position;
										diamondFlag = false;
										spadeEmpty = false;
									}
									
									if(heartEmpty == true && diamondFlag == true)
									{
										diamondPos = Heart.transform.position;
										diamondFlag = false;
										heartEmpty = false;
									}
									
									if(clubEmpty == true && diamondFlag == true)
									{
										diamondPos = Club.transform.position;
										diamondFlag = false;
										clubEmpty = false;
									}
									
									if(diamondEmpty == true && diamondFlag == true)
									{
										diamondPos = Diamond.transform.position;
										diamondFlag = false;
										diamondEmpty = false;
									}
								}
								
								dd++;
								diamondPos.y += aa*(dd+1);
								
								temp.transform.position = diamondPos;
								temp.tag = "Dest";
								
								yp = true;
								fudTop--;
							}

							// Base colliders go off again once the face-up deck test is done.
							Spade.collider.enabled = false;
							Heart.collider.enabled = false;
							Club.collider.enabled = false;
							Diamond.collider.enabled = false;
						}
					}
				}

				// After a face-up deck card went to a base, the card now on top of the face-up
				// deck has its collider switched on so it can be clicked or dragged. An empty
				// face-up deck gives tempNo of -1 and is skipped.
				if(yp)
				{
					if(success)
					{
						gos = GameObject.FindGameObjectsWithTag ("FaceUpDeck");
						for(int i=0;i<gos.Length;i++)
						{
							gos[i].collider.enabled = true;
						}
						tempNo = fudTop -1;
						if(tempNo >= 0)
						{
							Vector3 pos10 = Camera.main.WorldToScreenPoint(fudDetails[tempNo]);
							r = Camera.main.ScreenPointToRay(pos10);
							if(Physics.Raycast(r, out h))
							{
								tr = h.collider.gameObject;
								tr.collider.enabled = true;
							}
						}
					}

					// AutoFoundationMove runs whenever yp was set. yp is cleared so it runs once
					// for this release.
					AutoFoundationMove();
					yp = false;
				}
				// The drag rules run when the cursor moved and no move has succeeded yet. They
				// first find the source (lp, pno) and target (np, eno, tr), and a later block
				// performs the move. A click that moved by a pixel or more still enters here when
				// it made no move.
				if(prevPos != endPos && temp!=null && success==false)
				{
					lp = false;
					np = false;
					// For each entry of the first pile, the box around its screen point is tested
					// twice: the press point decides whether this is the source pile, and the
					// release point whether it is the target.
					for(int i=0;i<obj3.i1Top;i++)
					{
						pos1 = Camera.main.WorldToScreenPoint(obj3.i1Details[i]);
						pos2.x = pos1.x - valX;
						pos3.x = pos1.x + valX;
						pos2.y = pos1.y - valY;
						pos3.y = pos1.y + valY;

						// The lp false test keeps the first source found. Once set, later entries
						// and piles cannot replace it.
						if(prevPos.x > pos2.x && prevPos.x < pos3.x && prevPos.y > pos2.y && prevPos.y < pos3.y && lp == false)
						{
							if(temp.tag == "IntTop")
							{
								// lastPos is the entry below the top, the card to turn over once
								// temp leaves. With a single card, the pile's i1 object position
								// is used, so the reveal ray is cast at the empty pile spot.
								tempNo = obj3.i1Top-2;
								lp = true;
								pno = 1;

								if(tempNo >= 0)
								{
									lastPos = obj3.i1Details[tempNo];
								}
								else
								{
									lastPos = obj3.i1.transform.position;
								}
								hitObj = temp.GetComponent<CardProperty>();

								// temp's collider goes off so later target rays cannot hit it.
								// break leaves this pile's loop, so the pile a card was picked
								// from is not tested as its own target.
								temp.collider.enabled = false;
								break;

							}
							else if(temp.tag == "FaceUp")
							{
								// For a FaceUp card, the source entry is found by card identity.
								// Rays walk from the pile top down, and the first card with the
								// same no and toc as temp gives v1, the index where the moved run
								// starts.
								gos = GameObject.FindGameObjectsWithTag ("FaceUp");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								gos = GameObject.FindGameObjectsWithTag ("IntTop");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}

								for(int j=0;j<obj3.i1Top;j++)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i1Details[obj3.i1Top-j-1]);
									hitObj = temp.GetComponent<CardProperty>();
									r = Camera.main.ScreenPointToRay(pos1);
									if(Physics.Raycast(r, out h))
									{
										obj4 = h.collider.gameObject;
										hObj = obj4.GetComponent<CardProperty>();
										
										// A match needs both no and toc equal to temp's, so the
										// entry found is the grabbed card itself.
										if(hitObj.no == hObj.no && hitObj.toc == hObj.toc)
										{
											v1 = obj3.i1Top-j-1;
											lp = true;
											pno=1;
											
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											
											for(int o=0;o<gos.Length;o++)
											{
												gos[o].collider.enabled = true;
											}
											gos = GameObject.FindGameObjectsWithTag ("IntTop");
											
											for(int p=0;p<gos.Length;p++)
											{
												gos[p].collider.enabled = true;
											}
											break;
										}
										// Cards that do not match have their colliders switched
										// off, so the next ray, aimed at the slot below, is not
										// caught by a card overlapping that slot.
										obj4.collider.enabled = false;
									}
									
								}
							}
						}

						// The drop box is larger than the pick box: 1.5·valX further left and
						// right and 2·valY further down. With valX 30, valY 40 and an entry at
						// (500,300), a release counts inside x 425 to 575 and y 180 to 340.
						// Testing every entry covers the whole length of the pile.
						if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
						   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && np == false && pno!=1)
						{
							hitObj = temp.GetComponent<CardProperty>();
							if(obj3.i1Top>0)
							{
								tempNo = obj3.i1Top-1;
								// temp's collider is off during the target ray so the dragged
								// card, still where the release left it, cannot be hit in place of
								// the pile top.
								temp.collider.enabled = false;
								Vector3 pos5 = Camera.main.WorldToScreenPoint(obj3.i1Details[tempNo]);
								r = Camera.main.ScreenPointToRay(pos5);
	
								if(Physics.Raycast(r, out h))
								{
									tr = h.collider.gameObject;
	
									hObj = tr.GetComponent<CardProperty>();
	
								
									// noCheck needs temp's no to be one below the target's, and
									// typeCheck needs them in opposite groups, s or c against d or
									// h. A no 6 d card may go on a no 7 s or c card, but not on a
									// no 7 h card or a no 8 card.
									bool noCheck = (((hitObj.no) == (hObj.no-1))?true:false);
									bool firstCheck = ((hitObj.toc=='s' || hitObj.toc=='c')&&(hObj.toc=='d' || hObj.toc=='h'))?true:false;
									bool secondCheck = ((hitObj.toc=='d' || hitObj.toc=='h')&&(hObj.toc=='s' || hObj.toc=='c'))?true:false;
									bool typeCheck = firstCheck || secondCheck;
									if(noCheck==true && typeCheck == true)
									{
	
										eno = 1;
										np = true;
	
									}
									// tempPos is recorded even when the checks fail. Only np and
									// eno mark a usable target, and the move places temp relative
									// to this slot.
									tempPos = obj3.i1Details[obj3.i1Top-1];
								}
								else
								{
									print("PNO : "+pno);
									// A miss clears tr. The move block then runs only through the
									// empty-pile path for a no 13 card.
									tr = null;
									print ("Problem");
									print ("Temp Name : "+temp.name);
									print ("Temp Tag : "+temp.tag);
									Debug.Log(pos5);
								}
							}
							else
							{
								print ("empty");
							}
							// The dragged card's collider is restored. The loop stops at the first
							// entry whose box held the release, whether or not the checks passed.
							temp.collider.enabled = true;
							break;
						}
					}

					// The second pile repeats the source and target tests with v2, pno 2 and eno
					// 2. The pno!=2 guard keeps a card from targeting the pile it came from.
					for(int i=0;i<obj3.i2Top;i++)
					{
						pos1 = Camera.main.WorldToScreenPoint(obj3.i2Details[i]);
						pos2.x = pos1.x - valX;
						pos3.x = pos1.x + valX;
						pos2.y = pos1.y - valY;
						pos3.y = pos1.y + valY;
						if(prevPos.x > pos2.x && prevPos.x < pos3.x && prevPos.y > pos2.y && prevPos.y < pos3.y && lp == false)
						{
							if(temp.tag == "IntTop")
							{
								lp = true;
								pno = 2;

								// With two or more entries, lastPos is the slot below the top; a
								// one-card pile falls back to the i2 object's position.
								tempNo = obj3.i2Top-2;
								if(tempNo >= 0)
								{
									lastPos = obj3.i2Details[tempNo];
								}
								else
								{
									lastPos = obj3.i2.transform.position;
								}
								hitObj = temp.GetComponent<CardProperty>();
								temp.collider.enabled = false;
								break;
							}
							
							
							else if(temp.tag == "FaceUp")
							{
								gos = GameObject.FindGameObjectsWithTag ("FaceUp");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								gos = GameObject.FindGameObjectsWithTag ("IntTop");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								
								for(int j=0;j<obj3.i2Top;j++)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i2Details[obj3.i2Top-j-1]);
									hitObj = temp.GetComponent<CardProperty>();
									r = Camera.main.ScreenPointToRay(pos1);
									if(Physics.Raycast(r, out h))
									{
										obj4 = h.collider.gameObject;
										hObj = obj4.GetComponent<CardProperty>();
										
										// As in the first pile, the identity match gives v2, the
										// index where the moved run begins in the second pile.
										if(hitObj.no == hObj.no && hitObj.toc == hObj.toc)
										{
											v2 = obj3.i2Top-j-1;
											lp = true;
											pno=2;
											
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											
											for(int o=0;o<gos.Length;o++)
											{
												gos[o].collider.enabled = true;
											}
											gos = GameObject.FindGameObjectsWithTag ("IntTop");
											
											for(int p=0;p<gos.Length;p++)
											{
												gos[p].collider.enabled = true;
											}
											break;
										}
										obj4.collider.enabled = false;
									}
									
								}
							}
						}

						// The same widened drop box, tested for every entry of the second pile.
						if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
						   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && np == false && pno!=2)
						{
							hitObj = temp.GetComponent<CardProperty>();
							if(obj3.i2Top>0)
							{
								tempNo = obj3.i2Top-1;
								temp.collider.enabled = false;
								Vector3 pos5 = Camera.main.WorldToScreenPoint(obj3.i2Details[tempNo]);
								r = Camera.main.ScreenPointToRay(pos5);
								
								if(Physics.Raycast(r, out h))
								{
									tr = h.collider.gameObject;
									
									hObj = tr.GetComponent<CardProperty>();
									
									
									bool noCheck = (((hitObj.no) == (hObj.no-1))?true:false);
									bool firstCheck = ((hitObj.toc=='s' || hitObj.toc=='c')&&(hObj.toc=='d' || hObj.toc=='h'))?true:false;
									bool secondCheck = ((hitObj.toc=='d' || hitObj.toc=='h')&&(hObj.toc=='s' || hObj.toc=='c'))?true:false;
									bool typeCheck = firstCheck || secondCheck;
									if(noCheck==true && typeCheck == true)
									{
										
										eno = 2;
										np = true;
										
									}
									tempPos = obj3.i2Details[obj3.i2Top-1];
								}
								else
								{
									print("PNO : "+pno);
									tr = null;
									print ("Problem");
									print ("I2Top : "+tempNo);
									print ("Temp Name : "+temp.name);
									print ("Temp Tag : "+temp.tag);
									Debug.Log (obj3.i2Details[tempNo]);
								}
							}
							else
							{
								print ("empty");
							}
							temp.collider.enabled = true;
							break;
						}
					}

					// The third pile repeats both tests, recording v3, pno 3 and eno 3.
					for(int i=0;i<obj3.i3Top;i++)
					{
						pos1 = Camera.main.WorldToScreenPoint(obj3.i3Details[i]);
						pos2.x = pos1.x - valX;
						pos3.x = pos1.x + valX;
						pos2.y = pos1.y - valY;
						pos3.y = pos1.y + valY;
						if(prevPos.x > pos2.x && prevPos.x < pos3.x && prevPos.y > pos2.y && prevPos.y < pos3.y && lp == false)
						{
							if(temp.tag == "IntTop")
							{
								lp = true;
								pno = 3;
								
								tempNo = obj3.i3Top-2;
								if(tempNo >= 0)
								{
									lastPos = obj3.i3Details[tempNo];
								}
								else
								{
									lastPos = obj3.i3.transform.position;
								}
								hitObj = temp.GetComponent<CardProperty>();
								temp.collider.enabled = false;
								break;
							}
							
							
							else if(temp.tag == "FaceUp")
							{
								gos = GameObject.FindGameObjectsWithTag ("FaceUp");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								gos = GameObject.FindGameObjectsWithTag ("IntTop");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								
								for(int j=0;j<obj3.i3Top;j++)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i3Details[obj3.i3Top-j-1]);
									hitObj = temp.GetComponent<CardProperty>();
									r = Camera.main.ScreenPointToRay(pos1);
									if(Physics.Raycast(r, out h))
									{
										obj4 = h.collider.gameObject;
										hObj = obj4.GetComponent<CardProperty>();
										
										if(hitObj.no == hObj.no && hitObj.toc == hObj.toc)
										{
											v3 = obj3.i3Top-j-1;
											lp = true;
											pno=3;
											
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											
											for(int o=0;o<gos.Length;o++)
											{
												gos[o].collider.enabled = true;
											}
											gos = GameObject.FindGameObjectsWithTag ("IntTop");
											
											for(int p=0;p<gos.Length;p++)
											{
												gos[p].collider.enabled = true;
											}
											break;
										}
										obj4.collider.enabled = false;
									}
									
								}
							}
						}

						// The target test for the third pile; a legal target sets eno to 3 and np.
						if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
						   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && np == false && pno!=3)
						{
							hitObj = temp.GetComponent<CardProperty>();
							if(obj3.i3Top>0)
							{
								tempNo = obj3.i3Top-1;
								temp.collider.enabled = false;
								Vector3 pos5 = Camera.main.WorldToScreenPoint(obj3.i3Details[tempNo]);
								r = Camera.main.ScreenPointToRay(pos5);
								
								if(Physics.Raycast(r, out h))
								{
									tr = h.collider.gameObject;
									
									hObj = tr.GetComponent<CardProperty>();
									
									
									bool noCheck = (((hitObj.no) == (hObj.no-1))?true:false);
									bool firstCheck = ((hitObj.toc=='s' || hitObj.toc=='c')&&(hObj.toc=='d' || hObj.toc=='h'))?true:false;
									bool secondCheck = ((hitObj.toc=='d' || hitObj.toc=='h')&&(hObj.toc=='s' || hObj.toc=='c'))?true:false;
									bool typeCheck = firstCheck || secondCheck;
									if(noCheck==true && typeCheck == true)
									{
										
										eno = 3;
										np = true;
										
									}
									tempPos = obj3.i3Details[obj3.i3Top-1];
								}
								else
								{
									tr = null;
									print("PNO : "+pno);
									print ("Problem");
									print ("Temp Name : "+temp.name);
									print ("Temp Tag : "+temp.tag);
									Debug.Log (pos5);
								}
							}
							else
							{
								print ("empty");
							}
							temp.collider.enabled = true;
							break;
						}
					}

					// The fourth pile repeats both tests with v4, pno 4 and eno 4.
					for(int i=0;i<obj3.i4Top;i++)
					{
						pos1 = Camera.main.WorldToScreenPoint(obj3.i4Details[i]);
						pos2.x = pos1.x - valX;
						pos3.x = pos1.x + valX;
						pos2.y = pos1.y - valY;
						pos3.y = pos1.y + valY;
						if(prevPos.x > pos2.x && prevPos.x < pos3.x && prevPos.y > pos2.y && prevPos.y < pos3.y && lp == false)
						{
							if(temp.tag == "IntTop")
							{
								lp = true;
								pno = 4;
								
								tempNo = obj3.i4Top-2;
								if(tempNo >= 0)
								{
									lastPos = obj3.i4Details[tempNo];
								}
								else
								{
									lastPos = obj3.i4.transform.position;
								}
								hitObj = temp.GetComponent<CardProperty>();
								temp.collider.enabled = false;
								break;
							}
							
							
							else if(temp.tag == "FaceUp")
							{
								gos = GameObject.FindGameObjectsWithTag ("FaceUp");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								gos = GameObject.FindGameObjectsWithTag ("IntTop");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								
								for(int j=0;j<obj3.i4Top;j++)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i4Details[obj3.i4Top-j-1]);
									hitObj = temp.GetComponent<CardProperty>();
									r = Camera.main.ScreenPointToRay(pos1);
									if(Physics.Raycast(r, out h))
									{
										obj4 = h.collider.gameObject;
										hObj = obj4.GetComponent<CardProperty>();
										
										if(hitObj.no == hObj.no && hitObj.toc == hObj.toc)
										{
											v4 = obj3.i4Top-j-1;
											lp = true;
											pno=4;
											
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											
											for(int o=0;o<gos.Length;o++)
											{
												gos[o].collider.enabled = true;
											}
											gos = GameObject.FindGameObjectsWithTag ("IntTop");
											
											for(int p=0;p<gos.Length;p++)
											{
												gos[p].collider.enabled = true;
											}
											break;
										}
										obj4.collider.enabled = false;
									}
									
								}
							}
						}

						// The target test for the fourth pile; the same number and colour-group
						// rules apply.
						if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
						   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && np == false && pno!=4)
						{
							hitObj = temp.GetComponent<CardProperty>();
							if(obj3.i4Top>0)
							{
								tempNo = obj3.i4Top-1;
								temp.collider.enabled = false;
								Vector3 pos5 = Camera.main.WorldToScreenPoint(obj3.i4Details[tempNo]);
								r = Camera.main.ScreenPointToRay(pos5);
								
								if(Physics.Raycast(r, out h))
								{
									tr = h.collider.gameObject;
									
									hObj = tr.GetComponent<CardProperty>();
									
									
									bool noCheck = (((hitObj.no) == (hObj.no-1))?true:false);
									bool firstCheck = ((hitObj.toc=='s' || hitObj.toc=='c')&&(hObj.toc=='d' || hObj.toc=='h'))?true:false;
									bool secondCheck = ((hitObj.toc=='d' || hitObj.toc=='h')&&(hObj.toc=='s' || hObj.toc=='c'))?true:false;
									bool typeCheck = firstCheck || secondCheck;
									if(noCheck==true && typeCheck == true)
									{
										
										eno = 4;
										np = true;
										
									}
									tempPos = obj3.i4Details[obj3.i4Top-1];
								}
								else
								{
									print("PNO : "+pno);
									tr = null;
									print ("Problem");
									print ("Temp Name : "+temp.name);
									print ("Temp Tag : "+temp.tag);
									Debug.Log (pos5);
								}
							}
							else
							{
								print ("empty");
							}
							temp.collider.enabled = true;
							break;
						}
					}

					// The fifth pile repeats both tests with v5, pno 5 and eno 5.
					for(int i=0;i<obj3.i5Top;i++)
					{
						pos1 = Camera.main.WorldToScreenPoint(obj3.i5Details[i]);
						pos2.x = pos1.x - valX;
						pos3.x = pos1.x + valX;
						pos2.y = pos1.y - valY;
						pos3.y = pos1.y + valY;
						if(prevPos.x > pos2.x && prevPos.x < pos3.x && prevPos.y > pos2.y && prevPos.y < pos3.y && lp == false)
						{
							if(temp.tag == "IntTop")
							{
								lp = true;
								pno = 5;
								
								tempNo = obj3.i5Top-2;
								if(tempNo >= 0)
								{
									lastPos = obj3.i5Details[tempNo];
								}
								else
								{
									lastPos = obj3.i5.transform.position;
								}
								hitObj = temp.GetComponent<CardProperty>();
								temp.collider.enabled = false;
								break;
							}
							
							else if(temp.tag == "FaceUp")
							{
								gos = GameObject.FindGameObjectsWithTag ("FaceUp");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								gos = GameObject.FindGameObjectsWithTag ("IntTop");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								
								for(int j=0;j<obj3.i5Top;j++)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i5Details[obj3.i5Top-j-1]);
									hitObj = temp.GetComponent<CardProperty>();
									r = Camera.main.ScreenPointToRay(pos1);
									if(Physics.Raycast(r, out h))
									{
										obj4 = h.collider.gameObject;
										hObj = obj4.GetComponent<CardProperty>();
										
										if(hitObj.no == hObj.no && hitObj.toc == hObj.toc)
										{
											v5 = obj3.i5Top-j-1;
											lp = true;
											pno=5;
											
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											
											for(int o=0;o<gos.Length;o++)
											{
												gos[o].collider.enabled = true;
											}
											gos = GameObject.FindGameObjectsWithTag ("IntTop");
											
											for(int p=0;p<gos.Length;p++)
											{
												gos[p].collider.enabled = true;
											}
											break;
										}
										obj4.collider.enabled = false;
									}
									
								}
							}
						}

						// The target test for the fifth pile.
						if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
						   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && np == false && pno!=5)
						{
							hitObj = temp.GetComponent<CardProperty>();
							if(obj3.i5Top>0)
							{
								tempNo = obj3.i5Top-1;
								temp.collider.enabled = false;
								Vector3 pos5 = Camera.main.WorldToScreenPoint(obj3.i5Details[tempNo]);
								r = Camera.main.ScreenPointToRay(pos5);
								
								if(Physics.Raycast(r, out h))
								{
									tr = h.collider.gameObject;
									
									hObj = tr.GetComponent<CardProperty>();
									
									
									bool noCheck = (((hitObj.no) == (hObj.no-1))?true:false);
									bool firstCheck = ((hitObj.toc=='s' || hitObj.toc=='c')&&(hObj.toc=='d' || hObj.toc=='h'))?true:false;
									bool secondCheck = ((hitObj.toc=='d' || hitObj.toc=='h')&&(hObj.toc=='s' || hObj.toc=='c'))?true:false;
									bool typeCheck = firstCheck || secondCheck;
									if(noCheck==true && typeCheck == true)
									{
										
										eno = 5;
										np = true;
										
									}
									tempPos = obj3.i5Details[obj3.i5Top-1];
								}
								else
								{
									print("PNO : "+pno);
									tr = null;
									print ("Problem");
									print ("Temp Name : "+temp.name);
									print ("Temp Tag : "+temp.tag);
									Debug.Log (pos5);
								}
							}
							else
							{
								print ("empty");
							}
							temp.collider.enabled = true;
							break;
						}
					}

					// The sixth pile repeats both tests with v6, pno 6 and eno 6.
					for(int i=0;i<obj3.i6Top;i++)
					{
						pos1 = Camera.main.WorldToScreenPoint(obj3.i6Details[i]);
						pos2.x = pos1.x - valX;
						pos3.x = pos1.x + valX;
						pos2.y = pos1.y - valY;
						pos3.y = pos1.y + valY;
						if(prevPos.x > pos2.x && prevPos.x < pos3.x && prevPos.y > pos2.y && prevPos.y < pos3.y && lp == false)
						{
							if(temp.tag == "IntTop")
							{
								lp = true;
								pno = 6;
								
								tempNo = obj3.i6Top-2;
								if(tempNo >= 0)
								{
									lastPos = obj3.i6Details[tempNo];
								}
								else
								{
									lastPos = obj3.i6.transform.position;
								}
								hitObj = temp.GetComponent<CardProperty>();
								temp.collider.enabled = false;
								break;
							}
							
							
							else if(temp.tag == "FaceUp")
							{
								gos = GameObject.FindGameObjectsWithTag ("FaceUp");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								gos = GameObject.FindGameObjectsWithTag ("IntTop");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								
								for(int j=0;j<obj3.i6Top;j++)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i6Details[obj3.i6Top-j-1]);
									hitObj = temp.GetComponent<CardProperty>();
									r = Camera.main.ScreenPointToRay(pos1);
									if(Physics.Raycast(r, out h))
									{
										obj4 = h.collider.gameObject;
										hObj = obj4.GetComponent<CardProperty>();
										
										if(hitObj.no == hObj.no && hitObj.toc == hObj.toc)
										{
											v6 = obj3.i6Top-j-1;
											lp = true;
											pno=6;
											
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											
											for(int o=0;o<gos.Length;o++)
											{
												gos[o].collider.enabled = true;
											}
											gos = GameObject.FindGameObjectsWithTag ("IntTop");
											
											for(int p=0;p<gos.Length;p++)
											{
												gos[p].collider.enabled = true;
											}
											break;
										}
										obj4.collider.enabled = false;
									}
									
								}
							}
						}

						// The target test for the sixth pile.
						if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
						   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && np == false && pno!=6)
						{
							hitObj = temp.GetComponent<CardProperty>();
							if(obj3.i6Top>0)
							{
								tempNo = obj3.i6Top-1;
								temp.collider.enabled = false;
								Vector3 pos5 = Camera.main.WorldToScreenPoint(obj3.i6Details[tempNo]);
								r = Camera.main.ScreenPointToRay(pos5);
								
								if(Physics.Raycast(r, out h))
								{
									tr = h.collider.gameObject;
									
									hObj = tr.GetComponent<CardProperty>();
									
									
									bool noCheck = (((hitObj.no) == (hObj.no-1))?true:false);
									bool firstCheck = ((hitObj.toc=='s' || hitObj.toc=='c')&&(hObj.toc=='d' || hObj.toc=='h'))?true:false;
									bool secondCheck = ((hitObj.toc=='d' || hitObj.toc=='h')&&(hObj.toc=='s' || hObj.toc=='c'))?true:false;
									bool typeCheck = firstCheck || secondCheck;
									if(noCheck==true && typeCheck == true)
									{
										
										eno = 6;
										np = true;
										
									}
									tempPos = obj3.i6Details[obj3.i6Top-1];
								}
								else
								{
									print("PNO : "+pno);
									tr = null;
									print ("Problem");
									print ("Temp Name : "+temp.name);
									print ("Temp Tag : "+temp.tag);
									Debug.Log (pos5);
								}
							}
							else
							{
								print ("empty");
							}
							temp.collider.enabled = true;
							break;
						}
					}

					// The seventh pile repeats both tests with v7, pno 7 and eno 7.
					for(int i=0;i<obj3.i7Top;i++)
					{
						pos1 = Camera.main.WorldToScreenPoint(obj3.i7Details[i]);
						pos2.x = pos1.x - valX;
						pos3.x = pos1.x + valX;
						pos2.y = pos1.y - valY;
						pos3.y = pos1.y + valY;
						if(prevPos.x > pos2.x && prevPos.x < pos3.x && prevPos.y > pos2.y && prevPos.y < pos3.y && lp == false)
						{
							if(temp.tag == "IntTop")
							{
								lp = true;
								pno = 7;
								
								tempNo = obj3.i7Top-2;
								if(tempNo >= 0)
								{
									lastPos = obj3.i7Details[tempNo];
								}
								else
								{
									lastPos = obj3.i7.transform.position;
								}
								hitObj = temp.GetComponent<CardProperty>();
								temp.collider.enabled = false;
								break;
							}
							
							else if(temp.tag == "FaceUp")
							{
								gos = GameObject.FindGameObjectsWithTag ("FaceUp");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								gos = GameObject.FindGameObjectsWithTag ("IntTop");
								
								for(int j=0;j<gos.Length;j++)
								{
									gos[j].collider.enabled = true;
								}
								
								for(int j=0;j<obj3.i7Top;j++)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i7Details[obj3.i7Top-j-1]);
									hitObj = temp.GetComponent<CardProperty>();
									r = Camera.main.ScreenPointToRay(pos1);
									if(Physics.Raycast(r, out h))
									{
										obj4 = h.collider.gameObject;
										hObj = obj4.GetComponent<CardProperty>();
										
										if(hitObj.no == hObj.no && hitObj.toc == hObj.toc)
										{
											v7 = obj3.i7Top-j-1;
											lp = true;
											pno=7;
											
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											
											for(int o=0;o<gos.Length;o++)
											{
												gos[o].collider.enabled = true;
											}
											gos = GameObject.FindGameObjectsWithTag ("IntTop");
											
											for(int p=0;p<gos.Length;p++)
											{
												gos[p].collider.enabled = true;
											}
											break;
										}
										obj4.collider.enabled = false;
									}
									
								}
							}
						}

						// The target test for the seventh pile, the last pile checked as a target.
						if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
						   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && np == false && pno!=7)
						{
							hitObj = temp.GetComponent<CardProperty>();
							if(obj3.i7Top>0)
							{
								tempNo = obj3.i7Top-1;
								temp.collider.enabled = false;
								Vector3 pos5 = Camera.main.WorldToScreenPoint(obj3.i7Details[tempNo]);
								r = Camera.main.ScreenPointToRay(pos5);
								
								if(Physics.Raycast(r, out h))
								{
									tr = h.collider.gameObject;
									
									hObj = tr.GetComponent<CardProperty>();
									
									
									bool noCheck = (((hitObj.no) == (hObj.no-1))?true:false);
									bool firstCheck = ((hitObj.toc=='s' || hitObj.toc=='c')&&(hObj.toc=='d' || hObj.toc=='h'))?true:false;
									bool secondCheck = ((hitObj.toc=='d' || hitObj.toc=='h')&&(hObj.toc=='s' || hObj.toc=='c'))?true:false;
									bool typeCheck = firstCheck || secondCheck;
									if(noCheck==true && typeCheck == true)
									{
										eno = 7;
										np = true;
										
									}
									tempPos = obj3.i7Details[obj3.i7Top-1];
								}
								else
								{
									print("PNO : "+pno);
									tr = null;
									print ("Problem");
									print ("Temp Name : "+temp.name);
									print ("Temp Tag : "+temp.tag);
									Debug.Log (pos5);
								}
							}
							else
							{
								print ("empty");
							}
							temp.collider.enabled = true;
							break;
						}
					}

					// A card dragged from the face-up deck becomes a source with pno 9 when the
					// press lies in the box of the deck's top slot. Moves from it reduce fudTop
					// instead of a pile count.
					if(temp.tag == "FaceUpDeck")
					{
						int temp_fudTop = fudTop - 1;
						if(temp_fudTop>=0)
						{

							pos1 = Camera.main.WorldToScreenPoint(fudDetails[temp_fudTop]);
							pos2.x = pos1.x - valX;
							pos3.x = pos1.x + valX;
							pos2.y = pos1.y - valY;
							pos3.y = pos1.y + valY;
							
							if(prevPos.x > pos2.x && prevPos.x < pos3.x && prevPos.y > pos2.y && prevPos.y < pos3.y)
							{
								lp = true;
								pno = 9;
							}
						}
					}


					// A card already on a base, tagged Dest, is a source with pno 10 without any
					// box test. Moving it back reduces the counter for its suit.
					if(temp.tag == "Dest")
					{
						lp = true;
						pno = 10;
					}

					// A move is dropped when source and target are the same pile or either one is
					// unknown (0). pno 9 and 10 never equal an eno from 1 to 7, so those sources
					// pass whenever a target was found.
					if(pno == eno || pno == 0 || eno == 0)
					{
						success = false;
						lp = false;
						np = false;
					}
					
					if(temp!=null)
					{
						hitObj = temp.GetComponent<CardProperty>();
						
						if(hitObj !=null)
						{
							// A no 13 card gets lp and np forced on, so the move block tries it
							// against empty piles even without a target card.
							if(hitObj.no == 13)
							{
								lp = true;
								np = true;
							}
						}
					}
					// foundationMove holds when the release lands in a fixed screen-pixel
					// rectangle, x 405 to 925 and y 420 to 630. The base drops below are tried
					// only there.
					if(endPos.x > 405 && endPos.x < 925 && endPos.y > 420 && endPos.y < 630)
					{
						foundationMove = true;
					}
					else
					{
						foundationMove = false;
					}
					// Base drops apply only to single pile top or face-up deck cards, and only
					// when the pile rules did not find both a source and a target.
					if(temp.tag=="IntTop" || temp.tag=="FaceUpDeck")
					{
						if(np == false || lp == false)
						{
							if(foundationMove)
							{
								Debug.Log(lp);
								Debug.Log(np);

								Spade.collider.enabled = true;
								Heart.collider.enabled = true;
								Club.collider.enabled = true;
								Diamond.collider.enabled = true;

								hitObj = temp.GetComponent<CardProperty>();
								
								
								// While no base is chosen for s cards, the base directly under the
								// release point is claimed. It is found by a ray from endPos with
								// the dragged card's collider off. A card of another suit leaves
								// spadeFlag unchanged.
								if(spadeFlag == true)
								{
									temp.collider.enabled = false;
									Ray r = Camera.main.ScreenPointToRay(endPos);
									RaycastHit h;
									
									if(Physics.Raycast(r,out h))
									{
										if(h.collider.name == "Spade" && hitObj.toc =='s')
										{
											spadePos = Spade.transform.position;
											spadeFlag = false;
										}
										else if(h.collider.name == "Heart" && hitObj.toc =='s')
										{
											spadePos = Heart.transform.position;
											spadeFlag = false;
										}
										else if(h.collider.name == "Club" && hitObj.toc =='s')
										{
											spadePos = Club.transform.position;
											spadeFlag = false;
										}
										else if(h.collider.name == "Diamond" && hitObj.toc =='s')
										{
											spadePos = Diamond.transform.position;
											spadeFlag = false;
										}
									}
									else
									{
										print ("No-Ray");
									}
									temp.collider.enabled = true;
									
								}
								
								
								
								// The release must then lie in the ±valX, ±valY box around
								// spadePos on screen. spadePos already includes the stacked
								// height, so the box follows the top of the s cards placed so far.
								pos1 = Camera.main.WorldToScreenPoint(spadePos);
								pos2.x = pos1.x - valX;
								pos3.x = pos1.x + valX;
								pos2.y = pos1.y - valY;
								pos3.y = pos1.y + valY;
								
								if(endPos.x > pos2.x && endPos.x < pos3.x && endPos.y > pos2.y && endPos.y < pos3.y)
								{
									
									// The counter rule matches the click path: sd must equal the
									// card's no minus one, and the letter must be s.
									if(sd == (hitObj.no-1) && hitObj.toc == 's')
									{
										success = true;
										if(success==true && lastMoveFlag==true)
										{
											lastMoveTime = Mathf.Floor(Time.time);
											lastMoveFlag = false;

											//First Move time so that second move not passed as first move. Assigned first time only
											if(firstMoveFlag == true)
											{
												firstMoveTime = Mathf.Floor(Time.time);
												firstMoveFlag = false;
											}
										}


										//******Score Calculation ******
										if(temp.tag == "FaceUpDeck" && success == true)
										{
											score +=15;
										}
										
										// Both source tags score 15, so a card dragged onto a base
										// earns the same as one clicked there.
										if(temp.tag == "IntTop" && success == true)
										{
											score +=15;
										}
										sd++;
										if(spadeFlag == false)
										{
										spadePos.y += aa*(sd+1);
										}
										temp.transform.position = spadePos;
										temp.tag = "Dest";
										
										print ("Tag change");

										// The source count drops by one for a pile, or fudTop for
										// the face-up deck. pno 10 cannot reach here, since only
										// IntTop and FaceUpDeck cards enter this path.
										if(pno == 1)
										{
											obj3.i1Top -= 1;
											
										}
										if(pno == 2)
										{
											obj3.i2Top -= 1;
										}
										if(pno == 3)
										{
											obj3.i3Top -= 1;
										}
										if(pno == 4)
										{
											obj3.i4Top -= 1;
										}
										if(pno == 5)
										{
											obj3.i5Top -= 1;
										}
										if(pno == 6)
										{
											obj3.i6Top -= 1;
										}
										if(pno == 7)
										{
											obj3.i7Top -= 1;
										}
										if(pno == 9)
										{
											fudTop--;
										}
										
										// For a pile source, the card stored at lastPos is
										// revealed: a Positioned card is flipped and made visible,
										// and a hit card is tagged IntTop as the new pile top.
										// Positioned colliders are on only for this ray.
										if(pno!=9)
										{
											gos = GameObject.FindGameObjectsWithTag ("Positioned");
											for(int h=0;h<gos.Length;h++)
											{
												gos[h].collider.enabled = true;
											}
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											for(int h=0;h<gos.Length;h++)
											{
												gos[h].collider.enabled = true;
											}
											
											Vector3 pos44 = Camera.main.WorldToScreenPoint(lastPos);
											lpr = Camera.main.ScreenPointToRay(pos44);
											if(Physics.Raycast(lpr, out lph))
											{
												lastObj = lph.collider.gameObject;
												lastObjProp = lastObj.GetComponent<CardProperty>();
												
												if(lastObj.tag=="Positioned")
												{
													lastObjProp.visible = true;
													lastObj.transform.Rotate(0,0,180);
												}
												lastObj.tag = "IntTop";
												print ("Tag change");
											}
											else
											{
												print ("No ray");
											}
										}
										
										
										// Positioned colliders are switched off again so they
										// cannot catch later rays.
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										for(int l=0;l<gos.Length;l++)
										{
											gos[l].collider.enabled = false;
										}




									}
									// Landing in the box clears lp and np even when the suit or
									// count did not fit, so the pile move block below is skipped
									// for this release.
									lp = false;
									np = false;
								}
								
								
								
								
								
								// Each suit is tried in turn, and only the branch whose letter
								// equals the card's toc can accept it. The name log shows which
								// object the release ray hit.
								if(heartFlag == true)
								{
									temp.collider.enabled = false;
									Ray r = Camera.main.ScreenPointToRay(endPos);
									RaycastHit h;
									
									if(Physics.Raycast(r,out h))
									{
										print ("Name : "+h.collider.name);
										if(h.collider.name == "Spade" && hitObj.toc =='h')
										{
											heartPos = Spade.transform.position;
											heartFlag = false;
										}
										else if(h.collider.name == "Heart" && hitObj.toc =='h')
										{
											heartPos = Heart.transform.position;
											heartFlag = false;
										}
										else if(h.collider.name == "Club" && hitObj.toc =='h')
										{
											heartPos = Club.transform.position;
											heartFlag = false;
										}
										else if(h.collider.name == "Diamond" && hitObj.toc =='h')
										{
											heartPos = Diamond.transform.position;
											heartFlag = false;
										}
									}
									else
									{
										print ("No-Ray");
									}
									temp.collider.enabled = true;
									
								}
								
								
								
								// The box is built around heartPos, which already carries the
								// stacked height of the h cards placed.
								pos1 = Camera.main.WorldToScreenPoint(heartPos);
								pos2.x = pos1.x - valX;
								pos3.x = pos1.x + valX;
								pos2.y = pos1.y - valY;
								pos3.y = pos1.y + valY;
								
								if(endPos.x > pos2.x && endPos.x < pos3.x && endPos.y > pos2.y && endPos.y < pos3.y)
								{
									
									hitObj = temp.GetComponent<CardProperty>();
									
									// hd must equal the card's no minus one and the letter must be
									// h.
									if(hd == (hitObj.no-1) && hitObj.toc == 'h')
									{
										success = true;
										if(success==true && lastMoveFlag==true)
										{
											lastMoveTime = Mathf.Floor(Time.time);
											lastMoveFlag = false;

											//First Move time so that second move not passed as first move. Assigned first time only
											if(firstMoveFlag == true)
											{
												firstMoveTime = Mathf.Floor(Time.time);
												firstMoveFlag = false;
											}
										}


										//******Score Calculation ******
										if(temp.tag == "FaceUpDeck" && success == true)
										{
											score +=15;
										}
										
										if(temp.tag == "IntTop" && success == true)
										{
											score +=15;
										}
										hd++;
										if(heartFlag == false)
										{
											heartPos.y += aa*(hd+1);
										}
										temp.transform.position = heartPos;
										temp.tag = "Dest";
										
										print ("Tag change");
										if(pno == 1)
										{
											obj3.i1Top -= 1;
											
										}
										if(pno == 2)
										{
											obj3.i2Top -= 1;
										}
										if(pno == 3)
										{
											obj3.i3Top -= 1;
										}
										if(pno == 4)
										{
											obj3.i4Top -= 1;
										}
										if(pno == 5)
										{
											obj3.i5Top -= 1;
										}
										if(pno == 6)
										{
											obj3.i6Top -= 1;
										}
										if(pno == 7)
										{
											obj3.i7Top -= 1;
										}
										if(pno == 9)
										{
											fudTop--;
										}
										
										if(pno!=9)
										{
											gos = GameObject.FindGameObjectsWithTag ("Positioned");
											for(int h=0;h<gos.Length;h++)
											{
												gos[h].collider.enabled = true;
											}
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											for(int h=0;h<gos.Length;h++)
											{
												gos[h].collider.enabled = true;
											}
											
											Vector3 pos44 = Camera.main.WorldToScreenPoint(lastPos);
											lpr = Camera.main.ScreenPointToRay(pos44);
											if(Physics.Raycast(lpr, out lph))
											{
												lastObj = lph.collider.gameObject;
												lastObjProp = lastObj.GetComponent<CardProperty>();
												
												if(lastObj.tag=="Positioned")
												{
													lastObjProp.visible = true;
													lastObj.transform.Rotate(0,0,180);
												}
												lastObj.tag = "IntTop";
												print ("Tag change");
											}
											else
											{
												print ("No ray");
											}
										}
										
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										for(int l=0;l<gos.Length;l++)
										{
											gos[l].collider.enabled = false;
										}
									}
									lp = false;
									np = false;
								}
								
								
								
								
								
								// The c branch claims a base under the release point in the same
								// way.
								if(clubFlag == true)
								{
									temp.collider.enabled = false;
									Ray r = Camera.main.ScreenPointToRay(endPos);
									RaycastHit h;
									
									if(Physics.Raycast(r,out h))
									{
										print ("Name : "+h.collider.name);
										if(h.collider.name == "Spade" && hitObj.toc =='c')
										{
											clubPos = Spade.transform.position;
											clubFlag = false;
										}
										else if(h.collider.name == "Heart" && hitObj.toc =='c')
										{
											clubPos = Heart.transform.position;
											clubFlag = false;
										}
										else if(h.collider.name == "Club" && hitObj.toc =='c')
										{
											clubPos = Club.transform.position;
											clubFlag = false;
										}
										else if(h.collider.name == "Diamond" && hitObj.toc =='c')
										{
											clubPos = Diamond.transform.position;
											clubFlag = false;
										}
									}
									else
									{
										print ("No-Ray");
									}
									temp.collider.enabled = true;
									
								}
								
								// The box is built around clubPos projected to the screen.
								pos1 = Camera.main.WorldToScreenPoint(clubPos);
								pos2.x = pos1.x - valX;
								pos3.x = pos1.x + valX;
								pos2.y = pos1.y - valY;
								pos3.y = pos1.y + valY;
								
								if(endPos.x > pos2.x && endPos.x < pos3.x && endPos.y > pos2.y && endPos.y < pos3.y)
								{
									
									hitObj = temp.GetComponent<CardProperty>();
									
									// cd must equal the card's no minus one and the letter must be
									// c.
									if(cd == (hitObj.no-1) && hitObj.toc == 'c')
									{
										success = true;
										if(success==true && lastMoveFlag==true)
										{
											lastMoveTime = Mathf.Floor(Time.time);
											lastMoveFlag = false;

											//First Move time so that second move not passed as first move. Assigned first time only
											if(firstMoveFlag == true)
											{
												firstMoveTime = Mathf.Floor(Time.time);
												firstMoveFlag = false;
											}
										}


										//******Score Calculation ******
										if(temp.tag == "FaceUpDeck" && success == true)
										{
											score +=15;
										}
										
										if(temp.tag == "IntTop" && success == true)
										{
											score +=15;
										}
										cd++;
										if(clubFlag == false)
										{
										clubPos.y += aa*(cd+1);
										}
										temp.transform.position = clubPos;
										temp.tag = "Dest";
										print ("Tag change");
										if(pno == 1)
										{
											obj3.i1Top -= 1;
											
										}
										if(pno == 2)
										{
											obj3.i2Top -= 1;
										}
										if(pno == 3)
										{
											obj3.i3Top -= 1;
										}
										if(pno == 4)
										{
											obj3.i4Top -= 1;
										}
										if(pno == 5)
										{
											obj3.i5Top -= 1;
										}
										if(pno == 6)
										{
											obj3.i6Top -= 1;
										}
										if(pno == 7)
										{
											obj3.i7Top -= 1;
										}
										if(pno == 9)
										{
											fudTop--;
										}
										
										if(pno!=9)
										{
											gos = GameObject.FindGameObjectsWithTag ("Positioned");
											for(int h=0;h<gos.Length;h++)
											{
												gos[h].collider.enabled = true;
											}
											
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											for(int h=0;h<gos.Length;h++)
											{
												gos[h].collider.enabled = true;
											}
											
											Vector3 pos44 = Camera.main.WorldToScreenPoint(lastPos);
											lpr = Camera.main.ScreenPointToRay(pos44);
											if(Physics.Raycast(lpr, out lph))
											{
												lastObj = lph.collider.gameObject;
												lastObjProp = lastObj.GetComponent<CardProperty>();
												
												if(lastObj.tag=="Positioned")
												{
													lastObjProp.visible = true;
													lastObj.transform.Rotate(0,0,180);
												}
												lastObj.tag = "IntTop";
												print ("Tag change");
											}
											else
											{
												print ("No ray");
											}
										}
										
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										for(int l=0;l<gos.Length;l++)
										{
											gos[l].collider.enabled = false;
										}
									}
									lp = false;
									np = false;
								}
								
								
								
								
								// The d branch claims a base under the release point in the same
								// way.
								if(diamondFlag == true)
								{
									temp.collider.enabled = false;
									Ray r = Camera.main.ScreenPointToRay(endPos);
									RaycastHit h;
									
									if(Physics.Raycast(r,out h))
									{
										print ("Name : "+h.collider.name);
										if(h.collider.name == "Spade" && hitObj.toc =='d')
										{
											diamondPos = Spade.transform.position;
											diamondFlag = false;
										}
										else if(h.collider.name == "Heart" && hitObj.toc =='d')
										{
											diamondPos = Heart.transform.position;
											diamondFlag = false;
										}
										else if(h.collider.name == "Club" && hitObj.toc =='d')
										{
											diamondPos = Club.transform.position;
											diamondFlag = false;
										}
										else if(h.collider.name == "Diamond" && hitObj.toc =='d')
										{
											diamondPos = Diamond.transform.position;
											diamondFlag = false;
										}
									}
									else
									{
										print ("No-Ray");
									}
									temp.collider.enabled = true;
									
								}
								
								
								
								// The box is built around diamondPos projected to the screen.
								pos1 = Camera.main.WorldToScreenPoint(diamondPos);
								pos2.x = pos1.x - valX;
								pos3.x = pos1.x + valX;
								pos2.y = pos1.y - valY;
								pos3.y = pos1.y + valY;
								
								if(endPos.x > pos2.x && endPos.x < pos3.x && endPos.y > pos2.y && endPos.y < pos3.y)
								{
									
									hitObj = temp.GetComponent<CardProperty>();
									
									// dd must equal the card's no minus one and the letter must be
									// d.
									if(dd == (hitObj.no-1) && hitObj.toc == 'd')
									{
										success = true;
										if(success==true && lastMoveFlag==true)
										{
											lastMoveTime = Mathf.Floor(Time.time);
											lastMoveFlag = false;

											//First Move time so that second move not passed as first move. Assigned first time only
											if(firstMoveFlag == true)
											{
												firstMoveTime = Mathf.Floor(Time.time);
												firstMoveFlag = false;
											}
										}


										//******Score Calculation ******
										if(temp.tag == "FaceUpDeck" && success == true)
										{
											score +=15;
										}
										
										if(temp.tag == "IntTop" && success == true)
										{
											score +=15;
										}
										
										dd++;
										if(diamondFlag == false)
										{
											diamondPos.y += aa*(dd+1);
										}
										temp.transform.position = diamondPos;
										temp.tag = "Dest";
										print ("Tag change");
										if(pno == 1)
										{
											obj3.i1Top -= 1;
											
										}
										if(pno == 2)
										{
											obj3.i2Top -= 1;
										}
										if(pno == 3)
										{
											obj3.i3Top -= 1;
										}
										if(pno == 4)
										{
											obj3.i4Top -= 1;
										}
										if(pno == 5)
										{
											obj3.i5Top -= 1;
										}
										if(pno == 6)
										{
											obj3.i6Top -= 1;
										}
										if(pno == 7)
										{
											obj3.i7Top -= 1;
										}
										if(pno == 9)
										{
											fudTop--;
										}
										
										if(pno!=9)
										{
											gos = GameObject.FindGameObjectsWithTag ("Positioned");
											for(int h=0;h<gos.Length;h++)
											{
												gos[h].collider.enabled = true;
											}
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											for(int h=0;h<gos.Length;h++)
											{
												gos[h].collider.enabled = true;
											}
											
											Vector3 pos44 = Camera.main.WorldToScreenPoint(lastPos);
											lpr = Camera.main.ScreenPointToRay(pos44);
											if(Physics.Raycast(lpr, out lph))
											{
												lastObj = lph.collider.gameObject;
												lastObjProp = lastObj.GetComponent<CardProperty>();
												
												if(lastObj.tag=="Positioned")
												{
													lastObjProp.visible = true;
													lastObj.transform.Rotate(0,0,180);
												}
												lastObj.tag = "IntTop";
												print ("Tag change");
											}
											else
											{
												print ("No ray");
											}
										}
									}
									
									
									// In this branch Positioned colliders are switched off and lp
									// and np cleared whenever the box was hit, even if the card
									// did not fit.
									gos = GameObject.FindGameObjectsWithTag ("Positioned");
									for(int l=0;l<gos.Length;l++)
									{
										gos[l].collider.enabled = false;
									}
									lp = false;
									np = false;
								}
								
							}
						}
					}
				}
				// The pile move runs only when a source and a target were both found, nothing has
				// succeeded yet, and temp has card properties.
				if(lp == true && np == true && temp != null && hitObj!=null && success == false)
				{
					print ("P No : "+pno);
					print ("E No : "+eno);
					if(tr!=null)
					{
					hObj = tr.GetComponent<CardProperty>();
					}
					else
					{
						tr = null;
					}
					if(temp!=null)
					{
					hitObj = temp.GetComponent<CardProperty>();
					}
					else
					{
						temp = null;
					}

					// A no 13 card is tried against empty piles first. Each pile with a count of 0
					// tests the widened drop box around its pile object.
					if(hitObj.no == 13 )
					{
						if(temp.tag == "FaceUpDeck" || temp.tag == "IntTop" || temp.tag == "FaceUp")
						{
							if(success == false)
							{

								// kingCheck lets only the first empty pile whose box holds the
								// release set eno; later piles cannot override it.
								bool kingCheck = true;
								if(obj3.i1Top == 0)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i1.transform.position);
									pos2.x = pos1.x - valX;
									pos3.x = pos1.x + valX;
									pos2.y = pos1.y - valY;
									pos3.y = pos1.y + valY;
									
									if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
									   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && kingCheck == true)
									{
										kingCheck = false;
										eno = 1;
										// topVal is the target count, 0 here, and is used below
										// for the height offset. tempPos becomes the pile object's
										// position.
										topVal = obj3.i1Top;
										
										// The flag set depends on the source tag: FaceUp cards go
										// through the run mover (kingToEmpty), FaceUpDeck cards
										// through kingMove and IntTop cards through kingTop.
										if(temp.tag == "FaceUp")
										{
											kingToEmpty = true;
										}
										if(temp.tag == "FaceUpDeck")
										{
											kingMove = true;
										}
										if(temp.tag == "IntTop")
										{
											kingTop = true;
										}
										tempPos = obj3.i1.transform.position;
									}
								}
								// The second empty pile is tested the same way, with eno 2.
								if(obj3.i2Top == 0)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i2.transform.position);
									pos2.x = pos1.x - valX;
									pos3.x = pos1.x + valX;
									pos2.y = pos1.y - valY;
									pos3.y = pos1.y + valY;
									
									if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
									   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && kingCheck == true)
									{
										kingCheck = false;
										eno = 2;
										topVal = obj3.i2Top;
										
										if(temp.tag == "FaceUp")
										{
											kingToEmpty = true;
										}
										if(temp.tag == "FaceUpDeck")
										{
											kingMove = true;
										}
										if(temp.tag == "IntTop")
										{
											kingTop = true;
										}
										tempPos = obj3.i2.transform.position;
									}
								}
								if(obj3.i3Top == 0)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i3.transform.position);
									pos2.x = pos1.x - valX;
									pos3.x = pos1.x + valX;
									pos2.y = pos1.y - valY;
									pos3.y = pos1.y + valY;
									
									if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
									   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && kingCheck == true)
									{
										kingCheck = false;
										eno =3;
										topVal = obj3.i3Top;
										
										if(temp.tag == "FaceUp")
										{
											kingToEmpty = true;
										}
										if(temp.tag == "FaceUpDeck")
										{
											kingMove = true;
										}
										if(temp.tag == "IntTop")
										{
											kingTop = true;
										}
										tempPos = obj3.i3.transform.position;
									}
								}
								if(obj3.i4Top == 0)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i4.transform.position);
									pos2.x = pos1.x - valX;
									pos3.x = pos1.x + valX;
									pos2.y = pos1.y - valY;
									pos3.y = pos1.y + valY;
									
									if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
									   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && kingCheck == true)
									{
										kingCheck = false;
										eno = 4;
										topVal = obj3.i4Top;
										
										if(temp.tag == "FaceUp")
										{
											kingToEmpty = true;
										}
										if(temp.tag == "FaceUpDeck")
										{
											kingMove = true;
										}
										if(temp.tag == "IntTop")
										{
											kingTop = true;
										}
										tempPos = obj3.i4.transform.position;
									}
								}
								if(obj3.i5Top == 0)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i5.transform.position);
									pos2.x = pos1.x - valX;
									pos3.x = pos1.x + valX;
									pos2.y = pos1.y - valY;
									pos3.y = pos1.y + valY;
									
									if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
									   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && kingCheck == true)
									{
										kingCheck = false;
										eno = 5;
										topVal = obj3.i5Top;
										
										if(temp.tag == "FaceUp")
										{
											kingToEmpty = true;
										}
										if(temp.tag == "FaceUpDeck")
										{
											kingMove = true;
										}
										if(temp.tag == "IntTop")
										{
											kingTop = true;
										}
										tempPos = obj3.i5.transform.position;
									}
								}
								if(obj3.i6Top == 0)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i6.transform.position);
									pos2.x = pos1.x - valX;
									pos3.x = pos1.x + valX;
									pos2.y = pos1.y - valY;
									pos3.y = pos1.y + valY;
									
									if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
									   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && kingCheck == true)
									{
										kingCheck = false;
										eno = 6;
										topVal = obj3.i6Top;
										
										if(temp.tag == "FaceUp")
										{
											kingToEmpty = true;
										}
										if(temp.tag == "FaceUpDeck")
										{
											kingMove = true;
										}
										if(temp.tag == "IntTop")
										{
											kingTop = true;
										}
										tempPos = obj3.i6.transform.position;
									}
								}
								if(obj3.i7Top == 0)
								{
									pos1 = Camera.main.WorldToScreenPoint(obj3.i7.transform.position);
									pos2.x = pos1.x - valX;
									pos3.x = pos1.x + valX;
									pos2.y = pos1.y - valY;
									pos3.y = pos1.y + valY;
									
									if(endPos.x > pos2.x - 1.5*valX && endPos.x < pos3.x+1.5*valX && 
									   endPos.y > pos2.y - 2*valY && endPos.y < pos3.y && kingCheck == true)
									{
										kingCheck = false;
										eno = 7;
										topVal = obj3.i7Top;
										
										if(temp.tag == "FaceUp")
										{
											kingToEmpty = true;
										}
										if(temp.tag == "FaceUpDeck")
										{
											kingMove = true;
										}
										if(temp.tag == "IntTop")
										{
											kingTop = true;
										}
										tempPos = obj3.i7.transform.position;
									}
								}
								// A single pile top card with no 13 is placed on the empty pile.
								if(temp.tag == "IntTop" && kingTop == true && success == false && hitObj!=null)
								{
									hitObj = temp.GetComponent<CardProperty>();
									if(hitObj!=null)
									{
										if(hitObj.no == 13)
										{
											success = true;
											
											kingTop = false;
											
											// tempPos.z is scaled by a and y raised by b times
											// topVal plus one. With topVal 0, that is b.
											tempPos.z = tempPos.z*a;
											tempPos.y = tempPos.y + b*(topVal+1);
											temp.transform.position = tempPos;
											
											// The source count drops and the card's new position
											// is pushed as the target's first entry, keeping both
											// arrays in agreement with where cards lie.
											if(pno == 1)
											{
												obj3.i1Top -= 1;
												
											}
											if(pno == 2)
											{
												obj3.i2Top -= 1;
											}
											if(pno == 3)
											{
												obj3.i3Top -= 1;
											}
											if(pno == 4)
											{
												obj3.i4Top -= 1;
											}
											if(pno == 5)
											{
												obj3.i5Top -= 1;
											}
											if(pno == 6)
											{
												obj3.i6Top -= 1;
											}
											if(pno == 7)
											{
												obj3.i7Top -= 1;
											}
											if(pno == 9)
											{
												fudTop--;
											}
											
											// eno names the empty pile chosen above; its first
											// slot receives the card's position.
											if(eno == 1)
											{
												obj3.i1Details[obj3.i1Top] = temp.transform.position;
												obj3.i1Top += 1;
											}
											if(eno == 2)
											{
												obj3.i2Details[obj3.i2Top] = temp.transform.position;
												obj3.i2Top += 1;
											}
											if(eno == 3)
											{
												obj3.i3Details[obj3.i3Top] = temp.transform.position;
												obj3.i3Top += 1;
											}
											if(eno == 4)
											{
												obj3.i4Details[obj3.i4Top] = temp.transform.position;
												obj3.i4Top += 1;
											}
											if(eno == 5)
											{
												obj3.i5Details[obj3.i5Top] = temp.transform.position;
												obj3.i5Top += 1;
											}
											if(eno == 6)
											{
												obj3.i6Details[obj3.i6Top] = temp.transform.position;
												obj3.i6Top += 1;
											}
											if(eno == 7)
											{
												obj3.i7Details[obj3.i7Top] = temp.transform.position;
												obj3.i7Top += 1;
											}
											
											
											// The card left on top of the source pile is revealed
											// through lastPos, as in the base path.
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											for(int h=0;h<gos.Length;h++)
											{
												gos[h].collider.enabled = true;
											}
											
											gos = GameObject.FindGameObjectsWithTag ("Positioned");
											for(int h=0;h<gos.Length;h++)
											{
												gos[h].collider.enabled = true;
											}
											
											Vector3 pos44 = Camera.main.WorldToScreenPoint(lastPos);
											lpr = Camera.main.ScreenPointToRay(pos44);
											if(Physics.Raycast(lpr, out lph))
											{
												lastObj = lph.collider.gameObject;
												lastObjProp = lastObj.GetComponent<CardProperty>();
												
												if(lastObj.tag=="Positioned")
												{
													lastObjProp.visible = true;
													lastObj.transform.Rotate(0,0,180);
												}
												lastObj.tag = "IntTop";
												print ("Tag change");
											}
											
											
											gos = GameObject.FindGameObjectsWithTag ("Positioned");
											for(int l=0;l<gos.Length;l++)
											{
												gos[l].collider.enabled = false;
											}
										}
									}
									// lp and np are cleared once the no 13 case has been handled.
									lp = false;
									np = false;
								}
								
								else if(temp.tag == "FaceUpDeck" && kingMove == true && success == false)
								{
									hitObj = temp.GetComponent<CardProperty>();
									if(hitObj!=null)
									{
										if(hitObj.no == 13)
										{
											success = true;
											
											kingMove = false;
											
											if(success==true && lastMoveFlag==true)
											{
												lastMoveTime = Mathf.Floor(Time.time);
												lastMoveFlag = false;
											}

											//******Score Calculation ******
											if(temp.tag == "FaceUpDeck" && success == true)
											{
												// A face-up deck card placed on a pile earns 5, a
												// third of what a base placement earns.
												score +=5;
											}

											// The same placement as for a pile top card: z scaled
											// by a, y raised by b.
											tempPos.z = tempPos.z*a;
											tempPos.y = tempPos.y + b*(topVal+1);
											temp.transform.position = tempPos;
											temp.tag = "IntTop";
											
											print ("Tag change");
											
											if(pno == 1)
											{
												obj3.i1Top -= 1;
												
											}
											if(pno == 2)
											{
												obj3.i2Top -= 1;
											}
											if(pno == 3)
											{
												obj3.i3Top -= 1;
											}
											if(pno == 4)
											{
												obj3.i4Top -= 1;
											}
											if(pno == 5)
											{
												obj3.i5Top -= 1;
											}
											if(pno == 6)
											{
												obj3.i6Top -= 1;
											}
											if(pno == 7)
											{
												obj3.i7Top -= 1;
											}
											if(pno == 9)
											{
												fudTop--;
											}
											
											if(eno == 1)
											{
												obj3.i1Details[obj3.i1Top] = temp.transform.position;
												obj3.i1Top += 1;
											}
											if(eno == 2)
											{
												obj3.i2Details[obj3.i2Top] = temp.transform.position;
												obj3.i2Top += 1;
											}
											if(eno == 3)
											{
												obj3.i3Details[obj3.i3Top] = temp.transform.position;
												obj3.i3Top += 1;
											}
											if(eno == 4)
											{
												obj3.i4Details[obj3.i4Top] = temp.transform.position;
												obj3.i4Top += 1;
											}
											if(eno == 5)
											{
												obj3.i5Details[obj3.i5Top] = temp.transform.position;
												obj3.i5Top += 1;
											}
											if(eno == 6)
											{
												obj3.i6Details[obj3.i6Top] = temp.transform.position;
												obj3.i6Top += 1;
											}
											if(eno == 7)
											{
												obj3.i7Details[obj3.i7Top] = temp.transform.position;
												obj3.i7Top += 1;
											}
										}
									}
									lp = false;
									np = false;
								}
							}
						}
					}
					
					// The card or run move needs either a target card with both property
					// components, or the kingToEmpty case, where there is no target card.
					if(tr!=null && hObj!=null && temp!=null && hitObj!=null || kingToEmpty)
					{
						hitObj = temp.GetComponent<CardProperty>();
						if(tr!=null)
						{
							hObj = tr.GetComponent<CardProperty>();
						}
						// In the empty-pile case the checks are not recomputed. noCheck and
						// typeCheck keep earlier values, and the kingToEmpty alternatives in the
						// next two conditions let the move through.
						if(kingToEmpty==false)
						{
							
							noCheck = (((hitObj.no) == (hObj.no-1))?true:false);
							bool firstCheck = ((hitObj.toc=='s' || hitObj.toc=='c')&&(hObj.toc=='d' || hObj.toc=='h'))?true:false;
							bool secondCheck = ((hitObj.toc=='d' || hitObj.toc=='h')&&(hObj.toc=='s' || hObj.toc=='c'))?true:false;
							typeCheck = firstCheck || secondCheck;
						}
						if(noCheck == true || kingToEmpty)
						{
							if(typeCheck == true || kingToEmpty)
							{
								
								// A FaceUp card moves together with every card above it in the
								// source pile chosen by pno. No branch handles eno equal to its
								// own pile, since such a move was dropped earlier.
								if(temp.tag == "FaceUp" && success==false)
								{
									
									if(pno == 1)
									{
										success = true;
										if(success==true && lastMoveFlag==true)
										{
											lastMoveTime = Mathf.Floor(Time.time);
											lastMoveFlag = false;
										}
											// tempIp is a read index walking down from the old
											// top, separate from i1Top, which the loop also
											// lowers.
											int tempIp = obj3.i1Top;		//Temporary variable to change all the values of  eno_stackPointer
											
											// v is the number of cards from the matched index up
											// to the top. With i1Top 6 and v1 3, v is 3 and the
											// cards at indices 5, 4 and 3 move.
											int v = (obj3.i1Top - v1);
											if(tr!=null && kingToEmpty == false)
											{
												print ("NAME :: "+tr.name);
												// The target card is no longer a pile top once the
												// run lies on it, so it is retagged FaceUp.
												tr.tag = "FaceUp";
												print ("Tag change");
											}
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											for(int i=0;i<gos.Length;i++)
											{
												gos[i].collider.enabled = true;
											}
											gos = GameObject.FindGameObjectsWithTag ("IntTop");
											
											for(int i=0;i<gos.Length;i++)
											{
												gos[i].collider.enabled = true;
											}
											
											int tempVal1 = v;
											// Each pass pops one entry, top card first, and places
											// it some steps past tempPos. For a run of 3, v runs
											// 2, 1, 0, so the top card goes 3 steps out (z -0.6, y
											// +0.3 from tempPos), then 2, then 1.
											while(v>0)
											{
												v--;
												obj3.i1Top--;
												Vector3 tempPos2 = tempPos;
												tempIp--;
												pos1 = Camera.main.WorldToScreenPoint(obj3.i1Details[tempIp]);
												Ray r = Camera.main.ScreenPointToRay(pos1);
												RaycastHit h;
												if(Physics.Raycast(r, out h))
												{

													GameObject temp1 = h.collider.gameObject;
													
													// The moved card's collider stays off while the run
													// is placed. The FaceUp and IntTop searches after
													// the loop switch it back on.
													temp1.collider.enabled = false;
													
													// A no 13 run lands on an empty spot, so its lowest
													// card takes step 0 at tempPos itself. Otherwise
													// step 1 puts the lowest card just past the target
													// card.
													if(hitObj.no != 13)
													{
														tempPos2.z = tempPos2.z - 0.2f *(v+1);
														tempPos2.y = tempPos2.y + 0.1f*(v+1);
													}
													else
													{
														tempPos2.z = tempPos2.z - 0.2f *(v);
														tempPos2.y = tempPos2.y + 0.1f*(v);
													}
													temp1.transform.position = tempPos2;
													
													// Positions are pushed top card first. Once v
													// reaches 0, the last tempVal1 entries are reversed
													// so the array runs bottom to top. Pushing 3 onto a
													// pile of 4 swaps indices 4 and 6 and leaves 5 in
													// place.
													if(eno == 2)
													{
														obj3.i2Details[obj3.i2Top] = tempPos2;
														obj3.i2Top++;
														if(v == 0)
														{
															for(int i=obj3.i2Top-tempVal1,j=obj3.i2Top-1;i<j;i++,j--)
															{
																Vector3 tempVec = obj3.i2Details[i];
																obj3.i2Details[i] = obj3.i2Details[j];
																obj3.i2Details[j] = tempVec;
															}
														}
													}
													if(eno == 3)
													{
														obj3.i3Details[obj3.i3Top] = tempPos2;
														obj3.i3Top++;
														if(v == 0)
														{
															for(int i=obj3.i3Top-tempVal1,j=obj3.i3Top-1;i<j;i++,j--)
															{
																Vector3 tempVec = obj3.i3Details[i];
																obj3.i3Details[i] = obj3.i3Details[j];
																obj3.i3Details[j] = tempVec;
															}
														}
													}
													if(eno == 4)
													{
														obj3.i4Details[obj3.i4Top] = tempPos2;
														obj3.i4Top++;
														if(v == 0)
														{
															for(int i=obj3.i4Top-tempVal1,j=obj3.i4Top-1;i<j;i++,j--)
															{
																Vector3 tempVec = obj3.i4Details[i];
																obj3.i4Details[i] = obj3.i4Details[j];
																obj3.i4Details[j] = tempVec;
															}
														}
													}
													if(eno == 5)
													{
														obj3.i5Details[obj3.i5Top] = tempPos2;
														obj3.i5Top++;
														if(v == 0)
														{
															for(int i=obj3.i5Top-tempVal1,j=obj3.i5Top-1;i<j;i++,j--)
															{
																Vector3 tempVec = obj3.i5Details[i];
																obj3.i5Details[i] = obj3.i5Details[j];
																obj3.i5Details[j] = tempVec;
															}
														}
													}
													if(eno == 6)
													{
														obj3.i6Details[obj3.i6Top] = tempPos2;
														obj3.i6Top++;
														if(v == 0)
														{
															for(int i=obj3.i6Top-tempVal1,j=obj3.i6Top-1;i<j;i++,j--)
															{
																Vector3 tempVec = obj3.i6Details[i];
																obj3.i6Details[i] = obj3.i6Details[j];
																obj3.i6Details[j] = tempVec;
															}
														}
													}
													if(eno == 7)
													{
														obj3.i7Details[obj3.i7Top] = tempPos2;
														obj3.i7Top++;
														if(v == 0)
														{
															for(int i=obj3.i7Top-tempVal1,j=obj3.i7Top-1;i<j;i++,j--)
															{
																Vector3 tempVec = obj3.i7Details[i];
																obj3.i7Details[i] = obj3.i7Details[j];
																obj3.i7Details[j] = tempVec;
															}
														}
													}
												}
												else{
													Debug.Log ("Raycast");
												}
											}
											// kingToEmpty is cleared once the run has been placed,
											// so it cannot carry into a later release.
											if(kingToEmpty == true)
											{
												kingToEmpty = false;
											}
											
												gos = GameObject.FindGameObjectsWithTag ("Positioned");
											
											for(int i=0;i<gos.Length;i++)
											{
												gos[i].collider.enabled = true;
											}
											
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											
											for(int i=0;i<gos.Length;i++)
											{
												gos[i].collider.enabled = true;
											}
											
											// The new top of the source pile is revealed and
											// tagged IntTop. Positioned colliders are on only for
											// this ray; afterwards IntTop and FaceUp are switched
											// on for the next press.
											if(obj3.i1Top>0)
											{
												pos2 = Camera.main.WorldToScreenPoint(obj3.i1Details[obj3.i1Top-1]);
												Ray te = Camera.main.ScreenPointToRay(pos2);
												RaycastHit h;
												if(Physics.Raycast(te, out h))
												{
													GameObject tempo = h.collider.gameObject;
													CardProperty tempObj1 = tempo.GetComponent<CardProperty>();
													
													
													if(tempo.tag=="Positioned")
													{
														tempObj1.visible = true;
														tempo.transform.Rotate(0,0,180);
													}
													
													tempo.tag = "IntTop";
													
													print ("Tag change");
												}
											}
											
											// Positioned colliders go off again, and pile tops and
											// face-up cards become hittable for the next press.
											gos = GameObject.FindGameObjectsWithTag ("Positioned");
											for(int i=0;i<gos.Length;i++)
											{
												gos[i].collider.enabled = false;
											}
											gos = GameObject.FindGameObjectsWithTag ("IntTop");
											
											for(int i=0;i<gos.Length;i++)
											{
												gos[i].collider.enabled = true;
											}
											gos = GameObject.FindGameObjectsWithTag ("FaceUp");
											
											for(int i=0;i<gos.Length;i++)
											{
												gos[i].collider.enabled = true;
											}
										
									}
									
									
									// A run from the second pile: same steps, using v2 and
									// tempVal2.
									if(pno == 2)
									{
										success = true;
										if(success==true && lastMoveFlag==true)
										{
											lastMoveTime = Mathf.Floor(Time.time);
											lastMoveFlag = false;
										}
										
										int tempIp = obj3.i2Top;
										
										// v2 was set during the source search on the second pile.
										int v = (obj3.i2Top - v2);
										if(tr!=null && kingToEmpty == false)
										{
											print ("NAME :: "+tr.name);
											tr.tag = "FaceUp";
											print ("Tag change");
										}
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("IntTop");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										int tempVal2 = v;
										while(v>0)
										{
											v--;
											obj3.i2Top--;
											Vector3 tempo = tempPos;
											tempIp--;
											pos1 = Camera.main.WorldToScreenPoint(obj3.i2Details[tempIp]);
											Ray r = Camera.main.ScreenPointToRay(pos1);
											RaycastHit h;
											if(Physics.Raycast(r, out h))
											{
												GameObject temp1 = h.collider.gameObject;
												
												temp1.collider.enabled = false;

												if(hitObj.no != 13)
												{
													tempo.z = tempo.z - 0.2f *(v+1);
													tempo.y = tempo.y + 0.1f*(v+1);
												}
												else
												{
													tempo.z = tempo.z - 0.2f *(v);
													tempo.y = tempo.y + 0.1f*(v);
												}

												temp1.transform.position = tempo;
												
												// Pushes go to the target named by eno, and the
												// reversal at v 0 restores bottom-to-top order
												// there.
												if(eno == 1)
												{
													obj3.i1Details[obj3.i1Top] = tempo;
													obj3.i1Top++;
													if(v == 0)
													{
														for(int i=obj3.i1Top-tempVal2,j=obj3.i1Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i1Details[i];
															obj3.i1Details[i] = obj3.i1Details[j];
															obj3.i1Details[j] = tempVec;
														}
													}
												}
												if(eno == 3)
												{
													obj3.i3Details[obj3.i3Top] = tempo;
													obj3.i3Top++;
													if(v == 0)
													{
														for(int i=obj3.i3Top-tempVal2,j=obj3.i3Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i3Details[i];
															obj3.i3Details[i] = obj3.i3Details[j];
															obj3.i3Details[j] = tempVec;
														}
													}
												}
												if(eno == 4)
												{
													obj3.i4Details[obj3.i4Top] = tempo;
													obj3.i4Top++;
													if(v == 0)
													{
														for(int i=obj3.i4Top-tempVal2,j=obj3.i4Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i4Details[i];
															obj3.i4Details[i] = obj3.i4Details[j];
															obj3.i4Details[j] = tempVec;
														}
													}
												}
												if(eno == 5)
												{
													obj3.i5Details[obj3.i5Top] = tempo;
													obj3.i5Top++;
													if(v == 0)
													{
														for(int i=obj3.i5Top-tempVal2,j=obj3.i5Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i5Details[i];
															obj3.i5Details[i] = obj3.i5Details[j];
															obj3.i5Details[j] = tempVec;
														}
													}
												}
												if(eno == 6)
												{
													obj3.i6Details[obj3.i6Top] = tempo;
													obj3.i6Top++;
													if(v == 0)
													{
														for(int i=obj3.i6Top-tempVal2,j=obj3.i6Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i6Details[i];
															obj3.i6Details[i] = obj3.i6Details[j];
															obj3.i6Details[j] = tempVec;
														}
													}
												}
												if(eno == 7)
												{
													obj3.i7Details[obj3.i7Top] = tempo;
													obj3.i7Top++;
													if(v == 0)
													{
														for(int i=obj3.i7Top-tempVal2,j=obj3.i7Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i7Details[i];
															obj3.i7Details[i] = obj3.i7Details[j];
															obj3.i7Details[j] = tempVec;
														}
													}
												}
											}
											else{
												Debug.Log ("Raycast");
											}
										}
										if(kingToEmpty == true)
										{
											kingToEmpty = false;
										}
										
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										if(obj3.i2Top>0)
										{
											pos2 = Camera.main.WorldToScreenPoint(obj3.i2Details[obj3.i2Top-1]);
											Ray te = Camera.main.ScreenPointToRay(pos2);
											RaycastHit h;
											if(Physics.Raycast(te, out h))
											{
												GameObject tempo = h.collider.gameObject;
												CardProperty tempObj1 = tempo.GetComponent<CardProperty>();
												
												
												if(tempo.tag=="Positioned")
												{
													tempObj1.visible = true;
													tempo.transform.Rotate(0,0,180);
												}
												tempo.tag = "IntTop";
												
												print ("Tag change");
											}
										}
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = false;
										}
										gos = GameObject.FindGameObjectsWithTag ("IntTop");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
									}
									
									
									// A run from the third pile: same steps, using v3 and
									// tempVal3.
									if(pno == 3)
									{
										success = true;
										if(success==true && lastMoveFlag==true)
										{
											lastMoveTime = Mathf.Floor(Time.time);
											lastMoveFlag = false;
										}
										
										int tempIp = obj3.i3Top;
										
										int v = (obj3.i3Top - v3);
										if(tr!=null && kingToEmpty == false)
										{
											print ("NAME :: "+tr.name);
											tr.tag = "FaceUp";
											print ("Tag change");
										}
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("IntTop");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										int tempVal3 = v;
										while(v>0)
										{
											v--;
											obj3.i3Top--;
											Vector3 tempos = tempPos;
											tempIp--;
											pos1 = Camera.main.WorldToScreenPoint(obj3.i3Details[tempIp]);
											Ray r = Camera.main.ScreenPointToRay(pos1);
											RaycastHit h;
											if(Physics.Raycast(r, out h))
											{
												GameObject temp1 = h.collider.gameObject;
												
												temp1.collider.enabled = false;
												
												if(hitObj.no != 13)
												{
													tempos.z = tempos.z - 0.2f *(v+1);
													tempos.y = tempos.y + 0.1f*(v+1);
												}
												else
												{
													tempos.z = tempos.z - 0.2f *(v);
													tempos.y = tempos.y + 0.1f*(v);
												}
												temp1.transform.position = tempos;
												
												if(eno == 1)
												{
													obj3.i1Details[obj3.i1Top] = tempos;
													obj3.i1Top++;
													if(v == 0)
													{
														for(int i=obj3.i1Top-tempVal3,j=obj3.i1Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i1Details[i];
															obj3.i1Details[i] = obj3.i1Details[j];
															obj3.i1Details[j] = tempVec;
														}
													}
												}
												if(eno == 2)
												{
													obj3.i2Details[obj3.i2Top] = tempos;
													obj3.i2Top++;
													if(v == 0)
													{
														for(int i=obj3.i2Top-tempVal3,j=obj3.i2Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i2Details[i];
															obj3.i2Details[i] = obj3.i2Details[j];
															obj3.i2Details[j] = tempVec;
														}
													}
												}
												if(eno == 4)
												{
													obj3.i4Details[obj3.i4Top] = tempos;
													obj3.i4Top++;
													if(v == 0)
													{
														for(int i=obj3.i4Top-tempVal3,j=obj3.i4Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i4Details[i];
															obj3.i4Details[i] = obj3.i4Details[j];
															obj3.i4Details[j] = tempVec;
														}
													}
												}
												if(eno == 5)
												{
													obj3.i5Details[obj3.i5Top] = tempos;
													obj3.i5Top++;
													if(v == 0)
													{
														for(int i=obj3.i5Top-tempVal3,j=obj3.i5Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i5Details[i];
															obj3.i5Details[i] = obj3.i5Details[j];
															obj3.i5Details[j] = tempVec;
														}
													}
												}
												if(eno == 6)
												{
													obj3.i6Details[obj3.i6Top] = tempos;
													obj3.i6Top++;
													if(v == 0)
													{
														for(int i=obj3.i6Top-tempVal3,j=obj3.i6Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i6Details[i];
															obj3.i6Details[i] = obj3.i6Details[j];
															obj3.i6Details[j] = tempVec;
														}
													}
												}
												if(eno == 7)
												{
													obj3.i7Details[obj3.i7Top] = tempos;
													obj3.i7Top++;
													if(v == 0)
													{
														for(int i=obj3.i7Top-tempVal3,j=obj3.i7Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i7Details[i];
															obj3.i7Details[i] = obj3.i7Details[j];
															obj3.i7Details[j] = tempVec;
														}
													}
												}
											}
											else{
												Debug.Log ("Raycast");
											}
										}
										if(kingToEmpty == true)
										{
											kingToEmpty = false;
										}
										
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										if(obj3.i3Top>0)
										{
											pos2 = Camera.main.WorldToScreenPoint(obj3.i3Details[obj3.i3Top-1]);
											Ray te = Camera.main.ScreenPointToRay(pos2);
											RaycastHit h;
											if(Physics.Raycast(te, out h))
											{
												GameObject tempos = h.collider.gameObject;
												CardProperty tempObj1 = tempos.GetComponent<CardProperty>();
												
												
												if(tempos.tag=="Positioned")
												{
													
													tempObj1.visible = true;
												
													tempos.transform.Rotate(0,0,180);
												}
												tempos.tag = "IntTop";
												
												print ("Tag change");
											}
										}
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = false;
										}
										gos = GameObject.FindGameObjectsWithTag ("IntTop");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
									}
									
									// A run from the fourth pile: same steps, using v4 and
									// tempVal4.
									if(pno == 4)
									{
										success = true;
										if(success==true && lastMoveFlag==true)
										{
											lastMoveTime = Mathf.Floor(Time.time);
											lastMoveFlag = false;
										}
										
										int tempIp = obj3.i4Top;
										
										int v = (obj3.i4Top - v4);
										if(tr!=null && kingToEmpty == false)
										{
											print ("NAME :: "+tr.name);
											tr.tag = "FaceUp";
											print ("Tag change");
										}
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("IntTop");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										int tempVal4 = v;
										while(v>0)
										{
											v--;
											obj3.i4Top--;
											
											Vector3 tempos = tempPos;
											tempIp--;
											pos1 = Camera.main.WorldToScreenPoint(obj3.i4Details[tempIp]);
											Ray r = Camera.main.ScreenPointToRay(pos1);
											RaycastHit h;
											if(Physics.Raycast(r, out h))
											{
												GameObject temp1 = h.collider.gameObject;
												temp1.collider.enabled = false;
												
												if(hitObj.no != 13)
												{
													tempos.z = tempos.z - 0.2f *(v+1);
													tempos.y = tempos.y + 0.1f*(v+1);
												}
												else
												{
													tempos.z = tempos.z - 0.2f *(v);
													tempos.y = tempos.y + 0.1f*(v);
												}
												temp1.transform.position = tempos;
												
												if(eno == 1)
												{
													obj3.i1Details[obj3.i1Top] = tempos;
													obj3.i1Top++;
													if(v == 0)
													{
														for(int i=obj3.i1Top-tempVal4,j=obj3.i1Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i1Details[i];
															obj3.i1Details[i] = obj3.i1Details[j];
															obj3.i1Details[j] = tempVec;
														}
													}
												}
												if(eno == 2)
												{
													obj3.i2Details[obj3.i2Top] = tempos;
													obj3.i2Top++;
													if(v == 0)
													{
														for(int i=obj3.i2Top-tempVal4,j=obj3.i2Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i2Details[i];
															obj3.i2Details[i] = obj3.i2Details[j];
															obj3.i2Details[j] = tempVec;
														}
													}
												}
												if(eno == 3)
												{
													obj3.i3Details[obj3.i3Top] = tempos;
													obj3.i3Top++;
													if(v == 0)
													{
														for(int i=obj3.i3Top-tempVal4,j=obj3.i3Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i3Details[i];
															obj3.i3Details[i] = obj3.i3Details[j];
															obj3.i3Details[j] = tempVec;
														}
													}
												}
												if(eno == 5)
												{
													obj3.i5Details[obj3.i5Top] = tempos;
													obj3.i5Top++;
													if(v == 0)
													{
														for(int i=obj3.i5Top-tempVal4,j=obj3.i5Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i5Details[i];
															obj3.i5Details[i] = obj3.i5Details[j];
															obj3.i5Details[j] = tempVec;
														}
													}
												}
												if(eno == 6)
												{
													obj3.i6Details[obj3.i6Top] = tempos;
													obj3.i6Top++;
													if(v == 0)
													{
														for(int i=obj3.i6Top-tempVal4,j=obj3.i6Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i6Details[i];
															obj3.i6Details[i] = obj3.i6Details[j];
															obj3.i6Details[j] = tempVec;
														}
													}
												}
												if(eno == 7)
												{
													obj3.i7Details[obj3.i7Top] = tempos;
													obj3.i7Top++;
													if(v == 0)
													{
														for(int i=obj3.i7Top-tempVal4,j=obj3.i7Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i7Details[i];
															obj3.i7Details[i] = obj3.i7Details[j];
															obj3.i7Details[j] = tempVec;
														}
													}
												}
											}
											else{
												Debug.Log ("raycast");
											}
										}
										if(kingToEmpty == true)
										{
											kingToEmpty = false;
										}
										
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										if(obj3.i4Top>0)
										{
											pos2 = Camera.main.WorldToScreenPoint(obj3.i4Details[obj3.i4Top-1]);
											Ray te = Camera.main.ScreenPointToRay(pos2);
											RaycastHit h;
											if(Physics.Raycast(te, out h))
											{
												GameObject tempos = h.collider.gameObject;
												CardProperty tempObj1 = tempos.GetComponent<CardProperty>();
												
												if(tempos.tag=="Positioned")
												{
													
													tempObj1.visible = true;
												
													tempos.transform.Rotate(0,0,180);
												}
												tempos.tag = "IntTop";
												
												print ("Tag change");
											}
										}
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = false;
										}
										gos = GameObject.FindGameObjectsWithTag ("IntTop");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
									}
									
									
									
									// A run from the fifth pile: same steps, using v5 and
									// tempVal5.
									if(pno == 5)
									{
										success = true;
										if(success==true && lastMoveFlag==true)
										{
											lastMoveTime = Mathf.Floor(Time.time);
											lastMoveFlag = false;
										}
										
										int tempIp = obj3.i5Top;
										
										int v = (obj3.i5Top - v5);
										if(tr!=null && kingToEmpty == false)
										{
											print ("NAME :: "+tr.name);
											tr.tag = "FaceUp";
											print ("Tag change");
										}
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("IntTop");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										int tempVal5 = v;
										while(v>0)
										{
											v--;
											obj3.i5Top--;
											
											tempIp--;
											Vector3 tempos = tempPos;
											pos1 = Camera.main.WorldToScreenPoint(obj3.i5Details[tempIp]);
											Ray r = Camera.main.ScreenPointToRay(pos1);
											RaycastHit h;
											if(Physics.Raycast(r, out h))
											{
												GameObject temp1 = h.collider.gameObject;
												
												temp1.collider.enabled = false;
												
												if(hitObj.no != 13)
												{
													tempos.z = tempos.z - 0.2f *(v+1);
													tempos.y = tempos.y + 0.1f*(v+1);
												}
												else
												{
													tempos.z = tempos.z - 0.2f *(v);
													tempos.y = tempos.y + 0.1f*(v);
												}
												temp1.transform.position = tempos;
												
												if(eno == 1)
												{
													obj3.i1Details[obj3.i1Top] = tempos;
													obj3.i1Top++;
													if(v == 0)
													{
														for(int i=obj3.i1Top-tempVal5,j=obj3.i1Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i1Details[i];
															obj3.i1Details[i] = obj3.i1Details[j];
															obj3.i1Details[j] = tempVec;
														}
													}
												}
												if(eno == 2)
												{
													obj3.i2Details[obj3.i2Top] = tempos;
													obj3.i2Top++;
													if(v == 0)
													{
														for(int i=obj3.i2Top-tempVal5,j=obj3.i2Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i2Details[i];
															obj3.i2Details[i] = obj3.i2Details[j];
															obj3.i2Details[j] = tempVec;
														}
													}
												}
												if(eno == 3)
												{
													obj3.i3Details[obj3.i3Top] = tempos;
													obj3.i3Top++;
													if(v == 0)
													{
														for(int i=obj3.i3Top-tempVal5,j=obj3.i3Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i3Details[i];
															obj3.i3Details[i] = obj3.i3Details[j];
															obj3.i3Details[j] = tempVec;
														}
													}
												}
												if(eno == 4)
												{
													obj3.i4Details[obj3.i4Top] = tempos;
													obj3.i4Top++;
													if(v == 0)
													{
														for(int i=obj3.i4Top-tempVal5,j=obj3.i4Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i4Details[i];
															obj3.i4Details[i] = obj3.i4Details[j];
															obj3.i4Details[j] = tempVec;
														}
													}
												}
												if(eno == 6)
												{
													obj3.i6Details[obj3.i6Top] = tempos;
													obj3.i6Top++;
													if(v == 0)
													{
														for(int i=obj3.i6Top-tempVal5,j=obj3.i6Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i6Details[i];
															obj3.i6Details[i] = obj3.i6Details[j];
															obj3.i6Details[j] = tempVec;
														}
													}
												}
												if(eno == 7)
												{
													obj3.i7Details[obj3.i7Top] = tempos;
													obj3.i7Top++;
													if(v == 0)
													{
														for(int i=obj3.i7Top-tempVal5,j=obj3.i7Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i7Details[i];
															obj3.i7Details[i] = obj3.i7Details[j];
															obj3.i7Details[j] = tempVec;
														}
													}
												}
											}
											else{
												Debug.Log ("raycast");
											}
										}
										if(kingToEmpty == true)
										{
											kingToEmpty = false;
										}
										
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										if(obj3.i5Top>0)
										{
											pos2 = Camera.main.WorldToScreenPoint(obj3.i5Details[obj3.i5Top-1]);
											Ray te = Camera.main.ScreenPointToRay(pos2);
											RaycastHit h;
											if(Physics.Raycast(te, out h))
											{
												GameObject tempos = h.collider.gameObject;
												CardProperty tempObj1 = tempos.GetComponent<CardProperty>();
												
												if(tempos.tag=="Positioned")
												{
													
													tempObj1.visible = true;
												
													tempos.transform.Rotate(0,0,180);
												}
												tempos.tag = "IntTop";
												
												print ("Tag change");
											}
										}
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = false;
										}
										gos = GameObject.FindGameObjectsWithTag ("IntTop");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
									}
									
									
									// A run from the sixth pile: same steps, using v6 and
									// tempVal6.
									if(pno == 6)
									{
										success = true;
										if(success==true && lastMoveFlag==true)
										{
											lastMoveTime = Mathf.Floor(Time.time);
											lastMoveFlag = false;
										}
										
										int tempIp = obj3.i6Top;
										
										int v = (obj3.i6Top - v6);
										if(tr!=null && kingToEmpty == false)
										{
											print ("NAME :: "+tr.name);
											tr.tag = "FaceUp";
											print ("Tag change");
										}
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("IntTop");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										int tempVal6 = v;
										while(v>0)
										{
											v--;
											obj3.i6Top--;
											
											Vector3 tempos = tempPos;
											tempIp--;
											pos1 = Camera.main.WorldToScreenPoint(obj3.i6Details[tempIp]);
											Ray r = Camera.main.ScreenPointToRay(pos1);
											RaycastHit h;
											if(Physics.Raycast(r, out h))
											{
												GameObject temp1 = h.collider.gameObject;
												
												temp1.collider.enabled = false;
												
												if(hitObj.no != 13)
												{
													tempos.z = tempos.z - 0.2f *(v+1);
													tempos.y = tempos.y + 0.1f*(v+1);
												}
												else
												{
													tempos.z = tempos.z - 0.2f *(v);
													tempos.y = tempos.y + 0.1f*(v);
												}
												temp1.transform.position = tempos;
												
												if(eno == 1)
												{
													obj3.i1Details[obj3.i1Top] = tempos;
													obj3.i1Top++;
													if(v == 0)
													{
														for(int i=obj3.i1Top-tempVal6,j=obj3.i1Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i1Details[i];
															obj3.i1Details[i] = obj3.i1Details[j];
															obj3.i1Details[j] = tempVec;
														}
													}
												}
												if(eno == 2)
												{
													obj3.i2Details[obj3.i2Top] = tempos;
													obj3.i2Top++;
													if(v == 0)
													{
														for(int i=obj3.i2Top-tempVal6,j=obj3.i2Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i2Details[i];
															obj3.i2Details[i] = obj3.i2Details[j];
															obj3.i2Details[j] = tempVec;
														}
													}
												}
												if(eno == 3)
												{
													obj3.i3Details[obj3.i3Top] = tempos;
													obj3.i3Top++;
													if(v == 0)
													{
														for(int i=obj3.i3Top-tempVal6,j=obj3.i3Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i3Details[i];
															obj3.i3Details[i] = obj3.i3Details[j];
															obj3.i3Details[j] = tempVec;
														}
													}
												}
												if(eno == 4)
												{
													obj3.i4Details[obj3.i4Top] = tempos;
													obj3.i4Top++;
													if(v == 0)
													{
														for(int i=obj3.i4Top-tempVal6,j=obj3.i4Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i4Details[i];
															obj3.i4Details[i] = obj3.i4Details[j];
															obj3.i4Details[j] = tempVec;
														}
													}
												}
												if(eno == 5)
												{
													obj3.i5Details[obj3.i5Top] = tempos;
													obj3.i5Top++;
													if(v == 0)
													{
														for(int i=obj3.i5Top-tempVal6,j=obj3.i5Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i5Details[i];
															obj3.i5Details[i] = obj3.i5Details[j];
															obj3.i5Details[j] = tempVec;
														}
													}
												}
												if(eno == 7)
												{
													obj3.i7Details[obj3.i7Top] = tempos;
													obj3.i7Top++;
													if(v == 0)
													{
														for(int i=obj3.i7Top-tempVal6,j=obj3.i7Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i7Details[i];
															obj3.i7Details[i] = obj3.i7Details[j];
															obj3.i7Details[j] = tempVec;
														}
													}
												}
											}
											else{
												Debug.Log ("raycast");
											}
										}
										if(kingToEmpty == true)
										{
											kingToEmpty = false;
										}
										
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										if(obj3.i6Top>0)
										{
											pos2 = Camera.main.WorldToScreenPoint(obj3.i6Details[obj3.i6Top-1]);
											Ray te = Camera.main.ScreenPointToRay(pos2);
											RaycastHit h;
											if(Physics.Raycast(te, out h))
											{
												GameObject tempos = h.collider.gameObject;
												CardProperty tempObj1 = tempos.GetComponent<CardProperty>();
												
												if(tempos.tag=="Positioned")
												{
													
													tempObj1.visible = true;
												
													tempos.transform.Rotate(0,0,180);
												}
												tempos.tag = "IntTop";
												
												print ("Tag change");
											}
										}
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = false;
										}
										gos = GameObject.FindGameObjectsWithTag ("IntTop");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
									}
									
									
									
									// A run from the seventh pile: same steps, using v7 and
									// tempVal7.
									if(pno == 7)
									{
										success = true;
										if(success==true && lastMoveFlag==true)
										{
											lastMoveTime = Mathf.Floor(Time.time);
											lastMoveFlag = false;
										}
										
										int tempIp = obj3.i7Top;
										
										int v = (obj3.i7Top - v7);
										if(tr!=null && kingToEmpty == false)
										{
											print ("NAME :: "+tr.name);
											tr.tag = "FaceUp";
											print ("Tag change");
										}
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("IntTop");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										int tempVal7 = v;
										while(v>0)
										{
											v--;
											obj3.i7Top--;
											
											Vector3 tempos = tempPos;
											tempIp--;
											pos1 = Camera.main.WorldToScreenPoint(obj3.i7Details[tempIp]);
											Ray r = Camera.main.ScreenPointToRay(pos1);
											RaycastHit h;
											if(Physics.Raycast(r, out h))
											{
												GameObject temp1 = h.collider.gameObject;
												
												temp1.collider.enabled = false;
												if(hitObj.no != 13)
												{
													tempos.z = tempos.z - 0.2f *(v+1);
													tempos.y = tempos.y + 0.1f*(v+1);
												}
												else
												{
													tempos.z = tempos.z - 0.2f *(v);
													tempos.y = tempos.y + 0.1f*(v);
												}
												temp1.transform.position = tempos;
												
												if(eno == 1)
												{
													obj3.i1Details[obj3.i1Top] = tempos;
													obj3.i1Top++;
													if(v == 0)
													{
														for(int i=obj3.i1Top-tempVal7,j=obj3.i1Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i1Details[i];
															obj3.i1Details[i] = obj3.i1Details[j];
															obj3.i1Details[j] = tempVec;
														}
													}
												}
												if(eno == 2)
												{
													obj3.i2Details[obj3.i2Top] = tempos;
													obj3.i2Top++;
													if(v == 0)
													{
														for(int i=obj3.i2Top-tempVal7,j=obj3.i2Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i2Details[i];
															obj3.i2Details[i] = obj3.i2Details[j];
															obj3.i2Details[j] = tempVec;
														}
													}
												}
												if(eno == 3)
												{
													obj3.i3Details[obj3.i3Top] = tempos;
													obj3.i3Top++;
													if(v == 0)
													{
														for(int i=obj3.i3Top-tempVal7,j=obj3.i3Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i3Details[i];
															obj3.i3Details[i] = obj3.i3Details[j];
															obj3.i3Details[j] = tempVec;
														}
													}
												}
												if(eno == 4)
												{
													obj3.i4Details[obj3.i4Top] = tempos;
													obj3.i4Top++;
													if(v == 0)
													{
														for(int i=obj3.i4Top-tempVal7,j=obj3.i4Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i4Details[i];
															obj3.i4Details[i] = obj3.i4Details[j];
															obj3.i4Details[j] = tempVec;
														}
													}
												}
												if(eno == 5)
												{
													obj3.i5Details[obj3.i5Top] = tempos;
													obj3.i5Top++;
													if(v == 0)
													{
														for(int i=obj3.i5Top-tempVal7,j=obj3.i5Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i5Details[i];
															obj3.i5Details[i] = obj3.i5Details[j];
															obj3.i5Details[j] = tempVec;
														}
													}
												}
												if(eno == 6)
												{
													obj3.i6Details[obj3.i6Top] = tempos;
													obj3.i6Top++;
													if(v == 0)
													{
														for(int i=obj3.i6Top-tempVal7,j=obj3.i6Top-1;i<j;i++,j--)
														{
															Vector3 tempVec = obj3.i6Details[i];
															obj3.i6Details[i] = obj3.i6Details[j];
															obj3.i6Details[j] = tempVec;
														}
													}
												}
											}
											else{
												Debug.Log ("raycast");
											}
										}
										if(kingToEmpty == true)
										{
											kingToEmpty = false;
										}
										
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										
										if(obj3.i7Top>0)
										{
											pos2 = Camera.main.WorldToScreenPoint(obj3.i7Details[obj3.i7Top-1]);
											Ray te = Camera.main.ScreenPointToRay(pos2);
											RaycastHit h;
											if(Physics.Raycast(te, out h))
											{
												GameObject tempos = h.collider.gameObject;
												CardProperty tempObj1 = tempos.GetComponent<CardProperty>();
												
												if(tempos.tag=="Positioned")
												{
													
													tempObj1.visible = true;
												
													tempos.transform.Rotate(0,0,180);
												}
												tempos.tag = "IntTop";
												
												print ("Tag change");
											}
										}
										
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = false;
										}
										gos = GameObject.FindGameObjectsWithTag ("IntTop");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										
										for(int i=0;i<gos.Length;i++)
										{
											gos[i].collider.enabled = true;
										}
									}
								}
								// A single pile top card, face-up deck card or base card is laid
								// one step past the target slot. Coming from the face-up deck
								// earns 5; taking a card back from a base costs 15.
								if((temp.tag == "IntTop" || temp.tag == "FaceUpDeck" || temp.tag == "Dest") && success==false)
								{
									success = true;
									if(success==true && lastMoveFlag==true)
									{
										lastMoveTime = Mathf.Floor(Time.time);
										lastMoveFlag = false;

										//First Move time so that second move not passed as first move. Assigned first time only
										if(firstMoveFlag == true)
										{
											firstMoveTime = Mathf.Floor(Time.time);
											firstMoveFlag = false;
										}
									}

									//******Score Calculation ******
									if(temp.tag == "FaceUpDeck" && success == true)
									{
										score +=5;
									}

									// Taking a card back from a base costs 15, the amount a card
									// earns when it goes to a base.
									if(temp.tag == "Dest" && success == true)
									{
										score -=15;
									}

									// The card lies one step past the target slot: a target at z
									// 2.0, y 0.5 puts it at z 1.8, y 0.6.
									tempPos.z -= 0.2f;
									tempPos.y += 0.1f;
									temp.transform.position = tempPos;
									// tr, the card now covered, stops being a pile top.
									tr.tag = "FaceUp";
									
									print ("Tag change");
									
									// The source is reduced by pno: a pile count, fudTop for the
									// face-up deck, or a suit counter for a base.
									if(success == true)
									{
										if(pno == 1)
										{
											obj3.i1Top -= 1;
											
										}
										if(pno == 2)
										{
											obj3.i2Top -= 1;
										}
										if(pno == 3)
										{
											obj3.i3Top -= 1;
										}
										if(pno == 4)
										{
											obj3.i4Top -= 1;
										}
										if(pno == 5)
										{
											obj3.i5Top -= 1;
										}
										if(pno == 6)
										{
											obj3.i6Top -= 1;
										}
										if(pno == 7)
										{
											obj3.i7Top -= 1;
										}
										
										// A face-up deck card becomes IntTop, since it is now a
										// pile top.
										if(pno == 9)
										{
											fudTop--;
											temp.tag = "IntTop";
											
											print ("Tag change");
										}
										// From a base, the counter for the card's suit drops. When
										// it returns to 0, the suit's flag is set again, so its
										// next card may claim any empty base.
										if(pno == 10)
										{
											if(hitObj.toc == 's')
											{
												sd--;
												if(sd == 0)
												{
													spadeFlag = true;
												}
												temp.tag = "IntTop";
												print ("Tag change");
											}

											if(hitObj.toc == 'c')
											{
												cd--;
												if(cd == 0)
												{
													clubFlag = true;
												}
												temp.tag = "IntTop";
												print ("Tag change");
											}

											if(hitObj.toc == 'h')
											{
												hd--;
												if(hd == 0)
												{
													heartFlag = true;
												}
												temp.tag = "IntTop";
												print ("Tag change");
											}
											
											if(hitObj.toc == 'd')
											{
												dd--;
												if(dd == 0)
												{
													diamondFlag = true;
												}
												temp.tag = "IntTop";
												print ("Tag change");
											}
										}

										// The new position is pushed onto the target pile, keeping
										// its array in bottom-to-top order with the count.
										if(eno == 1)
										{
											obj3.i1Details[obj3.i1Top] = temp.transform.position;
											obj3.i1Top += 1;
										}
										if(eno == 2)
										{
											obj3.i2Details[obj3.i2Top] = temp.transform.position;
											obj3.i2Top += 1;
										}
										if(eno == 3)
										{
											obj3.i3Details[obj3.i3Top] = temp.transform.position;
											obj3.i3Top += 1;
										}
										if(eno == 4)
										{
											obj3.i4Details[obj3.i4Top] = temp.transform.position;
											obj3.i4Top += 1;
										}
										if(eno == 5)
										{
											obj3.i5Details[obj3.i5Top] = temp.transform.position;
											obj3.i5Top += 1;
										}
										if(eno == 6)
										{
											obj3.i6Details[obj3.i6Top] = temp.transform.position;
											obj3.i6Top += 1;
										}
										if(eno == 7)
										{
											obj3.i7Details[obj3.i7Top] = temp.transform.position;
											obj3.i7Top += 1;
										}
										
									}
									
									
									// The reveal is skipped for the face-up deck and base sources,
									// which have no pile card beneath to turn over.
									if(pno!=9 && pno!=10)
									{
										gos = GameObject.FindGameObjectsWithTag ("FaceUp");
										for(int h=0;h<gos.Length;h++)
										{
											gos[h].collider.enabled = true;
										}
										gos = GameObject.FindGameObjectsWithTag ("Positioned");
										for(int h=0;h<gos.Length;h++)
										{
											gos[h].collider.enabled = true;
										}
										
										
										Vector3 pos44 = Camera.main.WorldToScreenPoint(lastPos);
										lpr = Camera.main.ScreenPointToRay(pos44);
										if(Physics.Raycast(lpr, out lph))
										{
											lastObj = lph.collider.gameObject;
											lastObjProp = lastObj.GetComponent<CardProperty>();
											
											if(lastObj.tag=="Positioned")
											{
												lastObjProp.visible = true;
												lastObj.transform.Rotate(0,0,180);
											}
											lastObj.tag = "IntTop";
											print ("Tag change");
										}
									}
									
									
									gos = GameObject.FindGameObjectsWithTag ("Positioned");
									for(int h=0;h<gos.Length;h++)
									{
										gos[h].collider.enabled = false;
									}
								}
							}
						}
					}
					lp = false;
					np = false;
				}
				
				// xp is still set after a click that sent a card to a base from a pile of more
				// than one. That pile's count is reduced here.
				if(xp == true)
				{
					if(success)
					{
						
						// pno and lastPos were recorded by that click, so the pile it came from is
						// reduced and the card below it revealed.
						if(pno == 1)
						{
							obj3.i1Top -= 1;
						}
						
							
						if(pno == 2)
						{
							obj3.i2Top -= 1;
						}


						if(pno == 3)
						{
							obj3.i3Top -= 1;
						}


						if(pno == 4)
						{
							obj3.i4Top -= 1;
						}

						if(pno == 5)
						{
							obj3.i5Top -= 1;
						}
						
						
						if(pno == 6)
						{
							obj3.i6Top -= 1;
						}
						
						
						if(pno == 7)
						{
							obj3.i7Top -= 1;
						}
						
							gos = GameObject.FindGameObjectsWithTag ("FaceUp");
							for(int h=0;h<gos.Length;h++)
							{
								gos[h].collider.enabled = true;
							}
							gos = GameObject.FindGameObjectsWithTag ("Positioned");
							for(int h=0;h<gos.Length;h++)
							{
								gos[h].collider.enabled = true;
							}
							
							// The card stored at lastPos is turned over if Positioned and tagged
							// IntTop as the new pile top.
							Vector3 pos44 = Camera.main.WorldToScreenPoint(lastPos);
							lpr = Camera.main.ScreenPointToRay(pos44);
							if(Physics.Raycast(lpr, out lph))
							{
								lastObj = lph.collider.gameObject;
								lastObjProp = lastObj.GetComponent<CardProperty>();
								
								if(lastObj.tag=="Positioned")
								{
									lastObjProp.visible = true;
									lastObj.transform.Rotate(0,0,180);
								}
								lastObj.tag = "IntTop";
								print ("Tag change");
							}
							
							
							gos = GameObject.FindGameObjectsWithTag ("Positioned");
							for(int h=0;h<gos.Length;h++)
							{
								gos[h].collider.enabled = false;
							}
					}
					// xp is cleared and AutoFoundationMove runs whether or not the click
					// succeeded.
					xp = false;
					AutoFoundationMove();
				}

				// The release ends by restoring state for the next press. temp's collider,
				// switched off during the target search, is turned back on.
				lp = false;
				np = false;
				if(temp!=null)
					temp.collider.enabled = true;
				// A card that made no move goes back where the press found it; FaceUp cards were
				// already returned when their run was detached.
				if(!success)
				{
					temp.transform.position = startPos;
					success = false;
				}
				else
				{
					success = false;
				}
				// References used within one release are cleared, so the next release cannot reuse
				// stale targets or properties.
				temp = null;
				tr = null;
				hitObj = null;
				hObj = null;
				lastObj = null;

				// Set back so the first success of the next release stamps lastMoveTime again.
				lastMoveFlag = true;

				// pno and eno return to 0, the value the drag rules treat as unknown.
				pno = 0;
				eno = 0;
				
				// IntTop and FaceUp colliders are left on, so the next press can pick any pile top
				// or face-up card.
				gos = GameObject.FindGameObjectsWithTag ("IntTop");
				
				for(int i=0;i<gos.Length;i++)
				{
					gos[i].collider.enabled = true;
				}
				gos = GameObject.FindGameObjectsWithTag ("FaceUp");
				for(int i=0;i<gos.Length;i++)
				{
					gos[i].collider.enabled = true;
				}
			}
		}
		
		

	}

	
}
