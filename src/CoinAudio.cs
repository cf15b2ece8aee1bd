/*
 * Plays one of six assigned coin sounds, chosen at random on each pickup.
 */
using UnityEngine;

public class CoinAudio : MonoBehaviour {	
	[SerializeField]
	private AudioSource m_Audio_Coin_01;
	[SerializeField]
	private AudioSource m_Audio_Coin_02;
	[SerializeField]
	private AudioSource m_Audio_Coin_03;
	[SerializeField]
	private AudioSource m_Audio_Coin_04;
	[SerializeField]
	private AudioSource m_Audio_Coin_05;
	[SerializeField]
	private AudioSource m_Audio_Coin_06;
	AudioSource[] m_Audio_Coins;
    public void Play()
    {
        RandomAudio.Play();
    }
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so the index falls in 0 to Length-1. The
    /// chosen source is stopped first so that Play restarts it from the beginning.
    /// </summary>
    AudioSource RandomAudio
    {
        get
        {
            int index = Random.Range(0, m_Audio_Coins.Length);
            m_Audio_Coins[index].Stop();
            
            return m_Audio_Coins[index];
        }
    }
    // Use this for initialization

    void Start () {
		// The array is built in Start, so a Play call before Start would find it null.
		m_Audio_Coins = new AudioSource[] {
			m_Audio_Coin_01,
			m_Audio_Coin_02,
			m_Audio_Coin_03,
			m_Audio_Coin_04,
			m_Audio_Coin_05,
			m_Audio_Coin_06,
		};
	}

	// Update is called once per frame
	void Update () {

	}
}
