/*
 * Shows the elapsed play time while the game runs. When the game ends, it compares the total time
 * with the best time stored in PlayerPrefs under "time" and saves the new result if it is faster.
 */
using UnityEngine;

public class Counter : MonoBehaviour {

	public SpriteRenderer backgroundComplete;
	public TextMesh textTime;

	private float seconds = 0;
	private int minutes = 0;
	private int hours = 0;
	
	private int nSeconds = 0;
	private string strSeconds = string.Empty;
	private string strMinutes = string.Empty;
	private string strTime = string.Empty;

	private float totalSeconds = 0;
	private float bestTime = 0;
	private bool isPlaying = true;
	public Sprite[] completed = new Sprite[2];
	// Use this for initialization
	void Start () {
		backgroundComplete.gameObject.SetActive ( false );
	}	

	// Update is called once per frame
	void Update () {			
		// The clock stops while the instructions are shown, while the game is paused, or after the
		// game is over.
		if (!CardGame.bShowInstructions && !CardGame.instance.bCheckGameOver () && !GameGUI.gamePaused) {
			counterTime ();
		}
		else if( CardGame.instance.bCheckGameOver () && isPlaying ) {
			isPlaying = false;
			bestTime = PlayerPrefs.GetFloat ( "time" , 0 );
			backgroundComplete.gameObject.SetActive ( true );
			// A stored value of 0 means no best time yet, so the first finished game always saves.
			// completed[1] marks a new record and completed[0] marks any other finish.
			if ( totalSeconds < bestTime || bestTime == 0 ){
				PlayerPrefs.SetFloat ("time", totalSeconds);
				PlayerPrefs.SetString("formatTime",strTime);
				PlayerPrefs.Save();
				backgroundComplete.sprite = completed[1];	
			}
			else{
				backgroundComplete.sprite = completed[0];	
			}
			textTime.renderer.enabled = false;
			backgroundComplete.GetComponentInChildren<TextMesh>().text = strTime;
			backgroundComplete.enabled = true;
		}
	}
	
	/// <summary>
	/// Builds mm:ss, or h:mm:ss once an hour has passed. For example, 5 minutes and 7.4 seconds
	/// gives "05:07". After the first hour it gives "1:05:07" and sets the font size to 60.
	/// </summary>
	public void counterTime(){
		seconds += Time.deltaTime;			
		totalSeconds += Time.deltaTime;			
		nSeconds = (int)(seconds);
		
		// When seconds reaches 60, it resets to 0 and carries into minutes. totalSeconds keeps the
		// full running sum.
		if(seconds >= 60){
			seconds = 0; nSeconds = 0;   minutes++;
		}
		if(minutes >= 60){
			 minutes = 0; hours++;
		}
		if(nSeconds < 10){
			 strSeconds = "0"+nSeconds;
			}else{
			 strSeconds = nSeconds+"";
		}
		
		if(minutes < 10){
		 	 strMinutes = "0"+minutes.ToString();
		}else{
			 strMinutes = minutes.ToString();
		}
		
		if(hours > 0){			
			 strTime = hours.ToString("f0")+":"+strMinutes+":"+strSeconds;
			 textTime.fontSize = 60;
		}else{
			 strTime = strMinutes + ":" +strSeconds;
		}		
		textTime.text = strTime; 
	}	
}
