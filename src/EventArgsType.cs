/*
 * Defines the argument types for runner-state, game-state and level change events. Also defines
 * ScoreInfo, a record of coins, distance and a time.
 */
using UnityEngine;
using System;
/// <summary>
/// Runner state change event arguments.
/// </summary>
public class RunnerStateChangeEventArgs:EventArgs{
	public RunnerState StateFrom { get; set; }
	public RunnerState StateTo { get; set; }
	public bool StopChanging { get; set; }
}

public class GameStateChangeEventArgs:EventArgs{
	public GameStateChangeEventArgs(GameState from,GameState to){
		StateFrom = from;
		StateTo = to;
	}
	public GameState StateFrom { get; set; }
	public GameState StateTo { get; set; }
}

public class IntFromToEventArgs:EventArgs{
	public IntFromToEventArgs(int from,int to){
		From = from;
		To = to;
	}
	public int From { get; set; }
	public int To { get; set; }
}



public class ScoreInfo
{
    public ScoreInfo() { }
    /// <summary>
    /// The first argument is stored as CoinNumber, and Time is taken from the local clock at
    /// construction.
    /// </summary>
    public ScoreInfo(int score,int distance)
    {
        CoinNumber = score;
        Distance = distance;
        Time = System.DateTime.Now;
    }
    public ScoreInfo(int score, int distance,System.DateTime time)
    {
        CoinNumber = score;
        Distance = distance;
        Time = time;
    }
    public int CoinNumber { get; set; }
    public int Distance { get; set; }
    public System.DateTime Time { get; set; }

    /// <summary>
    /// Resets the coins and distance but leaves Time unchanged.
    /// </summary>
    public void Clear()
    {
        CoinNumber = 0;
        Distance = 0;
    }
}
