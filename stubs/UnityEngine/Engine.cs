// Engine stand-in: the one world of objects, waking, frame messages, coroutines, destroys and the
// trigger pass. The host (example/) builds a scene, calls Begin, then Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, Collider[]> touching = new Dictionary<string, Collider[]>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool started;
		public const float Step = 1f / 60f;

		/// <summary>Where the stand-in's records (level loads, URLs, quit, logs, text changes) go.</summary>
		public static Action<string> Print = s => { };
		public static readonly List<string> Errors = new List<string>();

		/// <summary>Empties the world, time, input and records for a new scene.</summary>
		public static void Reset ()
		{
			objects.Clear(); coroutines.Clear(); destroys.Clear(); touching.Clear(); Errors.Clear();
			started = false;
			Time.Reset(); Input.Clear(); Application.Reset(); GUI.Reset();
			RenderSettings.fogDensity = 0; QualitySettings.Reset();
		}

		/// <summary>Keeps an object and its children out of the scene, as a prefab asset.</summary>
		public static GameObject Prefab (GameObject go)
		{
			foreach (GameObject g in Hierarchy(go)) { objects.Remove(g); g.prefab = true; }
			return go;
		}

		/// <summary>Starts the scene: every component of an active object wakes.</summary>
		public static void Begin ()
		{
			started = true;
			var wake = Active().SelectMany(g => g.components).ToList();
			foreach (Component c in wake) Awake(c);
			foreach (Component c in wake) Enable(c);
		}

		/// <summary>One frame: Start, FixedUpdate and triggers, Update, agents, coroutines, LateUpdate, OnGUI, destroys.</summary>
		public static void Frame ()
		{
			Time.Advance();
			Send("Start");
			// FixedUpdate runs exactly once per frame here. Unity runs it on its own fixed
			// timestep, zero or several times in a frame.
			Send("FixedUpdate");
			Triggers();
			Send("Start");
			Send("Update");
			foreach (NavMeshAgent a in ActiveComponents().OfType<NavMeshAgent>().Where(a => a.enabled).ToList()) a.Tick();
			RunCoroutines();
			Send("LateUpdate");
			GUI.Reset();
			Send("OnGUI");
			DoDestroys();
		}

		internal static IEnumerable<GameObject> Active () { return objects.Where(g => g.activeInHierarchy).ToList(); }
		internal static IEnumerable<Component> ActiveComponents () { return Active().SelectMany(g => g.components.Where(c => !c.destroyed)).ToList(); }
		public static IEnumerable<GameObject> All { get { return objects.ToList(); } }

		static IEnumerable<GameObject> Hierarchy (GameObject go)
		{
			yield return go;
			foreach (Transform t in go.transform)
				foreach (GameObject g in Hierarchy(t.gameObject)) yield return g;
		}

		internal static void Wake (Component c) { Awake(c); Enable(c); }
		static void Awake (Component c)
		{
			var b = c as Behaviour;
			if (b == null || b.awake || c.destroyed) return;
			b.awake = true;
			if (c is AudioSource) ((AudioSource)c).Awake();
			Call(b, "Awake", null);
		}
		static void Enable (Component c)
		{
			var b = c as Behaviour;
			if (b != null && b.enabled && !c.destroyed) Call(b, "OnEnable", null);
		}

		internal static void ActiveChanged (GameObject go, bool nowActive)
		{
			if (!started) return;
			var comps = Hierarchy(go).Where(g => g.activeInHierarchy == nowActive).SelectMany(g => g.components).ToList();
			if (nowActive) {
				foreach (Component c in comps) Awake(c);
				foreach (Component c in comps) Enable(c);
			} else
				foreach (var b in comps.OfType<Behaviour>().Where(b => b.awake && b.enabled)) Call(b, "OnDisable", null);
		}

		static MethodInfo Find (Type t, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((t, name), out m)) {
				for (Type k = t; k != null && m == null && k != typeof(MonoBehaviour); k = k.BaseType)
					m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(t, name)] = m;
			}
			return m;
		}

		/// <summary>Calls a message by name, whatever its access; one that returns IEnumerator is started.</summary>
		internal static bool Call (Behaviour b, string name, object arg)
		{
			if (!(b is MonoBehaviour)) return false;
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return false;
			try {
				object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (r is IEnumerator) StartCoroutine((MonoBehaviour)b, (IEnumerator)r);
			} catch (TargetInvocationException e) { Fail(b, name, e.InnerException); }
			return true;
		}

		static void Fail (Object b, string where, Exception e)
		{
			string s = "Exception in " + b.name + "." + b.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message;
			Errors.Add(s + "\n" + e.StackTrace);
			Print(s);
		}

		static void Send (string message)
		{
			foreach (Component c in ActiveComponents()) {
				var b = c as MonoBehaviour;
				if (b == null || !b.enabled || b.destroyed || !b.gameObject.activeInHierarchy) continue;
				if (message == "Start") {
					if (b.started) continue;
					b.started = true;
				}
				Call(b, message, null);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			Resume(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		static void Resume (Coroutine co)
		{
			co.lastFrame = Time.frameCount;
			co.waitFor = null;
			co.resumeAt = 0;
			try {
				if (!co.routine.MoveNext()) { co.done = true; return; }
			} catch (Exception e) { co.done = true; Fail(co.owner, "coroutine", e); return; }
			object y = co.routine.Current;
			if (y is WaitForSeconds) co.resumeAt = Time.now + ((WaitForSeconds)y).seconds;
			else if (y is Coroutine) co.waitFor = (Coroutine)y;
		}

		static void RunCoroutines ()
		{
			foreach (Coroutine co in coroutines.ToList()) {
				if (co.done) continue;
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (co.waitFor != null ? !co.waitFor.done : co.resumeAt > 0 ? Time.now < co.resumeAt : co.lastFrame == Time.frameCount) continue;
				Resume(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void ScheduleDestroy (Object obj, float t) { destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t)); }

		static void DoDestroys ()
		{
			foreach (var d in destroys.Where(d => d.Value <= Time.now).ToList()) {
				destroys.Remove(d);
				if (d.Key is GameObject) {
					var go = (GameObject)d.Key;
					if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
					foreach (GameObject g in Hierarchy(go).ToList()) {
						foreach (Component c in g.components) c.destroyed = true;
						g.destroyed = true;
						objects.Remove(g);
					}
				} else if (d.Key is Component && !(d.Key is Transform)) {
					d.Key.destroyed = true;
					((Component)d.Key).gameObject.components.Remove((Component)d.Key);
				}
			}
		}

		/// <summary>Pairs of colliders, one a trigger, that overlap get Enter, Stay and Exit on both objects.</summary>
		static void Triggers ()
		{
			var cols = ActiveComponents().OfType<Collider>().Where(c => c.enabled).ToList();
			var now = new Dictionary<string, Collider[]>();
			// Any overlapping pair with at least one trigger gets messages here. Unity also
			// requires a Rigidbody on one of the two objects.
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
					if ((cols[i].isTrigger || cols[j].isTrigger) && cols[i].gameObject != cols[j].gameObject && cols[i].Overlaps(cols[j]))
						now[cols[i].GetHashCode() + ":" + cols[j].GetHashCode()] = new[] { cols[i], cols[j] };
			foreach (var p in touching)
				if (!now.ContainsKey(p.Key) && p.Value.All(c => c && c.enabled && c.gameObject.activeInHierarchy))
					Pair(p.Value, "OnTriggerExit");
			foreach (var p in now) {
				if (!touching.ContainsKey(p.Key)) Pair(p.Value, "OnTriggerEnter");
				Pair(p.Value, "OnTriggerStay");
			}
			touching.Clear();
			foreach (var p in now) touching[p.Key] = p.Value;
		}

		static void Pair (Collider[] p, string message)
		{
			for (int k = 0; k < 2; k++)
				foreach (var b in p[k].gameObject.components.OfType<MonoBehaviour>().ToList())
					if (b.enabled && !b.destroyed && p[k].gameObject.activeInHierarchy) Call(b, message, p[1 - k]);
		}

		/// <summary>Instantiate: copies an object with its children and components; references inside it point at the copies.</summary>
		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src, null, map);
			foreach (var pair in map.ToList())
				if (pair.Value is Component && !(pair.Value is Transform))
					foreach (FieldInfo f in Fields(pair.Value.GetType())) {
						var v = f.GetValue(pair.Value) as Object;
						Object to;
						if ((object)v != null && map.TryGetValue(v, out to)) f.SetValue(pair.Value, to);
					}
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			copy.name = src.name + "(Clone)";
			if (started && copy.activeInHierarchy) {
				var comps = Hierarchy(copy).Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
				foreach (Component c in comps) Awake(c);
				foreach (Component c in comps) Enable(c);
			}
			return original is Component ? map[original] : copy;
		}

		static IEnumerable<FieldInfo> Fields (Type t)
		{
			for (; t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (typeof(Object).IsAssignableFrom(f.FieldType)) yield return f;
		}

		static GameObject CopyTree (GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) { go.transform.parent = parent; go.transform.localPosition = src.transform.localPosition; go.transform.localRotation = src.transform.localRotation; }
			foreach (Component c in src.components.Where(c => !(c is Transform))) {
				// A shallow copy, so a list or array field stays shared between the copy and the
				// original. Unity's Instantiate gives the copy its own serialized lists and
				// arrays.
				var k = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				k.gameObject = go;
				if (k is Behaviour) { ((Behaviour)k).awake = false; ((Behaviour)k).started = false; }
				go.components.Add(k);
				map[c] = k;
			}
			foreach (Transform t in src.transform) CopyTree(t.gameObject, go.transform, map);
			return go;
		}
	}
}
