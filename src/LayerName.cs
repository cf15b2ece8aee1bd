using UnityEngine;

/// <summary>
/// These strings must match layer names defined in the project's layer settings exactly, including
/// case.
/// </summary>
public static class LayerName {

	/// <summary>
	/// Default layer.
	/// </summary>
	public const string Default = "Default"; 

	/// <summary>
	/// The invisible layer.
	/// </summary>
	public const string NotVisible = "NotVisible";

	public const string Ground = "Ground";

	public const string Wall = "Wall";
}
