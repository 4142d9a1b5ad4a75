using UnityEngine;

public class SoundEffect : MonoBehaviour {
	public AudioSource _audio;

	public static bool isMute = false;

	/// <summary>
	/// Finds the persistent "SoundEffect" object by name, or builds it from Resources and keeps it
	/// across scenes, as MusicEffect does.
	/// </summary>
	public static SoundEffect Instance
	{
		get 
		{
			GameObject g = GameObject.Find("SoundEffect");
			if( g == null )
			{		
				// 1 in "SoundOn" means muted, as MusicButton writes it.
				isMute = PlayerPrefs.GetInt("SoundOn", 0) == 1;
				g = (GameObject)Object.Instantiate(Resources.Load("SoundEffect"));
				g.name = "SoundEffect";	
				g.GetComponent<SoundEffect>()._audio = g.GetComponent<AudioSource>();
				Object.DontDestroyOnLoad(g);
			}

			return g.GetComponent<SoundEffect>();
		}
	}

	/// <summary>
	/// Plays the clip of the sound, Audio/ and its name, unless muted.
	/// </summary>
	public static void Play( Sound soundName )
	{
		SoundEffect sound = Instance;
		if( !isMute )
		{
			sound._audio.clip = (AudioClip)Resources.Load("Audio/" + soundName);
			sound._audio.Play();
		}
	}
}
