/*
 * Moves exposed tableau cards onto the four foundation piles automatically, and draws the score,
 * the timer, the win banner and the control buttons. AutoFoundationMove scans the cards tagged
 * IntTop and moves any card whose number is one above its suit counter (sd, hd, cd, dd). After
 * each move it pops that card's column in obj3, reveals the next card by raycast and rescans,
 * until a pass moves nothing. OnGUI reads the same counters to detect the win and applies a score
 * penalty over time. On New Game it restores every card, column stack, counter and pile flag to
 * its starting value.
 */
using UnityEngine;

public partial class Player : MonoBehaviour {

	/// <summary>
	/// Each while pass rescans the IntTop cards from scratch and leaves the for loop with break
	/// after one move, so every move is followed by a fresh scan of the changed table.
	/// </summary>
	void AutoFoundationMove()
	{
		print("Inside function");
		// Pile and card colliders are switched on first because Physics.Raycast only hits enabled
		// colliders, and the pile raycasts and the reveal raycast below rely on them; the pile
		// colliders are switched off again on exit.
		Spade.collider.enabled = true;
		Heart.collider.enabled = true;
		Club.collider.enabled = true;
		Diamond.collider.enabled = true;
		bool LoopFlag = true;
		bool flag = false;
		gos = GameObject.FindGameObjectsWithTag("IntTop");
		CardProperty hObj2;
		for(int f=0;f<gos.Length;f++)
		{
			gos[f].collider.enabled = true;
		}
		gos = GameObject.FindGameObjectsWithTag("FaceUp");
		for(int f=0;f<gos.Length;f++)
		{
			gos[f].collider.enabled = true;
		}
		gos = GameObject.FindGameObjectsWithTag("Positioned");
		for(int f=0;f<gos.Length;f++)
		{
			gos[f].collider.enabled = true;
		}
		// The while loop repeats only when a pass moved a card: any card that does not fit clears
		// LoopFlag, and a move sets it back to true just before the break.
		while(LoopFlag)
		{
			Debug.Log("while");
			bool loopFlag1 = true;
			gos = GameObject.FindGameObjectsWithTag("IntTop");
			// With no exposed cards nothing can move, so this pass is the last one.
			if(gos.Length == 0)
			{
				LoopFlag = false;
			}

			print("H :: "+heartEmpty);
			print("C :: "+clubEmpty);
			print("D :: "+diamondEmpty);

			for(int f=0;f<gos.Length;f++)
			{
				Debug.Log(" inner for");
				// Finds the column the card tops by comparing its position with each column's
				// stored top slot; pno is assigned only on a match, otherwise it keeps the value
				// left by an earlier card.
				if(obj3.i1Top>0 && gos[f].transform.position == obj3.i1Details[obj3.i1Top-1])
				{
					pno = 1;
				}
				if(obj3.i2Top>0 && gos[f].transform.position == obj3.i2Details[obj3.i2Top-1])
				{
					pno = 2;
				}
				if(obj3.i3Top>0 && gos[f].transform.position == obj3.i3Details[obj3.i3Top-1])
				{
					pno = 3;
				}
				if(obj3.i4Top>0 && gos[f].transform.position == obj3.i4Details[obj3.i4Top-1])
				{
					pno = 4;
				}
				if(obj3.i5Top>0 && gos[f].transform.position == obj3.i5Details[obj3.i5Top-1])
				{
					pno = 5;
				}
				if(obj3.i6Top>0 && gos[f].transform.position == obj3.i6Details[obj3.i6Top-1])
				{
					pno = 6;
				}
				if(obj3.i7Top>0 && gos[f].transform.position == obj3.i7Details[obj3.i7Top-1])
				{
					pno = 7;
				}
				
				hObj2 = gos[f].GetComponent<CardProperty>();
				
				// A card fits when its number is one above the suit count: with sd at 0 only the
				// spade numbered 1 matches, and with sd at 4 only spade 5 does.
				if(sd == hObj2.no-1 && hObj2.toc == 's')
				{
					
					print("Spade");
					flag = true;
					eno = 11;
					
					// The first card of a suit claims the first empty pile the raycast confirms.
					// Spades try their own pile first, then Heart, Club and Diamond, which the other
					// suits share.
					if(spadeEmpty && spadeFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Spade.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						// The ray goes through the pile's own screen point; if another collider is
						// nearer on the ray, the name check fails and the pile stays unclaimed.
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Spade")
							{
								print("check3");
								spadePos = Spade.transform.position;
								spadeFlag = false;
								spadeEmpty = false;
							}
						}
					}
					
					// spadeFlag is tested again in each later check, so once a pile is claimed the
					// remaining piles are skipped.
					if(heartEmpty && spadeFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Heart.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Heart")
							{
								print("check3");
								spadePos = Heart.transform.position;
								spadeFlag = false;
								heartEmpty = false;
							}
						}
					}
					
					if(clubEmpty && spadeFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Club.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Club")
							{
								print("check3");
								spadePos = Club.transform.position;
								spadeFlag = false;
								clubEmpty = false;
							}
						}
					}
					
					if(diamondEmpty && spadeFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Diamond.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Diamond")
							{
								print("check3");
								spadePos = Diamond.transform.position;
								spadeFlag = false;
								diamondEmpty = false;
							}
						}
					}
						
