/*
 * Turns mouse input on one card into tap, double-tap and drag moves, then checks and carries out
 * the resulting move between decks. OnMouseDown picks up the pressed card and the used cards after
 * it into oCardDragList. OnMouseDrag carries them under the cursor and aims vRay. OnMouseUp
 * reports a tap, runs OnDoubleTap, or puts the cards back and resolves the drop by raycast. OnTap,
 * MoveCardsGroup and AutoMove do pick-up and drop in one call, OnDoubleTap and AutoMove taking the
 * target from CardGame.vProcDrop with the name "DeckDiscard"; bDrawDeckProc tells the drop step
 * that nothing was picked up.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Every handler dereferences oCurrentCard, so it must be assigned before the first mouse event;
/// the object this component sits on is the one lifted to height 0.5 on pick-up.
/// </summary>
public class CardDragDrop : MonoBehaviour
{
	/// <summary>
	/// Screen position of this object just after it is lifted; its z is the depth at which
	/// OnMouseDrag turns the cursor back into a world point.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// Drop ray: reset on each press, aimed through the cursor during a drag (or at pick-up in
	/// OnTap and MoveCardsGroup), and cast when the drop is resolved.
	/// </summary>
	Ray vRay;
	/// <summary>
	/// While true, Update draws vRay as a debug line; set on pick-up, cleared when a drop is
	/// resolved.
	/// </summary>
	bool bShowRay;
	/// <summary>
	/// Cards being moved, in deck order with the pressed card first, so index 0 is the leading card
	/// checked against the target and the last entry names the source deck.
	/// </summary>
	ArrayList oCardDragList = new ArrayList();
	public CardGame.Card oCurrentCard;
	/// <summary>
	/// This field, not the inherited Behaviour.enabled, is what SetEnabled and GetEnabled read and
	/// write.
	/// </summary>
	bool enabled = false;
	CardTap cardTap;
	/// <summary>
	/// Roughly the seconds held, counted in 0.1 steps by RunTapTime between press and release.
	/// </summary>
	float tapTime;
	/// <summary>
	/// Time since the first tap of a possible double tap; once it passes 2, RunDoubleTap closes the
	/// window.
	/// </summary>
	float doubleTapTime = 0;
	/// <summary>
	/// Taps counted inside the open window; the second one triggers OnDoubleTap.
	/// </summary>
	int tapCount = 0;
	/// <summary>
	/// Cursor position at press; an unchanged cursor at release marks a tap and keeps OnMouseDrag
	/// from moving anything.
	/// </summary>
	Vector3 mouseDownPos;
	/// <summary>
	/// Set from outside through SetIsMoving; MoveCard waits until it is false.
	/// </summary>
	bool isMoving;
	/// <summary>
	/// True when the press was on a Type_DrawDeck card, so a tap on it sends no TapCard.
	/// </summary>
	bool isDrawDeckCard;
	CardEffectScript cardEffect;
	/// <summary>
	/// True when the press picked nothing up; the drop step clears it and does nothing else.
	/// </summary>
	bool bDrawDeckProc;

	void Start()
	{
		// Both components must sit on the object named MasterGameObject; if no object has that
		// name, Find returns null and this line throws.
		cardTap = GameObject.Find("MasterGameObject").transform.GetComponent<CardTap>();
		cardEffect = GameObject.Find("MasterGameObject").transform.GetComponent<CardEffectScript>();
	}

	void RunTapTime()
	{
		tapTime += 0.1f;
	}

	/// <summary>
	/// Runs every 0.1 s from the first press of a pair; after about 20 ticks the sum passes 2, and
	/// the window closes by cancelling itself and forgetting the counted tap.
	/// </summary>
	void RunDoubleTap()
	{
		doubleTapTime += 0.1f;
		if(doubleTapTime > 2)
		{
			CancelInvoke("RunDoubleTap");
			doubleTapTime = 0;
			tapCount = 0;
		}
	}

	// Handle the click/press.
	void OnMouseDown()
	{
		// The tap timer restarts on every press, but the window only starts on the first press of
		// a pair, so a second press keeps counting from the first.
		InvokeRepeating("RunTapTime", 0, 0.1f);
		if(tapCount == 0)
		{
			InvokeRepeating("RunDoubleTap", 0, 0.1f);
		}
		mouseDownPos = Input.mousePosition;
		// Only a drag of this press sets the drop ray, so a plain tap resolves no drop.
		vRay = new Ray();
		// A Type_DrawDeck card is never dragged: the press goes straight to vProcCard and
		// ShowDeckCards, and the set flag makes the release skip the drop.
		if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeck)
		{
			isDrawDeckCard = true;
			bDrawDeckProc = true;
			CardGame.instance.vProcCard(true, oCurrentCard);
			cardEffect.ShowDeckCards();
			return;
		}
		else
		{
			isDrawDeckCard = false;
			// Cards on Type_DrawDeck1 and the four suit decks are not picked up; only the flag is
			// set.
			if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeck ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeck1 ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckClub  ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckDiamond ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckHeart ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckSpad)
			{
				bDrawDeckProc = true;
				return;
			}
			else
			{
				// On Type_DrawDeckCards the top card is made usable when the pile holds one or two
				// cards; with more, its bUsed stays as it was.
				if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
				{
					if(oCurrentCard.Deck.cards.Count == 2 && oCurrentCard == oCurrentCard.Deck.TopCard)
					{
						oCurrentCard.bUsed = true;
					}
					else if(oCurrentCard.Deck.cards.Count == 1 && oCurrentCard == oCurrentCard.Deck.TopCard)
					{
						oCurrentCard.bUsed = true;
					}
				}
				if(oCurrentCard.bUsed == false)
				{
					bDrawDeckProc = true;
					return;
				}
				else
				{
					// A Type_DrawDeckCards card moves alone; from any other deck the pressed card
					// and every used card after it in deck.cards go together. oOrigPosit is saved
					// before the lift so a refused drop can put each card back.
					if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
					{
						oCurrentCard.oOrigPosit = oCurrentCard.gameobject.transform.position;
						if(oCurrentCard.bUsed == true)
							oCardDragList.Add(oCurrentCard);		
						
					}
					else
					{
						// bFind skips every card before the pressed one; from it on, each card's
						// position is saved and each used card is listed.
						bool bFind = false;
						foreach(CardGame.Card c in oCurrentCard.Deck.cards)
						{
							if(bFind == false)
							{
								if(c == oCurrentCard)
									bFind = true;
								else
									continue;
							}
							
							c.oOrigPosit = c.gameobject.transform.position;
							if(c.bUsed == true)
								oCardDragList.Add(c);
						}
					}
					// Lifting to height 0.5 and then taking the screen position fixes the depth
					// OnMouseDrag keeps the cards at.
					Vector3 pos = this.gameObject.transform.position ;
					pos.y = 0.5f;
					this.gameObject.transform.position = pos;
					screenPoint = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
					bShowRay = true;
				}
			}
		}	
	}

	// Handle dragging.
	void OnMouseDrag()
	{
		// A drag event with the cursor still where it was pressed changes nothing, so a tap leaves
		// vRay at its reset value.
		if(mouseDownPos == Input.mousePosition)
		{
			return;
		}
		if(bDrawDeckProc == true)
		{
			return;
		}
		
		// Each card goes to the cursor's world point offset by its list index: the card at index 2
		// sits 0.02 higher in y and 0.28 further along z than the leading card.
		Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 cursorPosition =  Camera.main.ScreenToWorldPoint(cursorPoint);
		int nIndex = 0;
		foreach(CardGame.Card c in oCardDragList)
		{
			Vector3 pos = cursorPosition;
			pos.y += 0.01f * nIndex;
			pos.z += 0.14f * nIndex;
			c.gameobject.transform.position = pos;
			nIndex++;
		}			
		
		// The ray runs from the camera through the cursor; its origin is then set to height 0.3,
		// below the 0.5 the card was lifted to, keeping the direction.
		vRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		Vector3 vec = vRay.origin;
		vec.y = 0.3f;
		vRay.origin = vec;
	}
	
	/// <summary>
	/// First settles tap, double tap, or long press and drag; then, if a pick-up happened, puts the
	/// cards back, casts vRay, and either refuses the drop or moves the cards.
	/// </summary>
	void OnMouseUp()
	{
		CancelInvoke("RunTapTime");

		// RunTapTime adds 0.1 every 0.1 s, so tapTime roughly tracks seconds held. A release under
		// 1.5 s with the cursor unmoved counts as a tap; for example, 14 ticks give 1.4 and count,
		// while 15 ticks reach the limit and do not.
		if(tapTime < 1.5f && mouseDownPos == Input.mousePosition)
		{
			tapTime = 0;
			tapCount ++;
			
			// A second tap inside the window is a double tap; returning here skips the drop step,
			// so OnDoubleTap handles the listed cards and the flag itself.
			if(tapCount == 2 && doubleTapTime < 2)
			{
				CancelInvoke("RunDoubleTap");
				doubleTapTime = 0;
				tapCount = 0;

				cardTap.SendMessage("SetReset");
				OnDoubleTap();
				return;
			}
			else
			{
				// A single tap goes to cardTap with this component, except a press on the draw
				// deck, which vProcCard already handled.
				if(!isDrawDeckCard)
				{
					cardTap.SendMessage("TapCard", this);
					isDrawDeckCard = false;
				}
			}
		}
		else
		{
			// A long press or a drag cancels any pending double tap.
			tapTime = 0;
			CancelInvoke("RunTapTime");
			CancelInvoke("RunDoubleTap");
			doubleTapTime = 0;
			tapCount = 0;
		}

		if(bDrawDeckProc == true)
		{
			bDrawDeckProc = false;
			return;
		}
		else
		{
			
			// Cards go back to where they were before the drag and the source is redrawn, so a
			// refused drop needs no further undo.
			foreach(CardGame.Card c in oCardDragList)
			{
				c.gameobject.transform.position = c.oOrigPosit;
			}		
			
			oCurrentCard.Deck.vDrawDeck();
			bShowRay = false;
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(vRay, out hit))
			{
				CardGame.Deck oDeck = null;
				CardGame.Card oCard = null;
				// vProcDrop resolves the hit collider to a deck or a card, and a hit card stands
				// for its deck; oDeck must come back non-null, since the type tests dereference
				// it.
				CardGame.instance.vProcDrop(hit.collider.gameObject.name, hit.collider.gameObject, oCurrentCard, out oDeck, out oCard);
				if(oCard != null)
				{
					oDeck = oCard.Deck;	
				}
				// Drops onto Type_DrawDeck, Type_DrawDeck1 or Type_DrawDeckCards are refused.
				if(oDeck.oDeckType == CardGame.DeckType.Type_DrawDeck ||
				   oDeck.oDeckType == CardGame.DeckType.Type_DrawDeck1 ||
				   oDeck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
				{
					oCardDragList.Clear();		
					return;
				}
				else if(oDeck.oDeckType == CardGame.DeckType.Type_DrawDeckCards ||
					    oDeck.oDeckType == CardGame.DeckType.Type_Deck1 ||
					    oDeck.oDeckType == CardGame.DeckType.Type_Deck2 ||
					    oDeck.oDeckType == CardGame.DeckType.Type_Deck3 ||
					    oDeck.oDeckType == CardGame.DeckType.Type_Deck4 ||
					    oDeck.oDeckType == CardGame.DeckType.Type_Deck5 ||
					    oDeck.oDeckType == CardGame.DeckType.Type_Deck6 ||
					    oDeck.oDeckType == CardGame.DeckType.Type_Deck7)
				{
					// Onto Type_Deck1 to Type_Deck7: an empty deck takes only a leading card of
					// rank k, and a non-empty one needs bISCardValidSuite against its top card.
					// Rank k onto an empty deck falls through to the move. A refusal redraws the
					// source and calls FindCompatibleCard for the pressed card.
					CardGame.Card oSrcCard = (CardGame.Card)oCardDragList[0];
					if(oDeck.cards.Count == 0 && oSrcCard.Rank != CardGame.CardRank.k)
					{
						foreach(CardGame.Card c in oCardDragList)
						{
							c.gameobject.transform.position = c.oOrigPosit;
						}
						
						oSrcCard.Deck.vDrawDeck();
						oCardDragList.Clear();
						cardEffect.FindCompatibleCard(oCurrentCard);
						return;
					}
					else if(oDeck.cards.Count > 0)
					{
						bool bValid = false;					
						bValid = bISCardValidSuite(oSrcCard, oDeck.TopCard);
						if(bValid == false)
						{
							foreach(CardGame.Card c in oCardDragList)
							{
								if(oSrcCard.Suit != c.Suit)
								{
									c.gameobject.transform.position = c.oOrigPosit;
								}
							}
							
							oSrcCard.Deck.vDrawDeck();
							oCardDragList.Clear();
							cardEffect.FindCompatibleCard(oCurrentCard);
							return;
						}
					}
				}
				else if(oDeck.oDeckType == CardGame.DeckType.Type_DeckClub ||
					    oDeck.oDeckType == CardGame.DeckType.Type_DeckDiamond ||
					    oDeck.oDeckType == CardGame.DeckType.Type_DeckHeart ||
					    oDeck.oDeckType == CardGame.DeckType.Type_DeckSpad)
				{
					// Onto a suit deck the leading card's suit must equal DeckSuit and only a
					// single card may go. Rank a onto an empty deck passes outright; otherwise
					// bISCardValid decides against TopCard.
					CardGame.Card oSrcCard = (CardGame.Card)oCardDragList[0];
					if(oSrcCard.Suit != oDeck.DeckSuit)
					{
						oSrcCard.gameobject.transform.position = oSrcCard.oOrigPosit;
						oSrcCard.Deck.vDrawDeck();
						oCardDragList.Clear();
						return;
					}
					else if(oCardDragList.Count > 1)
					{
						foreach(CardGame.Card c in oCardDragList)
						{
							if(oSrcCard.Suit != c.Suit)
							{
								c.gameobject.transform.position = c.oOrigPosit;
							}
						}
						oSrcCard.Deck.vDrawDeck();
						oCardDragList.Clear();
						return;
					}
					else if(oCardDragList.Count == 1)
					{
						bool bValid = false;
						if(oSrcCard.Rank == CardGame.CardRank.a && oDeck.cards.Count == 0)
						{
							bValid = true;
						}
						else
						{
							bValid = bISCardValid(oSrcCard, oDeck.TopCard);
						}
						
						if(bValid == false)
						{
							foreach(CardGame.Card c in oCardDragList)
							{
								if(oSrcCard.Suit != c.Suit)
								{
									c.gameobject.transform.position = c.oOrigPosit;
								}
							}
							
							oSrcCard.Deck.vDrawDeck();
							oCardDragList.Clear();
							return;
						}
					}	
				}
				
				// Every passed check and any other deck type end here. The score is taken before
				// the move; each card is marked used and unparented, then Draw moves it onto oDeck
				// in list order.
				CardGame.Card oFromCard = (CardGame.Card)oCardDragList[oCardDragList.Count - 1];
				vDoScore(oFromCard.Deck, oDeck);
				foreach(CardGame.Card c in oCardDragList)
				{
					c.bUsed = true;
					c.gameobject.transform.parent = null;
					oFromCard.Deck.Draw(oDeck, c);
				}
				
				oDeck.vDrawDeck();
				oFromCard.Deck.vDrawDeck();
				cardEffect.CheckIfGameCanEnd();
				
				CardGame.instance.vPlayClick();
				// Positions after the redraw become the saved positions for the next drag.
				foreach(CardGame.Card c in oCardDragList)
				{
					c.oOrigPosit = c.gameobject.transform.position;
				}
				oCardDragList.Clear();
			}
			else
			{
				oCardDragList.Clear();
			}
		}
	}

	void Update()
	{
		if(bShowRay)
		{
			Debug.DrawRay(vRay.origin, vRay.direction * 10, Color.red);
		}
	}
		
	/// <summary>
	/// Used by the suit-deck checks. Ranks must be neighbours in CardRank's order, either way
	/// round, and rank a also pairs with Deuce and k. With CardRank values 6 and 7 either order
	/// passes; 5 on 7 gives a difference of 2 and fails, equal ranks give 0 and fail. A null card
	/// returns false.
	/// </summary>
	bool bISCardValid(CardGame.Card oSrcCard, CardGame.Card oCheckCard)
	{
		if(oSrcCard == null || oCheckCard == null)
		{
			return false;
		}
		
		if(oCheckCard.rank == CardGame.CardRank.a)
		{
			if(oSrcCard.rank == CardGame.CardRank.Deuce || oSrcCard.rank == CardGame.CardRank.k)
			{
				return true;
			}
		}
		if(oSrcCard.rank == CardGame.CardRank.a)
		{
			if(oCheckCard.rank == CardGame.CardRank.Deuce || oCheckCard.rank == CardGame.CardRank.k)
			{
				return true;
			}
		}
		
		int nDiff = (int)oCheckCard.rank - (int)oSrcCard.rank;
		nDiff = Math.Abs(nDiff);
		if(nDiff != 1)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Used by the Type_Deck1 to Type_Deck7 checks. Rank a never goes on. c with s form one suit
	/// group, d with h the other, and a card is refused on its own group. A top card of rank a then
	/// accepts Deuce or k. It has no null check, and callers only call it when the target deck
	/// holds cards.
	/// </summary>
	bool bISCardValidSuite(CardGame.Card oSrcCard, CardGame.Card oCheckCard)
	{
		if(oSrcCard.Rank == CardGame.CardRank.a)
		{
			return false;
		}
		if(oSrcCard.Suit == CardGame.CardSuit.c || oSrcCard.Suit == CardGame.CardSuit.s)
		{
			if(oCheckCard.Suit == CardGame.CardSuit.c || oCheckCard.Suit == CardGame.CardSuit.s)
			{
				return false;
			}
		}
		if(oSrcCard.Suit == CardGame.CardSuit.d || oSrcCard.Suit == CardGame.CardSuit.h)
		{
			if(oCheckCard.Suit == CardGame.CardSuit.d || oCheckCard.Suit == CardGame.CardSuit.h)
			{
				return false;
			}
		}
		if(oCheckCard.rank == CardGame.CardRank.a)
		{
			if(oSrcCard.rank == CardGame.CardRank.Deuce || oSrcCard.rank == CardGame.CardRank.k)
			{
				return true;
			}
		}
		if(oSrcCard.rank == CardGame.CardRank.a)
		{
			if(oCheckCard.rank == CardGame.CardRank.Deuce || oCheckCard.rank == CardGame.CardRank.k)
			{
				return true;
			}
		}
		// Otherwise the source must sit exactly one step below the top card: with the top card at
		// CardRank value 5, only 4 passes.
		if(oSrcCard.rank > oCheckCard.rank)
			return false;
		int nDiff = (int)oCheckCard.rank - (int)oSrcCard.rank;
		nDiff = Math.Abs(nDiff);
		if(nDiff != 1)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Adds to the static CardGame.nScore by the score levels of the two decks: Score_Waste to
	/// Score_Tableau gives 5; Score_Waste or Score_Tableau to Score_Foundation, and
	/// Score_Foundation to Score_Tableau, give 10. The pairs exclude each other, so a move adds at
	/// most once; Score_Tableau to Score_Tableau adds 0.
	/// </summary>
	void vDoScore(CardGame.Deck oFromDeck, CardGame.Deck oToDeck)
	{
		if(oFromDeck.nDeckScoreLevel == CardGame.DeckScoreLevel.Score_Waste && oToDeck.nDeckScoreLevel == CardGame.DeckScoreLevel.Score_Tableau)
		{		
			CardGame.nScore += 5;			
		}
		if(oFromDeck.nDeckScoreLevel == CardGame.DeckScoreLevel.Score_Waste && oToDeck.nDeckScoreLevel == CardGame.DeckScoreLevel.Score_Foundation)
		{		
			CardGame.nScore += 10;			
		}
		if(oFromDeck.nDeckScoreLevel == CardGame.DeckScoreLevel.Score_Tableau && oToDeck.nDeckScoreLevel == CardGame.DeckScoreLevel.Score_Foundation)
		{		
			CardGame.nScore += 10;			
		}
		if(oFromDeck.nDeckScoreLevel == CardGame.DeckScoreLevel.Score_Foundation && oToDeck.nDeckScoreLevel == CardGame.DeckScoreLevel.Score_Tableau)
		{		
			CardGame.nScore += 10;
		}
	}

	public void SetEnabled(bool val)
	{
		enabled = val;
	}

	public bool GetEnabled()
	{
		return enabled;
	}

	/// <summary>
	/// MoveCard acts on the first tick that finds this false.
	/// </summary>
	public void SetIsMoving(bool val)
	{
		isMoving = val;
	}

	public bool GetIsMoving()
	{
		return isMoving;
	}

	/// <summary>
	/// Pick-up and drop in one call with no tap timing; vRay is aimed through the cursor as it is
	/// now, and the cast stops at 100 units. After a move it calls FindCardsToMove for the pressed
	/// card and saves no new oOrigPosit.
	/// </summary>
	void OnTap()
	{
		// Each early return leaves bDrawDeckProc set until OnMouseUp or a later pass through the
		// check below clears it.
		if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeck)
		{
			bDrawDeckProc = true;
			CardGame.instance.vProcCard(true, oCurrentCard);
			return;
		}
		else
		{
			if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeck ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeck1 ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckClub  ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckDiamond ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckHeart ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckSpad)
			{
				bDrawDeckProc = true;
				return;
			}
			else
			{
				if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
				{
					if(oCurrentCard.Deck.cards.Count == 2 && oCurrentCard == oCurrentCard.Deck.TopCard)
					{
						oCurrentCard.bUsed = true;
					}
					else if(oCurrentCard.Deck.cards.Count == 1 && oCurrentCard == oCurrentCard.Deck.TopCard)
					{
						oCurrentCard.bUsed = true;
					}
				}
				if(oCurrentCard.bUsed == false)
				{
					bDrawDeckProc = true;
					return;
				}
				else
				{
					if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
					{
						oCurrentCard.oOrigPosit = oCurrentCard.gameobject.transform.position;
						if(oCurrentCard.bUsed == true)
							oCardDragList.Add(oCurrentCard);		
						
					}
					else
					{
						bool bFind = false;
						foreach(CardGame.Card c in oCurrentCard.Deck.cards)
						{
							if(bFind == false)
							{
								if(c == oCurrentCard)
									bFind = true;
								else
									continue;
							}
							
							c.oOrigPosit = c.gameobject.transform.position;
							if(c.bUsed == true)
								oCardDragList.Add(c);
						}
					}
					Vector3 pos = this.gameObject.transform.position ;
					pos.y = 0.5f;
					this.gameObject.transform.position = pos;
					screenPoint = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
					bShowRay = true;

					vRay = Camera.main.ScreenPointToRay(Input.mousePosition);
					Vector3 vec = vRay.origin;
					vec.y = 0.3f;
					vRay.origin = vec;
				}
			}

			// Reached only after a full pick-up, so a set flag here was left by an earlier call;
			// it is cleared and nothing drops.
			if(bDrawDeckProc == true)
			{
				bDrawDeckProc = false;
				return;
			}
			else
			{
				
				foreach(CardGame.Card c in oCardDragList)
				{
					c.gameobject.transform.position = c.oOrigPosit;
				}		
				
				oCurrentCard.Deck.vDrawDeck();
				bShowRay = false;
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(vRay, out hit, 100))
				{
					CardGame.Deck oDeck = null;
					CardGame.Card oCard = null;
					CardGame.instance.vProcDrop(hit.collider.gameObject.name, hit.collider.gameObject, oCurrentCard, out oDeck, out oCard);
					if(oCard != null)
					{
						oDeck = oCard.Deck;	
					}
					if(oDeck.oDeckType == CardGame.DeckType.Type_DrawDeck ||
					   oDeck.oDeckType == CardGame.DeckType.Type_DrawDeck1 ||
					   oDeck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
					{
						oCardDragList.Clear();	
						return;
					}
					else if(oDeck.oDeckType == CardGame.DeckType.Type_DrawDeckCards ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck1 ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck2 ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck3 ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck4 ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck5 ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck6 ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck7)
					{
						CardGame.Card oSrcCard = (CardGame.Card)oCardDragList[0];
						if(oDeck.cards.Count == 0 && oSrcCard.Rank != CardGame.CardRank.k)
						{
							foreach(CardGame.Card c in oCardDragList)
							{
								c.gameobject.transform.position = c.oOrigPosit;
							}
							
							oSrcCard.Deck.vDrawDeck();
							oCardDragList.Clear();
							
							cardEffect.FindCompatibleCard(oCurrentCard);
							return;
						}
						else if(oDeck.cards.Count > 0)
						{
							bool bValid = false;					
							bValid = bISCardValidSuite(oSrcCard, oDeck.TopCard);
							
							if(bValid == false)
							{
								foreach(CardGame.Card c in oCardDragList)
								{
									if(oSrcCard.Suit != c.Suit)
									{
										c.gameobject.transform.position = c.oOrigPosit;
									}
								}
								
								oSrcCard.Deck.vDrawDeck();
								oCardDragList.Clear();
								cardEffect.FindCompatibleCard(oCurrentCard);
								return;
							}
						}
					}
					else if(oDeck.oDeckType == CardGame.DeckType.Type_DeckClub ||
							oDeck.oDeckType == CardGame.DeckType.Type_DeckDiamond ||
							oDeck.oDeckType == CardGame.DeckType.Type_DeckHeart ||
							oDeck.oDeckType == CardGame.DeckType.Type_DeckSpad)
					{
						CardGame.Card oSrcCard = (CardGame.Card)oCardDragList[0];
						if(oSrcCard.Suit != oDeck.DeckSuit)
						{
							oSrcCard.gameobject.transform.position = oSrcCard.oOrigPosit;
							oSrcCard.Deck.vDrawDeck();
							oCardDragList.Clear();
							return;
						}
						else if(oCardDragList.Count > 1)
						{
							foreach(CardGame.Card c in oCardDragList)
							{
								if(oSrcCard.Suit != c.Suit)
								{
									c.gameobject.transform.position = c.oOrigPosit;
								}
							}
							oSrcCard.Deck.vDrawDeck();
							oCardDragList.Clear();
							return;
						}
						else if(oCardDragList.Count == 1)
						{
							bool bValid = false;
							if(oSrcCard.Rank == CardGame.CardRank.a && oDeck.cards.Count == 0)
							{
								bValid = true;
							}
							else
							{
								bValid = bISCardValid(oSrcCard, oDeck.TopCard);
							}
							
							if(bValid == false)
							{
								foreach(CardGame.Card c in oCardDragList)
								{
									if(oSrcCard.Suit != c.Suit)
									{
										c.gameobject.transform.position = c.oOrigPosit;
									}
								}
								
								oSrcCard.Deck.vDrawDeck();
								oCardDragList.Clear();
								return;
							}
						}	
					}
					
					// The list is cleared before the redraw; FindCardsToMove runs before the
					// end-of-game check.
					CardGame.Card oFromCard = (CardGame.Card)oCardDragList[oCardDragList.Count - 1];
					vDoScore(oFromCard.Deck, oDeck);
					foreach(CardGame.Card c in oCardDragList)
					{
						c.bUsed = true;
						c.gameobject.transform.parent = null;
						oFromCard.Deck.Draw(oDeck, c);
					}
					oCardDragList.Clear();					
					oDeck.vDrawDeck();
					oFromCard.Deck.vDrawDeck();
					
					cardEffect.FindCardsToMove(oCurrentCard);
					cardEffect.CheckIfGameCanEnd();
					
					CardGame.instance.vPlayClick();
				}
				else
				{
					oCardDragList.Clear();
				}
			}
		}
	}

	/// <summary>
	/// Same steps as OnTap, but a refused drop onto Type_Deck1 to Type_Deck7 makes no
	/// FindCompatibleCard call.
	/// </summary>
	void MoveCardsGroup()
	{
		if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeck)
		{
			bDrawDeckProc = true;
			CardGame.instance.vProcCard(true, oCurrentCard);
			return;
		}
		else
		{
			if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeck ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeck1 ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckClub  ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckDiamond ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckHeart ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckSpad)
			{
				bDrawDeckProc = true;
				return;
			}
			else
			{
				if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
				{
					if(oCurrentCard.Deck.cards.Count == 2 && oCurrentCard == oCurrentCard.Deck.TopCard)
					{
						oCurrentCard.bUsed = true;
					}
					else if(oCurrentCard.Deck.cards.Count == 1 && oCurrentCard == oCurrentCard.Deck.TopCard)
					{
						oCurrentCard.bUsed = true;
					}
				}
				if(oCurrentCard.bUsed == false)
				{
					bDrawDeckProc = true;
					return;
				}
				else
				{
					if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
					{
						oCurrentCard.oOrigPosit = oCurrentCard.gameobject.transform.position;
						if(oCurrentCard.bUsed == true)
							oCardDragList.Add(oCurrentCard);		
						
					}
					else
					{
						bool bFind = false;
						foreach(CardGame.Card c in oCurrentCard.Deck.cards)
						{
							if(bFind == false)
							{
								if(c == oCurrentCard)
									bFind = true;
								else
									continue;
							}
							
							c.oOrigPosit = c.gameobject.transform.position;
							if(c.bUsed == true)
								oCardDragList.Add(c);
						}
					}
					Vector3 pos = this.gameObject.transform.position ;
					pos.y = 0.5f;
					this.gameObject.transform.position = pos;
					screenPoint = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
					bShowRay = true;
					
					vRay = Camera.main.ScreenPointToRay(Input.mousePosition);
					Vector3 vec = vRay.origin;
					vec.y = 0.3f;
					vRay.origin = vec;
				}
			}
			
			if(bDrawDeckProc == true)
			{
				bDrawDeckProc = false;
				return;
			}
			else
			{
				
				foreach(CardGame.Card c in oCardDragList)
				{
					c.gameobject.transform.position = c.oOrigPosit;
				}		
				
				oCurrentCard.Deck.vDrawDeck();
				bShowRay = false;
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(vRay, out hit, 100))
				{
					CardGame.Deck oDeck = null;
					CardGame.Card oCard = null;
					CardGame.instance.vProcDrop(hit.collider.gameObject.name, hit.collider.gameObject, oCurrentCard, out oDeck, out oCard);
					if(oCard != null)
					{
						oDeck = oCard.Deck;	
					}
					if(oDeck.oDeckType == CardGame.DeckType.Type_DrawDeck ||
					   oDeck.oDeckType == CardGame.DeckType.Type_DrawDeck1 ||
					   oDeck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
					{
						oCardDragList.Clear();	
						return;
					}
					else if(oDeck.oDeckType == CardGame.DeckType.Type_DrawDeckCards ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck1 ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck2 ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck3 ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck4 ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck5 ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck6 ||
							oDeck.oDeckType == CardGame.DeckType.Type_Deck7)
					{
						CardGame.Card oSrcCard = (CardGame.Card)oCardDragList[0];
						if(oDeck.cards.Count == 0 && oSrcCard.Rank != CardGame.CardRank.k)
						{
							foreach(CardGame.Card c in oCardDragList)
							{
								c.gameobject.transform.position = c.oOrigPosit;
							}
							
							oSrcCard.Deck.vDrawDeck();
							oCardDragList.Clear();
							return;
						}
						else if(oDeck.cards.Count > 0)
						{
							bool bValid = false;					
							bValid = bISCardValidSuite(oSrcCard, oDeck.TopCard);
							
							if(bValid == false)
							{
								foreach(CardGame.Card c in oCardDragList)
								{
									if(oSrcCard.Suit != c.Suit)
									{
										c.gameobject.transform.position = c.oOrigPosit;
									}
								}
								
								oSrcCard.Deck.vDrawDeck();
								oCardDragList.Clear();
								return;
							}
						}
					}
					else if(oDeck.oDeckType == CardGame.DeckType.Type_DeckClub ||
							oDeck.oDeckType == CardGame.DeckType.Type_DeckDiamond ||
							oDeck.oDeckType == CardGame.DeckType.Type_DeckHeart ||
							oDeck.oDeckType == CardGame.DeckType.Type_DeckSpad)
					{
						CardGame.Card oSrcCard = (CardGame.Card)oCardDragList[0];
						if(oSrcCard.Suit != oDeck.DeckSuit)
						{
							oSrcCard.gameobject.transform.position = oSrcCard.oOrigPosit;
							oSrcCard.Deck.vDrawDeck();
							oCardDragList.Clear();
							return;
						}
						else if(oCardDragList.Count > 1)
						{
							foreach(CardGame.Card c in oCardDragList)
							{
								if(oSrcCard.Suit != c.Suit)
								{
									c.gameobject.transform.position = c.oOrigPosit;
								}
							}
							oSrcCard.Deck.vDrawDeck();
							oCardDragList.Clear();
							return;
						}
						else if(oCardDragList.Count == 1)
						{
							bool bValid = false;
							if(oSrcCard.Rank == CardGame.CardRank.a && oDeck.cards.Count == 0)
							{
								bValid = true;
							}
							else
							{
								bValid = bISCardValid(oSrcCard, oDeck.TopCard);
							}
							
							if(bValid == false)
							{
								foreach(CardGame.Card c in oCardDragList)
								{
									if(oSrcCard.Suit != c.Suit)
									{
										c.gameobject.transform.position = c.oOrigPosit;
									}
								}
								
								oSrcCard.Deck.vDrawDeck();
								oCardDragList.Clear();
								return;
							}
						}	
					}
					
					CardGame.Card oFromCard = (CardGame.Card)oCardDragList[oCardDragList.Count - 1];
					vDoScore(oFromCard.Deck, oDeck);
					foreach(CardGame.Card c in oCardDragList)
					{
						c.bUsed = true;
						c.gameobject.transform.parent = null;
						oFromCard.Deck.Draw(oDeck, c);
					}
					oCardDragList.Clear();					
					oDeck.vDrawDeck();
					oFromCard.Deck.vDrawDeck();
					
					cardEffect.FindCardsToMove(oCurrentCard);
					cardEffect.CheckIfGameCanEnd();
					
					CardGame.instance.vPlayClick();
				}
				else
				{
					oCardDragList.Clear();
				}
			}
		}
	}
	/// <summary>
	/// Runs from OnMouseUp on the second tap, using the cards OnMouseDown listed for that press.
	/// The target comes from vProcDrop given DeckDiscard and the card's own object, not from
	/// anything under the cursor; the usual checks decide the move, and refusals make no
	/// FindCompatibleCard call.
	/// </summary>
	void OnDoubleTap()
	{
		// OnMouseUp returned before its own flag check, so a press that picked nothing up is
		// cleared here.
		if(bDrawDeckProc == true)
		{
			bDrawDeckProc = false;
			return;
		}
		else
		{
			
			foreach(CardGame.Card c in oCardDragList)
			{
				c.gameobject.transform.position = c.oOrigPosit;
			}		
			
			oCurrentCard.Deck.vDrawDeck();
			bShowRay = false;
			
			
			CardGame.Deck oDeck = null;
			CardGame.Card oCard = null;
			CardGame.instance.vProcDrop("DeckDiscard", oCurrentCard.gameobject, oCurrentCard, out oDeck, out oCard);
			if(oCard != null)
			{
				oDeck = oCard.Deck;	
			}
			if(oDeck.oDeckType == CardGame.DeckType.Type_DrawDeck ||
			   oDeck.oDeckType == CardGame.DeckType.Type_DrawDeck1 ||
			   oDeck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
			{
				oCardDragList.Clear();	
				return;
			}
			else if(oDeck.oDeckType == CardGame.DeckType.Type_DrawDeckCards ||
			        oDeck.oDeckType == CardGame.DeckType.Type_Deck1 ||
			        oDeck.oDeckType == CardGame.DeckType.Type_Deck2 ||
			        oDeck.oDeckType == CardGame.DeckType.Type_Deck3 ||
			        oDeck.oDeckType == CardGame.DeckType.Type_Deck4 ||
			        oDeck.oDeckType == CardGame.DeckType.Type_Deck5 ||
			        oDeck.oDeckType == CardGame.DeckType.Type_Deck6 ||
			        oDeck.oDeckType == CardGame.DeckType.Type_Deck7)
			{
				CardGame.Card oSrcCard = (CardGame.Card)oCardDragList[0];
				if(oDeck.cards.Count == 0 && oSrcCard.Rank != CardGame.CardRank.k)
				{
					foreach(CardGame.Card c in oCardDragList)
					{
						c.gameobject.transform.position = c.oOrigPosit;
					}
					
					oSrcCard.Deck.vDrawDeck();
					oCardDragList.Clear();
					return;
				}
				else if(oDeck.cards.Count > 0)
				{
					bool bValid = false;					
					bValid = bISCardValidSuite(oSrcCard, oDeck.TopCard);
					
					if(bValid == false)
					{
						foreach(CardGame.Card c in oCardDragList)
						{
							if(oSrcCard.Suit != c.Suit)
							{
								c.gameobject.transform.position = c.oOrigPosit;
							}
						}
						
						oSrcCard.Deck.vDrawDeck();
						oCardDragList.Clear();
						return;
					}
				}
			}
			else if(oDeck.oDeckType == CardGame.DeckType.Type_DeckClub ||
			        oDeck.oDeckType == CardGame.DeckType.Type_DeckDiamond ||
			        oDeck.oDeckType == CardGame.DeckType.Type_DeckHeart ||
			        oDeck.oDeckType == CardGame.DeckType.Type_DeckSpad)
			{
				CardGame.Card oSrcCard = (CardGame.Card)oCardDragList[0];
				if(oSrcCard.Suit != oDeck.DeckSuit)
				{
					oSrcCard.gameobject.transform.position = oSrcCard.oOrigPosit;
					oSrcCard.Deck.vDrawDeck();
					oCardDragList.Clear();
					return;
				}
				else if(oCardDragList.Count > 1)
				{
					foreach(CardGame.Card c in oCardDragList)
					{
						if(oSrcCard.Suit != c.Suit)
						{
							c.gameobject.transform.position = c.oOrigPosit;
						}
					}
					oSrcCard.Deck.vDrawDeck();
					oCardDragList.Clear();
					return;
				}
				else if(oCardDragList.Count == 1)
				{
					bool bValid = false;
					if(oSrcCard.Rank == CardGame.CardRank.a && oDeck.cards.Count == 0)
					{
						bValid = true;
					}
					else
					{
						bValid = bISCardValid(oSrcCard, oDeck.TopCard);
					}
					
					if(bValid == false)
					{
						foreach(CardGame.Card c in oCardDragList)
						{
							if(oSrcCard.Suit != c.Suit)
							{
								c.gameobject.transform.position = c.oOrigPosit;
							}
						}
						
						oSrcCard.Deck.vDrawDeck();
						oCardDragList.Clear();
						return;
					}
				}	
			}
			
			CardGame.Card oFromCard = (CardGame.Card)oCardDragList[oCardDragList.Count - 1];
			vDoScore(oFromCard.Deck, oDeck);
			foreach(CardGame.Card c in oCardDragList)
			{
				c.bUsed = true;
				c.gameobject.transform.parent = null;
				oFromCard.Deck.Draw(oDeck, c);
			}
			oCardDragList.Clear();
			
			oDeck.vDrawDeck();
			oFromCard.Deck.vDrawDeck();
			// cardEffect.Move gets the pressed card and its oOrigPosit, the position saved before
			// this press lifted it.
			cardEffect.Move(oCurrentCard,oCurrentCard.oOrigPosit );
			cardEffect.CheckIfGameCanEnd();
			
			CardGame.instance.vPlayClick();
		}
	}

	/// <summary>
	/// Like OnDoubleTap, the target comes from vProcDrop with DeckDiscard, but no oOrigPosit is
	/// saved and no card is put back; a refusal at most redraws the source and clears the list. A
	/// move starts MoveCard.
	/// </summary>
	void AutoMove()
	{
		if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeck)
		{
			bDrawDeckProc = true;
			CardGame.instance.vProcCard(true, oCurrentCard);
			return;
		}
		else
		{
			if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeck ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeck1 ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckClub  ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckDiamond ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckHeart ||
			   oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DeckSpad)
			{
				bDrawDeckProc = true;
				return;
			}
			else
			{
				if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
				{
					if(oCurrentCard.Deck.cards.Count == 2 && oCurrentCard == oCurrentCard.Deck.TopCard)
					{
						oCurrentCard.bUsed = true;
					}
					else if(oCurrentCard.Deck.cards.Count == 1 && oCurrentCard == oCurrentCard.Deck.TopCard)
					{
						oCurrentCard.bUsed = true;
					}
				}
				if(oCurrentCard.bUsed == false)
				{
					bDrawDeckProc = true;
					return;
				}
				else
				{
					// oOrigPosit keeps the value from an earlier pick-up, and MoveCard later
					// passes that to cardEffect.Move.
					if(oCurrentCard.Deck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
					{
						if(oCurrentCard.bUsed == true)
							oCardDragList.Add(oCurrentCard);		
						
					}
					else
					{
						bool bFind = false;
						foreach(CardGame.Card c in oCurrentCard.Deck.cards)
						{
							if(bFind == false)
							{
								if(c == oCurrentCard)
									bFind = true;
								else
									continue;
							}
							
							if(c.bUsed == true)
								oCardDragList.Add(c);
						}
					}
					Vector3 pos = this.gameObject.transform.position ;
					pos.y = 0.5f;
					this.gameObject.transform.position = pos;
					screenPoint = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
					bShowRay = true;
				}
			}
			
			if(bDrawDeckProc == true)
			{
				bDrawDeckProc = false;
				return;
			}
			else
			{	
				
				oCurrentCard.Deck.vDrawDeck();
				bShowRay = false;
				
				
				CardGame.Deck oDeck = null;
				CardGame.Card oCard = null;
				CardGame.instance.vProcDrop("DeckDiscard", oCurrentCard.gameobject, oCurrentCard, out oDeck, out oCard);
				if(oCard != null)
				{
					oDeck = oCard.Deck;	
				}
				if(oDeck.oDeckType == CardGame.DeckType.Type_DrawDeck ||
				   oDeck.oDeckType == CardGame.DeckType.Type_DrawDeck1 ||
				   oDeck.oDeckType == CardGame.DeckType.Type_DrawDeckCards)
				{
					oCardDragList.Clear();	
					return;
				}
				else if(oDeck.oDeckType == CardGame.DeckType.Type_DrawDeckCards ||
				        oDeck.oDeckType == CardGame.DeckType.Type_Deck1 ||
				        oDeck.oDeckType == CardGame.DeckType.Type_Deck2 ||
				        oDeck.oDeckType == CardGame.DeckType.Type_Deck3 ||
				        oDeck.oDeckType == CardGame.DeckType.Type_Deck4 ||
				        oDeck.oDeckType == CardGame.DeckType.Type_Deck5 ||
				        oDeck.oDeckType == CardGame.DeckType.Type_Deck6 ||
				        oDeck.oDeckType == CardGame.DeckType.Type_Deck7)
				{
					CardGame.Card oSrcCard = (CardGame.Card)oCardDragList[0];
					if(oDeck.cards.Count == 0 && oSrcCard.Rank != CardGame.CardRank.k)
					{
						oSrcCard.Deck.vDrawDeck();
						oCardDragList.Clear();
						return;
					}
					else if(oDeck.cards.Count > 0)
					{
						bool bValid = false;					
						bValid = bISCardValidSuite(oSrcCard, oDeck.TopCard);
						
						if(bValid == false)
						{
							oSrcCard.Deck.vDrawDeck();
							oCardDragList.Clear();
							return;
						}
					}
				}
				else if(oDeck.oDeckType == CardGame.DeckType.Type_DeckClub ||
				        oDeck.oDeckType == CardGame.DeckType.Type_DeckDiamond ||
				        oDeck.oDeckType == CardGame.DeckType.Type_DeckHeart ||
				        oDeck.oDeckType == CardGame.DeckType.Type_DeckSpad)
				{
					CardGame.Card oSrcCard = (CardGame.Card)oCardDragList[0];
					if(oSrcCard.Suit != oDeck.DeckSuit)
					{
						oSrcCard.Deck.vDrawDeck();
						oCardDragList.Clear();
						return;
					}
					else if(oCardDragList.Count > 1)
					{
						oSrcCard.Deck.vDrawDeck();
						oCardDragList.Clear();
						return;
					}
					else if(oCardDragList.Count == 1)
					{
						bool bValid = false;
						if(oSrcCard.Rank == CardGame.CardRank.a && oDeck.cards.Count == 0)
						{
							bValid = true;
						}
						else
						{
							bValid = bISCardValid(oSrcCard, oDeck.TopCard);
						}
						
						if(bValid == false)
						{
							oSrcCard.Deck.vDrawDeck();
							oCardDragList.Clear();
							return;
						}
					}	
				}
				
				CardGame.Card oFromCard = (CardGame.Card)oCardDragList[oCardDragList.Count - 1];
				vDoScore(oFromCard.Deck, oDeck);
				foreach(CardGame.Card c in oCardDragList)
				{
					c.bUsed = true;
					c.gameobject.transform.parent = null;
					oFromCard.Deck.Draw(oDeck, c);
				}
				oCardDragList.Clear();
				
				oDeck.vDrawDeck();
				oFromCard.Deck.vDrawDeck();

				// Polls every 0.1 s from now, so the effect waits until isMoving is false.
				InvokeRepeating("MoveCard", 0, 0.1f);
			}
		}
	}

	/// <summary>
	/// While isMoving stays true each tick does nothing. The first tick that finds it false plays
	/// the particle system on the card's StarsParticleSystem(Clone) child, calls cardEffect.Move
	/// toward oOrigPosit, plays the click and cancels itself. The card object must have that child.
	/// </summary>
	void MoveCard()
	{
		if(!isMoving)
		{
			oCurrentCard.gameobject.transform.FindChild("StarsParticleSystem(Clone)").particleSystem.Play();
			cardEffect.Move(oCurrentCard, oCurrentCard.oOrigPosit);
			CardGame.instance.vPlayClick();
			CancelInvoke("MoveCard");
		}
	}	
}
