/*
 * Names the five values an OtherVersion can take.
 */
using UnityEngine;

public enum OtherVersion
{
	/// <summary>
	/// Value 0, so an unassigned OtherVersion reads as normal.
	/// </summary>
	normal,
	kidzplace,
	wildtangent,
	WindowsRT,
	w7partner,
}