					// sd is raised before the offset is added, and spadePos is never reset, so the
					// offsets add up: from a base height y, the first spade lands at y+2*aa and
					// the second at y+2*aa+3*aa.
					if(spadeFlag == false)
					{
						sd++;
						spadePos.y = spadePos.y + aa*(sd+1);
						gos[f].transform.position = spadePos;
					}
					else
					{
						// No pile could be claimed, so the card stays and is not counted as moved.
						flag = false;
						LoopFlag = false;
					}
					
				}
				else
				if(hd == hObj2.no-1 && hObj2.toc == 'h')
				{
					print("Heart");
					flag = true;
					eno = 12;
					
					// Hearts try Heart, then Club, then Diamond, and never the Spade pile.
					if(heartEmpty && heartFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Heart.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Heart")
							{
								print("check3");
								heartPos = Heart.transform.position;
								heartFlag = false;
								heartEmpty = false;
							}
						}
					}
					
					if(clubEmpty && heartFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Club.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Club")
							{
								print("check3");
								heartPos = Club.transform.position;
								heartFlag = false;
								clubEmpty = false;
							}
						}
					}
					
					if(diamondEmpty && heartFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Diamond.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Diamond")
							{
								print("check3");
								heartPos = Diamond.transform.position;
								heartFlag = false;
								diamondEmpty = false;
							}
						}
					}
					if(heartFlag == false)
					{
						hd++;
						heartPos.y = heartPos.y + aa*(hd+1);
						gos[f].transform.position = heartPos;
					}
					else
					{
						// No pile could be claimed, so the card stays and is not counted as moved.
						flag = false;
						LoopFlag = false;
					}
					
				}
				else
				if(cd == hObj2.no-1 && hObj2.toc == 'c')
				{
					print("Club");
					flag = true;
					eno = 13;
					
					// Clubs try the Heart pile before their own Club pile, then Diamond.
					if(heartEmpty && clubFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Heart.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Heart")
							{
								print("check3");
								clubPos = Heart.transform.position;
								clubFlag = false;
								heartEmpty = false;
							}
						}
					}
					
					if(clubEmpty && clubFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Club.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Club")
							{
								print("check3");
								clubPos = Club.transform.position;
								clubFlag = false;
								clubEmpty = false;
							}
						}
					}
					
					if(diamondEmpty && clubFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Diamond.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Diamond")
							{
								print("check3");
								clubPos = Diamond.transform.position;
								clubFlag = false;
								diamondEmpty = false;
							}
						}
					}
					if(clubFlag == false)
					{
						cd++;
						clubPos.y = clubPos.y + aa*(cd+1);
						gos[f].transform.position = clubPos;
					}
					else
					{
						// No pile could be claimed, so the card stays and is not counted as moved.
						flag = false;
						LoopFlag = false;
					}
					
				}
				else
				if(dd == hObj2.no-1 && hObj2.toc == 'd')
				{
					print("Diamond");
					flag = true;
					eno = 14;
					
					// Diamonds try Heart, then Club, then their own Diamond pile.
					if(heartEmpty && diamondFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Heart.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Heart")
							{
								print("check3");
								diamondPos = Heart.transform.position;
								diamondFlag = false;
								heartEmpty = false;
							}
						}
					}
					
					if(clubEmpty && diamondFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Club.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Club")
							{
								print("check3");
								diamondPos = Club.transform.position;
								diamondFlag = false;
								clubEmpty = false;
							}
						}
					}
					
					if(diamondEmpty && diamondFlag)
					{
						print("check1");
						Vector3 touchPosition = Camera.main.WorldToScreenPoint(Diamond.transform.position);
						Ray ray = Camera.main.ScreenPointToRay(touchPosition);
						RaycastHit h1;
						if (Physics.Raycast(ray, out h1))
						{
							print("check2");
							if(h1.collider.name == "Diamond")
							{
								print("check3");
								diamondPos = Diamond.transform.position;
								diamondFlag = false;
								diamondEmpty = false;
							}
						}
					}
					if(diamondFlag == false)
					{
						dd++;
						diamondPos.y = diamondPos.y + aa*(dd+1);
						gos[f].transform.position = diamondPos;
					}
					else
					{
						// No pile could be claimed, so the card stays and is not counted as moved.
						flag = false;
						LoopFlag = false;
					}
				}
				else
				{
					flag = false;
					// loopFlag1 stays true until a move, and a move always leaves the for loop, so
					// this branch always clears LoopFlag.
					if(loopFlag1 == true)
					{
						LoopFlag = false;
					}
				}
				// A successful move scores 15, retags the card Dest so it is no longer scanned as
				// IntTop, and pops its column.
				if(flag)
				{
					score = score + 15;
					gos[f].tag = "Dest";
					// Popping lowers the column's top count and points lastPos at the new top
					// slot: i3Top 3 becomes 2 and lastPos is i3Details[1], while a count of 0
					// falls back to the column's base object.
					if(pno == 1)
					{
						obj3.i1Top = obj3.i1Top-1;
						if(obj3.i1Top>0){
							lastPos = obj3.i1Details[obj3.i1Top-1];
						}else{
							lastPos = obj3.i1.transform.position;
						}
					}
					if(pno == 2)
					{
						obj3.i2Top = obj3.i2Top-1;
						if(obj3.i2Top>0){
							lastPos = obj3.i2Details[obj3.i2Top-1];
						}else{
							lastPos = obj3.i2.transform.position;
						}
					}
					if(pno == 3)
					{
						obj3.i3Top = obj3.i3Top-1;
						if(obj3.i3Top>0){
							lastPos = obj3.i3Details[obj3.i3Top-1];
						}else{
							lastPos = obj3.i3.transform.position;
						}
					}
					if(pno == 4)
					{
						obj3.i4Top = obj3.i4Top-1;
						if(obj3.i4Top>0){
							lastPos = obj3.i4Details[obj3.i4Top-1];
						}else{
							lastPos = obj3.i4.transform.position;
						}
					}
					if(pno == 5)
					{
						obj3.i5Top = obj3.i5Top-1;
						if(obj3.i5Top>0){
							lastPos = obj3.i5Details[obj3.i5Top-1];
						}else{
							lastPos = obj3.i5.transform.position;
						}
					}
					if(pno == 6)
					{
						obj3.i6Top = obj3.i6Top-1;
						if(obj3.i6Top>0){
							lastPos = obj3.i6Details[obj3.i6Top-1];
						}else{
							lastPos = obj3.i6.transform.position;
						}
					}
					if(pno == 7)
					{
						obj3.i7Top = obj3.i7Top-1;
						if(obj3.i7Top>0){
							lastPos = obj3.i7Details[obj3.i7Top-1];
						}else{
							lastPos = obj3.i7.transform.position;
						}
					}
					// loopFlag1 is always true at this point, so this step always asks the while
					// loop for another pass after the move.
					if(loopFlag1 == true)
					{
						loopFlag1 = false;
						LoopFlag = true;
					}
					
					// Face-down and face-up cards get colliders so that the ray at lastPos can hit
					// whichever card is now exposed.
					gos = GameObject.FindGameObjectsWithTag("Positioned");
					for(int f1=0;f1<gos.Length;f1++)
					{
						gos[f1].collider.enabled = true;
					}
					gos = GameObject.FindGameObjectsWithTag("FaceUp");
					for(int f1=0;f1<gos.Length;f1++)
					{
						gos[f1].collider.enabled = true;
					}
					
					// Raycasts at the new top slot of the column (its base once it is empty) to find
					// the exposed card. A "Positioned" card is flipped face up, and whatever is hit
					// becomes the new top.
					Vector3 touchPosition1 = Camera.main.WorldToScreenPoint(lastPos);
					Ray ray1 = Camera.main.ScreenPointToRay(touchPosition1);
					RaycastHit h1;
					if (Physics.Raycast(ray1, out h1))
					{
						GameObject rT = h1.collider.gameObject;
						if(rT.tag == "Positioned")
						{
							rT.transform.Rotate(0f,0f,180f);
						}
						rT.tag = "IntTop";
				
						// Face-down cards lose their colliders again after the reveal, on both
						// branches, so later rays and touches pass through them.
						gos = GameObject.FindGameObjectsWithTag("Positioned");
						for(int f1=0;f1<gos.Length;f1++)
						{
							gos[f1].collider.enabled = false;
						}
					}
					else
					{
						print("No Ray");
						gos = GameObject.FindGameObjectsWithTag("Positioned");
						for(int f1=0;f1<gos.Length;f1++)
						{
							gos[f1].collider.enabled = false;
						}
					}
					
					// The for loop must stop here because gos now holds the Positioned cards and
					// no longer lists the IntTop cards it was scanning.
					break;
				}
				
			}
			
		}
		// The pile colliders are needed only for the claim raycasts, so they are switched off once
		// the loop ends.
		Spade.collider.enabled = false;
		Heart.collider.enabled = false;
		Club.collider.enabled = false;
		Diamond.collider.enabled = false;
	}

	/// <summary>
	/// OnGUI runs once for every GUI event, so the score bookkeeping here can run more than once
	/// per frame.
	/// </summary>
	void OnGUI()
	{
		Debug.Log(score);
		// The 20-point bonus needs a started timer, the time check and an unfinished game;
		// gameOver is set further down in the same call, so the bonus is added once. With
		// firstMoveTime 10 the time check passes while Time.time is under 50.
		if(firstMoveTime != 0)
		{
			if(Time.time-firstMoveTime < (firstMoveTime+30))
			{
				if(!gameOver)
				{
					if(sd == 13 && hd == 13 && cd == 13 && dd == 13)
					{
						score = score + 20;
					}
				}
			}
		}
			
		string message = score.ToString();
		// The shown time counts whole seconds since the first move, plus one: 12.7 s after
		// firstMoveTime it shows 13. Once gameOver is set, the display keeps its last value.
		int tim = (int)(Time.time-firstMoveTime+1);
		if(!gameOver)
		{
			timeDisplay = tim.ToString();
		}
		
		if(firstMoveTime != 0){
			GUI.Label(new Rect(15,40,90,40),"TIME:",scoreStyle);
			GUI.Label(new Rect(80,40,40,40),timeDisplay,scoreStyle);
		}
		// Takes 2 points each time ten seconds pass after lastMoveTime: with lastMoveTime 20, at
		// Time.time 30.2 the ceiling 31 exceeds 30, so the score drops and lastMoveTime becomes
		// 30.
		if(firstMoveTime != 0 && Mathf.Ceil(Time.time)>(lastMoveTime + 10) && !gameOver){
			score = score - 2;
			lastMoveTime = Mathf.Floor(Time.time);
		}
		GUI.Label(new Rect(80,100,40,40),message,scoreStyle);
		GUI.Label(new Rect(10,100,70,100),"SCORE:",scoreStyle);
		// The win banner is drawn in one rectangle in the call that detects the win and in another
		// on every later call.
		if(!gameOver)
		{
			if(sd == 13 && hd == 13 && cd == 13 && dd == 13)
			{
				gameOver = true;
				print("You win");
				GUI.Label(new Rect(225,600,375,800),"YOU WIN",myStyle);
			}
		}
		else
		{
				GUI.Label(new Rect(225,400,375,600),"YOU WIN",myStyle);
		}
		
		// Besides reloading the level, the game is reset in place: every card is first retagged
		// NewCard, and face-up cards are rotated back face down, so the next step can find all
		// cards under one tag.
		if(GUI.Button(new Rect(15,165,90,70),"NEW GAME"))
		{
			Application.LoadLevel(Application.loadedLevel);
			print("Reset");
			gos = GameObject.FindGameObjectsWithTag("Positioned");
			for(int f=0;f<gos.Length;f++)
			{
				gos[f].tag = "NewCard";
			}
			gos = GameObject.FindGameObjectsWithTag("FaceUp");
			for(int f=0;f<gos.Length;f++)
			{
				gos[f].tag = "NewCard";
				gos[f].transform.Rotate(0f,0f,180f);
			}
			gos = GameObject.FindGameObjectsWithTag("IntTop");
			for(int f=0;f<gos.Length;f++)
			{
				gos[f].tag = "NewCard";
				gos[f].transform.Rotate(0f,0f,180f);
			}
			gos = GameObject.FindGameObjectsWithTag("Dest");
			for(int f=0;f<gos.Length;f++)
			{
				gos[f].tag = "NewCard";
				gos[f].transform.Rotate(0f,0f,180f);
			}
			gos = GameObject.FindGameObjectsWithTag("FaceDown");
			for(int f=0;f<gos.Length;f++)
			{
				gos[f].tag = "NewCard";
			}
			gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
			for(int f=0;f<gos.Length;f++)
			{
				gos[f].tag = "NewCard";
				gos[f].transform.Rotate(0f,0f,180f);
			}
		
			// Each card takes its starting position, tag and collider state from CardProperty, and
			// its starting position is written back into its starting column slot in obj3.
			gos = GameObject.FindGameObjectsWithTag("NewCard");
			for(int f=0;f<gos.Length;f++)
			{
				CardProperty hObj2 = gos[f].GetComponent<CardProperty>();
				gos[f].transform.position = hObj2.initialPosition;
				gos[f].tag = hObj2.initialTag;
				if(hObj2.initialCollider)
				{
					gos[f].collider.enabled = true;
				}
				else
				{
					gos[f].collider.enabled = false;
				}
				if(hObj2.initialColumn == 1 )
				{
					obj3.i1Details[hObj2.initialRow] = hObj2.initialPosition;
				}
				if(hObj2.initialColumn == 2 )
				{
					obj3.i2Details[hObj2.initialRow] = hObj2.initialPosition;
				}
				if(hObj2.initialColumn == 3 )
				{
					obj3.i3Details[hObj2.initialRow] = hObj2.initialPosition;
				}
				if(hObj2.initialColumn == 4 )
				{
					obj3.i4Details[hObj2.initialRow] = hObj2.initialPosition;
				}
				if(hObj2.initialColumn == 5 )
				{
					obj3.i5Details[hObj2.initialRow] = hObj2.initialPosition;
				}
				if(hObj2.initialColumn == 6 )
				{
					obj3.i6Details[hObj2.initialRow] = hObj2.initialPosition;
				}
				if(hObj2.initialColumn == 7 )
				{
					obj3.i7Details[hObj2.initialRow] = hObj2.initialPosition;
				}
			}
			// Cards whose starting tag is IntTop were turned face down above, so they are flipped
			// face up again.
			gos = GameObject.FindGameObjectsWithTag("IntTop");
			for(int f=0;f<gos.Length;f++)
			{
				gos[f].transform.Rotate(0f,0f,180f);
			}
		
			// Column N restarts with a top count of N, and fddTop restarts at 24.
			obj3.fddTop = 24;
			obj3.i1Top = 1;
			obj3.i2Top = 2;
			obj3.i3Top = 3;
			obj3.i4Top = 4;
			obj3.i5Top = 5;
			obj3.i6Top = 6;
			obj3.i7Top = 7;
		
			// Counters, timer and pile claims go back to their starting values, so
			// AutoFoundationMove can claim empty piles again.
			stockReset = 0;
			score = 0;
			fudTop = 0;
			sd = 0;
			hd = 0;
			cd = 0;
			dd = 0;
			firstMoveFlag = true;
			lastMoveFlag = true;
			firstMoveTime = 0;
		
			gameOver = false;
			spadeFlag = true;
			heartFlag = true;
			clubFlag = true;
			diamondFlag = true;
			spadeEmpty = true;
			heartEmpty = true;
			clubEmpty = true;
			diamondEmpty = true;
		
			success = false;
			lp = false;
			np = false;
			xp = false;
			yp = false;
			drag = true;
			kingMove = false;
			mulDrag = true;
			kingToEmpty = false;
			kingTop = false;
		

			temp = null;
			tr = null;
			hitObj = null;
			hObj = null;
		}

		if(GUI.Button(new Rect(15,420,90,80),"Zoom In"))
		{
			print("Zoom In");
			// Each step changes orthographicSize by 0.1 and shifts the camera by a fixed amount.
			// Shrinking stops once the size is at or below 1.8 and growing stops once it is at or
			// above 3. Zoom Out applies the exact opposite shift, so an in step followed by an out
			// step cancels.
			if(Camera.main.orthographicSize>1.8f)
			{
				Vector3 campos = Camera.main.transform.position;
				Camera.main.orthographicSize = Camera.main.orthographicSize-0.1f;
				campos.z = campos.z+0.08f;
				campos.x = campos.x-0.03f;
				Camera.main.transform.position = campos;
			}
		}

		if(GUI.Button(new Rect(15,510,90,80),"Zoom Out"))
		{
			print("Zoom Out");
			if(Camera.main.orthographicSize<3f)
			{
				Vector3 campos = Camera.main.transform.position;
				Camera.main.orthographicSize = Camera.main.orthographicSize+0.1f;
				campos.z = campos.z-0.08f;
				campos.x = campos.x+0.03f;
				Camera.main.transform.position = campos;
			}
		}
	}
}
