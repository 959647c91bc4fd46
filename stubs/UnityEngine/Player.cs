// Stand-in for the engine's player loop: scene and lifecycle, frames, coroutines, the simulated
// clock, levels, Destroy and Instantiate. Player is the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static List<GameObject> all = new List<GameObject>();
		static List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static List<Object> pendingDestroy = new List<Object>();
		static List<Coroutine> routines = new List<Coroutine>();
		static List<AsyncOperation> loads = new List<AsyncOperation>();
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static int building;
		static double gameTime, realTime;

		public static float frameTime { get; set; } = 0.02f;

		public static IEnumerable<GameObject> SceneObjects
		{
			get { foreach (GameObject go in all.ToArray()) if (go.InScene) yield return go; }
		}

		public static void RegisterLevel(string name, Action build) { levels[name] = build; }
		internal static bool HasLevel(string name) { return levels.ContainsKey(name); }

		// Replaces the scene with the level at once.
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in SceneObjects) if (go.transform.parent == null) DestroyNow(go);
			AddLevel(name);
		}

		// Runs the builder; Awake/OnEnable of what it adds run after it returns, in creation order.
		internal static void AddLevel(string name)
		{
			building++;
			try { levels[name](); }
			finally { building--; }
			if (building > 0) return;
			List<MonoBehaviour> added = pendingAwake;
			pendingAwake = new List<MonoBehaviour>();
			foreach (MonoBehaviour b in added) Refresh(b);
		}

		internal static AsyncOperation LoadAsync(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation(name, additive);
			if (!levels.ContainsKey(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded"); op.Finish(); }
			else loads.Add(op);
			return op;
		}

		public static void MakePrefab(GameObject go)
		{
			go.transform.Detach();
			go.prefab = true;
			RefreshTree(go);
		}

		public static void Reset()
		{
			foreach (GameObject go in all.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			all.Clear();
			pendingAwake.Clear();
			pendingDestroy.Clear();
			routines.Clear();
			loads.Clear();
			gameTime = realTime = 0;
			Time.time = Time.realtimeSinceStartup = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			Time.deltaTime = frameTime;
			Input.SetMouse(Vector3.zero, false, false);
			GUI.labels.Clear();
			PlayerPrefs.Clear();
			Application.isQuitting = false;
		}

		// The host's input, when given, is delivered after the Start pass and before Update.
		public static void Frame(Action input = null)
		{
			Time.frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			gameTime += Time.deltaTime;
			realTime += frameTime;
			Time.time = (float)gameTime;
			Time.realtimeSinceStartup = (float)realTime;

			foreach (AsyncOperation op in loads.ToArray()) if (op.Step()) loads.Remove(op);

			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started || !b.awoken || !b.enabled || !b.gameObject.Live || b.destroyed) continue;
				b.started = true;
				IEnumerator routine = Call(b, "Start") as IEnumerator;
				if (routine != null) StartRoutine(b, routine);
			}
			if (input != null) input();
			CallStarted("Update");
			foreach (Coroutine c in routines.ToArray()) if (!c.done && Ready(c)) Step(c);
			CallStarted("LateUpdate");
			GUI.labels.Clear();
			CallStarted("OnGUI");
			foreach (Coroutine c in routines.ToArray()) if (!c.done && c.wait is WaitForEndOfFrame && Alive(c)) Step(c);
			routines.RemoveAll(c => c.done);
			while (pendingDestroy.Count > 0)
			{
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			Input.Clear();
		}

		public static void Wait(float seconds)
		{
			double end = gameTime + seconds - 1e-6;
			for (int n = 0; gameTime < end && (Time.timeScale > 0 || n * frameTime < seconds); n++) Frame();
		}

		public static void CallAll(string method)
		{
			foreach (GameObject go in SceneObjects)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed) Call((MonoBehaviour)c, method);
		}

		// ---- lifecycle ----

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in all.ToArray())
				if (go.Live)
					foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		static void CallStarted(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.Live) Call(b, method);
		}

		// Brings a script's state in line with its object: Awake the first time the object is
		// active in the scene, then OnEnable/OnDisable as it is enabled and active or not.
		internal static void Refresh(MonoBehaviour b)
		{
			bool live = !b.dying && !b.destroyed && b.gameObject.Live;
			if (live && !b.awoken)
			{
				if (building > 0) { if (!pendingAwake.Contains(b)) pendingAwake.Add(b); return; }
				b.awoken = true;
				Call(b, "Awake");
				live = !b.dying && !b.destroyed && b.gameObject.Live;
			}
			bool on = live && b.awoken && b.enabled;
			if (on && !b.onEnabled) { b.onEnabled = true; Call(b, "OnEnable"); }
			else if (!on && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
			if (!live) StopRoutines(b);
		}

		internal static void RefreshTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
			foreach (Transform child in go.transform.children.ToArray()) RefreshTree(child.gameObject);
		}

		// ---- Destroy ----

		internal static void Destroy(Object o)
		{
			if (o != null && !pendingDestroy.Contains(o)) pendingDestroy.Add(o);
		}

		// OnDisable then OnDestroy; a GameObject takes its children with it.
		internal static void DestroyNow(Object o)
		{
			// Destroying a Transform does nothing and logs nothing in this stub, whereas Unity
			// refuses it with an error message.
			if (o == null) return;
			if (o is GameObject)
			{
				GameObject go = (GameObject)o;
				List<GameObject> tree = new List<GameObject>();
				AddTree(go, tree);
				foreach (GameObject g in tree) g.dying = true;
				foreach (GameObject g in tree) RefreshTree(g);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy");
				go.transform.Detach();
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components) c.destroyed = true;
					g.destroyed = true;
					all.Remove(g);
				}
			}
			else if (o is Component && !(o is Transform))
			{
				Component c = (Component)o;
				MonoBehaviour b = c as MonoBehaviour;
				c.dying = true;
				if (b != null)
				{
					Refresh(b);
					if (b.awoken) Call(b, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else if (!(o is Transform)) o.destroyed = true;
		}

		static void AddTree(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.children) AddTree(child.gameObject, tree);
		}

		// ---- Instantiate ----

		// Copies the object with its children and components; references to objects inside the
		// copy point at the copies. Awake/OnEnable run once the whole copy exists.
		internal static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
		{
			if (map == null) map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			GameObject copy = CloneTree(original, null, map, sources);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = original.transform.position;
			foreach (Component c in sources) CopyFields(c, map[c], c.GetType(), typeof(Component), map, 0);
			RefreshTree(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject o, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
		{
			GameObject g = new GameObject(o.name);
			g.tag = o.tag;
			g.layer = o.layer;
			g.selfActive = o.selfActive;
			g.transform.localPosition = o.transform.localPosition;
			g.transform.localScale = o.transform.localScale;
			if (parent != null) g.transform.Attach(parent);
			map[o] = g;
			map[o.transform] = g.transform;
			foreach (Component c in o.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component d = (Component)Activator.CreateInstance(c.GetType(), true);
				d.gameObject = g;
				g.components.Add(d);
				map[c] = d;
				sources.Add(c);
			}
			foreach (Transform child in o.transform.children) CloneTree(child.gameObject, g.transform, map, sources);
			return g;
		}

		// Copies the fields the engine would keep (values, strings, engine objects, arrays and
		// lists, the project's serializable classes); others keep what the constructor gave them.
		static void CopyFields(object from, object to, Type type, Type stop, Dictionary<Object, Object> map, int depth)
		{
			// Every instance field of any access is copied unless it is readonly, marked
			// NonSerialized or of a type Kept rejects, so private fields without SerializeField,
			// auto-property backing fields and structs without Serializable also reach the copy;
			// Unity's Instantiate copies only what its serializer keeps, and the clone's other
			// fields keep their initial values.
			for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && Kept(f.FieldType))
						f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
		}

		static bool Kept(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return Kept(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Kept(t.GetGenericArguments()[0]);
			return Plain(t);
		}

		static bool Plain(Type t)
		{
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			// A null field stays null in the copy, whereas Unity's serializer gives a null field
			// of a serializable class a new default instance.
			if (v == null) return null;
			if (v is Object) { Object o; return map.TryGetValue((Object)v, out o) ? o : v; }
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) l.Add(CopyValue(e, map, depth));
				return l;
			}
			// Beyond seven levels of nesting under the component's fields, a plain object is
			// shared with the original instead of copied, whereas Unity's serializer copies ten
			// levels and goes no deeper.
			if (Plain(v.GetType()) && depth < 7)
			{
				object c = Activator.CreateInstance(v.GetType(), true);
				CopyFields(v, c, v.GetType(), typeof(object), map, depth + 1);
				return c;
			}
			return v;
		}

		// ---- calling scripts ----

		static Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();

		// Every instance method of that name, of any access, declared on the script's classes.
		internal static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.AssemblyQualifiedName + ":" + name;
			MethodInfo[] found;
			if (methodCache.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition())) list.Add(m);
			found = list.ToArray();
			methodCache[key] = found;
			return found;
		}

		static object Call(MonoBehaviour b, string method)
		{
			foreach (MethodInfo m in Methods(b.GetType(), method))
				if (m.GetParameters().Length == 0) return Invoke(b, m, null);
			return null;
		}

		// An exception in a script is logged and the frame goes on, as in the engine.
		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		// ---- coroutines ----

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.Live)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(owner, routine);
			routines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopRoutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in routines) if (ReferenceEquals(c.owner, owner)) c.done = true;
		}

		static bool Alive(Coroutine c)
		{
			if (!c.owner.destroyed && c.owner.gameObject.Live) return true;
			c.done = true;
			return false;
		}

		static bool Ready(Coroutine c)
		{
			if (!Alive(c)) return false;
			object w = c.wait;
			if (w is WaitForEndOfFrame) return false;
			if (w is WaitForSeconds) return Time.frameCount >= c.frame && gameTime >= c.until - 1e-6;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WWW) { ((WWW)w).Complete(); return true; }
			return Time.frameCount >= c.frame;
		}

		// Runs to the next yield; a finished coroutine resumes those waiting on it at once.
		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (c.done) return;
			if (!more)
			{
				c.done = true;
				foreach (Coroutine p in routines.ToArray()) if (!p.done && ReferenceEquals(p.wait, c) && Alive(p)) Step(p);
				return;
			}
			c.wait = c.routine.Current;
			c.frame = Time.frameCount + 1;
			if (c.wait is WaitForSeconds) c.until = gameTime + ((WaitForSeconds)c.wait).seconds;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Frame sets this to the fixed frameTime times timeScale, so every frame has the same
		/// length, unlike Unity, where it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get; internal set; } = 0.02f;
		/// <summary>
		/// Frame advances this by frameTime regardless of timeScale, so it is simulated time rather
		/// than wall-clock time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; internal set; }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
		internal double until;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	// A level load: progress rises over a few frames; at the last the level is loaded.
	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// A load takes three frames whatever the level holds: progress reads 1/3, then 2/3, then 1
		/// once the level is loaded on the third Step. In Unity the time depends on the loading
		/// work.
		/// </summary>
		const int Frames = 3;
		string level;
		bool additive;
		int frames;

		internal AsyncOperation(string level, bool additive) { this.level = level; this.additive = additive; }

		public bool isDone { get; private set; }
		public float progress { get; private set; }

		internal void Finish() { isDone = true; progress = 1; }

		internal bool Step()
		{
			frames++;
			if (frames < Frames) { progress = frames / (float)Frames; return false; }
			if (additive) Player.AddLevel(level);
			else Player.LoadLevel(level);
			Finish();
			return true;
		}
	}
}
