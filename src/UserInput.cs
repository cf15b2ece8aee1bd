using UnityEngine;

/// <summary>
/// Must match a button name defined in the project's input settings.
/// </summary>
public static class UserInput {
	/// <summary>
	/// Jump to dashing.
	/// </summary>
	public const string Jump = "Jump"; 
}
