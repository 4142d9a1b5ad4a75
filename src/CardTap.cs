/*
 * Tracks a two-tap sequence: the first TapCard stores the card and starts a repeating timer. A
 * second TapCard on a different card, or a TapDeck, sends OnTap to the stored card. The methods
 * are private, so they are reached through SendMessage, as DeckTap does.
 */
using UnityEngine;

public class CardTap : MonoBehaviour {
	private CardDragDrop card;
	private float tapTime = 0;
	private int tapCount = 1;

	void RunTapTime(){
		tapTime += 0.01f;
		// The timer grows by 0.01 per call, so it gives up after about 350 calls and the next tap
		// starts a new sequence.
		if (tapTime > 3.5f) {
			CancelInvoke("RunTapTime");
			tapTime = 0;
			tapCount = 1;
		}
	}
	private void TapCard(CardDragDrop current){		
		if (tapCount == 1){
			card = current;
			tapCount++;
			InvokeRepeating("RunTapTime", 0.0f, 0.01f);
		} else if (tapCount == 2){
			CancelInvoke("RunTapTime");
			tapTime = 0;
			tapCount = 1;
			if (card != current){
				card.SendMessage("OnTap");
			}
		}
	}
	private void TapDeck(){
		if (tapCount == 2){
			CancelInvoke("RunTapTime");
			tapTime = 0;
			tapCount = 1;
			card.SendMessage("OnTap");
		}
	}

	private void SetReset(){
		CancelInvoke("RunTapTime");
		tapTime = 0;
		tapCount = 1;
	}
}
