/*
 * Clicking when the draw deck is empty costs 15 points, with the score floored at 0, then turns
 * the deck over and shows its cards.
 */
using UnityEngine;

public class TurnDeck : MonoBehaviour {

	CardEffectScript cardEffect;
		
	public void OnMouseDown(){
		if (CardGame.instance.oDrawDeck.cards.Count == 0) {
			CardGame.nScore -= 15;
			// For example, a score of 10 drops to -5 and is then clamped to 0.
			if (CardGame.nScore <= 0)
				CardGame.nScore = 0;
			CardGame.instance.vTurnDeckClick(true);
			cardEffect.ShowDeckCards();
		}
	}

	void Start () {
		cardEffect = GameObject.Find ("MasterGameObject").transform.GetComponent<CardEffectScript> ();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
