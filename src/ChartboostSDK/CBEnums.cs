using UnityEngine;

namespace ChartboostSDK
{
	/// <summary>
	/// Error definitions passed to clickFailure event.
	/// </summary>
    public enum CBClickError {
	    ///<summary>click URL was not a valid URL</summary>
	    UriInvalid,
	    ///<summary>click URL is not supported in this version of the SDK</summary>
	    UriUnrecognized,
	    ///<summary>click URL opening failed: for safety users need to be 17 and older.</summary>
	    AgeGateFailure,
	    ///<summary>internal error. Please re-try your request at a later time.</summary>
	    Internal
	}
    /// <summary>
    /// Parameters for the reportAchievement event.
    /// </summary>
    public enum CBLevelType {
        /// <summary>Value to be used when the player has reached the highest level in the game's level hierarchy</summary>
        HIGHEST_LEVEL_REACHED = 1,
        /// <summary>Value to be used when the event being sent is related to the player's current area within the game's level hierarchy</summary>
        CURRENT_AREA = 2,
        /// <summary>Value to be used when the event being provided is a character level in the game</summary>
        CHARACTER_LEVEL = 3,
        /// <summary>Value to be used when the game has a level progression scheme that cannot be directly mapped to the above level types</summary>
        OTHER_SEQUENTIAL = 4,
        /// <summary>This is for backwards compatibility; you should start using OTHER_SEQUENTIAL</summary>
        OTHER_NONSEQUENTIAL = 5,
    }

	/// <summary>
	/// Status bar behavior for when chartboost internal UI is shown.
	/// </summary>
	public enum CBStatusBarBehavior {
		/// <summary>Default behavior: Ignore statusBar visibility rules.</summary>
		Ignore=0,
		/// <summary>Respect the normal status bar visibility rules: use phone buttons to show/hide status bar.</summary>
		RespectButtons,
		/// <summary>Disable the normal statusbar visibility rules.</summary>
		Respect
	}
}
