using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the game as the example does: its scenes, its commands, frames on the stand-in.
public abstract class Table
{
	protected List<string> printed = new List<string> ();

	protected Table ()
	{
		Host.print = printed.Add;
		GameGUI.started = false;
		MusicEffect.isMute = SoundEffect.isMute = CardGame.bShowInstructions = false;
		CardGame.nScore = 0;
		Host.frameLength = 0.02f;
		PlayerPrefs.DeleteAll ();
		Scenes.Start ();
		Host.Wait (1);
	}

	protected CardGame Game { get { return CardGame.instance; } }

	protected void Do (string command)
	{
		Program.Run (command.Split (' '));
	}

	// The menu's play button, then the deal's shuffle effect.
	protected void Deal ()
	{
		Do ("click PlayButton");
		Host.Wait (2.5f);
	}

	protected static CardGame.Card Card (string name)
	{
		return GameObject.Find (name).GetComponent<CardDragDrop> ().oCurrentCard;
	}

	// Puts the card on the deck's top, face up and playable or face down.
	protected static CardGame.Card Put (string name, CardGame.Deck deck, bool up = true)
	{
		CardGame.Card c = Card (name);
		c.bUsed = true;
		c.Deck.Draw (deck, c);
		deck.vDrawDeck ();
		c.bUsed = up;
		c.gameobject.transform.eulerAngles = new Vector3 (0, 0, up ? 0 : 180);
		return c;
	}

	protected static bool Up (string name)
	{
		float z = GameObject.Find (name).transform.eulerAngles.z;
		return z < 90 || z > 270;
	}

	protected static string Names (CardGame.Deck deck)
	{
		return string.Join (" ", deck.cards.ConvertAll (c => c.gameobject.name));
	}
}
