/*
 * Finishes a drag of one card by checking whether it was released on one of seven tableau columns
 * and, if so, carrying out the move. TableauSingleCardDragD reads the dragged card, the release
 * point, the score and per-suit counters from a DrawTwo on the same object. It reads and updates
 * the column stacks (i1..i7 with their Details arrays and Top counts) on the CardGen held by obj1.
 * It logs the before and after state of each accepted move into UndoMoveD before advancing its
 * counters. Start must have run first, since it sets valX, valY and uM, which the method depends
 * on.
 */
using UnityEngine;

public class SingleCardDragD : MonoBehaviour
{
	/// <summary>
	/// Fetched again on every call to TableauSingleCardDragD; supplies curCard, endPos, score, the
	/// suit counters and the move flags.
	/// </summary>
	DrawTwo dt;
	CardProperty cp;
	public GameObject obj1;
	CardGen cg;
	/// <summary>
	/// Column the dragged card starts in. Values 1 to 7 index the tableau stacks; 10 to 13 take a
	/// separate branch that deducts score and updates the per-suit counters.
	/// </summary>
	int prevColumn;
	int nextColumn;
	Vector3 lastPos;
	Vector3 nextPos;
	/// <summary>
	/// Screen-space positions of the seven column anchors, recomputed each call so they can be
	/// compared with dt.endPos.
	/// </summary>
	Vector3 i1Pos;
	Vector3 i2Pos;
	Vector3 i3Pos;
	Vector3 i4Pos;
	Vector3 i5Pos;
	Vector3 i6Pos;
	Vector3 i7Pos;
	public GameObject Spade;
	public GameObject Heart;
	public GameObject Club;
	public GameObject Diamond;
	/// <summary>
	/// Card hit by the raycast on a target column's top card; cleared to null only after a move is
	/// accepted.
	/// </summary>
	GameObject temp;
	/// <summary>
	/// Screen-relative size units for the drop zones, e.g. at 1920x1080 valX = 88.32 and valY =
	/// 89.64 pixels.
	/// </summary>
	float valX;
	float valY;
	/// <summary>
	/// Set by the first column that accepts the card, so later column tests are skipped and columns
	/// are tried in order 1 to 7.
	/// </summary>
	bool next;
	/// <summary>
	/// True when the source column holds fewer than two entries, so no card lies beneath the
	/// dragged one to turn over.
	/// </summary>
	bool noRay;
	Vector3 zero;
	GameObject[] gos;
	UndoMoveD uM;
	int prevRow;

