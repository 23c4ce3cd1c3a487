/*
 * Moves the current waste card of a DrawThree game onto a suit foundation when it is the next rank
 * of its suit, reading the suit from the first letter of the card's name. A suit with no slot yet
 * claims the first free anchor in the order Spade, Heart, Club, Diamond. Each move writes one
 * UndoMoveDT record of the card's column, row, tag and position before and after. It then updates
 * pile counts, particles, face-up deck rows, timing and one of two score tallies chosen by dt.CTL.
 * Foundation colliders are enabled only for the call.
 */
using UnityEngine;

public class WasteFoundationClickDT : MonoBehaviour
{
	private DrawThree dt;
	private CardProperty cp;
	/// <summary>
	/// Fetched only when the card leaves column 9.
	/// </summary>
	private StockCardDT sc;
	private GameObject[] gos;
	/// <summary>
	/// Foundation anchors; a suit's pile position is copied from whichever anchor it claims.
	/// </summary>
	public GameObject Spade;
	public GameObject Heart;
	public GameObject Club;
	public GameObject Diamond;
	/// <summary>
	/// Source column; 9 is the face-up deck case handled below.
	/// </summary>
	private int prevColumn;
	/// <summary>
	/// 10 spades, 11 hearts, 12 clubs, 13 diamonds; 0 while no target is chosen.
	/// </summary>
	private int nextColumn;
	private int previousRow;
	private bool next = false;
	/// <summary>
	/// Suit letter taken from the card name.
	/// </summary>
	private char toc;
	public ParticleEmitter spadeParticle;
	public ParticleEmitter heartParticle;
	public ParticleEmitter clubParticle;
	public ParticleEmitter diamondParticle;
	private ParticleEmitter pEm;
	
	private UndoMoveDT uM;

	// Use this for initialization
	void Start()
	{
		// Undo log, written by every accepted move.
		uM = gameObject.GetComponent<UndoMoveDT>();
	}

	// Update is called once per frame
	void Update()
	{
	}

