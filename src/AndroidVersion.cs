using UnityEngine;

public enum AndroidVersion
{
	/// <summary>
	/// The store whose page GotoWeb opens: android is the general one, and 0, so the default.
	/// </summary>
	android,
	kindle,
	nook,
}
