using UnityEngine;

/// <summary>
/// The player's saved coin total and best distance, kept in PlayerPrefs.
/// </summary>
public class PlayerData {
	private static PlayerData m_PlayerData = null;

	/// <summary>
	/// Read from PlayerPrefs on first use.
	/// </summary>
	public static PlayerData Default {
		get {
			if (m_PlayerData == null) {
				m_PlayerData = new PlayerData ();
				m_PlayerData.CoinNumber = PlayerPrefs.GetInt (StorageKeyString.CoinNumber);
				m_PlayerData.HighDistance = PlayerPrefs.GetInt (StorageKeyString.HighDistance);
			}
			return m_PlayerData;
		}
	}
	public int CoinNumber { get; set; }
	public int HighDistance { get; set; }

	public void Save () {
		PlayerPrefs.SetInt (StorageKeyString.CoinNumber, CoinNumber);
		PlayerPrefs.SetInt (StorageKeyString.HighDistance, HighDistance);
		PlayerPrefs.Save ();
	}
}
