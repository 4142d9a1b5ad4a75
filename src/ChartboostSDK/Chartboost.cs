/*
 * Declares Chartboost enumerations: level kinds numbered 1 to 5, status bar handling preferences,
 * and click error codes numbered 0 to 3.
 */
using UnityEngine;


namespace ChartboostSDK
{
	public enum CBLevelType
	{
		HIGHEST_LEVEL_REACHED = 1,
	    CURRENT_AREA = 2,
	    CHARACTER_LEVEL = 3,
	    OTHER_SEQUENTIAL = 4,
	    OTHER_NONSEQUENTIAL = 5,
	}
	
	// Status Bar behavior preference
	public enum CBStatusBarBehavior
	{
		Ignore,
	    RespectButtons,
	    Respect
	}
	
	public enum CBClickError
	{
		UriInvalid = 0,
		UriUnrecognized = 1,
		AgeGateFailure = 2,
		Internal = 3,
	}
}
