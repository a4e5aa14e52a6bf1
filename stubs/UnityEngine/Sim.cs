// The driving class of the stand-in engine (not Unity's API): runs frames, loads scenes, delivers taps, swipes and drags.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	/// <summary>
	/// Runs a simulated player loop in fixed 1/30 s frames. Each Frame calls Start on awoken
	/// behaviours not yet started, delivers the pointer events it is given, calls Update, resumes
	/// coroutines, fires due timers, destroys queued objects and then loads a scene requested
	/// during the frame. Registered scene and prefab builders create the objects, and Awake and
	/// OnEnable run once the outermost build returns. Tap, Swipe and Drag hold and release the left
	/// button across whole frames, and Settle runs frames until nothing waits.
	/// </summary>
	public static class Sim
	{
		public const float FrameTime = 1f / 30f;
		public static Action<string> Output = Console.WriteLine;
		public static string Scene { get; private set; }

		internal static double now;
		internal static int frame;
		internal static double busyUntil;
		internal static bool detached;
		internal static int building;
		internal static string pendingScene;
		internal static List<GameObject> world = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> destroyQueue = new List<Object>();
		static List<GameObject> created = new List<GameObject>();
		static List<(double at, Action run)> timers = new List<(double, Action)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

		/// <summary>A fresh engine, as a new start of the program: no objects, time 0, PlayerPrefs read again from the file.</summary>
		public static void Reset()
		{
			foreach (var go in world) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
			world.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear(); created.Clear(); timers.Clear();
			scenes.Clear(); prefabs.Clear();
			now = 0; frame = 0; busyUntil = 0; building = 0; detached = false; pendingScene = null; Scene = null;
			PlayerPrefs.Forget(); Resources.Forget();
			Input.down = Input.held = Input.up = false;
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; }

		/// <summary>Loads a scene at once (the first scene; scripts load theirs at the end of a frame).</summary>
		public static void LoadScene(string name)
		{
			foreach (var root in world.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(root);
			Scene = name;
			Print("scene: " + name);
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
			Building(build);
		}

		/// <summary>No Start, coroutine, timed event, animation clip or scene load is waiting.</summary>
		public static bool Idle
		{
			get
			{
				return pendingScene == null && destroyQueue.Count == 0 && timers.Count == 0 && now >= busyUntil && !coroutines.Any(c => !c.done)
					&& !behaviours.Any(mb => mb.awoken && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy);
			}
		}

		public static void Frame() { Frame(null); }

		static void Frame(Action pointerEvents)
		{
			frame++;
			now += FrameTime;
			foreach (var mb in behaviours.ToArray())
				if (!mb.destroyed && mb.awoken && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			pointerEvents?.Invoke();
			foreach (var mb in behaviours.ToArray())
				if (!mb.destroyed && mb.started && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "Update");
			foreach (var co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (co.waitFor != null) { if (!co.waitFor.done) continue; co.waitFor = null; }
				else if (now < co.resumeAt - 1e-6) continue;
				Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (var t in timers.Where(t => t.at <= now + 1e-6).ToList())
			{
				timers.Remove(t);
				t.run();
			}
			foreach (var o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingScene != null)
			{
				var name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		public static void Run(float seconds)
		{
			double end = now + seconds - 1e-6;
			while (now < end) Frame();
		}

		/// <summary>Runs frames until nothing waits any more, at most the given game time; false if it had to stop.</summary>
		public static bool Settle(float maxSeconds, Func<bool> alsoBusy = null)
		{
			double end = now + maxSeconds;
			while (!Idle || (alsoBusy != null && alsoBusy()))
			{
				if (now >= end) return false;
				Frame();
			}
			return true;
		}

		internal static void Busy(float seconds) { busyUntil = Math.Max(busyUntil, now + seconds); }
		internal static void After(float seconds, Action run) { timers.Add((now + seconds, run)); }

		/// <summary>Every object of the loaded scenes, active or not.</summary>
		public static IEnumerable<GameObject> Objects { get { return world.Where(g => !g.destroyed).ToList(); } }

		/// <summary>The object named so (or "parent/child"), active ones first; "name#n" is the n-th active one of that name (1, 2, ...). Null if none.</summary>
		public static GameObject Find(string path)
		{
			int hash = path.LastIndexOf('#'), n;
			if (hash > 0 && int.TryParse(path.Substring(hash + 1), out n))
				return world.Where(g => !g.destroyed && g.activeInHierarchy && g.transform.MatchesPath(path.Substring(0, hash))).ElementAtOrDefault(n - 1);
			var all = world.Where(g => !g.destroyed && g.transform.MatchesPath(path)).ToList();
			return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
		}

		/// <summary>A collider that is on, or a UI object whose button (if any) is on, on an active object.</summary>
		public static bool Reaches(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			var col = go.GetComponent<Collider>();
			if (col != null) return col.enabled;
			var btn = go.GetComponent<Button>();
			if (btn != null) return btn.enabled;
			return go.GetComponent<Graphic>() != null;
		}

		public static Vector2 ScreenPoint(GameObject go)
		{
			if (go.GetComponent<Collider>() == null && (go.GetComponent<Graphic>() != null || go.GetComponent<Button>() != null))
				return go.transform.position;
			var cam = Camera.main;
			return cam == null ? new Vector2(Camera.ScreenWidth / 2, Camera.ScreenHeight / 2) : (Vector2)cam.WorldToScreenPoint(go.transform.position);
		}

		/// <summary>A press and a release on the object; false (and nothing happens) where nothing takes a tap there.</summary>
		public static bool Tap(GameObject go)
		{
			if (!Reaches(go) || (Handler<IPointerDownHandler>(go) == null && Handler<IPointerUpHandler>(go) == null && Handler<IPointerClickHandler>(go) == null))
				return false;
			var ev = new PointerEventData { position = ScreenPoint(go) };
			Press(ev.position);
			Frame(() => Send<IPointerDownHandler>(go, h => h.OnPointerDown(ev)));
			Release();
			// The click follows pointer-up in the release frame; clearing Input.up after it makes
			// GetMouseButtonUp true for that one frame only.
			Frame(() => { Send<IPointerUpHandler>(go, h => h.OnPointerUp(ev)); Send<IPointerClickHandler>(go, h => h.OnPointerClick(ev)); });
			Input.up = false;
			return true;
		}

		/// <summary>The button held from one screen point to another over several frames, then released.</summary>
		public static void Swipe(Vector2 from, Vector2 to, int steps = 8)
		{
			Press(from);
			Frame();
			Input.down = false;
			for (int i = 1; i <= steps; i++)
			{
				Input.position = Vector3.LerpUnclamped(from, to, (float)i / steps);
				Frame();
			}
			Release();
			Frame();
			Input.up = false;
		}

		/// <summary>A swipe that starts on the object and also sends it the drag handlers; false where nothing takes it.</summary>
		public static bool Drag(GameObject go, float dx, float dy, int steps = 10)
		{
			if (!Reaches(go)) return false;
			Vector2 start = ScreenPoint(go), last = start;
			var ev = new PointerEventData { position = start };
			Press(start);
			Frame(() => Send<IPointerDownHandler>(go, h => h.OnPointerDown(ev)));
			Input.down = false;
			for (int i = 1; i <= steps; i++)
			{
				Vector2 p = new Vector2(start.x + dx * i / steps, start.y + dy * i / steps);
				Input.position = p;
				var move = new PointerEventData { position = p, delta = p - last };
				last = p;
				bool first = i == 1;
				Frame(() => { if (first) Send<IBeginDragHandler>(go, h => h.OnBeginDrag(move)); Send<IDragHandler>(go, h => h.OnDrag(move)); });
			}
			Release();
			var end = new PointerEventData { position = last };
			Frame(() => { Send<IPointerUpHandler>(go, h => h.OnPointerUp(end)); Send<IEndDragHandler>(go, h => h.OnEndDrag(end)); });
			Input.up = false;
			return true;
		}

		static void Press(Vector2 p) { Input.position = p; Input.down = true; Input.held = true; Input.up = false; }
		static void Release() { Input.down = false; Input.held = false; Input.up = true; }

		static GameObject Handler<T>(GameObject go)
		{
			for (var t = go.transform; t != null; t = t.parent)
				if (t.gameObject.components.Any(c => c is T && !c.destroyed && (!(c is Behaviour) || ((Behaviour)c).isActiveAndEnabled))) return t.gameObject;
			return null;
		}

		static void Send<T>(GameObject go, Action<T> call)
		{
			var target = Handler<T>(go);
			if (target == null) return;
			// As Unity's event system: only enabled behaviours on the object receive the event.
			foreach (var c in target.components.OfType<T>().Where(c => !(c is Behaviour) || ((Behaviour)(object)c).isActiveAndEnabled).ToArray())
			{
				try { call(c); }
				catch (Exception ex) { LogException(ex); }
			}
		}

		internal static void Print(string line) { Output(line); }

		internal static void LogException(Exception ex)
		{
			while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
			var at = (ex.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith("at ")) ?? "";
			Print(ex.GetType().Name + ": " + ex.Message + " " + at);
		}

		// ---- life cycle

		internal static void Building(Action build)
		{
			building++;
			try { build(); }
			catch (Exception ex) { LogException(ex); }
			finally { building--; }
			if (building > 0) return;
			// Unity awakes an instantiated object at once; here objects made during a build,
			// nested builds included, wait until the outermost build ends, and only those active
			// then are awoken.
			var list = created;
			created = new List<GameObject>();
			foreach (var go in list)
				if (go.activeInHierarchy)
					foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) Awaken(mb);
		}

		internal static void Created(GameObject go) { if (building > 0) created.Add(go); }

		internal static GameObject MakePrefab(string path, Func<GameObject> builder)
		{
			detached = true;
			GameObject go;
			try { go = builder(); }
			finally { detached = false; }
			go.prefabBuilder = builder;
			go.name = path.Substring(path.LastIndexOf('/') + 1);
			return go;
		}

		internal static void Awaken(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (building > 0 || !go.inWorld) return;
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (active && !mb.awoken) Awaken(mb);
				else if (mb.awoken && mb.enabled) Call(mb, active ? "OnEnable" : "OnDisable");
			}
			foreach (var child in go.transform.children.ToArray())
				if (child.gameObject.activeSelfValue) ActivationChanged(child.gameObject, active);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			var go = o as GameObject;
			if (go != null)
			{
				foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (var c in go.components.ToArray()) DestroyComponent(c, active);
				go.transform.SetParentSilently(null);
				go.destroyed = true;
				world.Remove(go);
				return;
			}
			var comp = o as Component;
			if (comp != null && !(comp is Transform))
			{
				DestroyComponent(comp, comp.gameObject.activeInHierarchy);
				comp.gameObject.components.Remove(comp);
				return;
			}
			o.destroyed = true;
		}

		static void DestroyComponent(Component c, bool active)
		{
			var mb = c as MonoBehaviour;
			if (mb != null && mb.awoken && !mb.destroyed)
			{
				if (active && mb.enabled) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
			}
			c.destroyed = true;
			if (mb != null) behaviours.Remove(mb);
		}

		// ---- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			Advance(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			while (true)
			{
				var top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception ex) { LogException(ex); co.done = true; return; }
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				var y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.waitFor = y as Coroutine;
				var wait = y as WaitForSeconds;
				// Null or any value other than a coroutine or WaitForSeconds resumes on the next
				// frame, as half a frame is passed by the next step; WaitForSeconds counts
				// simulated time, so 0.5 s resumes 15 frames later.
				co.resumeAt = wait != null ? now + wait.seconds : now + FrameTime / 2;
				return;
			}
		}

		// ---- reflection

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		internal static void Call(MonoBehaviour mb, string name)
		{
			var m = FindMethod(mb.GetType(), name);
			if (m != null && m.GetParameters().Length == 0) Invoke(mb, m, null);
		}

		internal static void Invoke(MonoBehaviour target, MethodInfo m, object[] args)
		{
			try
			{
				var r = m.Invoke(target, args);
				if (r is IEnumerator) StartCoroutine(target, (IEnumerator)r);
			}
			catch (Exception ex) { LogException(ex); }
		}

		internal static object Convert(object value, Type to)
		{
			if (value == null) return to.IsValueType ? Activator.CreateInstance(to) : null;
			if (to.IsInstanceOfType(value)) return value;
			// Values convert with the invariant culture, so the string 1.5 reads as 1.5 even under
			// a culture with a decimal comma.
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(to)) return System.Convert.ChangeType(value, to, System.Globalization.CultureInfo.InvariantCulture);
			return value;
		}

		// ---- serialized fields, filled as Unity's serializer leaves them

		internal static void FillSerialized(object o, int depth = 0)
		{
			// Objects four levels below the behaviour are still created but left as their
			// constructors made them.
			if (depth > 3) return;
			for (var t = o.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
					var ft = f.FieldType;
					var v = f.GetValue(o);
					if (ft.IsArray)
					{
						var et = ft.GetElementType();
						if (v == null) f.SetValue(o, Array.CreateInstance(et, 0));
						else if (Serializable(et))
						{
							for (int i = 0; i < ((Array)v).Length; i++)
								if (((Array)v).GetValue(i) == null) ((Array)v).SetValue(New(et, depth), i);
						}
						else if (et.IsValueType && et.IsDefined(typeof(SerializableAttribute), false) && !et.IsPrimitive && !et.IsEnum && et.Assembly != typeof(Sim).Assembly)
							for (int i = 0; i < ((Array)v).Length; i++)
							{
								var e = ((Array)v).GetValue(i);
								FillSerialized(e, depth + 1);
								((Array)v).SetValue(e, i);
							}
					}
					else if (v == null && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(ft));
					else if (v == null && Serializable(ft)) f.SetValue(o, New(ft, depth));
				}
		}

		static bool Serializable(Type t)
		{
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		static object New(Type t, int depth)
		{
			var o = Activator.CreateInstance(t, true);
			FillSerialized(o, depth + 1);
			return o;
		}
	}
}
