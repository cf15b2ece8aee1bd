/*
 * Picks a backdrop sprite from the local clock hour at start and lets a button cycle through four
 * sprites. The button is shown only while the game is entering the Home state. The chosen sprite
 * is kept in m_Sprite and pushed to the renderer by ResetSprite.
 */
using UnityEngine;
using System;

public class BackgroundBack : MonoBehaviour {	
	[SerializeField]
	private Sprite m_SpriteMorning;
	[SerializeField]
	private Sprite m_SpriteNoon;
	[SerializeField]
	private Sprite m_SpriteDark;
	[SerializeField]
	private Sprite m_SpriteEvening;
	[SerializeField]
	private SpriteRenderer m_SpriteRender;
	[SerializeField]
	private GameObject m_ButtonSetSprite;
	private Sprite m_Sprite;
	/// <summary>
	/// Sets the next sprite.
	/// </summary>
	public void SetNextSprite(){
		// The cycle runs morning, noon, dark, evening, then back to morning. If m_Sprite matches
		// none of the four, it stays as it is.
		if (m_Sprite == m_SpriteMorning) {
			m_Sprite = m_SpriteNoon;
		} else if (m_Sprite == m_SpriteNoon) {
			m_Sprite = m_SpriteDark;
		} else if (m_Sprite == m_SpriteDark) {
			m_Sprite = m_SpriteEvening;
		} else if (m_Sprite == m_SpriteEvening) {
			m_Sprite = m_SpriteMorning;
		}
		ResetSprite ();
	}
	// Use this for initialization
	void Start () {
		GameController.Default.GameStateChanging += GameController_GameStateChanging;
		m_Sprite = m_SpriteMorning;
		int hour = System.DateTime.Now.Hour;
		// Hours 20 to 23 and 0 to 5 give evening, 6 to 10 give morning and 11 to 17 give noon.
		// Only 18 and 19 reach the else branch, so at 19:30 the hour is 19 and the sprite is dark.
		if (hour >= 20 || hour < 6) {
			m_Sprite = m_SpriteEvening;
		} else if (hour >= 6 && hour < 11) {
			m_Sprite = m_SpriteMorning;
		} else if (hour >= 11 && hour < 18) {
			m_Sprite = m_SpriteNoon;
		} else {
			m_Sprite = m_SpriteDark;
		}
		ResetSprite ();
	}

	void GameController_GameStateChanging (object sender, GameStateChangeEventArgs e)
	{
		switch (e.StateTo) {
		case GameState.Home:
			m_ButtonSetSprite.SetActive (true);
			break;
		default:
			m_ButtonSetSprite.SetActive (false);
			break;
		}
	}

	void ResetSprite(){
		ResetSprite (m_Sprite);
	}

	void ResetSprite(Sprite _sprite){
		m_SpriteRender.sprite = _sprite;
	}
}
