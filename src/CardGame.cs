using UnityEngine;
using System.Collections.Generic;

public class CardGame : MonoBehaviour {

	public enum DeckType {
		Type_DrawDeck, Type_DrawDeck1, Type_DrawDeckCards,
		Type_Deck1, Type_Deck2, Type_Deck3, Type_Deck4, Type_Deck5, Type_Deck6, Type_Deck7,
		Type_DeckClub, Type_DeckDiamond, Type_DeckHeart, Type_DeckSpad
	}
	// Foundations are listed in the same order as their DeckType.
	public enum CardSuit { c, d, h, s }
	// One apart in order: the rules subtract ranks.
	public enum CardRank { a, Deuce, Three, Four, Five, Six, Seven, Eight, Nine, Ten, j, q, k }
	public enum DeckScoreLevel { Score_Stock, Score_Waste, Score_Tableau, Score_Foundation }

	public class Card {
		public GameObject gameobject;
		public Vector3 oOrigPosit;
		// A playable card: face up in a column, or the top of the waste's fan.
		public bool bUsed;
		public Deck Deck;
		public CardRank rank;
		public CardSuit Suit;

		public CardRank Rank { get { return rank; } }

		/// <summary>
		/// Named by suit and rank, such as h7 or sk; the card sits on the deck's top.
		/// </summary>
		public Card (CardSuit oSuit, CardRank oRank, Deck oDeck) {
			Suit = oSuit;
			rank = oRank;
			Deck = oDeck;
			oDeck.cards.Add (this);
			string strRank = (oRank == CardRank.a || oRank >= CardRank.j) ? oRank.ToString () : ((int)oRank + 1).ToString ();
			gameobject = new GameObject (oSuit.ToString () + strRank);
			gameobject.AddComponent<MeshRenderer> ();
			gameobject.AddComponent<BoxCollider> ().size = new Vector3 (1.0f, 0.005f, 1.4f);
			gameobject.AddComponent<CardDragDrop> ().oCurrentCard = this;
			GameObject oStars = (GameObject)Object.Instantiate (Resources.Load ("StarsParticleSystem"));
			oStars.transform.parent = gameobject.transform;
		}
	}

	public class Deck {
		// Bottom card first.
		public List<Card> cards = new List<Card> ();
		public DeckType oDeckType;
		public CardSuit DeckSuit;
		public DeckScoreLevel nDeckScoreLevel;
		// The scene object named after the type without "Type_", where the deck lies.
		public GameObject oPlace;

		public List<Card> Cards { get { return cards; } }
		public Card TopCard { get { return cards.Count > 0 ? cards [cards.Count - 1] : null; } }

		public Deck (DeckType oType, DeckScoreLevel nLevel) {
			oDeckType = oType;
			nDeckScoreLevel = nLevel;
			oPlace = GameObject.Find (oType.ToString ().Substring (5));
		}

		public bool bIsColumn () {
			return oDeckType >= DeckType.Type_Deck1 && oDeckType <= DeckType.Type_Deck7;
		}

		/// <summary>
		/// Moves c from this deck onto the top of oTo, and lays this deck out again, so that a column
		/// card it uncovers turns up.
		/// </summary>
		public void Draw (Deck oTo, Card c) {
			cards.Remove (c);
			oTo.cards.Add (c);
			c.Deck = oTo;
			vDrawDeck ();
		}

		/// <summary>
		/// Lays the cards out from the deck's place, each 0.01 higher than the one under it: a column
		/// fans down the table, the waste's fan spreads side by side, other decks stack. A column's
		/// face-down top card is turned up.
		/// </summary>
		public void vDrawDeck () {
			for (int i = 0; i < cards.Count; i++) {
				Vector3 oPos = oPlace.transform.position;
				oPos.y += 0.01f * (i + 1);
				if (bIsColumn ())
					oPos.z -= 0.3f * i;
				else if (oDeckType == DeckType.Type_DrawDeckCards)
					oPos.x += 0.3f * i;
				cards [i].gameobject.transform.position = oPos;
			}
			if (bIsColumn () && TopCard != null && !TopCard.bUsed) {
				TopCard.bUsed = true;
				instance.GetComponent<CardEffectScript> ().FlipToFront (TopCard.gameobject.transform);
			}
		}
	}

	public static CardGame instance;
	public static int nScore = 0;
	public static bool bShowInstructions = false;
	public static bool bDestroyAd = false;

	public TextMesh oScoreText;
	public GameObject oInstructions;

