// Stand-in of the Unity engine's player loop: the host side that runs frames, loads scenes by build
// index through registered builders, and calls the scripts' messages, invokes, coroutines and triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal Func<bool> ready;
		internal bool done;
		internal bool Runs(IEnumerator e) => stack.Contains(e);
	}

	public static class Host
	{
		/// <summary>
		/// Run counts frames by this fixed length, so Run(1f) gives 50 frames; AddRelativeForce
		/// also treats it as the physics step, where Unity uses Time.fixedDeltaTime.
		/// </summary>
		public const float FrameTime = 0.02f;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		class Timer { public MonoBehaviour owner; public string method; public float at, repeat; }
		static readonly List<Timer> invokes = new List<Timer>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
		static int pendingScene = -1;
		static AsyncOperation pendingOperation;
		static bool building;
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static int frameCount;

		public static Scene ActiveScene { get; private set; }
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested { get; internal set; }
		/// <summary>Every Debug line; the flag tells an error or exception. Prints to the console unless replaced.</summary>
		public static Action<string, bool> Log = (line, error) => Console.WriteLine(line);

		public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed && !g.asset).ToList();

		public static void RegisterScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

		/// <summary>Clears the scene, the saved prefs, time and input: a new run.</summary>
		public static void Reset()
		{
			foreach (var g in objects.ToList()) Kill(g);
			objects.Clear(); invokes.Clear(); coroutines.Clear(); doomed.Clear(); touching.Clear();
			pendingScene = -1; pendingOperation = null; QuitRequested = false; frameCount = 0;
			PlayerPrefs.DeleteAll();
			Time.Reset();
			Input.Reset();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			QualitySettings.SetQualityLevel(0);
		}

		/// <summary>Loads a scene now: the old scene's objects and prefabs go and the registered builder makes the new one.</summary>
		public static void LoadScene(int buildIndex)
		{
			foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) Kill(g);
			objects.RemoveAll(g => g.destroyed);
			touching.Clear();
			ActiveScene = new Scene(scenes[buildIndex].name, buildIndex);
			building = true;
			try { scenes[buildIndex].build(); }
			finally { building = false; }
			foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) Awaken(g);
		}

		internal static AsyncOperation RequestScene(int buildIndex)
		{
			pendingScene = buildIndex;
			return pendingOperation = new AsyncOperation();
		}

		/// <summary>Marks an object as an asset (a prefab): out of the scene, only copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject g)
		{
			foreach (var t in Tree(g.transform)) t.gameObject.asset = true;
			return g;
		}

		/// <summary>Any object of the scene by name, active or not.</summary>
		public static GameObject FindAny(string name) => Objects.FirstOrDefault(g => g.name == name);

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		/// <summary>One frame: Start, triggers, Update, movers, invokes and coroutines, LateUpdate, destruction, scene change.</summary>
		public static void Frame()
		{
			// No FixedUpdate is sent, and trigger messages and body movement come once a frame
			// around Update, whereas Unity runs FixedUpdate, its physics step and trigger messages
			// on a fixed timestep before Update.
			frameCount++;
			Time.Advance();
			foreach (var s in Scripts()) if (!s.started && s.enabled && s.gameObject.activeInHierarchy) { s.started = true; Call(s, "Start", null, false); }
			Triggers();
			foreach (var s in Scripts()) if (s.started && s.enabled && s.gameObject.activeInHierarchy) Call(s, "Update", null, false);
			foreach (var a in Live<AI.NavMeshAgent>()) if (a.enabled) a.Move(Time.deltaTime);
			foreach (var r in Live<Rigidbody>()) r.Move(Time.deltaTime);
			RunInvokes();
			RunCoroutines();
			foreach (var s in Scripts()) if (s.started && s.enabled && s.gameObject.activeInHierarchy) Call(s, "LateUpdate", null, false);
			foreach (var d in doomed.Where(d => d.at <= Time.time).ToList()) { doomed.Remove(d); Kill(d.obj); }
			objects.RemoveAll(g => g.destroyed);
			Input.EndFrame();
			if (pendingScene >= 0)
			{
				int index = pendingScene;
				var op = pendingOperation;
				pendingScene = -1;
				LoadScene(index);
				op.isDone = true;
			}
		}

		static List<MonoBehaviour> Scripts() =>
			objects.Where(g => !g.asset && !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		static List<T> Live<T>() where T : Component =>
			objects.Where(g => !g.asset && !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

		internal static void Register(GameObject g) => objects.Add(g);

		internal static void Awaken(GameObject g)
		{
			if (building || g.asset) return;
			foreach (var t in Tree(g.transform))
			{
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (var s in t.gameObject.components.OfType<MonoBehaviour>().ToList())
					if (!s.awoken) { s.awoken = true; Call(s, "Awake", null, false); }
			}
		}

		static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.ToList().SelectMany(Tree));

		// Calls a method of any access by name; an exception in it is logged and the frame goes on.
		internal static bool Call(MonoBehaviour s, string name, object arg, bool withArg)
		{
			var key = (s.GetType(), name, withArg && arg != null);
			if (!methods.TryGetValue(key, out MethodInfo m))
				for (Type t = s.GetType(); t != null && m == null; t = t.BaseType)
					methods[key] = m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length == (key.Item3 ? 1 : 0)).FirstOrDefault();
			if (m == null) return false;
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg == null ? null : ps[0].ParameterType.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, ps[0].ParameterType) };
			try
			{
				object r = m.Invoke(s, args);
				if (r is IEnumerator e) StartCoroutine(s, e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
			catch (Exception ex) when (ex is ArgumentException || ex is InvalidCastException || ex is FormatException) { Debug.LogException(ex); }
			return true;
		}

		internal static void AddInvoke(MonoBehaviour s, string method, float time, float repeat) =>
			invokes.Add(new Timer { owner = s, method = method, at = Time.time + time, repeat = repeat });

		internal static void CancelInvoke(MonoBehaviour s, string method) => invokes.RemoveAll(t => t.owner == s && t.method == method);

		static void RunInvokes()
		{
			foreach (var t in invokes.OrderBy(t => t.at).ToList())
			{
				if (!invokes.Contains(t) || t.at > Time.time) continue;
				if (t.owner.destroyed) { invokes.Remove(t); continue; }
				if (t.repeat > 0) t.at += t.repeat; else invokes.Remove(t);
				Call(t.owner, t.method, null, false);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour s, IEnumerator routine)
		{
			var c = new Coroutine { owner = s };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour s, Func<Coroutine, bool> which)
		{
			foreach (var c in coroutines.Where(c => c.owner == (object)s && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
		}

		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToList())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
				if (c.ready()) Step(c);
			}
		}

		static void Step(Coroutine c)
		{
			while (c.stack.Count > 0 && !c.done)
			{
				bool more;
				try { more = c.stack.Peek().MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); more = false; c.stack.Clear(); break; }
				if (!more) { c.stack.Pop(); continue; }
				object y = c.stack.Peek().Current;
				int frame = frameCount;
				switch (y)
				{
					case IEnumerator inner: c.stack.Push(inner); continue;
					case WaitForSeconds w: { float at = Time.time + w.seconds; c.ready = () => Time.time >= at; break; }
					case WaitForSecondsRealtime w: { float at = Time.realtimeSinceStartup + w.seconds; c.ready = () => Time.realtimeSinceStartup >= at; break; }
					case AsyncOperation op: c.ready = () => op.isDone; break;
					case Coroutine other: c.ready = () => other.done; break;
					// Every other yield, WaitForEndOfFrame and WaitForFixedUpdate included,
					// resumes in a later frame's coroutine pass; Unity resumes those after
					// rendering and after the physics step.
					default: c.ready = () => frameCount > frame; break;
				}
				return;
			}
			c.done = true;
			coroutines.Remove(c);
		}

		internal static void Destroy(Object obj, float t) => doomed.Add((obj, Time.time + t));

		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
				foreach (var c in g.components) c.destroyed = true;
				g.transform.SetParent(null, true);
				g.destroyed = true;
			}
			else if (obj is Transform) Kill(((Transform)obj).gameObject);
			else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}

		// Copies an object with its children and components; references into the copied tree point into the copy.
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool wasBuilding = building;
			building = true;
			GameObject copy;
			try { copy = CloneTree(source, map); }
			finally { building = wasBuilding; }
			foreach (var pair in map.ToList())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			copy.transform.SetParent(null, true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Awaken(copy);
			return original is Component c ? (Object)map[c] : copy;
		}

		static GameObject CloneTree(GameObject g, Dictionary<object, object> map)
		{
			var copy = new GameObject(g.name + (map.Count == 0 ? "(Clone)" : "")) { tag = g.tag };
			if (!g.activeSelf) copy.SetActive(false);
			map[g] = copy;
			map[g.transform] = copy.transform;
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localRotation = g.transform.localRotation;
			foreach (var c in g.components.Where(c => !(c is Transform)))
			{
				var n = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in g.transform)
			{
				var cc = CloneTree(child.gameObject, map);
				cc.transform.SetParent(copy.transform, false);
				cc.transform.localPosition = child.localPosition;
				cc.transform.localRotation = child.localRotation;
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			bool script = from is MonoBehaviour;
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Host).Assembly;
					if (script && !serialized) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case Array a:
					var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
					return na;
				// Dictionaries are copied entry by entry, though Unity does not serialize them, so
				// a Unity clone keeps the field's own initial value.
				case IDictionary d:
					var nd = (IDictionary)Activator.CreateInstance(d.GetType());
					foreach (DictionaryEntry e in d) nd[e.Key] = CopyValue(e.Value, map);
					return nd;
				case IList l when v.GetType().IsGenericType:
					var nl = (IList)Activator.CreateInstance(l.GetType());
					foreach (var e in l) nl.Add(CopyValue(e, map));
					return nl;
			}
			Type type = v.GetType();
			if (type.IsClass && type != typeof(string) && type.IsSerializable && !type.IsPrimitive)
			{
				object n = Activator.CreateInstance(type);
				// Every field of a serializable class is copied, private ones included, while
				// Unity copies only its public and SerializeField fields.
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(n, CopyValue(f.GetValue(v), map));
				return n;
			}
			return v;
		}

		// Sends OnTriggerEnter and OnTriggerExit when two enabled colliders start or stop overlapping and one is a trigger.
		static void Triggers()
		{
			// Unlike Unity, neither collider needs a Rigidbody, shapes count as their axis-aligned
			// bounds, and OnTriggerStay is never sent.
			var live = Live<Collider>().Where(c => c.enabled).ToArray();
			var bounds = live.Select(c => c.bounds).ToArray();
			var now = new List<(Collider, Collider)>();
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++)
					if ((live[i].isTrigger || live[j].isTrigger) && live[i].gameObject != live[j].gameObject && bounds[i].Intersects(bounds[j]))
						now.Add((live[i], live[j]));
			var before = new HashSet<(Collider, Collider)>(touching);
			var after = new HashSet<(Collider, Collider)>(now);
			foreach (var p in now.Where(p => !before.Contains(p)))
			{
				if (!p.Item1.enabled || !p.Item2.enabled || p.Item1.destroyed || p.Item2.destroyed) continue;
				Trigger(p.Item1, p.Item2, "OnTriggerEnter");
				Trigger(p.Item2, p.Item1, "OnTriggerEnter");
			}
			foreach (var p in touching.Where(p => !after.Contains(p)))
				if (p.Item1 && p.Item2 && p.Item1.enabled && p.Item2.enabled && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy)
				{
					Trigger(p.Item1, p.Item2, "OnTriggerExit");
					Trigger(p.Item2, p.Item1, "OnTriggerExit");
				}
			touching = now;
		}

		// The collider's own scripts hear it, and the scripts of the rigidbody it belongs to.
		static void Trigger(Collider self, Collider other, string message)
		{
			var receivers = self.gameObject.components.OfType<MonoBehaviour>().ToList();
			var body = self.GetComponentInParent<Rigidbody>();
			if (body != null && body.gameObject != self.gameObject) receivers.AddRange(body.gameObject.components.OfType<MonoBehaviour>());
			foreach (var s in receivers) if (!s.destroyed) Call(s, message, other, true);
		}

		internal static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			float best = maxDistance;
			bool any = false;
			// A ray that starts inside a collider's bounds hits it at distance 0, whereas Unity's
			// Physics.Raycast skips colliders that contain the ray's origin.
			foreach (var c in Live<Collider>().Where(c => c.enabled))
				if (c.bounds.IntersectRay(ray, out float d) && d <= best) { best = d; any = true; hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) }; }
			return any;
		}
	}
}