	public bool WasteToFoundationClickDT()
	{
		// Turned on only for this call; the last lines switch them off.
		Spade.collider.enabled = true;
		Heart.collider.enabled= true;
		Club.collider.enabled = true;
		Diamond.collider.enabled = true;
		dt = gameObject.GetComponent<DrawThree>();
		toc = (dt.curCard.name)[0];
		prevColumn = 0;
		nextColumn = 0;
		next = false;
		cp = dt.curCard.GetComponent<CardProperty>();
		prevColumn = cp.currentColumn;
		// Kept for the row shift of remaining face-up cards.
		previousRow = cp.currentRow;

		// The card must be exactly one above the suit's pile count, e.g. no 1 when diamondCards is
		// 0. The !next guards let at most one suit branch act.
		if (cp.no == (dt.spadeCards + 1) && toc == 's' && !next)
		{
			// The first empty anchor becomes the spade pile and is marked taken; clearing
			// spadeFlag stops the later checks, and the pile keeps that anchor from then on.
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

			// If every anchor is taken, the flag stays set and nothing moves. Each accepted card
			// lifts the pile by 0.01 in y, so cards stack visibly.
			if (!dt.spadeFlag)
			{
				next = true;
				nextColumn = 10;
				dt.spadePosition.y = ((dt.spadePosition.y) + 0.01f);
			}
		}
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
				dt.heartPosition.y = ((dt.heartPosition.y) + 0.01f);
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
				dt.clubPosition.y = ((dt.clubPosition.y) + 0.01f);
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
				dt.diamondPosition.y = ((dt.diamondPosition.y) + 0.01f);
			}
		}

		// A card already in the target column is ignored.
		if (next && (prevColumn != nextColumn))
		{
			if (prevColumn != 0 || nextColumn != 0)
			{
				// Move kind 3 goes into the ordered whichMove list; details go to wMove at
				// noOfWCardMoves, which advances after the record is complete.
				uM.whichMove[uM.noOfMoves] = 3;
				uM.noOfMoves++;
				uM.wMove[uM.noOfWCardMoves].move = 2;	//From FaceUpDeck to Destination
				uM.wMove[uM.noOfWCardMoves].theCard = dt.curCard;
				uM.wMove[uM.noOfWCardMoves].p1Col = prevColumn;
				uM.wMove[uM.noOfWCardMoves].p1Tag = dt.curCard.tag;
				uM.wMove[uM.noOfWCardMoves].p1Pos = dt.curCard.transform.position;
				uM.wMove[uM.noOfWCardMoves].nCard = null;
				CardProperty cp1 = dt.curCard.GetComponent<CardProperty>();
				// Read before currentRow is reset to 0, so the record keeps the old row.
				uM.wMove[uM.noOfWCardMoves].p1Row = cp1.currentRow;
				cp1.currentColumn = nextColumn;
				cp1.currentRow = 0;
				// Moves the card onto its pile, bumps that suit's count, tags it Dest and emits
				// particles at the pile.
				if (nextColumn == 10)
				{
					dt.curCard.transform.position = dt.spadePosition;
					dt.spadeCards = dt.spadeCards + 1;
					dt.curCard.tag = "Dest";
					pEm = Object.Instantiate(spadeParticle, dt.spadePosition, spadeParticle.transform.rotation) as ParticleEmitter;
					pEm.emit = true;
					}
				if (nextColumn == 11)
				{
					dt.curCard.transform.position = dt.heartPosition;
					dt.heartCards = dt.heartCards + 1;
					dt.curCard.tag = "Dest";
					pEm = Object.Instantiate(heartParticle, dt.heartPosition, heartParticle.transform.rotation) as ParticleEmitter;
					pEm.emit = true;
					}
				if (nextColumn == 12)
				{
					dt.curCard.transform.position = dt.clubPosition;
					dt.clubCards = dt.clubCards + 1;
					dt.curCard.tag = "Dest";
					pEm = Object.Instantiate(clubParticle, dt.clubPosition, clubParticle.transform.rotation) as ParticleEmitter;
					pEm.emit = true;
					}
				if (nextColumn == 13)
				{
					dt.curCard.transform.position = dt.diamondPosition;
					dt.diamondCards = dt.diamondCards + 1;
					dt.curCard.tag = "Dest";
					pEm = Object.Instantiate(diamondParticle, dt.diamondPosition, diamondParticle.transform.rotation) as ParticleEmitter;
					pEm.emit = true;
					}
				// Leaving column 9 shrinks fudTop by one, floored at zero, and shifts face-up
				// cards above the vacated row down one. The moved card is already tagged Dest, so
				// the search skips it.
				if (prevColumn == 9)
				{
					sc = gameObject.GetComponent<StockCardDT>();
					if (sc.fudTop > 0)
					{
						sc.fudTop -= 1;
					}
					else
					{
						sc.fudTop = 0;
					}
					// DrawThree keeps its own copy of lastCard before the stock's copy is cleared
					// below.
					dt.lastCard = sc.lastCard;
					gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
					for (int i = 0;i < gos.Length;i++)
					{
						CardProperty cpr = gos[i].GetComponent<CardProperty>();
						if ((cpr.currentRow) > previousRow)
						{
							cpr.currentRow = (cpr.currentRow) - 1;
						}
					}

					uM.wMove[uM.noOfWCardMoves].lCard = sc.lastCard;
					// No lastCard: every face-up card becomes clickable. Otherwise only lastCard
					// is re-enabled, then cleared.
					if (sc.lastCard == null)
					{
						gos = GameObject.FindGameObjectsWithTag("FaceUpDeck");
						for (int i = 0;i < gos.Length;i++)
						{
							gos[i].collider.enabled = true;
						}
					}

					if (sc.lastCard != null)
					{
						sc.lastCard.collider.enabled = true;
						sc.lastCard  = null;
					}
				}
				// After-move column, row, tag and position complete the undo record.
				uM.wMove[uM.noOfWCardMoves].c1Col = cp1.currentColumn;
				uM.wMove[uM.noOfWCardMoves].c1Row = cp1.currentRow;
				uM.wMove[uM.noOfWCardMoves].c1Tag = dt.curCard.tag;
				uM.wMove[uM.noOfWCardMoves].c1Pos = dt.curCard.transform.position;
				cp1.currentPosition = dt.curCard.transform.position;
				cp1.currentTag = dt.curCard.tag;
				// With CTL off, scoreBeforeCTL gains 15; with CTL on, scoreInCTL loses 15.
				if (!dt.CTL)
				{
					dt.scoreBeforeCTL += 15;
				}
				else
				{	
					dt.scoreInCTL -= 15;
				}

				dt.success = true;
				uM.noOfWCardMoves++;
				// lastMoveTime is floored seconds; firstMoveTime, rounded up, is set only once and
				// only while lastMoveFlag is set.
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
				prevColumn = 0;
				nextColumn = 0;
				next = false;
			}
		}
		// The method returns true whether or not a card moved; dt.success is set only when one
		// does.
		Spade.collider.enabled = false;
		Heart.collider.enabled = false;
		Club.collider.enabled = false;
		Diamond.collider.enabled = false;
		return (true);
	}
}
