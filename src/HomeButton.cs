using UnityEngine;
using ChartboostSDK;

public class HomeButton : MonoBehaviour
{
	bool wasClicked;
	float downTime;

	public void Awake ()
	{
		// Goes to the startGame scene while GameGUI.started is still false; StartMusic sets it
		// true.
		if (!GameGUI.started) {
				Application.LoadLevel ("startGame");			
		}
	}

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

		downTime = Time.time;
	}

	
	public void OnMouseUp ()
	{
		// If button was previously clicked while still over the button
		if (wasClicked) {
			wasClicked = false;
			SoundEffect.Play (Sound.locked);		
			// bDestroyAd is raised before leaving for the main menu.
			CardGame.bDestroyAd = true;

			TransitionManager.Instance.LoadScene ("MainMenu", true);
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
