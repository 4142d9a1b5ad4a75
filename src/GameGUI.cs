using UnityEngine;

public class GameGUI {
	// StartMusic sets started, which HomeButton and MainMenu read; nothing pauses the game yet.
	public static bool started = false;
	public static bool isFree = false;
	public static bool gamePaused = false;
}