	public Deck oDrawDeck;
	public Deck oDrawDeckCards;
	public Deck oDrawDeckHidden;
	public Deck[] oGameDecks = new Deck[7];
	// The foundations, by CardSuit.
	public Deck[] oSuitDecks = new Deck[4];
	List<Deck> oDecks = new List<Deck> ();

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Deals a shuffled game: columns of 1 to 7 cards with their top cards playable, the other 24 in
	/// the stock face down; then the shuffle effect brings them in.
	/// </summary>
	void Start () {
		nScore = 0;
		oDrawDeck = oNewDeck (DeckType.Type_DrawDeck, DeckScoreLevel.Score_Stock);
		oDrawDeckHidden = oNewDeck (DeckType.Type_DrawDeck1, DeckScoreLevel.Score_Waste);
		oDrawDeckCards = oNewDeck (DeckType.Type_DrawDeckCards, DeckScoreLevel.Score_Waste);
		for (int d = 0; d < 7; d++)
			oGameDecks [d] = oNewDeck (DeckType.Type_Deck1 + d, DeckScoreLevel.Score_Tableau);
		for (int s = 0; s < 4; s++) {
			oSuitDecks [s] = oNewDeck (DeckType.Type_DeckClub + s, DeckScoreLevel.Score_Foundation);
			oSuitDecks [s].DeckSuit = (CardSuit)s;
		}

		for (int s = 0; s < 4; s++)
			for (int r = 0; r < 13; r++)
				new Card ((CardSuit)s, (CardRank)r, oDrawDeck);
		List<Card> oPack = oDrawDeck.cards;
		GameObject[] aCardObjects = new GameObject[oPack.Count];
		for (int i = oPack.Count - 1; i > 0; i--) {
			int j = Random.Range (0, i + 1);
			Card oSwap = oPack [i];
			oPack [i] = oPack [j];
			oPack [j] = oSwap;
		}
		for (int i = 0; i < oPack.Count; i++)
			aCardObjects [i] = oPack [i].gameobject;

		for (int d = 0; d < 7; d++) {
			for (int n = 0; n <= d; n++)
				oDrawDeck.Draw (oGameDecks [d], oDrawDeck.TopCard);
			oGameDecks [d].TopCard.bUsed = true;
			oGameDecks [d].TopCard.gameobject.GetComponent<CardDragDrop> ().SetEnabled (true);
		}
		foreach (Deck oDeck in oDecks)
			oDeck.vDrawDeck ();
		GetComponent<CardEffectScript> ().Shuffling (aCardObjects);
	}

	Deck oNewDeck (DeckType oType, DeckScoreLevel nLevel) {
		Deck oDeck = new Deck (oType, nLevel);
		oDecks.Add (oDeck);
		return oDeck;
	}

	/// <summary>
	/// Shows the score and the instructions; the first click while they show closes them.
	/// </summary>
	void Update () {
		oScoreText.text = "Score: " + nScore;
		if (oInstructions.activeSelf && Input.GetMouseButtonDown (0))
			bShowInstructions = false;
		oInstructions.SetActive (bShowInstructions);
	}

	/// <summary>
	/// A press on the stock: the fan goes under, into the hidden waste, and up to three cards go
	/// from the stock onto the fan, its top one playable. The caller turns the fan up.
	/// </summary>
	public void vProcCard (bool bDraw, Card oCard) {
		while (oDrawDeckCards.TopCard != null) {
			oDrawDeckCards.cards [0].bUsed = false;
			oDrawDeckCards.Draw (oDrawDeckHidden, oDrawDeckCards.cards [0]);
		}
		for (int n = 0; n < 3 && oDrawDeck.TopCard != null; n++)
			oDrawDeck.Draw (oDrawDeckCards, oDrawDeck.TopCard);
		if (oDrawDeckCards.TopCard != null)
			oDrawDeckCards.TopCard.bUsed = true;
		oDrawDeckHidden.vDrawDeck ();
		oDrawDeckCards.vDrawDeck ();
	}

	/// <summary>
	/// A press on the empty stock: the waste goes back face down, its first dealt card on top, and
	/// the next cards are dealt.
	/// </summary>
	public void vTurnDeckClick (bool bDraw) {
		CardEffectScript oEffect = GetComponent<CardEffectScript> ();
		foreach (Deck oWaste in new Deck[] { oDrawDeckCards, oDrawDeckHidden }) {
			while (oWaste.TopCard != null) {
				Card oCard = oWaste.TopCard;
				oCard.bUsed = false;
				oEffect.FlipToBack (oCard.gameobject.transform);
				oWaste.Draw (oDrawDeck, oCard);
			}
		}
		vProcCard (bDraw, null);
	}

	/// <summary>
	/// Resolves a drop: "DeckDiscard" is the foundation of the card's suit, a deck's place is that
	/// deck, a card is that card; anything else is the card's own deck, so the move is refused.
	/// </summary>
	public void vProcDrop (string strName, GameObject oObject, Card oCurrent, out Deck oDeck, out Card oCard) {
		oCard = null;
		oDeck = oCurrent.Deck;
		if (strName == "DeckDiscard") {
			oDeck = oSuitDecks [(int)oCurrent.Suit];
			return;
		}
		foreach (Deck oPlaceDeck in oDecks) {
			if (oPlaceDeck.oPlace.name == strName) {
				oDeck = oPlaceDeck;
				return;
			}
		}
		CardDragDrop oDrag = oObject.GetComponent<CardDragDrop> ();
		if (oDrag != null) {
			oCard = oDrag.oCurrentCard;
			oDeck = oCard.Deck;
		}
	}

	public void vPlayClick () {
		SoundEffect.Play (Sound.click);
	}

	public bool bCheckGameOver () {
		int nCards = 0;
		foreach (Deck oDeck in oSuitDecks)
			nCards += oDeck.cards.Count;
		return nCards == 52;
	}
}
