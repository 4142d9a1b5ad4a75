using UnityEngine;

public enum Version
{
	/// <summary>
	/// free is 0, so an unset Version is the free edition; GameGUI.isFree follows it.
	/// </summary>
	free,
	paid,
}