	// Use this for initialization
	void Start ()
	{
		// With valX = 88.32, a column accepts releases within 2.5 * 88.32 = 220.8 pixels either
		// side of its anchor.
		valX = 0.046f * Screen.width; 
		valY = 0.083f * Screen.height;
		zero.x = 0.0f;
		zero.y = 0.0f;
		zero.z = 0.0f;
		// UndoMoveD must be on the same GameObject; uM stays null if this runs after the first
		// drop attempt.
		uM = GetComponent<UndoMoveD> ();
	}

	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// Always returns true; whether the card actually moved is reported through dt.success, which
	/// is set only on an accepted move.
	/// </summary>
	public bool TableauSingleCardDragD ()
	{
		// Face-down cards lose their colliders so the target raycasts below hit only face-up cards
		// and interesting tops.
		gos = GameObject.FindGameObjectsWithTag ("Positioned");
		for (int i = 0; i < gos.Length; i++) {
			gos [i].collider.enabled = false;
		}
		gos = GameObject.FindGameObjectsWithTag ("FaceUp");
		for (int i = 0; i < gos.Length; i++) {
			gos [i].collider.enabled = true;
		}
		/** Enabling only the interesting tops */
		gos = GameObject.FindGameObjectsWithTag ("IntTop");
		for (int i = 0; i < gos.Length; i++) {
			gos [i].collider.enabled = true;
		}
		/** End Enabling only the interesting tops */
		dt = gameObject.GetComponent<DrawTwo> ();
		// Column stacks live on obj1's CardGen; each iNDetails array holds card positions and
		// iNTop is the count of cards in that column.
		cg = obj1.GetComponent<CardGen> ();
		i1Pos = Camera.main.WorldToScreenPoint (cg.i1.transform.position);
		i2Pos = Camera.main.WorldToScreenPoint (cg.i2.transform.position);
		i3Pos = Camera.main.WorldToScreenPoint (cg.i3.transform.position);
		i4Pos = Camera.main.WorldToScreenPoint (cg.i4.transform.position);
		i5Pos = Camera.main.WorldToScreenPoint (cg.i5.transform.position);
		i6Pos = Camera.main.WorldToScreenPoint (cg.i6.transform.position);
		i7Pos = Camera.main.WorldToScreenPoint (cg.i7.transform.position);
		// Per-call state is reset here because the fields persist between drops.
		next = false;
		noRay = false;
		prevColumn = 0; /** For storing original Column */
		nextColumn = 0; /** For storing the intended column */
		lastPos = zero;
		nextPos = zero;
		cp = dt.curCard.GetComponent<CardProperty> ();
		prevColumn = cp.currentColumn;
		prevRow = cp.currentRow;

		// The entry at Top - 1 is the dragged card itself, so Top - 2 is the card beneath it; e.g.
		// i1Top = 4 gives lastPos = i1Details[2]. For sources outside 1 to 7, lastPos stays zero
		// and noRay stays false.
		if (prevColumn == 1) {
			if (cg.i1Top - 2 >= 0) {
				lastPos = cg.i1Details [cg.i1Top - 2];
			} else
				noRay = true;
		}

		if (prevColumn == 2) {
			if (cg.i2Top - 2 >= 0) {
				lastPos = cg.i2Details [cg.i2Top - 2];
			} else
				noRay = true;
		}

		if (prevColumn == 3) {
			if (cg.i3Top - 2 >= 0) {
				lastPos = cg.i3Details [cg.i3Top - 2];
			} else
				noRay = true;
		}

		if (prevColumn == 4) {
			if (cg.i4Top - 2 >= 0) {
				lastPos = cg.i4Details [cg.i4Top - 2];
			} else
				noRay = true;
		}

		if (prevColumn == 5) {
			if (cg.i5Top - 2 >= 0) {
				lastPos = cg.i5Details [cg.i5Top - 2];
			} else
				noRay = true;
		}

		if (prevColumn == 6) {
			if (cg.i6Top - 2 >= 0) {
				lastPos = cg.i6Details [cg.i6Top - 2];
			} else
				noRay = true;
		}

		if (prevColumn == 7) {
			if (cg.i7Top - 2 >= 0) {
				lastPos = cg.i7Details [cg.i7Top - 2];
			} else
				noRay = true;
		}
		
		/** Release on Column 1 */
		if (!next && (prevColumn != 1) && (
			dt.endPos.x > (i1Pos.x - 2.5 * valX) &&
			dt.endPos.x < (i1Pos.x + 2.5 * valX) &&
			dt.endPos.y > (i1Pos.y - (2 * valY + (0.7 * cg.i1Top * valY))) &&
			dt.endPos.y < (i1Pos.y + ((2) * valY)))) {
			// The enclosing test accepts a release within 2.5 valX horizontally and from 2 valY
			// above the anchor down to 2 valY + 0.7 * Top * valY below it, so the zone grows with
			// the stack; e.g. Top = 5 and valY = 89.64 reach 493.02 pixels below. An empty column
			// only prints and takes no card.
			if (cg.i1Top > 0) {
				// Casts at the column's top card, index Top - 1, to read its CardProperty.
				Vector3 temp2 = Camera.main.WorldToScreenPoint (cg.i1Details [cg.i1Top - 1]);
				Ray ray = Camera.main.ScreenPointToRay (temp2); 
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
					temp = hit.collider.gameObject;
					CardProperty tempCard = temp.GetComponent<CardProperty> ();

					// Accepts only a card one rank below the target and of the opposite colour,
					// spades and clubs against diamonds and hearts; e.g. a heart 6 on a spade 7
					// gives a and c true.
					bool a = (cp.no == tempCard.no - 1);
					bool b = ((cp.toc == 's' || cp.toc == 'c') && (tempCard.toc == 'd' || tempCard.toc == 'h'));
					bool c = ((cp.toc == 'd' || cp.toc == 'h') && (tempCard.toc == 's' || tempCard.toc == 'c'));
					bool d = (b || c);
					if (a && (d)) {
						// The new position is the target card's position shifted by 0.01 on y and
						// -0.17 on z.
						nextPos = cg.i1Details [cg.i1Top - 1];
						nextPos.y += 0.01f;
						nextPos.z -= 0.17f;
						nextColumn = 1;
						next = true;
					} 
				} else
					print ("No Ray");
			} else
				print ("Empty");
		} 
		/** Column 1 Ended here */

