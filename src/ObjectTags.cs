using UnityEngine;


/// <summary>
/// Each value must match a tag defined in the project's tag settings exactly, or tag lookups fail.
/// </summary>
public static class ObjectTags {
	/// <summary>
	/// The tag of gold coin.
	/// </summary>
	public const string CoinTag = "Coin";

	/// <summary>
	/// The tag of runner.
	/// </summary>
	public const string RunnerTag = "Runner";

	/// <summary>
	/// The tag of audio music.
	/// </summary>
	public const string AudioMusic = "AudioMusic";

}
