/*
 * Forwards a click on this object's collider to the CardTap on MasterGameObject as a TapDeck
 * message.
 */
using UnityEngine;

public class DeckTap : MonoBehaviour {
	CardTap cardTap;	

	// Use this for initialization
	void Start () {
		cardTap = GameObject.Find ("MasterGameObject").transform.GetComponent<CardTap> ();		
	}
	
	void OnMouseDown(){
		cardTap.SendMessage("TapDeck");
	}

}
