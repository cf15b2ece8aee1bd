/*
 * Runs the game through the same Scene.Build level the console program loads, with one test per
 * behaviour and then the pool and generator rules underneath. The engine's scene, time, input,
 * saved settings and run counters are static and shared, so tests run one at a time and each
 * begins with Load. Frames are stepped by hand at 1/60 s, so frame counts stand for time: 60
 * frames is one second when time is not scaled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a job, through the example's scene as the program loads it, then the rules the jobs rest on.
/// </summary>
public class GameTests {
	/// <summary>
	/// A fresh temporary file for saved values keeps test saves out of the working directory; the
	/// empty file reads as no keys, so GetInt gives 0.
	/// </summary>
	static GameTests () {
		PlayerPrefs.path = Path.GetTempFileName ();
		Engine.LevelBuilder = Scene.Build;
	}

	/// <summary>
	/// Loads level 0 and runs its first frame, with the run counters and the screen as a new program has them.
	/// </summary>
	static GameController Load () {
		// Set here so each test starts from zero distance and coins, whatever an earlier test
		// left.
		GameInfo.Distance = 0;
		GameInfo.CoinNumber = 0;
		// Restored because the camera test changes the screen size.
		Screen.width = 1920;
		Screen.height = 1080;
		Application.LoadLevel (0);
		// Runs pending Start calls so the level is ready before the test acts.
		Engine.Frame ();
		return GameController.Default;
	}

	static void Run (int frames) {
		for (int i = 0; i < frames; i++) {
			Engine.Frame ();
		}
	}

	[Fact]
	public void StartsFrozenOnHomeThenRunsPausesAndContinues () {
		GameController game = Load ();
		Transform grounds = game.groundsController.transform;
		bool started = false;
		game.GameStarted += (sender, e) => started = true;
		// On Home the test expects 30 frames to leave the grounds at x 0.
		Run (30);
		Assert.Equal (GameState.Home, game.State);
		Assert.Equal (0f, grounds.position.x);
		game.StartGame ();
		Run (30);
		Assert.True (started);
		Assert.Equal (GameState.Running, game.State);
		Assert.True (grounds.position.x < 0);
		game.Pause ();
		float x = grounds.position.x;
		Run (30);
		Assert.Equal (GameState.Pause, game.State);
		Assert.Equal (x, grounds.position.x);
		game.Continue ();
		// One frame after Continue is expected to move the grounds further left.
		Run (1);
		Assert.Equal (GameState.Running, game.State);
		Assert.True (grounds.position.x < x);
	}

	[Fact]
	public void GroundPiecesStayEndToEndAndComeBackFromThePool () {
		GameController game = Load ();
		// With the runner inactive, no physics or messages reach it, so it cannot die and the
		// strip keeps scrolling.
		game.runner.gameObject.SetActive (false);
		game.StartGame ();
		HashSet<Ground> left = new HashSet<Ground> ();
		bool reused = false;
		for (int frame = 0; frame < 3000 && !reused; frame++) {
			// A snapshot, since GroundsInUse may be the live list the frame changes.
			List<Ground> before = game.groundsController.GroundsInUse.ToList ();
			Run (1);
			List<Ground> strip = game.groundsController.GroundsInUse;
			// Pieces present before the frame and absent after it have left the strip; the set
			// gathers them until one reappears.
			left.UnionWith (before.Except (strip));
			reused = strip.Any (left.Contains);
			for (int i = 1; i < strip.Count; i++) {
				// From each piece's tail to the next head: -0.001 allows float rounding but no
				// overlap, and 20 is the widest gap allowed.
				Assert.InRange (strip[i].HeadPositionX - strip[i - 1].TailPositionX, -0.001f, 20f);
			}
		}
		Assert.True (reused);
	}

	[Fact]
	public void DistanceSetsTheLevelAndTheGroundSpeed () {
		GameController game = Load ();
		int changes = 0;
		EventHandler<IntFromToEventArgs> count = (sender, e) => changes++;
		GameInfo.LevelChanged += count;
		game.StartGame ();
		// Moving the grounds root to -150 stands for 150 units run. The level is expected to reach
		// 2 with a speed of 10, through a single LevelChanged.
		game.groundsController.transform.position = new Vector3 (-150f, 0f, 0f);
		Run (10);
		// The event is static, so the counter is removed before other tests raise it.
		GameInfo.LevelChanged -= count;
		Assert.Equal (2, GameInfo.GameLevel);
		Assert.Equal (10f, game.groundsController.MoveSpeed);
		Assert.Equal (1, changes);
	}

	[Fact]
	public void RunnerJumpsLandsAndDiesInAGap () {
		GameController game = Load ();
		Runner runner = game.runner;
		game.StartGame ();
		// Two frames let the runner settle on the floor in Running.
		Run (2);
		Assert.Equal (RunnerState.Running, runner.State);
		Input.Press (UserInput.Jump);
		// Jump runs in the first frame's Update, after that frame's physics step. The next 11
		// steps each rise 6/60 = 0.1, about 1.1 units, while 0.2 - 11/60 s of no gravity is left,
		// so it is still Jumping.
		Run (12);
		Assert.True (runner.transform.position.y > PositionDefine.RunnerBown.y + 1f);
		Run (60);
		Assert.Equal (RunnerState.Running, runner.State);
		Assert.Equal (PositionDefine.RunnerBown.y, runner.transform.position.y, 3);
		// Vetoing the change keeps Running, and Jump then skips the velocity change, so the runner
		// stays on the floor.
		EventHandler<RunnerStateChangeEventArgs> stop = (sender, e) => e.StopChanging = true;
		runner.StateChanging += stop;
		runner.Jump ();
		Run (10);
		Assert.Equal (RunnerState.Running, runner.State);
		Assert.Equal (PositionDefine.RunnerBown.y, runner.transform.position.y, 3);
		runner.StateChanging -= stop;
		bool died = false;
		runner.Died += (sender, e) => died = true;
		// Ten seconds with no input; the runner is expected to die, ending the game with time
		// scale 0.
		Run (600);
		Assert.True (died);
		Assert.Equal (RunnerState.Failed, runner.State);
		Assert.Equal (GameState.Dead, game.State);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void CoinsPayOnceWithASoundAndShowAgainFromThePool () {
		GameController game = Load ();
		Ground piece = game.groundsController.GroundsInUse[0];
		Coin[] coins = piece.GetComponentsInChildren<Coin> ();
		// Console output is captured because each coin sound is written there; the split count
		// minus one is the number of "sound: Coin_0" lines.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		game.StartGame ();
		Run (90);
		Console.SetOut (console);
		Assert.Equal (coins.Sum (c => c.Value), GameInfo.CoinNumber);
		Assert.All (coins, c => Assert.True (c.Hidden));
		Assert.Equal (coins.Length, output.ToString ().Split ("sound: Coin_0").Length - 1);
		// With the runner off, the first piece scrolls away; once it is hidden, its coins are
		// expected to be shown again for reuse.
		game.runner.gameObject.SetActive (false);
		for (int frame = 0; frame < 200 && !piece.Hidden; frame++) {
			Run (1);
		}
		Assert.True (piece.Hidden);
		Assert.All (coins, c => Assert.False (c.Hidden));
	}

	[Fact]
	public void SaveScoreAddsCoinsKeepsTheBestDistanceAndClearsTheRun () {
		GameController game = Load ();
		// PlayerData.Default is read once and shared by all tests, so the test works from the
		// current values; 40 above the best makes a new record.
		int coins = PlayerData.Default.CoinNumber, best = PlayerData.Default.HighDistance + 40;
		GameInfo.CoinNumber = 3;
		GameInfo.Distance = best;
		game.SaveScore ();
		// A lower distance must leave the best unchanged.
		GameInfo.Distance = 1f;
		game.SaveScore ();
		Assert.Equal (0, GameInfo.CoinNumber);
		Assert.Equal (0f, GameInfo.Distance);
		Assert.Equal (coins + 3, PlayerData.Default.CoinNumber);
		Assert.Equal (best, PlayerData.Default.HighDistance);
		// Reassigning the path drops the cached values, so GetInt rereads the file and checks what
		// reached disk.
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal (coins + 3, PlayerPrefs.GetInt (StorageKeyString.CoinNumber));
		Assert.Equal (best, PlayerPrefs.GetInt (StorageKeyString.HighDistance));
	}

	[Fact]
	public void RestartSavesAndReloadsFrozenOnHome () {
		GameController game = Load ();
		Runner runner = game.runner;
		game.StartGame ();
		Run (60);
		int coins = PlayerData.Default.CoinNumber + GameInfo.CoinNumber;
		game.LevelRestart ();
		Assert.Equal (coins, PlayerData.Default.CoinNumber);
		Assert.NotSame (game, GameController.Default);
		Assert.Equal (GameState.Home, GameController.Default.State);
		Assert.Equal (0f, Time.timeScale);
		// Object's == treats a destroyed object as null, which Assert.Null would not, because the
		// reference itself is still set.
		Assert.True (runner == null);
		Assert.Same (GameController.Default.runner, GameInfo.WhoIsRunning);
	}

	[Fact]
	public void TheAdFreezesTimeAndReviveRunsOnWithTheScore () {
		GameController game = Load ();
		game.StartGame ();
		Run (10);
		// Debug.Log writes to Console.Error, so both streams are captured into one writer.
		TextWriter console = Console.Out, errors = Console.Error;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Console.SetError (output);
		GameObject.FindObjectOfType<AdsManager> ().ShowRewardedAd ();
		Console.SetOut (console);
		Console.SetError (errors);
		Assert.Equal (0f, Time.timeScale);
		Assert.Contains ("ad: rewardedVideo", output.ToString ());
		Assert.Contains ("The ad was successfully shown.", output.ToString ());
		game.Continue ();
		// Ten seconds with no input, to reach the Dead state before reviving.
		Run (600);
		Assert.Equal (GameState.Dead, game.State);
		float distance = GameInfo.Distance;
		int coins = GameInfo.CoinNumber;
		game.SaveMeAfterDead ();
		Assert.Equal (PositionDefine.RunnerBown.x, game.runner.transform.position.x);
		Assert.Equal (PositionDefine.RunnerBown.y, game.runner.transform.position.y);
		Run (20);
		Assert.Equal (GameState.Running, game.State);
		Assert.Equal (RunnerState.Running, game.runner.State);
		Assert.True (GameInfo.Distance > distance);
		Assert.Equal (coins, GameInfo.CoinNumber);
	}

	[Fact]
	public void BackgroundCyclesItsSpritesShowsItsButtonOnHomeAndKeepsTheStripEndToEnd () {
		GameController game = Load ();
		BackgroundBack back = GameObject.FindObjectOfType<BackgroundBack> ();
		SpriteRenderer renderer = back.GetComponent<SpriteRenderer> ();
		string[] cycle = { "Morning", "Noon", "Dark", "Evening" };
		// Starts from whatever sprite shows; (first + i) % 4 wraps, so four calls come back to it.
		int first = Array.IndexOf (cycle, renderer.sprite.name);
		for (int i = 1; i <= 4; i++) {
			back.SetNextSprite ();
			Assert.Equal (cycle[(first + i) % 4], renderer.sprite.name);
		}
		Assert.NotNull (GameObject.Find ("ButtonSetSprite"));
		game.StartGame ();
		Assert.Null (GameObject.Find ("ButtonSetSprite"));
		MidBackground one = GameObject.Find ("MidBackground1").GetComponent<MidBackground> ();
		MidBackground two = GameObject.Find ("MidBackground2").GetComponent<MidBackground> ();
		// At 40 units/s the 20-wide pictures pass their die point within the 60 frames; they are
		// expected to stay about one width apart.
		one.MoveSpeed = two.MoveSpeed = 40f;
		Run (60);
		Assert.InRange (one.transform.position.x - two.transform.position.x, 19f, 21f);
	}

	[Fact]
	public void CameraFitsWideAndNarrowScreens () {
		Load ();
		Camera camera = GameObject.FindObjectOfType<Camera> ();
		Screen.width = 2560;
		Engine.Frame ();
		// For 2560×1080, 1080 × 9 / 2560 = 3.797, which keeps the left edge at -9; for 1080×1920
		// the size is expected to stay 5, giving an edge of -2.8125.
		Assert.Equal (1080 * 9f / 2560, camera.orthographicSize, 3);
		Assert.Equal (-9f, UnitDefine.ScreenLeftUnit, 3);
		Screen.width = 1080;
		Screen.height = 1920;
		Engine.Frame ();
		Assert.Equal (5f, camera.orthographicSize, 3);
		Assert.Equal (-1080 * 5f / 1920, UnitDefine.ScreenLeftUnit, 3);
	}

	[Fact]
	public void RotateTurnsByItsAnglePerSecondWhileTimeRuns () {
		GameController game = Load ();
		Transform coin = game.groundsController.GroundsInUse[0].GetComponentsInChildren<GameObjectRotate> ()[0].transform;
		game.StartGame ();
		Run (60);
		// One second of frames; the angle must not change further while paused.
		Assert.Equal (0.1f, coin.eulerAngles.z, 4);
		game.Pause ();
		Run (60);
		Assert.Equal (0.1f, coin.eulerAngles.z, 4);
	}

	[Fact]
	public void GroundPoolKeepsUpToItsCapacityAndGivesNullForAMissingType () {
		Load ();
		GameObject[] prefabs = Resources.LoadAll<GameObject> (ResourcePath.PrefabGround);
		// Instantiate copies a prefab into the scene and wakes it, so the pool holds real scene
		// pieces.
		Ground normal = UnityEngine.Object.Instantiate (prefabs[(int)GroundType.Normal]).GetComponent<Ground> ();
		Ground wall = UnityEngine.Object.Instantiate (prefabs[(int)GroundType.WithWall]).GetComponent<Ground> ();
		// With capacity 1 the second Add is refused; a get hands the piece out and removes it, so
		// the next get is null.
		GroundPool pool = new GroundPool (1);
		Assert.True (pool.Add (normal));
		Assert.False (pool.Add (wall));
		Assert.Null (pool.GetGroundByType (GroundType.WithWall));
		Assert.Same (normal, pool.GetGroundByType (GroundType.Normal));
		Assert.Null (pool.GetGroundByType (GroundType.Normal));
	}

	[Fact]
	public void GeneratorPicksOnlyTypesThatHaveWeight () {
		// The weight arrays are static and changed in place, so copies are kept to restore in
		// finally.
		Dictionary<GroundType, int[]> saved = Enum.GetValues (typeof (GroundType)).Cast<GroundType> ().ToDictionary (t => t, t => (int[])GroundChance.GetChanceByGroundType (t).Clone ());
		try {
			foreach (GroundType type in saved.Keys.Where (t => t != GroundType.GoDown)) {
				// The single-argument Array.Clear zeroes every weight of the type.
				Array.Clear (GroundChance.GetChanceByGroundType (type));
			}
			// Level 0 weighs more than the later levels, so a pick at a later level must roll within its smaller total.
			GroundChance.GetChanceByGroundType (GroundType.GoDown)[0] = 50;
			GameController game = Load ();
			// The first two pieces of the strip are left out of the check.
			Assert.All (game.groundsController.GroundsInUse.Skip (2), g => Assert.Equal (GroundType.GoDown, g.TypeOfGround));
			game.runner.gameObject.SetActive (false);
			game.StartGame ();
			game.groundsController.transform.position = new Vector3 (-150f, 0f, 0f);
			Run (10);
			Assert.Equal (2, GameInfo.GameLevel);
			Assert.All (game.groundsController.GroundsInUse, g => Assert.Equal (GroundType.GoDown, g.TypeOfGround));
		} finally {
			foreach (KeyValuePair<GroundType, int[]> pair in saved) {
				// CopyTo writes the saved weights back into the same arrays that later tests read.
				pair.Value.CopyTo (GroundChance.GetChanceByGroundType (pair.Key), 0);
			}
		}
	}
}
