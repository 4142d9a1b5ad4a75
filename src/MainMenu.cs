using UnityEngine;

public class MainMenu : MonoBehaviour
{

	public void Awake ()
	{
		if (!GameGUI.started) {
				Application.LoadLevel ("startGame");			
		}
	}

	// Use this for initialization

	public void Start ()
	{

	}
	
	// Update is called once per frame
	
	public void Update ()
	{
		// Escape, also the Android back key, quits from the main menu.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();			
		}
	
	}
}
