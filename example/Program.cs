/*
 * Drives the game from the console. It installs Scene.Build as the level builder, loads level 0
 * and runs one frame, then reads commands line by line until input ends or a line is "quit". Each
 * command becomes a call on the game controller or a scene component, sometimes followed by engine
 * frames, and a status line is printed after every input line.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: loads level 0, then turns each typed command into the game's calls and prints the status.
/// </summary>
public static class Program {
	const string COMMANDS = "commands: start, jump, run N, pause, continue, revive, ad, restart, home, background, screen W H, quit";

	public static void Main () {
		// Must come before LoadLevel, which calls Engine.LevelBuilder to make the scene.
		Engine.LevelBuilder = Scene.Build;
		Application.LoadLevel (0);
		// The first frame runs Start on the scripts LoadLevel just woke, before the first status
		// is read.
		Engine.Frame ();
		Console.WriteLine (Status ());
		string line;
		// Only the quit check trims; the command words are split from the untrimmed line.
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			// RemoveEmptyEntries drops extra spaces, so a blank line gives no words and falls to
			// default, which prints the command list.
			if (!Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries))) {
				Console.WriteLine (COMMANDS);
			}
			Console.WriteLine (Status ());
		}
	}

	static bool Run (string[] words) {
		GameController controller = GameController.Default;
		int frames = 0, width = 0, height = 0;
		switch (words.Length == 0 ? "" : words[0]) {
		case "start":
			controller.StartGame ();
			break;
		case "jump":
			// Engine.Frame clears pressed buttons after Update, so the press must be followed by a
			// frame here or the runner's Update never sees it.
			Input.Press (UserInput.Jump);
			Engine.Frame ();
			break;
		// A missing or non-numeric count fails the guard and falls to default; a negative count
		// runs no frames.
		case "run" when words.Length == 2 && int.TryParse (words[1], out frames):
			for (int i = 0; i < frames; i++) {
				Engine.Frame ();
			}
			break;
		case "pause":
			controller.Pause ();
			break;
		case "continue":
			controller.Continue ();
			break;
		case "revive":
			controller.SaveMeAfterDead ();
			break;
		case "ad":
			GameObject.FindObjectOfType<AdsManager> ().ShowRewardedAd ();
			break;
		case "restart":
			controller.LevelRestart ();
			Engine.Frame ();
			break;
		case "home":
			controller.GoHome ();
			Engine.Frame ();
			break;
		case "background":
			GameObject.FindObjectOfType<BackgroundBack> ().SetNextSprite ();
			break;
		case "screen" when words.Length == 3 && int.TryParse (words[1], out width) && int.TryParse (words[2], out height):
			Screen.width = width;
			Screen.height = height;
			Engine.Frame ();
			break;
		default:
			return false;
		}
		return true;
	}

	/// <summary>
	/// GameObject.Find only returns active objects, so a deactivated button reads hidden.
	/// </summary>
	static string Status () {
		Runner runner = GameInfo.WhoIsRunning;
		return string.Format ("game {0} | runner {1} y {2:0.00} | distance {3:0.0} | level {4} | speed {5} | coins {6} | saved coins {7} best {8} | background {9}, button {10} | camera {11:0.00}",
			GameController.Default.State, runner.State, runner.transform.position.y, GameInfo.Distance, GameInfo.GameLevel,
			GameController.Default.groundsController.MoveSpeed, GameInfo.CoinNumber, PlayerData.Default.CoinNumber, PlayerData.Default.HighDistance,
			GameObject.FindObjectOfType<BackgroundBack> ().GetComponent<SpriteRenderer> ().sprite.name, GameObject.Find ("ButtonSetSprite") != null ? "shown" : "hidden",
			GameObject.FindObjectOfType<Camera> ().orthographicSize);
	}
}
