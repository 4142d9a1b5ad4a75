using UnityEngine;

public class GamePlay {
	// The edition and the store of this build; StartMusic and GotoWeb read them.
	public static Version version = Version.free;
	public static AndroidVersion androidversion = AndroidVersion.android;
}