		/** Release on Column 2 */
		if (!next && (prevColumn != 2) && (
			dt.endPos.x > (i2Pos.x - 2.5 * valX) && 
			dt.endPos.x < (i2Pos.x + 2.5 * valX) && 
			dt.endPos.y > (i2Pos.y - (2 * valY + (0.7 * cg.i2Top * valY))) && 
			dt.endPos.y < (i2Pos.y + ((2) * valY)))) {
			// Same drop zone and rule as column 1, applied to column 2.
			if (cg.i2Top > 0) {
				Vector3 temp2 = Camera.main.WorldToScreenPoint (cg.i2Details [cg.i2Top - 1]);
				Ray ray = Camera.main.ScreenPointToRay (temp2); 
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
					temp = hit.collider.gameObject;
					CardProperty tempCard = temp.GetComponent<CardProperty> ();

					bool a = (cp.no == tempCard.no - 1);
					bool b = ((cp.toc == 's' || cp.toc == 'c') && (tempCard.toc == 'd' || tempCard.toc == 'h'));
					bool c = ((cp.toc == 'd' || cp.toc == 'h') && (tempCard.toc == 's' || tempCard.toc == 'c'));
					bool d = (b || c);
					if (a && (d)) {
						nextPos = cg.i2Details [cg.i2Top - 1];
						nextPos.y += 0.01f;
						nextPos.z -= 0.17f;
						nextColumn = 2;
						next = true;
					} 
				} else
					print ("No Ray");
			} else
				print ("Empty");
		} 
		/** Column 2 Ended here */
		/** Release on Column 3 */
		if (!next && (prevColumn != 3) && (
			dt.endPos.x > (i3Pos.x - 2.5 * valX) && 
			dt.endPos.x < (i3Pos.x + 2.5 * valX) && 
			dt.endPos.y > (i3Pos.y - (2 * valY + (0.7 * cg.i3Top * valY))) && 
			dt.endPos.y < (i3Pos.y + ((2) * valY)))) {
			// Same drop zone and rule, applied to column 3.
			if (cg.i3Top > 0) {
				Vector3 temp2 = Camera.main.WorldToScreenPoint (cg.i3Details [cg.i3Top - 1]);
				Ray ray = Camera.main.ScreenPointToRay (temp2); 
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
					temp = hit.collider.gameObject;
					CardProperty tempCard = temp.GetComponent<CardProperty> ();

					bool a = (cp.no == tempCard.no - 1);
					bool b = ((cp.toc == 's' || cp.toc == 'c') && (tempCard.toc == 'd' || tempCard.toc == 'h'));
					bool c = ((cp.toc == 'd' || cp.toc == 'h') && (tempCard.toc == 's' || tempCard.toc == 'c'));
					bool d = (b || c);
					if (a && (d)) {
						nextPos = cg.i3Details [cg.i3Top - 1];
						nextPos.y += 0.01f;
						nextPos.z -= 0.17f;
						nextColumn = 3;
						next = true;
					} 
				} else
					print ("No Ray");
			} else
				print ("Empty");
		} 
		/** Column 3 Ended here */
		/** Release on Column 4 */
		if (!next && (prevColumn != 4) && (
			dt.endPos.x > (i4Pos.x - 2.5 * valX) && 
			dt.endPos.x < (i4Pos.x + 2.5 * valX) && 
			dt.endPos.y > (i4Pos.y - (2 * valY + (0.7 * cg.i4Top * valY))) && 
			dt.endPos.y < (i4Pos.y + ((2) * valY)))) {
			// Same drop zone and rule, applied to column 4.
			if (cg.i4Top > 0) {
				Vector3 temp2 = Camera.main.WorldToScreenPoint (cg.i4Details [cg.i4Top - 1]);
				Ray ray = Camera.main.ScreenPointToRay (temp2); 
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
					temp = hit.collider.gameObject;
					CardProperty tempCard = temp.GetComponent<CardProperty> ();

					bool a = (cp.no == tempCard.no - 1);
					bool b = ((cp.toc == 's' || cp.toc == 'c') && (tempCard.toc == 'd' || tempCard.toc == 'h'));
					bool c = ((cp.toc == 'd' || cp.toc == 'h') && (tempCard.toc == 's' || tempCard.toc == 'c'));
					bool d = (b || c);
					if (a && (d)) {
						nextPos = cg.i4Details [cg.i4Top - 1];
						nextPos.y += 0.01f;
						nextPos.z -= 0.17f;
						nextColumn = 4;
						next = true;
					} 
				} else
					print ("No Ray");
			} else
				print ("Empty");
		} 
		/** Column 4 Ended here */
		/** Release on Column 5 */
		if (!next && (prevColumn != 5) && (
			dt.endPos.x > (i5Pos.x - 2.5 * valX) && 
			dt.endPos.x < (i5Pos.x + 2.5 * valX) && 
			dt.endPos.y > (i5Pos.y - (2 * valY + (0.7 * cg.i5Top * valY))) && 
			dt.endPos.y < (i5Pos.y + ((2) * valY)))) {
			if (cg.i5Top > 0) {
				Vector3 temp2 = Camera.main.WorldToScreenPoint (cg.i5Details [cg.i5Top - 1]);
				Ray ray = Camera.main.ScreenPointToRay (temp2); 
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
					temp = hit.collider.gameObject;
					CardProperty tempCard = temp.GetComponent<CardProperty> ();

					bool a = (cp.no == tempCard.no - 1);
					bool b = ((cp.toc == 's' || cp.toc == 'c') && (tempCard.toc == 'd' || tempCard.toc == 'h'));
					bool c = ((cp.toc == 'd' || cp.toc == 'h') && (tempCard.toc == 's' || tempCard.toc == 'c'));
					bool d = (b || c);
					if (a && (d)) {
						nextPos = cg.i5Details [cg.i5Top - 1];
						nextPos.y += 0.01f;
						nextPos.z -= 0.17f;
						nextColumn = 5;
						next = true;
					} 
				} else
					print ("No Ray");
			} else
				print ("Empty");
		} 
		/** Column 5 Ended here */
		/** Release on Column 6 */
		if (!next && (prevColumn != 6) && (
			dt.endPos.x > (i6Pos.x - 2.5 * valX) && 
			dt.endPos.x < (i6Pos.x + 2.5 * valX) && 
			dt.endPos.y > (i6Pos.y - (2 * valY + (0.7 * cg.i6Top * valY))) && 
			dt.endPos.y < (i6Pos.y + ((2) * valY)))) {
			if (cg.i6Top > 0) {
				Vector3 temp2 = Camera.main.WorldToScreenPoint (cg.i6Details [cg.i6Top - 1]);
				Ray ray = Camera.main.ScreenPointToRay (temp2); 
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
					temp = hit.collider.gameObject;
					CardProperty tempCard = temp.GetComponent<CardProperty> ();

					bool a = (cp.no == tempCard.no - 1);
					bool b = ((cp.toc == 's' || cp.toc == 'c') && (tempCard.toc == 'd' || tempCard.toc == 'h'));
					bool c = ((cp.toc == 'd' || cp.toc == 'h') && (tempCard.toc == 's' || tempCard.toc == 'c'));
					bool d = (b || c);
					if (a && (d)) {
						nextPos = cg.i6Details [cg.i6Top - 1];
						nextPos.y += 0.01f;
						nextPos.z -= 0.17f;
						nextColumn = 6;
						next = true;
					} 
				} else
					print ("No Ray");
			} else
				print ("Empty");
		} 
		/** Column 6 Ended here */
		/** Release on Column 7 */
		if (!next && (prevColumn != 7) && (
			dt.endPos.x > (i7Pos.x - 2.5 * valX) && 
			dt.endPos.x < (i7Pos.x + 2.5 * valX) && 
			dt.endPos.y > (i7Pos.y - (2 * valY + (0.7 * cg.i7Top * valY))) && 
			dt.endPos.y < (i7Pos.y + ((2) * valY)))) {
			if (cg.i7Top > 0) {
				Vector3 temp2 = Camera.main.WorldToScreenPoint (cg.i7Details [cg.i7Top - 1]);
				Ray ray = Camera.main.ScreenPointToRay (temp2); 
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
					temp = hit.collider.gameObject;
					CardProperty tempCard = temp.GetComponent<CardProperty> ();

					bool a = (cp.no == tempCard.no - 1);
					bool b = ((cp.toc == 's' || cp.toc == 'c') && (tempCard.toc == 'd' || tempCard.toc == 'h'));
					bool c = ((cp.toc == 'd' || cp.toc == 'h') && (tempCard.toc == 's' || tempCard.toc == 'c'));
					bool d = (b || c);
					if (a && (d)) {
						nextPos = cg.i7Details [cg.i7Top - 1];
						nextPos.y += 0.01f;
						nextPos.z -= 0.17f;
						nextColumn = 7;
						next = true;
					} 
				} else
					print ("No Ray");
			} else
				print ("Empty");
		} 
		/** Column 7 Ended here */
		/** Update the face values - important */
		if (next && prevColumn != 0 && nextColumn != 0 && prevColumn != nextColumn) {
			// Undo entry: whichMove value 1 marks a single-card move, and sDetails at index
			// noOfSingleCardMoves is filled throughout the rest of this block before that index is
			// advanced.
			uM.whichMove [uM.noOfMoves] = 1;
			uM.noOfMoves++;
			uM.sDetails [uM.noOfSingleCardMoves].cCard = dt.curCard;
			uM.sDetails [uM.noOfSingleCardMoves].pCol = prevColumn;
			uM.sDetails [uM.noOfSingleCardMoves].pRow = prevRow;
			uM.sDetails [uM.noOfSingleCardMoves].cCol = nextColumn;
			uM.sDetails [uM.noOfSingleCardMoves].pPos = dt.curCard.transform.position;
			uM.sDetails [uM.noOfSingleCardMoves].pTag = dt.curCard.tag;

			// Pushing onto the target stack writes at index Top, takes that index as the row, then
			// increments; e.g. i3Top = 3 gives row 3 and i3Top = 4.
			cp.currentColumn = nextColumn;
			if (nextColumn == 1) {
				cg.i1Details [cg.i1Top] = nextPos;
				cp.currentRow = cg.i1Top;
				cg.i1Top++;
			} 
			if (nextColumn == 2) {
				cg.i2Details [cg.i2Top] = nextPos;
				cp.currentRow = cg.i2Top;
				cg.i2Top++;
			} 
			if (nextColumn == 3) {
				cg.i3Details [cg.i3Top] = nextPos;
				cp.currentRow = cg.i3Top;
				cg.i3Top++;
			} 
			if (nextColumn == 4) {
				cg.i4Details [cg.i4Top] = nextPos;
				cp.currentRow = cg.i4Top;
				cg.i4Top++;
			} 
			if (nextColumn == 5) {
				cg.i5Details [cg.i5Top] = nextPos;
				cp.currentRow = cg.i5Top;
				cg.i5Top++;
			} 
			if (nextColumn == 6) {
				cg.i6Details [cg.i6Top] = nextPos;
				cp.currentRow = cg.i6Top;
				cg.i6Top++;
			} 
			if (nextColumn == 7) {
				cg.i7Details [cg.i7Top] = nextPos;
				cp.currentRow = cg.i7Top;
				cg.i7Top++;
			} 
			// Read after the push so it holds the row just assigned.
			uM.sDetails [uM.noOfSingleCardMoves].cRow = cp.currentRow;

			dt.curCard.transform.position = nextPos;

			// Popping the source only decrements its Top; the old Details entry is left in place
			// and is overwritten by the next push.
			if (prevColumn == 1) {
				cg.i1Top--;
			}

			if (prevColumn == 2) {
				cg.i2Top--;
			} 

			if (prevColumn == 3) {
				cg.i3Top--;
			} 

			if (prevColumn == 4) {
				cg.i4Top--;
			} 

			if (prevColumn == 5) {
				cg.i5Top--;
			} 

			if (prevColumn == 6) {
				cg.i6Top--;
			} 

			if (prevColumn == 7) {
				cg.i7Top--;
			} 
			// For sources 10 to 13 the score drops by 15, and the four empty flags and four suit
			// flags are copied into the undo entry before they can change below.
			if (prevColumn == 10 || prevColumn == 11 || prevColumn == 12 || prevColumn == 13) {
				dt.score -= 15;
				dt.curCard.tag = "IntTop";
				uM.sDetails [uM.noOfSingleCardMoves].sE = dt.spadeEmpty;
				uM.sDetails [uM.noOfSingleCardMoves].hE = dt.heartEmpty;
				uM.sDetails [uM.noOfSingleCardMoves].cE = dt.clubEmpty;
				uM.sDetails [uM.noOfSingleCardMoves].dE = dt.diamondEmpty;

				uM.sDetails [uM.noOfSingleCardMoves].sF = dt.spadeFlag;
				uM.sDetails [uM.noOfSingleCardMoves].hF = dt.heartFlag;
				uM.sDetails [uM.noOfSingleCardMoves].cF = dt.clubFlag;
				uM.sDetails [uM.noOfSingleCardMoves].dF = dt.diamondFlag;

				// Colliders on the four piles are turned on so the rays below can hit the piles
				// themselves.
				Spade.collider.enabled = true;
				Heart.collider.enabled = true;
				Club.collider.enabled = true;
				Diamond.collider.enabled = true;
				
				// Each ray is aimed at its pile's own screen position.
				Vector3 tempS2 = Camera.main.WorldToScreenPoint (Spade.transform.position);
				Ray rayS = Camera.main.ScreenPointToRay (tempS2); 
				RaycastHit hitS;
				
				Vector3 tempH2 = Camera.main.WorldToScreenPoint (Heart.transform.position);
				Ray rayH = Camera.main.ScreenPointToRay (tempH2); 
				RaycastHit hitH;
				
				Vector3 tempC2 = Camera.main.WorldToScreenPoint (Club.transform.position);
				Ray rayC = Camera.main.ScreenPointToRay (tempC2); 
				RaycastHit hitC;
				
				Vector3 tempD2 = Camera.main.WorldToScreenPoint (Diamond.transform.position);
				Ray rayD = Camera.main.ScreenPointToRay (tempD2); 
				RaycastHit hitD;
				// When this suit's count reaches 0, its flag is set and all four piles are
				// re-checked; a pile counts as empty only if the nearest hit along its ray is the
				// object of that exact name, meaning no card collider lies in front of it.
				if (cp.toc == 's') {
					dt.spadeCards--;
					if (dt.spadeCards == 0) {
						dt.spadeFlag = true;
						if (Physics.Raycast (rayS, out hitS)) {
							if (hitS.collider.name == "Spade")
								dt.spadeEmpty = true;
							else
								dt.spadeEmpty = false;
						} else
							dt.spadeEmpty = false;

						if (Physics.Raycast (rayH, out hitH)) {
							if (hitH.collider.name == "Heart")
								dt.heartEmpty = true;
							else
								dt.heartEmpty = false;
						} else
							dt.heartEmpty = false;
						
						if (Physics.Raycast (rayC, out hitC)) {
							if (hitC.collider.name == "Club")
								dt.clubEmpty = true;
							else
								dt.clubEmpty = false;
						} else
							dt.clubEmpty = false;
						
						if (Physics.Raycast (rayD, out hitD)) {
							if (hitD.collider.name == "Diamond")
								dt.diamondEmpty = true;
							else
								dt.diamondEmpty = false;
						} else
							dt.diamondEmpty = false;
					}
				}
				// Same recount and re-check of all four piles, for hearts.
				if (cp.toc == 'h') {
					dt.heartCards--;
					if (dt.heartCards == 0) {
						dt.heartFlag = true;
						
						if (Physics.Raycast (rayS, out hitS)) {
							if (hitS.collider.name == "Spade")
								dt.spadeEmpty = true;
							else
								dt.spadeEmpty = false;
						} else
							dt.spadeEmpty = false;
						if (Physics.Raycast (rayH, out hitH)) {
							if (hitH.collider.name == "Heart")
								dt.heartEmpty = true;
							else
								dt.heartEmpty = false;
						} else
							dt.heartEmpty = false;
						
						if (Physics.Raycast (rayC, out hitC)) {
							if (hitC.collider.name == "Club")
								dt.clubEmpty = true;
							else
								dt.clubEmpty = false;
						} else
							dt.clubEmpty = false;
						
						if (Physics.Raycast (rayD, out hitD)) {
							if (hitD.collider.name == "Diamond")
								dt.diamondEmpty = true;
							else
								dt.diamondEmpty = false;
						} else
							dt.diamondEmpty = false;
					}
				}
				// Same recount and re-check, for clubs.
				if (cp.toc == 'c') {
					dt.clubCards--;
					if (dt.clubCards == 0) {
						dt.clubFlag = true;
						
						if (Physics.Raycast (rayS, out hitS)) {
							if (hitS.collider.name == "Spade")
								dt.spadeEmpty = true;
							else
								dt.spadeEmpty = false;
						} else
							dt.spadeEmpty = false;
						if (Physics.Raycast (rayH, out hitH)) {
							if (hitH.collider.name == "Heart")
								dt.heartEmpty = true;
							else
								dt.heartEmpty = false;
						} else
							dt.heartEmpty = false;
						
						if (Physics.Raycast (rayC, out hitC)) {
							if (hitC.collider.name == "Club")
								dt.clubEmpty = true;
							else
								dt.clubEmpty = false;
						} else
							dt.clubEmpty = false;
						
						if (Physics.Raycast (rayD, out hitD)) {
							if (hitD.collider.name == "Diamond")
								dt.diamondEmpty = true;
							else
								dt.diamondEmpty = false;
						} else
							dt.diamondEmpty = false;
					}
				}
				// Same recount and re-check, for diamonds.
				if (cp.toc == 'd') {
					dt.diamondCards--;
					if (dt.diamondCards == 0) {
						dt.diamondFlag = true;
						if (Physics.Raycast (rayS, out hitS)) {
							if (hitS.collider.name == "Spade")
								dt.spadeEmpty = true;
							else
								dt.spadeEmpty = false;
						} else
							dt.spadeEmpty = false;
						
						if (Physics.Raycast (rayH, out hitH)) {
							if (hitH.collider.name == "Heart")
								dt.heartEmpty = true;
							else
								dt.heartEmpty = false;
						} else
							dt.heartEmpty = false;
						
						if (Physics.Raycast (rayC, out hitC)) {
							if (hitC.collider.name == "Club")
								dt.clubEmpty = true;
							else
								dt.clubEmpty = false;
						} else
							dt.clubEmpty = false;
						
						if (Physics.Raycast (rayD, out hitD)) {
							if (hitD.collider.name == "Diamond")
								dt.diamondEmpty = true;
							else
								dt.diamondEmpty = false;
						} else
							dt.diamondEmpty = false;
					}
				}
			}

			// Colliders are turned back on so the raycast at lastPos below can hit a face-down
			// card.
			gos = GameObject.FindGameObjectsWithTag ("Positioned");
			for (int i = 0; i < gos.Length; i++) {
				gos [i].collider.enabled = true;
			}
			gos = GameObject.FindGameObjectsWithTag ("FaceUp");
			for (int i = 0; i < gos.Length; i++) {
				gos [i].collider.enabled = true;
			}
			// After-state of the moved card goes to the undo entry and is mirrored into its
			// CardProperty.
			uM.sDetails [uM.noOfSingleCardMoves].cPos = dt.curCard.transform.position;
			uM.sDetails [uM.noOfSingleCardMoves].cTag = dt.curCard.tag;
			cp.currentPosition = dt.curCard.transform.position;
			cp.currentTag = dt.curCard.tag;

			// The card that was covered keeps its old tag in the undo entry so undo can restore
			// it, then is retagged FaceUp.
			if (temp != null) {
				uM.sDetails [uM.noOfSingleCardMoves].nCard = temp;
				uM.sDetails [uM.noOfSingleCardMoves].nTag = temp.tag;
				temp.tag = "FaceUp";
			}
			/** Otherwise turn last card face up */
			if (prevColumn != 10 && prevColumn != 11 && prevColumn != 12 && prevColumn != 13) { 
				// Only for tableau sources, and skipped when noRay: the card found at lastPos
				// becomes the new top. If it was face down, it plays the flip sound, rotates 180
				// degrees about z, becomes visible and adds 5 points.
				Vector3 temp2 = Camera.main.WorldToScreenPoint (lastPos);
				Ray ray = Camera.main.ScreenPointToRay (temp2); 
				if (!noRay) {
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit)) {
						uM.sDetails [uM.noOfSingleCardMoves].pCard = hit.collider.gameObject;
						uM.sDetails [uM.noOfSingleCardMoves].prevCardTag = hit.collider.gameObject.tag;

						CardProperty lcp = hit.collider.gameObject.GetComponent<CardProperty> ();
						if (hit.collider.gameObject.tag == "Positioned") {
							GameObject.Find("CardFlip").audio.Play();
							hit.collider.gameObject.transform.Rotate (0.0f, 0.0f, 180.0f);
							lcp.visible = true;
							dt.score += 5;
						}
						hit.collider.gameObject.tag = "IntTop";
						lcp.currentTag = hit.collider.tag;
						
					} else
						print ("No ray");
				}
			}
			// Face-down colliders are disabled again, matching the state set at the start of the
			// method.
			gos = GameObject.FindGameObjectsWithTag ("Positioned");
			for (int i = 0; i < gos.Length; i++) {
				gos [i].collider.enabled = false;
			}
			dt.success = true;

			// Advanced only after every field of this entry has been written.
			uM.noOfSingleCardMoves++;
			// Records the move time while lastMoveFlag is set; the first move time is recorded
			// once, rounded up, and the last move time is rounded down.
			if (dt.lastMoveFlag) {
				dt.lastMoveTime = Mathf.Floor (Time.time);
				dt.lastMoveFlag = false;
				if (dt.firstMoveFlag) {
					dt.firstMoveTime = Mathf.Ceil (Time.time);
					dt.firstMoveFlag = false;
				}
			}
			// Clears per-drop state, including temp, so the next call starts without a target
			// card.
			prevColumn = 0;
			nextColumn = 0;
			lastPos = zero;
			nextPos = zero;
			noRay = false;
			next = false;
			temp = null;
		}
		// Returned even when no column accepted the card.
		return true;
	}
}
