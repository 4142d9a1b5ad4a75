using UnityEngine;
using System.Collections;

public class CardEffectScript : MonoBehaviour {

   private int flipZ = 9;
   private float lerpT = 0.5f;

   void Start(){
      // Start replaces the field defaults: a 36-degree step turns 180 degrees in five steps.
      flipZ = 36;
      lerpT = 0.7f;
   }
   void Update () {
   }
   //LERP For Position
   public void Move(CardGame.Card otCard, Vector3 sPos){
      StartCoroutine( MoveEffect(otCard, sPos) );
   }
   IEnumerator MoveEffect(CardGame.Card otCard, Vector3 sPos){
      Vector3 fPos = otCard.gameobject.transform.position;
      otCard.gameobject.transform.position = sPos;
      otCard.gameobject.SendMessage("SetIsMoving", true);
      // Ends only when position equals fPos exactly; Vector3 != uses an approximate compare, so
      // the repeated lerp does finish.
      while(otCard.gameobject.transform.position != fPos){
         yield return new WaitForSeconds(0.01f);
         // With lerpT 0.7 each step closes 70% of the remaining gap, e.g. a 10-unit gap becomes 3,
         // then 0.9.
         otCard.gameobject.transform.position = Vector3.Lerp( otCard.gameobject.transform.position, fPos, lerpT);
      }
   otCard.oOrigPosit = otCard.gameobject.transform.position; // Update the current original position of the card gameobject
   otCard.gameobject.SendMessage("SetIsMoving", false);
   }
   //LERP For Shuffling
   public void Shuffling(GameObject[] cards){
      foreach (GameObject card in cards) {
         // Hidden Shuffle Cards Mechanism
         card.renderer.enabled = false;
         // Cards start at 180 degrees so that FlipToFront, which rotates from 180 to 360, can turn
         // them face up.
         card.transform.eulerAngles = new Vector3(0, 0, 180);
      }
      foreach (GameObject card in cards) {
         StartCoroutine( ShufflingEffect2(card.transform) );
      }
      StartCoroutine( ShufflingEffect3(cards) );
   }
private IEnumerator ShufflingEffect2(Transform card){
   Vector3 fPos = card.position;
   // Reset place for especial effect
   card.position = new Vector3(0.4f, 0.0f, 3.0f);
   card.renderer.enabled = true;
   // Each card needs a child with this exact name, or .gameObject throws on the null result.
   GameObject stars = card.FindChild("StarsParticleSystem(Clone)").gameObject;
   stars.particleSystem.Play();

   while(card.position != fPos){
      yield return new WaitForSeconds(0.001f);
      card.position = Vector3.Lerp( card.position, fPos, 0.25f);
   }
   // Update current card original position
   card.GetComponent<CardDragDrop>().oCurrentCard.oOrigPosit = card.position;
}
   IEnumerator ShufflingEffect3(GameObject[] cards){
      // Waits lerpT seconds so the cards are mostly in place before any of them flip.
      yield return new WaitForSeconds(lerpT);
      foreach (GameObject card in cards) {
      // Check if it is an enabled card
         if(card.GetComponent<CardDragDrop>().GetEnabled()){
            FlipToFront(card.transform);
         }
      }
   }
   //Flip To Back
   public void FlipToBack(Transform card){
      card.eulerAngles = new Vector3(0, 0, 180);
   }
   IEnumerator FlipToBackEffect(Transform card){
      float rZ = 0;
      while(rZ < 180){
         yield return new WaitForSeconds(0.001f);
         card.eulerAngles = new Vector3(0, 0, rZ);
         rZ += flipZ;
      }
   }
   //Flip To Front
   public void FlipToFront(Transform card){
      StartCoroutine( FlipToFrontEffect(card) );
   }
   IEnumerator FlipToFrontEffect(Transform card){
      float rZ = 180;
      // Runs through 180, 216 and so on up to 360, which gives six steps with flipZ 36.
      while(rZ <= 360){
         yield return new WaitForSeconds(0.001f);
         card.eulerAngles = new Vector3(0, 0, rZ);
         rZ += flipZ;
      } //while
   }
   public void FindCompatibleCard(CardGame.Card oCurrentCard){
      ArrayList oCardStack = new ArrayList ();
      // Every card's original position is saved before any group moves, so MoveCardsGroup reads
      // positions that are up to date.
      foreach (CardGame.Card oCard in oCurrentCard.Deck.cards) {
         oCard.oOrigPosit = oCard.gameobject.transform.position; // Update the current original position of the card gameobject
         if(oCard.bUsed) {
            oCardStack.Add(oCard);
         }
      }
      foreach (CardGame.Card oCardS in oCardStack){
         oCardS.gameobject.SendMessage("MoveCardsGroup");
      }
   }
   // Move the used cards of the deck back to their original positions
   public void FindCardsToMove(CardGame.Card oCurrentCard){
      ArrayList oCardStack = new ArrayList ();
      foreach (CardGame.Card oCard in oCurrentCard.Deck.cards) {
         if(oCard.bUsed) {
            oCardStack.Add(oCard);
         }
      }
      foreach (CardGame.Card oCardS in oCardStack) {
         Move(oCardS, oCardS.oOrigPosit);
      }
   }
   // Flip the draw deck cards to the front
   public void ShowDeckCards(){
      foreach (CardGame.Card oCardW in CardGame.instance.oDrawDeckCards.Cards) {
         FlipToFront(oCardW.gameobject.transform);
      }
   }
   // If there aren't cards available on the draw decks and game cards decks, the game verify if all the cards in the game are up
   public void CheckIfGameCanEnd(){
      if(CardGame.instance.oDrawDeck.cards.Count == 0 && CardGame.instance.oDrawDeckHidden.cards.Count == 0 && CardGame.instance.oDrawDeckCards.cards.Count == 0) {
         bool doEvent = true;
         // Only the seven game decks are checked; any card that is not bUsed stops the auto end.
         for(int d = 0; d < 7; d++){ 
            foreach (CardGame.Card oCard in CardGame.instance.oGameDecks[d].Cards) {
               if(!oCard.bUsed) {
                  doEvent = false;
               }
            }
         }
         if(doEvent) {
            // Started by name as a string, so renaming AutoEnd breaks this call without a compile
            // error.
            StartCoroutine("AutoEnd");
         }
      }
   }
   // Auto move the cards finishing the game if can be finished
   IEnumerator AutoEnd(){
      // Each pass sends AutoMove to the top card of each non-empty deck, waiting 0.1 s after each
      // one, until the game reports it is over.
      while(!CardGame.instance.bCheckGameOver()) {
         for (int d = 0; d < 7; d++) {
            if(CardGame.instance.oGameDecks[d].Cards.Count > 0) {
               CardGame.instance.oGameDecks[d].TopCard.gameobject.SendMessage("AutoMove");
               yield return new WaitForSeconds(0.1f);
            }
         }
      } //while
   }
}
