using UnityEngine;

public class GotoWeb : MonoBehaviour
{
	bool wasClicked;

	public GameObject moreGamesRequestor;
	// Use this for initialization
	
	public void Start ()
	{		
	}

	// Update is called once per frame
	
	public void Update ()
	{
	}
	

	/// <summary>
	/// Marks a press on the button; the link opens only on release.
	/// </summary>
	public void OnMouseDown ()
	{
		// Keep track that button was down, and was not held off
		wasClicked = true;

		// Make space for button click
		Activate ();
	}

	
	/// <summary>
	/// Opens only when the release follows a press that never left the button.
	/// </summary>
	public void OnMouseUp ()
	{
		// If button was previously clicked while still over the button
		if (wasClicked) {
			wasClicked = false;
			SoundEffect.Play (Sound.locked);			
			// The link depends on GamePlay.androidversion: kindle, nook, or the general Android
			// page otherwise.
			if( GamePlay.androidversion == AndroidVersion.kindle )
				Application.OpenURL("http://www.lanmeza.com/index.php/products/kindlefireapps");			
			else if( GamePlay.androidversion == AndroidVersion.nook )
				Application.OpenURL("http://www.lanmeza.com/index.php/products/nookapps");			
			else
				Application.OpenURL("http://www.lanmeza.com/index.php/products/androidapps");			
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

	
	/// <summary>
	/// Leaving the button cancels the press, so the later release does nothing.
	/// </summary>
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
