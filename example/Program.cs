using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Starts the game at startGame on the stand-in engine and plays it from typed commands:
// click NAME, drag NAME TARGET, down NAME, up, key NAME, wait SECONDS, show.
public static class Program
{
	public static void Main ()
	{
		Scenes.Start ();
		Host.Wait (1);
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine ("> " + line.Trim ());
			try {
				Run (words);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	public static void Run (params string[] w)
	{
		switch (w [0]) {
		case "click":
			Press (Aim (w [1]));
			Release ();
			break;
		case "drag":
			Vector3 from = Aim (w [1]), to = Aim (w [2]);
			Press (from);
			for (int step = 1; step <= 5; step++) {
				Host.MoveMouse (Vector3.Lerp (from, to, step / 5f));
				Host.Frame ();
			}
			Release ();
			break;
		case "down":
			Press (Aim (w [1]));
			break;
		case "up":
			Release ();
			break;
		case "key":
			Host.PressKey ((KeyCode)Enum.Parse (typeof (KeyCode), w [1]));
			Host.Wait (0.3f);
			break;
		case "wait":
			Host.Wait (float.Parse (w [1], System.Globalization.CultureInfo.InvariantCulture));
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("commands: click NAME, drag NAME TARGET, down NAME, up, key NAME, wait SECONDS, show");
			break;
		}
	}

	static void Press (Vector3 point)
	{
		Host.MoveMouse (point);
		Host.Frame ();
		Host.MouseDown ();
		Host.Frame ();
	}

	// Releases the button and lets the game's effects run for a moment.
	static void Release ()
	{
		Host.MouseUp ();
		Host.Wait (0.3f);
	}

	// A screen point where the named object is the first thing under the cursor, as a player
	// would aim at it; its middle when something covers it all.
	static Vector3 Aim (string name)
	{
		GameObject g = GameObject.Find (name);
		if (g == null)
			throw new ArgumentException ("nothing named " + name + " is shown");
		Camera camera = Camera.main;
		Vector3 middle = camera.WorldToScreenPoint (g.transform.position);
		BoxCollider box = g.GetComponent<BoxCollider> ();
		if (box == null)
			return middle;
		for (int i = 0; i <= 8; i++)
			for (int j = 0; j <= 8; j++) {
				Vector3 corner = new Vector3 (box.size.x * (i / 8f - 0.5f) * 0.95f, 0, box.size.z * (0.5f - j / 8f) * 0.95f);
				Vector3 point = camera.WorldToScreenPoint (g.transform.position + corner);
				RaycastHit hit;
				if (Physics.Raycast (camera.ScreenPointToRay (point), out hit) && hit.collider.gameObject == g)
					return point;
			}
		return middle;
	}

	// Each shown object: name, position, face for cards, scale, hidden renderer, mesh, sprite, text.
	static void Show ()
	{
		Console.WriteLine ("level " + Host.level);
		foreach (GameObject g in Host.Objects ().OrderBy (o => Math.Round (o.transform.position.x, 1)).ThenBy (o => -Math.Round (o.transform.position.z, 1)).ThenBy (o => o.transform.position.y)) {
			Renderer renderer = g.GetComponent<Renderer> ();
			TextMesh text = g.GetComponent<TextMesh> ();
			if (renderer == null && text == null)
				continue;
			string line = g.name + " " + g.transform.position;
			if (g.GetComponent<CardDragDrop> () != null) {
				float z = g.transform.eulerAngles.z;
				line += z > 90 && z < 270 ? " down" : " up";
			}
			if (g.transform.localScale != Vector3.one)
				line += " scale " + g.transform.localScale.x.ToString ("0.00");
			if (renderer != null && !renderer.enabled)
				line += " hidden";
			MeshFilter filter = g.GetComponent<MeshFilter> ();
			if (filter != null)
				line += " mesh " + filter.mesh.name;
			SpriteRenderer sprite = renderer as SpriteRenderer;
			if (sprite != null && sprite.sprite != null)
				line += " sprite " + sprite.sprite.name;
			if (text != null)
				line += " \"" + text.text + "\"";
			Console.WriteLine (line);
		}
	}
}
