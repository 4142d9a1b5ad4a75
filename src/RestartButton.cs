using UnityEngine;
using ChartboostSDK;

public class RestartButton : MonoBehaviour
{
	bool wasClicked;

	// Use this for initialization

	public void Start ()
	{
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
			SoundEffect.Play (Sound.locked);		
			// bDestroyAd is raised before MainGame reloads, as the home button does.
			CardGame.bDestroyAd = true;
			TransitionManager.Instance.LoadScene("MainGame",false);					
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
