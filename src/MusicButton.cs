using UnityEngine;
using ChartboostSDK;

public class MusicButton : MonoBehaviour
{
	public Mesh[] musicMeshes;

	bool wasClicked;


	void Start ()
	{
		// musicMeshes[0] is the sound-on icon and musicMeshes[1] the muted icon.
		if (MusicEffect.isMute) {
			gameObject.GetComponent<MeshFilter> ().mesh = this.musicMeshes [1];
		}
	}

	public void OnMouseDown ()
	{
		// Keep track that button was down, and was not held off
		if (Chartboost.isImpressionVisible ()) {
			return;
		}
		wasClicked = true;

		// Make space for button click
		Activate ();
	}

	
	public void OnMouseUp ()
	{
		// If button was previously clicked while still over the button
		if (wasClicked) {
			wasClicked = false;

			// Unmuting happens before the click sound, and muting after it, so the click is heard
			// both ways.
			if (MusicEffect.isMute) {
				MusicEffect.isMute = !MusicEffect.isMute;
				// Music and sound mute flip together, so both flags must stay in step.
				SoundEffect.isMute = !SoundEffect.isMute;
				SoundEffect.Play (Sound.locked);			
				gameObject.GetComponent<MeshFilter> ().mesh = this.musicMeshes [0];
				MusicEffect.Play (Music.gamemusic);
			} else {
				SoundEffect.Play (Sound.locked);			
				gameObject.GetComponent<MeshFilter> ().mesh = this.musicMeshes [1];
				MusicEffect.isMute = !MusicEffect.isMute;
				SoundEffect.isMute = !SoundEffect.isMute;
				MusicEffect.Stop();
			}
			
			// Both keys store 1 when muted, not when on; MusicEffect reads "MusicOn" the same way.
			PlayerPrefs.SetInt ("MusicOn", MusicEffect.isMute ? 1 : 0);
			PlayerPrefs.Save ();
			
			PlayerPrefs.SetInt ("SoundOn", SoundEffect.isMute ? 1 : 0);
			PlayerPrefs.Save ();
			
		}
	}
	
	
	public void OnMouseEnter ()
	{
		// If mouse button down while off the button
		if (wasClicked) {
			// Make space for button click
			Activate ();
		}
	}

	
	public void OnMouseExit ()
	{
		// Make space for button click
		wasClicked = false;
		Deactivate ();
	}
	

	public void Activate ()
	{		
	}

	
	public void Deactivate ()
	{
	}
}
