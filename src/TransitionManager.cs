using UnityEngine;
using System.Collections;

public class TransitionManager : MonoBehaviour {
	public float fadeTime = 0.5f;

	/// <summary>
	/// Finds the persistent "TransitionManager" object by name, or makes it and keeps it across
	/// scenes.
	/// </summary>
	public static TransitionManager Instance
	{
		get 
		{
			GameObject g = GameObject.Find("TransitionManager");
			if( g == null )
			{
				g = new GameObject("TransitionManager");
				g.AddComponent<TransitionManager>();
				Object.DontDestroyOnLoad(g);
			}
			return g.GetComponent<TransitionManager>();
		}
	}

	/// <summary>
	/// Loads the level after fadeTime when fading, at once otherwise.
	/// </summary>
	public void LoadScene( string level, bool fade )
	{
		if( fade )
			StartCoroutine( FadeAndLoad( level ) );
		else
			Application.LoadLevel( level );
	}

	IEnumerator FadeAndLoad( string level ){
		yield return new WaitForSeconds( fadeTime );
		Application.LoadLevel( level );
	}
}
