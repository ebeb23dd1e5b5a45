// Stand-in for the engine's player loop: the live objects, lifecycle messages, frames, invokes, scene loads and contacts. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> live = new List<GameObject>();
		static readonly Dictionary<GameObject, bool> activeCache = new Dictionary<GameObject, bool>();
		static List<GameObject> suspended;
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		class Timed { public float at; public float repeat = -1; public MonoBehaviour owner; public string method; public Action action; public bool cancelled; }
		static readonly List<Timed> timed = new List<Timed>();
		static string pendingLevel;
		static bool pendingAdditive;

		/// <summary>The host's part: builds the named scene's objects.</summary>
		public static Action<string> SceneBuilder;
		public static bool QuitRequested;

		/// <summary>Empties the world and the clock (the host and tests start from here).</summary>
		public static void Reset()
		{
			foreach (GameObject go in live.ToArray()) go.destroyed = true;
			live.Clear(); activeCache.Clear(); timed.Clear();
			suspended = null; pendingLevel = null; QuitRequested = false;
			Time.Reset();
			Debug.Exceptions.Clear();
			Input.Clear();
			Application.loadedLevelName = "";
		}

		internal static IEnumerable<GameObject> Live() { return live.Where(g => !g.destroyed).ToArray(); }
		public static GameObject[] Roots() { return live.Where(g => !g.destroyed && g.transform.parent == null).ToArray(); }

		internal static void Register(GameObject go)
		{
			live.Add(go);
			if (suspended != null) { suspended.Add(go); activeCache[go] = false; }
			else activeCache[go] = go.activeInHierarchy;
		}

		/// <summary>Takes an object out of the world: a prefab or asset that only Instantiate copies.</summary>
		public static void MakeAsset(GameObject go)
		{
			foreach (Transform t in Tree(go.transform)) { live.Remove(t.gameObject); activeCache.Remove(t.gameObject); t.gameObject.isAsset = true; if (suspended != null) suspended.Remove(t.gameObject); }
		}

		static IEnumerable<Transform> Tree(Transform t)
		{
			yield return t;
			foreach (Transform c in t.children.ToArray()) foreach (Transform d in Tree(c)) yield return d;
		}

		/// <summary>Holds back Awake/OnEnable of the objects made until Resume, as a scene load does.</summary>
		public static void Suspend() { if (suspended == null) suspended = new List<GameObject>(); }
		public static void Resume()
		{
			List<GameObject> made = suspended;
			suspended = null;
			if (made == null) return;
			foreach (GameObject go in made) if (!go.destroyed && !go.isAsset) Refresh(go);
		}

		internal static void Added(Component c)
		{
			GameObject go = c.gameObject;
			if (go.isAsset || (suspended != null && suspended.Contains(go))) return;
			bool cached;
			if (activeCache.TryGetValue(go, out cached) && cached) Enable(c);
		}

		static void Enable(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.destroyed) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go)
		{
			if (go.isAsset) return;
			foreach (Transform t in Tree(go.transform)) Refresh(t.gameObject);
		}

		static void Refresh(GameObject go)
		{
			if (!activeCache.ContainsKey(go) || go.destroyed) return;
			bool now = go.activeInHierarchy;
			if (activeCache[go] == now) return;
			activeCache[go] = now;
			foreach (Component c in go.components.ToArray())
			{
				if (now) Enable(c);
				else if (c is MonoBehaviour)
				{
					MonoBehaviour mb = (MonoBehaviour)c;
					mb.StopAllCoroutines();
					if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (Transform t in Tree(go.transform).ToArray())
				{
					foreach (Component c in t.gameObject.components.ToArray()) Remove(c);
					t.gameObject.destroyed = true;
					live.Remove(t.gameObject);
					activeCache.Remove(t.gameObject);
				}
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				Remove(comp);
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void Remove(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken && !mb.destroyed)
			{
				mb.StopAllCoroutines();
				if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
			}
			c.destroyed = true;
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (source == null) { Object copy = original.ShallowCopy(); copy.name = original.name + "(Clone)"; return copy; }
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool outer = suspended == null;
			Suspend();
			GameObject root = CloneTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map) if (pair.Value is Component && !(pair.Value is Transform)) Remap(pair.Value, map);
			root.name = source.name + "(Clone)";
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			if (outer) Resume();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(true);
			go.name = source.name; go.tag = source.tag; go.layer = source.layer; go.activeSelfValue = source.activeSelfValue;
			map[source] = go;
			foreach (Component c in source.components)
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				CopyFields(c, n);
				go.components.Add(n);
				map[c] = n;
			}
			Register(go);
			foreach (Transform child in source.transform.children)
			{
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.SetParentLocal(go.transform);
			}
			return go;
		}

		static readonly string[] skipped = { "owner", "coroutines", "awoken", "started", "destroyed", "children", "parentValue" };

		static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (; t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (skipped.Contains(f.Name) || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					bool engine = f.DeclaringType.Assembly == typeof(Object).Assembly;
					if (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)) yield return f;
				}
		}

		static void CopyFields(Component from, Component to)
		{
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				object v = f.GetValue(from);
				// Arrays and generic lists get new containers, but any other reference field, such
				// as an instance of a serializable class, is set to the same object as the
				// original's. Unity's Instantiate gives the copy its own instance of such a class.
				if (v is Array) v = ((Array)v).Clone();
				else if (v is IList && v.GetType().IsGenericType) v = Activator.CreateInstance(v.GetType(), v);
				f.SetValue(to, v);
			}
		}

		static void Remap(Object target, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(target.GetType()))
			{
				object v = f.GetValue(target);
				Object o = v as Object;
				if (o != null && map.ContainsKey(o)) f.SetValue(target, map[o]);
				IList list = v as IList;
				if (list != null && !list.IsReadOnly)
					for (int i = 0; i < list.Count; i++)
					{
						Object e = list[i] as Object;
						if (e != null && map.ContainsKey(e)) list[i] = map[e];
					}
			}
		}

		// ---- messages ----

		static MethodInfo Find(Type type, string name, bool hasValue)
		{
			(Type, string, bool) key = (type, name, hasValue);
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
			{
				MethodInfo[] all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.Name == name && x.GetParameters().Length <= 1).ToArray();
				m = all.FirstOrDefault(x => x.GetParameters().Length == (hasValue ? 1 : 0)) ?? all.FirstOrDefault();
			}
			methods[key] = m;
			return m;
		}

		/// <summary>Calls a method by name on one behaviour; a method returning IEnumerator runs as a coroutine.</summary>
		internal static object Invoke(MonoBehaviour mb, string name, object value, bool hasValue)
		{
			MethodInfo m = Find(mb.GetType(), name, hasValue);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { value };
			try
			{
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public static void Call(MonoBehaviour mb, string name) { Call(mb, name, null, false); }
		/// <summary>A message from the engine: an exception is logged and the frame goes on.</summary>
		static void Call(MonoBehaviour mb, string name, object value, bool hasValue)
		{
			try
			{
				object r = Invoke(mb, name, value, hasValue);
				if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Call((MonoBehaviour)c, name, value, hasValue);
		}

		// ---- timers ----

		internal static void Schedule(float delay, Action action) { timed.Add(new Timed { at = Time.time + delay, action = action }); }
		internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
		{
			timed.Add(new Timed { at = Time.time + delay, repeat = repeat, owner = mb, method = method });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			foreach (Timed t in timed) if (t.owner == mb && (method == null || t.method == method)) t.cancelled = true;
			timed.RemoveAll(t => t.cancelled);
		}
		static void RunTimers()
		{
			foreach (Timed t in timed.OrderBy(x => x.at).ToArray())
			{
				if (t.cancelled || t.at > Time.time) continue;
				if (t.owner != null && t.owner.destroyed) { t.cancelled = true; continue; }
				if (t.repeat > 0) t.at += t.repeat; else t.cancelled = true;
				if (t.action != null) t.action();
				else Call(t.owner, t.method);
			}
			timed.RemoveAll(t => t.cancelled);
		}

		// ---- the frame ----

		static IEnumerable<MonoBehaviour> Running()
		{
			List<MonoBehaviour> r = new List<MonoBehaviour>();
			foreach (GameObject go in live)
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken && mb.enabled) r.Add(mb);
				}
			}
			return r;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Running())
			{
				if (mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
				if (!mb.started) { mb.started = true; Call(mb, "Start"); }
				if (message != null && !mb.destroyed) Call(mb, message);
			}
		}

		/// <summary>Runs one frame of the given length: Start, FixedUpdate, Update, coroutines, invokes, LateUpdate, then a pending scene load.</summary>
		public static void Frame(float seconds)
		{
			Time.Advance(seconds);
			Each(null);
			while (Time.TakeFixedStep())
			{
				Each("FixedUpdate");
			}
			Time.EndFixed();
			Each("Update");
			foreach (MonoBehaviour mb in Running()) mb.StepCoroutines();
			RunTimers();
			Each("LateUpdate");
			Input.EndFrame();
			LoadPending();
		}

		/// <summary>Runs frames of 1/50 s for the given time.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / 0.02f));
			for (int i = 0; i < frames && !QuitRequested; i++) Frame(0.02f);
		}

		internal static void RequestLevel(string name, bool additive) { pendingLevel = name; pendingAdditive = additive; }

		static void LoadPending()
		{
			while (pendingLevel != null)
			{
				string name = pendingLevel;
				pendingLevel = null;
				LoadScene(name, pendingAdditive);
			}
		}

		/// <summary>Loads a scene now: unless additive, every object of the last scene goes first.</summary>
		public static void LoadScene(string name, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject go in Roots()) DestroyNow(go);
				timed.RemoveAll(t => t.owner == null || t.owner.destroyed);
				Application.loadedLevelName = name;
			}
			Suspend();
			if (SceneBuilder != null) SceneBuilder(name);
			Resume();
		}

		/// <summary>What the physics engine would send when two objects meet or part: trigger messages when either collider is a trigger, else collision messages, to both.</summary>
		public static void Contact(GameObject a, GameObject b, bool enter)
		{
			// Unlike Unity, this stub does not require either object to have a Rigidbody before it
			// sends trigger or collision messages. It also sends them when an object has no
			// collider at all. It only checks that both objects are active and that any first
			// collider found is enabled.
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (!a.activeInHierarchy || !b.activeInHierarchy || (ca != null && !ca.enabled) || (cb != null && !cb.enabled)) return;
			bool trigger = (ca != null && ca.isTrigger) || (cb != null && cb.isTrigger);
			string suffix = enter ? "Enter" : "Exit";
			if (trigger)
			{
				Send(a, "OnTrigger" + suffix, cb, true);
				if (!b.destroyed) Send(b, "OnTrigger" + suffix, ca, true);
			}
			else
			{
				Send(a, "OnCollision" + suffix, new Collision(b), true);
				if (!b.destroyed) Send(b, "OnCollision" + suffix, new Collision(a), true);
			}
		}
	}
}
