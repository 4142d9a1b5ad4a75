using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on, related cases grouped.
public class RuleTests : Table
{
	// A card from the waste dropped on a column's top card, or on the empty first column.
	[Theory]
	[InlineData ("s6", "h7", true)]
	[InlineData ("c6", "s7", false)]
	[InlineData ("h8", "s7", false)]
	[InlineData ("h5", "s7", false)]
	[InlineData ("sk", "Deck1", true)]
	[InlineData ("sq", "Deck1", false)]
	[InlineData ("ha", "s2", false)]
	[InlineData ("d2", "sa", true)]
	[InlineData ("dk", "sa", true)]
	public void ColumnTakesOtherColourOneLowerAndKingsWhenEmpty (string card, string target, bool moved)
	{
		Deal ();
		Put (Game.oGameDecks [0].TopCard.gameobject.name, Game.oDrawDeck, false);
		if (target != "Deck1")
			Put (target, Game.oGameDecks [1]);
		Put (card, Game.oDrawDeckCards);
		Do ("drag " + card + " " + target);
		Assert.Equal (moved, Card (card).Deck != Game.oDrawDeckCards);
	}

	// A card from a column, with another card on it or not, dropped on the hearts.
	[Theory]
	[InlineData ("", "ha", "", true)]
	[InlineData ("", "h2", "", false)]
	[InlineData ("", "ca", "", false)]
	[InlineData ("ha", "h2", "", true)]
	[InlineData ("ha", "h3", "", false)]
	[InlineData ("ha", "h2", "c5", false)]
	public void FoundationTakesItsSuitOneCardAtATime (string home, string card, string onCard, bool moved)
	{
		Deal ();
		CardGame.Deck hearts = Game.oSuitDecks [(int)CardGame.CardSuit.h];
		if (home != "")
			Put (home, hearts);
		Put (card, Game.oGameDecks [0]);
		if (onCard != "")
			Put (onCard, Game.oGameDecks [0]);
		Do ("drag " + card + " DeckHeart");
		Assert.Equal (moved, Card (card).Deck == hearts);
	}

	[Theory]
	[InlineData (true, "h7", 5)]
	[InlineData (true, "DeckSpad", 10)]
	[InlineData (false, "DeckSpad", 10)]
	[InlineData (false, "h7", 0)]
	public void ScoreCountsWasteTableauAndFoundationMoves (bool fromWaste, string target, int score)
	{
		Deal ();
		Put ("h7", Game.oGameDecks [1]);
		Put ("sa", fromWaste ? Game.oDrawDeckCards : Game.oGameDecks [0]);
		Put ("s6", fromWaste ? Game.oDrawDeckCards : Game.oGameDecks [0]);
		if (target == "DeckSpad")
			Put ("s5", Game.oSuitDecks [3]);
		Do ("drag s6 " + target);
		Assert.Equal (score, CardGame.nScore);
	}

	[Fact]
	public void RecycleFloorsTheScoreAndNeedsAnEmptyStock ()
	{
		Deal ();
		CardGame.nScore = 10;
		GameObject.Find ("DrawDeck").SendMessage ("OnMouseDown");
		Assert.Equal (10, CardGame.nScore);
		Assert.Empty (Game.oDrawDeckCards.cards);
		for (int n = 0; n < 9; n++)
			Do ("click DrawDeck");
		Assert.Equal (0, CardGame.nScore);
		Assert.Equal (21, Game.oDrawDeck.cards.Count);
	}

	// Two quick taps send the ace home; a slow second tap or a long press first do not.
	[Theory]
	[InlineData ("click ha,click ha", true)]
	[InlineData ("click ha,wait 2.5,click ha", false)]
	[InlineData ("down ha,wait 2,up,click ha", false)]
	public void DoubleTapIsTwoShortTapsWithinTwoSeconds (string commands, bool moved)
	{
		Deal ();
		Put ("ha", Game.oGameDecks [2]);
		foreach (string command in commands.Split (','))
			Do (command);
		Assert.Equal (moved, Card ("ha").Deck == Game.oSuitDecks [2]);
	}

	[Fact]
	public void TapOnAnEmptyColumnTakesAKing ()
	{
		Deal ();
		Put (Game.oGameDecks [0].TopCard.gameobject.name, Game.oDrawDeck, false);
		Put ("hk", Game.oGameDecks [3]);
		Do ("click hk");
		Do ("click Deck1");
		Assert.Equal (Game.oGameDecks [0], Card ("hk").Deck);
	}

	[Fact]
	public void FaceDownCardsAndOtherPlacesRefuseMoves ()
	{
		Deal ();
		string hidden = Game.oGameDecks [6].cards [0].gameobject.name, top = Game.oGameDecks [6].TopCard.gameobject.name;
		Do ("drag " + hidden + " Deck1");
		Host.Wait (2);
		Do ("drag " + top + " RestartButton");
		Assert.Equal (7, Game.oGameDecks [6].cards.Count);
		Assert.Equal ("MainGame", Host.level);
	}

	[Fact]
	public void SlowerFinishKeepsTheBestTime ()
	{
		PlayerPrefs.SetFloat ("time", 1);
		Deal ();
		foreach (CardGame.Card card in Game.oDrawDeck.cards.ToArray ())
			Put (card.gameobject.name, Game.oSuitDecks [(int)card.Suit]);
		for (int d = 0; d < 7; d++)
			foreach (CardGame.Card card in Game.oGameDecks [d].cards.ToArray ())
				Put (card.gameobject.name, Game.oSuitDecks [(int)card.Suit]);
		Host.Wait (1);
		Assert.Equal ("Completed", GameObject.Find ("Complete").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (1, PlayerPrefs.GetFloat ("time", 0));
	}

	[Fact]
	public void MuteIsReadFromPlayerPrefsAtStart ()
	{
		PlayerPrefs.SetInt ("MusicOn", 1);
		PlayerPrefs.SetInt ("SoundOn", 1);
		printed.Clear ();
		Scenes.Start ();
		Host.Wait (1);
		Do ("click MoreGames");
		Assert.Equal (new[] { "[level] startGame", "[level] MainMenu", "[open] http://www.lanmeza.com/index.php/products/androidapps" }, printed);
		Assert.Equal ("MusicOff", GameObject.Find ("MusicButton").GetComponent<MeshFilter> ().mesh.name);
	}

	[Theory]
	[InlineData (AndroidVersion.kindle, "kindlefireapps")]
	[InlineData (AndroidVersion.nook, "nookapps")]
	public void MoreGamesOpensTheStoreOfTheBuild (AndroidVersion store, string page)
	{
		GamePlay.androidversion = store;
		Do ("click MoreGames");
		GamePlay.androidversion = AndroidVersion.android;
		Assert.EndsWith (page, printed [printed.Count - 1]);
	}

	[Fact]
	public void GameEnteredFirstGoesThroughStartGame ()
	{
		GameGUI.started = false;
		Application.LoadLevel ("MainGame");
		Host.Wait (1);
		Assert.Equal (new[] { "[level] MainGame", "[level] startGame", "[level] MainMenu" }, printed.FindAll (line => line.StartsWith ("[level]")).GetRange (2, 3));
	}
}
