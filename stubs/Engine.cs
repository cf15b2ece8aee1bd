// Stand-in for the Unity engine: the scene, the frame loop and level loading, time, input,
// saved settings, resources and the small value types. Engine.Frame and the registering calls are the host's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// The host's side: the scene's objects in creation order, the level builder and the frame.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> Objects = new List<GameObject> ();
		public static Action<int> LevelBuilder;

		/// <summary>
		/// One frame of 1/60 s: pending Start calls, then FixedUpdate and a physics step while time
		/// runs, then Update.
		/// </summary>
		public static void Frame () {
			Time.deltaTime = Time.timeScale / 60f;
			Call ("Start");
			if (Time.timeScale > 0) {
				Call ("FixedUpdate");
				Physics2D.Step ();
			}
			Call ("Update");
			Input.m_Pressed.Clear ();
		}

		/// <summary>
		/// Calls a message on the awake, active scripts; Start once, before their first FixedUpdate or Update.
		/// </summary>
		static void Call (string message) {
			foreach (MonoBehaviour b in Objects.SelectMany (g => g.m_Components).OfType<MonoBehaviour> ().ToList ()) {
				if (b.m_Awoken && b.gameObject.activeInHierarchy && (message == "Start") != b.m_Started) {
					b.m_Started = true;
					b.Send (message);
				}
			}
		}

		internal static void Wake (GameObject go) {
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour> ()) {
				if (!b.m_Awoken) {
					b.m_Awoken = true;
					b.Send ("Awake");
				}
				b.Send ("OnEnable");
			}
		}

		internal static void Disable (GameObject go) {
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour> ()) {
				if (b.m_Awoken) {
					b.Send ("OnDisable");
				}
			}
		}
	}

	public static class Application {
		public static int loadedLevel;

		/// <summary>
		/// Destroys the scene, runs the host's builder, then Awake and OnEnable on all it made.
		/// </summary>
		public static void LoadLevel (int index) {
			foreach (GameObject g in Engine.Objects.Where (g => g.transform.parent == null).ToList ()) {
				Object.Destroy (g);
			}
			loadedLevel = index;
			Engine.LevelBuilder (index);
			foreach (GameObject g in Engine.Objects.Where (g => g.transform.parent == null).ToList ()) {
				Engine.Wake (g);
			}
		}
	}

	/// <summary>
	/// Prefabs the host registers under a path; they stay outside the scene and never run.
	/// </summary>
	public static class Resources {
		static Dictionary<string, List<Object>> m_Assets = new Dictionary<string, List<Object>> ();

		public static void Add (string path, GameObject prefab) {
			if (!m_Assets.ContainsKey (path)) {
				m_Assets[path] = new List<Object> ();
			}
			m_Assets[path].Add (prefab);
			prefab.Tree ().ToList ().ForEach (g => Engine.Objects.Remove (g));
		}
		public static T[] LoadAll<T> (string path) where T : Object {
			return m_Assets.ContainsKey (path) ? m_Assets[path].OfType<T> ().ToArray () : new T[0];
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Input {
		internal static HashSet<string> m_Pressed = new HashSet<string> ();

		/// <summary>
		/// The host presses a button; GetButtonDown gives true for it in the next frame.
		/// </summary>
		public static void Press (string buttonName) {
			m_Pressed.Add (buttonName);
		}
		public static bool GetButtonDown (string buttonName) {
			return m_Pressed.Contains (buttonName);
		}
	}

	/// <summary>
	/// Saved values in a plain key=value file.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> m_Values;
		static string m_Path = "PlayerPrefs.txt";

		public static string path {
			get { return m_Path; }
			set { m_Path = value; m_Values = null; }
		}
		static Dictionary<string, string> Values {
			get {
				if (m_Values == null) {
					m_Values = File.Exists (m_Path) ? File.ReadAllLines (m_Path).Select (l => l.Split ('=', 2)).Where (p => p.Length == 2).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
				}
				return m_Values;
			}
		}
		public static int GetInt (string key) {
			string value;
			return Values.TryGetValue (key, out value) ? int.Parse (value) : 0;
		}
		public static void SetInt (string key, int value) {
			Values[key] = value.ToString ();
		}
		public static void Save () {
			File.WriteAllLines (m_Path, Values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class LayerMask {
		static string[] m_Layers = { "Default", "NotVisible", "Ground", "Wall" };
		public static int NameToLayer (string layerName) {
			return Array.IndexOf (m_Layers, layerName);
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine (message); }
		public static void LogError (object message) { Console.Error.WriteLine ("error: " + message); }
	}

	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	public static class Mathf {
		public static float Min (float a, float b) { return Math.Min (a, b); }
		public static float Abs (float f) { return Math.Abs (f); }
	}

	public static class Random {
		static System.Random m_Random = new System.Random ();
		public static int Range (int min, int max) { return m_Random.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)m_Random.NextDouble () * (max - min); }
	}

	public class Camera : Component {
		public float orthographicSize = 5;
	}

	/// <summary>
	/// A blank picture with a name.
	/// </summary>
	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioSource : Component {
		public void Play () { Console.WriteLine ("sound: " + gameObject.name); }
		public void Stop () { }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 up { get { return new Vector2 (0, 1); } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
	}
}
