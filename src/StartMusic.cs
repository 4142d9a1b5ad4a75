/*
 * Boot scene setup: marks the game as started, sets free mode, starts the music, then loads
 * MainMenu.
 */
using UnityEngine;

public class StartMusic : MonoBehaviour {

	void Awake () {		
		GameGUI.started = true;		
		GameGUI.isFree = GamePlay.version == Version.free;
		MusicEffect.Play (Music.gamemusic);		
		TransitionManager.Instance.LoadScene ("MainMenu", true);
	}		
}
