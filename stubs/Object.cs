// Stand-in for the Unity engine: the object tree (Object, GameObject, Component, MonoBehaviour,
// Transform), Instantiate's copy, Destroy and the script messages. Only what src/ and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
#pragma warning disable CS0660, CS0661
	/// <summary>
	/// Base of the engine's objects; a destroyed one compares equal to null.
	/// </summary>
	public class Object {
		internal bool m_Destroyed;
		public string name { get; set; }

		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.m_Destroyed, bNull = (object)b == null || b.m_Destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }

		/// <summary>
		/// Copies the object's GameObject tree: public and [SerializeField] fields are copied, references
		/// into the tree point at the copies; Awake and OnEnable run on the active copies.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object {
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = source.Copy (null, map);
			foreach (KeyValuePair<Object, Object> pair in map.Where (p => p.Key is Component)) {
				foreach (FieldInfo f in pair.Key.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (f.IsPublic || f.IsDefined (typeof (SerializeField))) {
						object value = f.GetValue (pair.Key);
						Object mapped;
						f.SetValue (pair.Value, value is Object && map.TryGetValue ((Object)value, out mapped) ? mapped : value);
					}
				}
			}
			Engine.Wake (copy);
			return (T)map[original];
		}

		/// <summary>
		/// OnDisable, then the GameObject and its children are gone.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject go = (GameObject)obj;
			Engine.Disable (go);
			foreach (GameObject g in go.Tree ().ToList ()) {
				g.m_Destroyed = true;
				g.m_Components.ForEach (c => c.m_Destroyed = true);
				Engine.Objects.Remove (g);
			}
			go.transform.SetParent (null);
		}

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.Objects.Where (g => g.activeInHierarchy).SelectMany (g => g.m_Components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object {
		internal List<Component> m_Components = new List<Component> ();
		bool m_Active = true;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy { get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Awake on the first activation, OnEnable and OnDisable on the objects it turns on or off.
		/// </summary>
		public void SetActive (bool value) {
			if (value == m_Active) {
				return;
			}
			if (!value) {
				Engine.Disable (this);
			}
			m_Active = value;
			if (value) {
				Engine.Wake (this);
			}
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}
		internal Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.m_GameObject = this;
			m_Components.Add (c);
			return c;
		}
		public T GetComponent<T> () {
			return m_Components.OfType<T> ().FirstOrDefault ();
		}
		public T[] GetComponentsInChildren<T> () {
			return Tree ().Where (g => g.activeInHierarchy).SelectMany (g => g.m_Components.OfType<T> ()).ToArray ();
		}
		public static GameObject Find (string name) {
			return Engine.Objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		internal IEnumerable<GameObject> Tree () {
			return new[] { this }.Concat (transform.m_Children.SelectMany (t => t.gameObject.Tree ()));
		}
		internal GameObject Copy (Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject (name) { layer = layer, tag = tag, m_Active = m_Active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.SetParent (parent);
			foreach (Component c in m_Components.Skip (1)) {
				map[c] = copy.AddComponent (c.GetType ());
			}
			transform.m_Children.ForEach (t => t.gameObject.Copy (copy.transform, map));
			return copy;
		}
		/// <summary>
		/// Sends a message (the physics' trigger and collision messages) to the object's scripts.
		/// </summary>
		internal void Send (string message, object arg) {
			m_Components.OfType<MonoBehaviour> ().ToList ().ForEach (b => b.Send (message, arg));
		}
	}

	public class Component : Object {
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public T GetComponent<T> () { return m_GameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () { return m_GameObject.GetComponentsInChildren<T> (); }
	}

	public class MonoBehaviour : Component {
		internal bool m_Awoken, m_Started;

		/// <summary>
		/// Calls the script's own (private) message method, if it has one.
		/// </summary>
		internal void Send (string message, params object[] args) {
			MethodInfo m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && !m_Destroyed) {
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
			}
		}
	}

	public class StateMachineBehaviour {
	}

	/// <summary>
	/// Position in the world is the parent's plus the local one; rotation is kept, children ignore it.
	/// </summary>
	public class Transform : Component {
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}
		public Transform parent { get { return m_Parent; } }

		public void SetParent (Transform p) {
			Vector3 world = position;
			if (m_Parent != null) {
				m_Parent.m_Children.Remove (this);
			}
			m_Parent = p;
			if (p != null) {
				p.m_Children.Add (this);
			}
			position = world;
		}
		public Transform Find (string n) {
			return m_Children.FirstOrDefault (t => t.gameObject.name == n);
		}
		public void Translate (Vector3 v) {
			localPosition += v;
		}
		public void Rotate (Vector3 eulers) {
			eulerAngles += eulers;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent (Type type) {
		}
	}
}
