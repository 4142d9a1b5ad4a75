using UnityEngine;
using ChartboostSDK;

public class PlayButton : MonoBehaviour
{
	bool wasClicked;
	int scaleCounter;
	float scaleFactor = 0.015f;
	bool growing = true;
	float downTime;
	// Use this for initialization

	public void Start ()
	{
		// Pulses the button every 0.035 s until it is pressed.
		InvokeRepeating("ScaleMe", 0.035f, 0.035f);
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
			// The pulse stops before the scene change so ScaleMe no longer runs.
			CancelInvoke("ScaleMe");
			TransitionManager.Instance.LoadScene("MainGame",true);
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
	
	/// <summary>
	/// Grows by 0.015 for 10 ticks (0.15 total), then shrinks back; one cycle is 20 ticks, 0.7 s.
	/// </summary>
	void ScaleMe(){	

			if (growing) {
				gameObject.transform.localScale += new Vector3 (scaleFactor, scaleFactor, scaleFactor);
				scaleCounter++;
				if (scaleCounter == 10)
					growing = false;
			} else {
				gameObject.transform.localScale -= new Vector3 (scaleFactor, scaleFactor, scaleFactor);
				scaleCounter--;
				if (scaleCounter == 0)
					growing = true;
			}
		
	}
}
