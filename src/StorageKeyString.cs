using UnityEngine;

/// <summary>
/// Keys for locally saved values; renaming one orphans any value already stored under the old key.
/// </summary>
public static class StorageKeyString  {

	/// <summary>
	/// High distance.
	/// </summary>
	public const string HighDistance = "HighDistance";

	/// <summary>
	/// The coin number.
	/// </summary>
	public const string CoinNumber = "CoinNumber";

    /// <summary>
    /// The yuan bao.
    /// </summary>
    public const string YuanBao = "YuanBao";

    /// <summary>
    /// The device identifier.
    /// </summary>
    public const string DeviceId = "DeviceId";

    /// <summary>
    /// The game account.
    /// </summary>
    public const string Account = "Account";

    /// <summary>
    /// Switches for music and effects audio, saved under these keys.
    /// </summary>
    public const string MusicAudioOn = "MusicAudioOn";

    public const string EffAudioOn = "EffAudioOn";
}
