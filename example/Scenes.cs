using System;
using UnityEngine;

// Unity's part: the assets that Resources.Load finds, and the objects of each scene with the
// components and public fields that their scripts expect. Art and sound are blank placeholders.
public static class Scenes
{
	public static void Start ()
	{
		// Registered objects are prefabs: Register takes them out of the scene, and
		// SoundEffect.Instance and Card copy them with Object.Instantiate.
		GameObject music = new GameObject ("MusicEffect");
		music.AddComponent<AudioSource> ();
		music.AddComponent<MusicEffect> ();
		Host.Register ("MusicEffect", music);
		GameObject sound = new GameObject ("SoundEffect");
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<SoundEffect> ();
		Host.Register ("SoundEffect", sound);
		GameObject stars = new GameObject ("StarsParticleSystem");
		stars.AddComponent<ParticleSystem> ();
		Host.Register ("StarsParticleSystem", stars);
		Host.Register ("Audio/gamemusic", new AudioClip { name = "gamemusic" });
		// One clip for each Sound name, so SoundEffect.Play finds Audio/ and the name for every
		// value.
		foreach (string name in Enum.GetNames (typeof (Sound)))
			Host.Register ("Audio/" + name, new AudioClip { name = name });
		Host.buildScene = Build;
		Host.Start ("startGame");
	}

	static void Build (string level)
	{
		if (level == "startGame") {
			// This level has no camera, so mouse messages find nothing under the cursor.
			new GameObject ("StartMusic").AddComponent<StartMusic> ();
			return;
		}
		// The camera looks straight down from y 10, so a ray enters higher boxes first, and of
		// overlapping colliders the highest is hit.
		new GameObject ("Main Camera").AddComponent<Camera> ().transform.position = new Vector3 (0, 10, 0);
		if (level == "MainMenu") {
			new GameObject ("MainMenu").AddComponent<MainMenu> ();
			Shown ("Background", 0, -1, 0).AddComponent<Move> ();
			Button ("PlayButton", 0, 0).AddComponent<PlayButton> ();
			MusicButton (-3, -3);
			Button ("MoreGames", 3, -3).AddComponent<GotoWeb> ();
		} else if (level == "MainGame") {
			GameObject master = new GameObject ("MasterGameObject");
			master.AddComponent<CardEffectScript> ();
			master.AddComponent<CardTap> ();
			CardGame game = master.AddComponent<CardGame> ();
			game.oScoreText = Text ("Score", -7, 5);
			game.oInstructions = Shown ("Instructions", 0, 1, 0);
			game.oInstructions.AddComponent<TextMesh> ().text = "Drag cards onto the columns and foundations; tap a card, then its target; double tap sends a card home.";
			// This box covers the table at y 1, above every card, so while the instructions show
			// it takes the first click; while inactive, raycasts skip it.
			game.oInstructions.AddComponent<BoxCollider> ().size = new Vector3 (11, 0.1f, 12);
			game.oInstructions.SetActive (false);
			// Each name must match its DeckType without "Type_", because the Deck constructor
			// finds its place by that name.
			string[] places = { "DrawDeck", "DrawDeck1", "DrawDeckCards", "DeckClub", "DeckDiamond", "DeckHeart", "DeckSpad" };
			float[] x = { -4.5f, -3, -3, 0, 1.5f, 3, 4.5f };
			for (int i = 0; i < places.Length; i++)
				Place (places [i], x [i], i == 1 ? -0.3f : 0, 4);
			GameObject.Find ("DrawDeck").AddComponent<TurnDeck> ();
			for (int i = 3; i < 7; i++)
				GameObject.Find (places [i]).AddComponent<DeckTap> ();
			for (int d = 0; d < 7; d++)
				Place ("Deck" + (d + 1), -4.5f + 1.5f * d, 0, 1.8f).AddComponent<DeckTap> ();
			Counter counter = new GameObject ("Counter").AddComponent<Counter> ();
			counter.textTime = Text ("Time", -7, 4);
			GameObject complete = new GameObject ("Complete");
			complete.transform.position = new Vector3 (0, 1.5f, 0);
			counter.backgroundComplete = complete.AddComponent<SpriteRenderer> ();
			Text ("CompleteTime", 0, 0).transform.parent = complete.transform;
			counter.completed = new Sprite[] { new Sprite { name = "Completed" }, new Sprite { name = "BestTime" } };
			Button ("HelpButton", 7, 3).AddComponent<HelpButton> ();
			Button ("HomeButton", 7, 1).AddComponent<HomeButton> ();
			Button ("RestartButton", 7, -1).AddComponent<RestartButton> ();
			MusicButton (7, -3);
		}
	}

	static GameObject Shown (string name, float x, float y, float z)
	{
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, z);
		g.AddComponent<MeshRenderer> ();
		return g;
	}

	static TextMesh Text (string name, float x, float z)
	{
		return Shown (name, x, 0, z).AddComponent<TextMesh> ();
	}

	static GameObject Button (string name, float x, float z)
	{
		GameObject g = Shown (name, x, 0, z);
		g.AddComponent<BoxCollider> ().size = new Vector3 (1.2f, 0.1f, 1.2f);
		return g;
	}

	static GameObject Place (string name, float x, float y, float z)
	{
		GameObject g = Shown (name, x, y, z);
		// This is the same box as a card's, so an empty place is aimed at and hit like a card.
		g.AddComponent<BoxCollider> ().size = new Vector3 (1, 0.005f, 1.4f);
		return g;
	}

	static void MusicButton (float x, float z)
	{
		GameObject g = Button ("MusicButton", x, z);
		Mesh[] meshes = { new Mesh { name = "MusicOn" }, new Mesh { name = "MusicOff" } };
		// MusicOn shows first, and the button gets the same array that holds both meshes.
		g.AddComponent<MeshFilter> ().mesh = meshes [0];
		g.AddComponent<MusicButton> ().musicMeshes = meshes;
	}
}
