/*
 * Builds the level the engine loads. Application.LoadLevel calls Build after destroying the old
 * root objects and wakes everything afterwards, so no Awake runs until Build returns and fields
 * set here are in place by then. Ground prefabs are made only on the first load and registered
 * with Resources, which takes them out of the scene list, so they are only ever copied. Private
 * serialized fields are filled by reflection through Set; public ones are assigned directly.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's scene: the ground prefabs, made once, and level 0, wired as the engine's loader would.
/// </summary>
public static class Scene {
	/// <summary>
	/// Each piece spans 10 units from Head at x 0 to Tail at x 10, and its floor is centred at 5.
	/// </summary>
	const float GROUND_LENGTH = 10f;

	/// <summary>
	/// Builds level 0; Application.LoadLevel calls it.
	/// </summary>
	public static void Build (int level) {
		// Resources outlives LoadLevel, so a restart reuses the prefabs made on the first load.
		if (Resources.LoadAll<GameObject> (ResourcePath.PrefabGround).Length == 0) {
			// Prefabs are added in enum order, so an index into LoadAll equals (int)GroundType;
			// the Normal lookup below relies on this.
			foreach (GroundType type in Enum.GetValues (typeof (GroundType))) {
				Resources.Add (ResourcePath.PrefabGround, MakeGround (type));
			}
		}
		// At x -15; the generator and both middle backgrounds share this one transform.
		Transform whereToDie = Make ("WhereToDie", null, -15f, 0f).transform;
		GameObject grounds = Make ("Grounds", null, 0f, 0f);
		GroundGenerator generator = grounds.AddComponent<GroundGenerator> ();
		GroundsController groundsController = grounds.AddComponent<GroundsController> ();
		// GetField returns null for an unknown name, so a misspelt field throws here.
		Set (generator, "m_WhereToDie", whereToDie);
		Set (generator, "m_NormalGround", Resources.LoadAll<GameObject> (ResourcePath.PrefabGround)[(int)GroundType.Normal].GetComponent<Ground> ());
		Set (groundsController, "m_NumOfGroundInScreen", 3);

		// The runner's box has its bottom at its position; its jump clears the gaps GapLength makes.
		GameObject runnerObject = Box ("Runner", null, PositionDefine.RunnerBown.x, PositionDefine.RunnerBown.y, 1f, 1.5f, LayerName.Default);
		// Offset 0.75 is half the 1.5 height, so the box spans y to y + 1.5.
		runnerObject.GetComponent<BoxCollider2D> ().offset = new Vector2 (0f, 0.75f);
		runnerObject.tag = ObjectTags.RunnerTag;
		// RequireComponent does nothing in this engine, so the body is added explicitly;
		// Runner.Awake fetches it when the level wakes.
		runnerObject.AddComponent<Rigidbody2D> ();
		Runner runner = runnerObject.AddComponent<Runner> ();
		// A jump rises at 6 units/s for 0.2 s, about 1.2 units, before gravity at 2 × 9.81 takes
		// over. Runner.Awake reads RunnerGravity, and it runs after Build, so these values are
		// already set.
		runner.JumpSpeed = 6f;
		runner.RunnerGravity = 2f;
		runner.JumpNoGravityTime = 0.2f;
		// Falling into a gap ends on this wall below the view.
		Box ("Bottom", null, 0f, -7f, 40f, 1f, LayerName.Wall);

		// Six sources named Coin_01 to Coin_06; AudioSource.Play writes "sound: " plus the object
		// name, which the coin test counts.
		GameObject audioPlayer = Make ("CoinAudioPlayer", null, 0f, 0f);
		CoinAudio coinAudio = audioPlayer.AddComponent<CoinAudio> ();
		for (int i = 1; i <= 6; i++) {
			Set (coinAudio, "m_Audio_Coin_0" + i, Make ("Coin_0" + i, audioPlayer.transform, 0f, 0f).AddComponent<AudioSource> ());
		}
		GameObject background = Make ("Background", null, 0f, 0f);
		BackgroundBack back = background.AddComponent<BackgroundBack> ();
		Set (back, "m_SpriteRender", background.AddComponent<SpriteRenderer> ());
		// Each sprite is named after its field, and that name is what Status and the background
		// test read.
		foreach (string time in new[] { "Morning", "Noon", "Dark", "Evening" }) {
			Set (back, "m_Sprite" + time, new Sprite { name = time });
		}
		// A child of the background; GameObject.Find only sees it while it is active.
		Set (back, "m_ButtonSetSprite", Make ("ButtonSetSprite", background.transform, 0f, 0f));
		// The first picture spans 0 to 20 and the second 20 to 40, each with its tail 20 units
		// right of its start, so the two abut and refer to each other.
		MidBackground first = MakeMid ("MidBackground1", 0f, whereToDie), second = MakeMid ("MidBackground2", 20f, whereToDie);
		Set (first, "m_TheOtherPic", second);
		Set (second, "m_TheOtherPic", first);

		GameObject camera = Make ("Main Camera", null, 0f, 0f);
		camera.AddComponent<Camera> ();
		camera.AddComponent<GameCamera> ();
		Make ("AdsManager", null, 0f, 0f).AddComponent<AdsManager> ();
		// Made last, so LoadLevel, which wakes roots in creation order, wakes it after the runner
		// and grounds it references.
		GameController controller = Make ("GameController", null, 0f, 0f).AddComponent<GameController> ();
		controller.groundsController = groundsController;
		controller.runner = runner;
	}

	/// <summary>
	/// A piece with Head and Tail, a floor whose top is at the runner's feet, three coins, and a wall on WithWall.
	/// </summary>
	static GameObject MakeGround (GroundType type) {
		// The piece sits at the origin, so the world positions given to its children are also
		// their local offsets.
		GameObject piece = Make (type.ToString (), null, 0f, 0f);
		piece.AddComponent<Ground> ().TypeOfGround = type;
		Make ("Head", piece.transform, 0f, 0f);
		Make ("Tail", piece.transform, GROUND_LENGTH, 0f);
		// The centre is 0.5 below RunnerBown.y - GroundBown.y and the height is 1, so the top is
		// at that offset. A piece placed at GroundBown.y therefore has its floor top at
		// RunnerBown.y.
		Box ("Floor", piece.transform, GROUND_LENGTH / 2, PositionDefine.RunnerBown.y - PositionDefine.GroundBown.y - 0.5f, GROUND_LENGTH, 1f, LayerName.Ground);
		GameObject coins = Make ("Coins", piece.transform, 0f, 0f);
		coins.AddComponent<CoinsController> ();
		// Coins at x 3, 4 and 5 are triggers: physics lands bodies only on non-trigger tops and
		// reports trigger overlaps as OnTriggerEnter2D.
		for (int x = 3; x <= 5; x++) {
			GameObject coin = Box ("Coin", coins.transform, x, 0f, 0.5f, 0.5f, LayerName.Default);
			coin.GetComponent<BoxCollider2D> ().isTrigger = true;
			coin.tag = ObjectTags.CoinTag;
			coin.AddComponent<SpriteRenderer> ();
			coin.AddComponent<Coin> ().Value = 1;
			coin.AddComponent<GameObjectRotate> ();
		}
		if (type == GroundType.WithWall) {
			// On the Wall layer, so touching it makes the runner's OnCollisionEnter2D set Failed.
			Box ("Wall", piece.transform, 7f, -0.04f, 0.5f, 1f, LayerName.Wall);
		}
		return piece;
	}

	static MidBackground MakeMid (string name, float x, Transform whereToDie) {
		GameObject picture = Make (name, null, x, 0f);
		MidBackground mid = picture.AddComponent<MidBackground> ();
		mid.Tail = Make ("Tail", picture.transform, x + 20f, 0f).transform;
		mid.MoveSpeed = 1f;
		Set (mid, "m_WhereToDie", whereToDie);
		return mid;
	}

	static GameObject Make (string name, Transform parent, float x, float y) {
		GameObject go = new GameObject (name);
		// The parent is set before the position so the position is read as a world position; a new
		// object is at the origin, so SetParent has nothing to preserve.
		go.transform.SetParent (parent);
		go.transform.position = new Vector3 (x, y, 0f);
		return go;
	}

	static GameObject Box (string name, Transform parent, float x, float y, float width, float height, string layer) {
		GameObject go = Make (name, parent, x, y);
		// The index in the engine's layer list; an unknown name gives -1.
		go.layer = LayerMask.NameToLayer (layer);
		go.AddComponent<BoxCollider2D> ().size = new Vector2 (width, height);
		return go;
	}

	/// <summary>
	/// Sets a private [SerializeField] field, as the engine's loader does.
	/// </summary>
	static void Set (object target, string field, object value) {
		// Only instance non-public fields declared on the runtime type's class are found; public
		// fields like JumpSpeed are assigned directly instead.
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (target, value);
	}
}
