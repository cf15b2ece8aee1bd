/*
 * Drives the game flow by holding the current GameState and freezing or resuming time through
 * Time.timeScale. It raises GameStateChanging before each real state change. A runner death moves
 * the game to Dead. Restarting or going home saves coins and best distance to player data, then
 * reloads the current scene. Other scripts reach the instance through the static Default, which is
 * assigned in Awake.
 */
using UnityEngine;
using System;
/// <summary>
/// Game controller.
/// 本脚本控制游戏的流程跟场景的加载
/// </summary>
public class GameController : MonoBehaviour {	
	private static GameController m_GameController = null;
    
	public GroundsController groundsController;
	public Runner runner;
	public static GameController Default{
        get
        {
            if (m_GameController == null)
            {
                Debug.LogError("GameController NULL!!!!!!!!!!!!!!!!!");
            }
            return m_GameController;
        }
	}
		
	GameState m_State;

	public GameState State {
		get {			
			return m_State;
		}
		// Setting the same state does nothing. Listeners see the previous state in StateFrom,
		// because the event fires before m_State is updated.
		private set {
			if (m_State == value) {
				return;
			}
			if (GameStateChanging != null) {
				GameStateChanging (this, new GameStateChangeEventArgs (m_State, value));
			}
			m_State = value;
		}
	}
	public event EventHandler GameStarted;	
	public event EventHandler<GameStateChangeEventArgs> GameStateChanging;	
	void Awake(){		
		// WhoIsRunning finds the Runner in the scene on first use.
		GameInfo.WhoIsRunning.Died += Runner_Died;
		Time.timeScale = 0;
		State = GameState.Home;
		m_GameController = this;		
	}

	public void LevelRestart(){
		SaveScore ();
		Time.timeScale = 0;
		// Time stays frozen after the reload until StartGame sets the scale back to 1.
		Application.LoadLevel(Application.loadedLevel);
	}


	public void SaveMeAfterDead(){
		
		groundsController.ResetPosition ();
		runner.ResetPosition ();
		Time.timeScale = 1;
		State = GameState.Running;

	}

    /// <summary>
    /// 将游戏结算数据保存到玩家数据类中
    /// </summary>
	public void SaveScore(){
		// The run counters are zeroed after saving, so a second call adds no more coins.
		PlayerData.Default.CoinNumber += GameInfo.CoinNumber;
		if (GameInfo.Distance > PlayerData.Default.HighDistance) {
            //如果结算的距离比历史高距离还高
			PlayerData.Default.HighDistance = (int)GameInfo.Distance;
		}
        
		PlayerData.Default.Save ();
		GameInfo.Distance = 0f;
		GameInfo.CoinNumber = 0;
	}

	public void StartGame(){		
		Time.timeScale = 1;
		if (GameStarted != null) {
			GameStarted (this, new EventArgs ());
		}
		State = GameState.Running;
	}
	public void GoHome(){
		LevelRestart ();
	}	
	
	public void Pause(){
		Time.timeScale = 0;
		State = GameState.Pause;
	}
	public void Continue(){
		Time.timeScale = 1;
		State = GameState.Running;
	}

	public void RunnerDead(){
		State = GameState.Dead;		
		Time.timeScale = 0;
	}
	
	void Runner_Died (object sender, EventArgs e)
	{
		RunnerDead ();
        Debug.Log(State);
	}
}
