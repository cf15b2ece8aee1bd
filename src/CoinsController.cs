/*
 * Gathers the coins under this object. For each eaten coin, it adds the coin's Value to the run's
 * coin count and plays a sound. HideAll shows or hides the whole group at once.
 */
using UnityEngine;
using System;

public class CoinsController : MonoBehaviour {
    CoinAudio m_CoinAudio;
    Coin[] coins;
    public void HideAll(bool hide)
    {
        foreach (Coin coin in coins)
        {
            coin.Hidden = hide;
        }
    }

    void Awake()
    {
        coins = GetComponentsInChildren<Coin>();
        foreach (Coin coin in coins)
        {
            coin.Eaten += Coin_Eaten;
        }

        // Looks up the player by the object name CoinAudioPlayer. If no such object exists, this
        // line throws.
        m_CoinAudio = GameObject.Find("CoinAudioPlayer").GetComponent<CoinAudio>();
    }

    private void Coin_Eaten(object sender, EventArgs e)
    {
        Coin coin = sender as Coin;
        GameInfo.CoinNumber += coin.Value;
        m_CoinAudio.Play();
    }
}
