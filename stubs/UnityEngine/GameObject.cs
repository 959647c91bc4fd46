// Stand-in for the engine's GameObject: components, activity, tags and layers, Find, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool selfActive = true;
		internal bool prefab;
		string tagName = "Untagged";
		Transform t;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			t = new Transform();
			t.gameObject = this;
			components.Add(t);
			Player.all.Add(this);
		}

		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which rejects a tag not
		/// defined in its tag manager.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value; } }
		/// <summary>
		/// Any int is stored in this stub, unlike Unity, which reports an error for a layer outside
		/// 0 to 31.
		/// </summary>
		public int layer { get; set; }

		// Prefabs (and their children) are not in the scene.
		internal bool InScene { get { return !destroyed && !dying && !t.root.gameObject.prefab; } }
		internal bool Live { get { return InScene && activeInHierarchy; } }

		public bool activeInHierarchy { get { return selfActive && (t.parent == null || t.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			selfActive = value;
			Player.RefreshTree(this);
		}

		public void SetActiveRecursively(bool value)
		{
			SetFlags(this, value);
			Player.RefreshTree(this);
		}

		static void SetFlags(GameObject go, bool value)
		{
			go.selfActive = value;
			foreach (Transform child in go.t.children) SetFlags(child.gameObject, value);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		// Awake and OnEnable run at once on an active object (deferred while a level is built).
		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Player.Refresh((MonoBehaviour)(Component)c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T && !c.destroyed) found.Add((T)c);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, false, true, found);
			return found.Count > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, false, found);
			return found.ToArray();
		}

		// Depth first: the object, then its children; inactive ones only when asked.
		static bool Collect<T>(GameObject go, bool includeInactive, bool first, List<T> found) where T : Component
		{
			if (!includeInactive && !go.activeInHierarchy) return false;
			foreach (Component c in go.components)
			{
				if (!(c is T) || c.destroyed) continue;
				found.Add((T)c);
				if (first) return true;
			}
			foreach (Transform child in go.t.children.ToArray())
				if (Collect(child.gameObject, includeInactive, first, found)) return true;
			return false;
		}

		// Calls every method of that name, of any access, on the components of an active object;
		// a method without parameters is called even when a value is given.
		public void SendMessage(string methodName) { Send(methodName, null, false); }
		/// <summary>
		/// Unity's SendMessage logs an error by default when no method receives the message; this
		/// stub stays silent.
		/// </summary>
		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }

		void Send(string methodName, object value, bool hasValue)
		{
			if (!Live) return;
			foreach (Component c in components.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour)) continue;
				foreach (MethodInfo m in Player.Methods(c.GetType(), methodName))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0) Player.Invoke(c, m, null);
					else if (ps.Length == 1 && hasValue && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
						Player.Invoke(c, m, new object[] { value });
				}
			}
		}

		// Only active objects in the scene; "a/b" matches b under a parent named a, "/a" a root.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject go in Player.all.ToArray())
			{
				if (!go.Live) continue;
				Transform t = go.t;
				int i = parts.Length - 1;
				for (; i >= 0 && parts[i] != ""; i--)
				{
					if (t == null || t.name != parts[i]) break;
					t = t.parent;
				}
				if (i < 0 || (parts[i] == "" && i == 0 && t == null)) return go;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Player.all.ToArray()) if (go.Live && go.tagName == tag) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Player.all.ToArray()) if (go.Live && go.tagName == tag) found.Add(go);
			return found.ToArray();
		}
	}
}
