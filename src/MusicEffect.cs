/*
 * Plays background music through one persistent object. Instance finds the object named
 * "MusicEffect", or creates it from Resources and keeps it across scene loads. isMute is read from
 * PlayerPrefs "MusicOn", where 1 means muted.
 */
using UnityEngine;
using System.Collections;

public enum Music{
	none = 0,
	gamemusic
}

public class MusicEffect : MonoBehaviour {
	public AudioSource _audio;
	public Music _lastMusic;
	static float timeOfSound = 0;

	private static MusicEffect instance;
	
	public static bool isMute = false;
	
	/// <summary>
	/// The lookup happens on every access, so a new object is created only when none with that name
	/// exists in the scene.
	/// </summary>
	public static MusicEffect Instance
	{
		get 
		{
			GameObject g = GameObject.Find("MusicEffect");
			if( g == null )
			{		
				isMute = PlayerPrefs.GetInt("MusicOn", 0) == 1;
				g = (GameObject)Object.Instantiate(Resources.Load("MusicEffect"));
				g.name = "MusicEffect";	
				g.transform.localPosition = new Vector3(0, 0, 0);
				instance = g.GetComponent<MusicEffect>();
				instance._audio = g.GetComponent<AudioSource>();
				Object.DontDestroyOnLoad(instance.gameObject);
			}

			return instance;
		}
	}

	void Awake(){
		isMute = PlayerPrefs.GetInt("MusicOn", 0) == 1;
	}

	void Update () {
		
	}
	
	public static float Play( Music musicName )
	{
		if( Instance != null )
		{
			// If the same track is already playing and sound is not muted, the call does nothing,
			// so calling it again on scene changes does not restart the music.
			if( isMute || !Instance._audio.isPlaying || Instance._lastMusic != musicName )
			{
				Instance._lastMusic = musicName;

				if( !isMute )
				{
					Instance._audio.Stop();
				}
				
				switch( musicName)
				{
				case Music.gamemusic:			
					Instance.StartCoroutine (Instance.GameMusic ());					
					break;
				}
			}
			else{
			}
		}

		return timeOfSound;
	}

	public static void Stop(){
		if( Instance._audio != null ){
			Instance._audio.Stop();
		}
	}
		
	/// <summary>
	/// Sets the clip, looping and 0.3 volume only when nothing is playing. While muted it prepares
	/// the source without starting it.
	/// </summary>
	IEnumerator GameMusic(){		
		if (!Instance._audio.isPlaying) {
			
			_audio.clip = (AudioClip)Resources.Load("Audio/gamemusic");
			_audio.loop = true;
			_audio.volume = 0.3f;
			_audio.bypassEffects = false;
			_audio.ignoreListenerVolume = true;
			_audio.dopplerLevel = 0.0f;
			_audio.rolloffMode = AudioRolloffMode.Linear;
			_audio.velocityUpdateMode = AudioVelocityUpdateMode.Fixed;
			
			if (!isMute) {			
				_audio.Play ();
			}
			yield return new WaitForSeconds (timeOfSound);		
		}	
	}	
}
