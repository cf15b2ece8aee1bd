/*
 * Static run data: distance travelled, coins collected, and a level derived from distance. When
 * the level changes, LevelChanged is raised with the old and new level.
 */
using UnityEngine;
using System;

public class GameInfo : MonoBehaviour {
	static int m_GameLevel= 0;
	private static float m_Distance;
    private static Runner m_Runner;

    public static event EventHandler<IntFromToEventArgs> LevelChanged;
    
	public static int GameLevel{
		get {
			return m_GameLevel;
		}
		private set {
			if (m_GameLevel != value) {
				int from = m_GameLevel;
				m_GameLevel = value;
				if (LevelChanged != null) {
					// The sender is null because the level lives in static state.
					LevelChanged (null, new IntFromToEventArgs (from, value));
				}
			}
		}
	}

	public static float Distance { get {
			return m_Distance;
		} set {
			m_Distance = value;
			// Every distance write recomputes the level.
			SetLevel(value);
		}
	}
    
	public static float JumpNoGravitTime { get {
			return WhoIsRunning.JumpNoGravityTime;
		} }
	public static int CoinNumber { get; set; }
    public static Runner WhoIsRunning
    {
        get
        {                           
            // The Runner is found once and then cached.
            if (m_Runner == null)
            {
                m_Runner = FindObjectOfType<Runner>();
            }
            return m_Runner;
        }
    }

    static void SetLevel(float distance)
	{
		int _tempLevel = 0;
		// The level counts how many thresholds lie below the distance, capped at MAX_LEVEL. For
		// example, 150 passes 50 and 100 but not 200, giving level 2.
		while (_tempLevel < DataByLevel.MAX_LEVEL && DataByLevel.Distance[_tempLevel]<distance) {
			_tempLevel++;
		}
		GameLevel = _tempLevel;		
	}
}
