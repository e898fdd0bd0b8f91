// Stand-in for the engine's own loop (not engine API): a small public API for tests and the example
// that runs frames of simulated game time and feeds the mouse, keys and typed text, calling the
// scripts' messages in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine {

	public static class Host {
		public const float FrameTime = 0.02f;

		internal class Invocation {
			public MonoBehaviour target;
			public string method;
			public double at;
			public float repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<Component> awoken = new HashSet<Component>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly HashSet<Component> enableSent = new HashSet<Component>(), started = new HashSet<Component>();
		static readonly List<Component> pending = new List<Component>();
		static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static bool inFrame, pendDown, pendUp;
		static readonly List<KeyCode> pendKeys = new List<KeyCode>();
		static double fixedAcc;
		static GameObject pressed;
		internal static double audioTime;
		internal static int guiFocus;
		internal static readonly StringBuilder typed = new StringBuilder();

		/// <summary>Frames run since the last Reset.</summary>
		public static int frame { get; private set; }
		/// <summary>What the scripts asked of the application, in order: "LoadLevel NAME", "OpenURL URL",
		/// "Quit", "Movie PATH".</summary>
		public static readonly List<string> requests = new List<string>();
		/// <summary>The GUI controls drawn in the last OnGUI pass.</summary>
		public static readonly List<(string kind, string text, Rect rect)> gui = new List<(string, string, Rect)>();
		/// <summary>Exceptions thrown by scripts; the engine logs them and goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		public static int levelIndex;
		public static string levelName = "";

		/// <summary>The scene last asked for by LoadLevel/LoadScene, or null.</summary>
		public static string LastLoaded {
			get {
				var r = requests.LastOrDefault(x => x.StartsWith("LoadLevel "));
				return r == null ? null : r.Substring(10);
			}
		}

		/// <summary>A fresh world: no objects, time 0, empty PlayerPrefs, default screen and input.</summary>
		public static void Reset() {
			foreach (var g in objects.ToList()) MarkDestroyed(g);
			objects.Clear(); awoken.Clear(); enableSent.Clear(); started.Clear(); pending.Clear();
			invokes.Clear(); destroys.Clear(); contacts.Clear(); requests.Clear(); gui.Clear(); errors.Clear(); pendKeys.Clear();
			Time.now = 0; Time.delta = 0; Time.timeScale = 1; fixedAcc = 0; audioTime = 0; frame = 0;
			AudioListener.pause = false;
			Input.mouse = Input.mouseAtFrameStart = Vector3.zero;
			Input.held = Input.down = Input.up = pendDown = pendUp = false;
			Input.keysDown.Clear(); Input.keysUp.Clear();
			pressed = null; guiFocus = 0; typed.Clear();
			Screen.width = 1024; Screen.height = 768;
			Random.rng = new System.Random(1);
			GUI.skin = new GUISkin();
			PlayerPrefs.DeleteAll();
			levelIndex = 0; levelName = "";
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		/// <summary>Makes an object a prefab asset: out of the scene (no messages, not found, not hit);
		/// Instantiate makes live copies of it.</summary>
		public static GameObject Prefab(GameObject g) { g.isAsset = true; return g; }

		// ---- the player's input, applied on the next frame ----
		public static void MouseMove(float x, float y) { Input.mouse = new Vector3(x, y, 0); }
		public static void MouseDown() { pendDown = true; }
		public static void MouseUp() { pendUp = true; }
		public static void Key(KeyCode key) { pendKeys.Add(key); }
		/// <summary>Text for the focused GUI field; '\b' erases one character.</summary>
		public static void Type(string text) { typed.Append(text); }

		/// <summary>Press and release at a screen point, one frame each.</summary>
		public static void Click(float x, float y) {
			MouseMove(x, y); MouseDown(); Frame();
			MouseUp(); Frame();
		}

		/// <summary>Press at one screen point, move to another over some frames, release there.</summary>
		public static void Drag(float x0, float y0, float x1, float y1, int steps = 10) {
			MouseMove(x0, y0); MouseDown(); Frame();
			for (int i = 1; i <= steps; i++) { MouseMove(x0 + (x1 - x0) * i / steps, y0 + (y1 - y0) * i / steps); Frame(); }
			MouseUp(); Frame();
		}

		/// <summary>The screen point over a world point, through Camera.main.</summary>
		public static Vector2 ScreenPoint(Vector3 world) {
			Vector3 c = Camera.main.transform.position;
			return new Vector2(world.x - c.x + Screen.width / 2f, world.y - c.y + Screen.height / 2f);
		}

		/// <summary>Clicks the screen point over an object's position.</summary>
		public static void Click(GameObject g) { var p = ScreenPoint(g.transform.position); Click(p.x, p.y); }

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static void Seconds(float s) { Frames((int)Math.Ceiling(s / FrameTime - 1e-4)); }

		public static void Frame() {
			inFrame = true;
			frame++;
			float dt = FrameTime * Time.timeScale;
			Time.now += 0.02 * Time.timeScale; Time.delta = dt;
			if (!AudioListener.pause) audioTime += FrameTime;
			Input.down = pendDown; Input.up = pendUp; pendDown = pendUp = false;
			if (Input.down) Input.held = true;
			if (Input.up) Input.held = false;
			Input.mouseDeltaX = Input.mouse.x - Input.mouseAtFrameStart.x;
			Input.mouseAtFrameStart = Input.mouse;
			Input.keysUp.Clear(); Input.keysUp.UnionWith(Input.keysDown);
			Input.keysDown.Clear(); Input.keysDown.UnionWith(pendKeys); pendKeys.Clear();

			var queued = pending.ToList(); pending.Clear();
			foreach (var c in queued) if (!c.destroyed && c.gameObject.activeInHierarchy) Enable(c);
			foreach (var b in Live<MonoBehaviour>())
				if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed && !started.Contains(b) && awoken.Contains(b)) { started.Add(b); Call(b, "Start", null, false); }

			fixedAcc += dt;
			while (fixedAcc >= Time.fixedDeltaTime - 1e-9) {
				fixedAcc -= Time.fixedDeltaTime;
				Time.delta = Time.fixedDeltaTime;
				Each("FixedUpdate");
				Contacts();
				Time.delta = dt;
			}

			MouseMessages();
			Each("Update");
			RunInvokes();
			RunCoroutines();
			Each("LateUpdate");
			GUI.control = 0; gui.Clear();
			// OnGUI runs exactly once per frame; Unity calls it once per GUI event, so at least
			// twice a frame, for layout and for repaint.
			Each("OnGUI");
			typed.Clear();
			RunDestroys();
			inFrame = false;
		}

		static IEnumerable<T> Live<T>() where T : Component {
			var list = new List<T>();
			foreach (var g in objects.ToList())
				if (g.activeInHierarchy) foreach (var c in g.components.ToList()) if (c is T t && !c.destroyed) list.Add(t);
			return list;
		}

		static void Each(string message) {
			foreach (var b in Live<MonoBehaviour>())
				if (b.enabled && started.Contains(b) && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, message, null, false);
		}

		internal static List<Collider2D> Colliders() {
			var list = Live<Collider2D>().Where(c => c.enabled).ToList();
			list.Sort((a, b) => a.id.CompareTo(b.id));
			return list;
		}

		// ---- activation ----
		internal static void Awaken(Component c) {
			if (inFrame) Enable(c); else pending.Add(c);
		}
		internal static void Activate(GameObject g) {
			foreach (var c in g.components.ToList()) Awaken(c);
			foreach (Transform child in g.transform) if (child.gameObject.activeSelf) Activate(child.gameObject);
		}
		static void Enable(Component c) {
			if (c.destroyed || !c.gameObject.activeInHierarchy) return;
			if (!awoken.Contains(c)) { awoken.Add(c); Call(c, "Awake", null, false); }
			if (!enableSent.Contains(c) && (!(c is Behaviour b) || b.enabled)) { enableSent.Add(c); Call(c, "OnEnable", null, false); }
		}
		internal static void Deactivate(GameObject g) {
			foreach (var c in g.components.ToList()) {
				pending.Remove(c);
				if (enableSent.Remove(c)) Call(c, "OnDisable", null, false);
				if (c is MonoBehaviour m) m.StopAllCoroutines();
			}
			foreach (Transform child in g.transform) Deactivate(child.gameObject);
		}
		internal static void EnabledChanged(Behaviour b, bool value) {
			if (!b.gameObject.activeInHierarchy || !awoken.Contains(b)) return;
			if (value && enableSent.Add(b)) Call(b, "OnEnable", null, false);
			if (!value && enableSent.Remove(b)) Call(b, "OnDisable", null, false);
		}

		// ---- messages ----
		internal static MethodInfo FindMethod(Type t, string name, int arity) {
			if (methods.TryGetValue((t, name + "/" + arity), out var m)) return m;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type k = t; k != null && m == null; k = k.BaseType) {
				var found = k.GetMethods(flags).Where(x => x.Name == name && (arity < 0 || x.GetParameters().Length == arity)).ToList();
				m = found.FirstOrDefault(x => x.GetParameters().Length == (arity < 0 ? 1 : arity)) ?? found.FirstOrDefault();
			}
			return methods[(t, name + "/" + arity)] = m;
		}

		internal static void Send(GameObject g, string name, object value, bool hasArg) {
			if (!g.activeInHierarchy) return;
			foreach (var c in g.components.ToList()) if (!c.destroyed) Call(c, name, value, hasArg);
		}

		internal static void Call(Component c, string name, object value, bool hasArg) {
			var m = FindMethod(c.GetType(), name, hasArg ? -1 : 0) ?? (hasArg ? null : FindMethod(c.GetType(), name, 1));
			if (m == null) return;
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { hasArg ? value : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			object result;
			try { result = m.Invoke(c, args); }
			catch (TargetInvocationException e) { Fail(e.InnerException); return; }
			if (result is IEnumerator routine && c is MonoBehaviour mb) StartRoutine(mb, routine, name);
		}

		static void Fail(Exception e) {
			errors.Add(e);
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}

		// ---- coroutines and invokes ----
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name) {
			if (!owner.gameObject.activeInHierarchy) {
				Console.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, methodName = name };
			co.stack.Push(routine);
			owner.coroutines.Add(co);
			Step(co);
			return co;
		}

		static bool Ready(Coroutine co) {
			if (co.lastFrame == frame) return false;
			switch (co.waitFor) {
				case WaitForSeconds _: return Time.now >= co.resumeAt - 1e-4;
				case Coroutine other: return other.done;
				default: return true;
			}
		}

		static void Step(Coroutine co) {
			co.lastFrame = frame;
			while (!co.done && co.stack.Count > 0) {
				var top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Fail(e); co.done = true; break; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitFor = y;
				if (y is WaitForSeconds w) co.resumeAt = Time.now + w.seconds;
				return;
			}
			co.done = true;
			co.owner.coroutines.Remove(co);
		}

		static void RunCoroutines() {
			foreach (var g in objects.ToList()) {
				if (!g.activeInHierarchy) continue;
				foreach (var c in g.components.OfType<MonoBehaviour>().ToList())
					foreach (var co in c.coroutines.ToList()) {
						if (co.done) { c.coroutines.Remove(co); continue; }
						if (Ready(co)) Step(co);
					}
			}
		}

		internal static void ScheduleInvoke(MonoBehaviour target, string method, float time, float repeat) {
			invokes.Add(new Invocation { target = target, method = method, at = Time.now + time, repeat = repeat });
		}

		static void RunInvokes() {
			foreach (var i in invokes.ToList()) {
				if (!invokes.Contains(i) || Time.now < i.at - 1e-4) continue;
				if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
				if (!i.target.destroyed) Call(i.target, i.method, null, false);
			}
		}

		// ---- input messages ----
		static void MouseMessages() {
			// Only OnMouseDown, OnMouseDrag and OnMouseUp are sent. OnMouseEnter, OnMouseOver,
			// OnMouseExit and OnMouseUpAsButton, which Unity also sends, never arrive.
			if (Input.down) {
				pressed = null;
				var cam = Camera.main;
				if (cam != null) {
					var hit = Physics2D.Raycast(cam.ScreenToWorldPoint(Input.mouse), Vector2.zero);
					if (hit.collider != null) { pressed = hit.collider.gameObject; Send(pressed, "OnMouseDown", null, false); }
				}
			} else if (Input.held && pressed != null && !pressed.destroyed) {
				Send(pressed, "OnMouseDrag", null, false);
			}
			if (Input.up && pressed != null) {
				if (!pressed.destroyed) Send(pressed, "OnMouseUp", null, false);
				pressed = null;
			}
		}

		/// <summary>The mouse in GUI coordinates (y down from the top).</summary>
		internal static Vector2 GuiMouse { get { return new Vector2(Input.mouse.x, Screen.height - Input.mouse.y); } }
		internal static void DrawGui(string kind, string text, Rect r) { gui.Add((kind, text, r)); }
		internal static void Request(string what) { requests.Add(what); }

		// ---- contacts ----
		static bool Overlap(Collider2D a, Collider2D b) {
			if (a is CircleCollider2D ca && b is CircleCollider2D cb) return (ca.Center - cb.Center).magnitude < ca.WorldRadius + cb.WorldRadius;
			if (a is CircleCollider2D) return Overlap(b, a);
			Vector2 c = a.Center, e = a.Extents;
			if (b is CircleCollider2D circle) {
				Vector2 p = circle.Center;
				var near = new Vector2(Math.Max(c.x - e.x, Math.Min(p.x, c.x + e.x)), Math.Max(c.y - e.y, Math.Min(p.y, c.y + e.y)));
				return (p - near).magnitude < circle.WorldRadius;
			}
			Vector2 c2 = b.Center, e2 = b.Extents;
			return Math.Abs(c.x - c2.x) < e.x + e2.x && Math.Abs(c.y - c2.y) < e.y + e2.y;
		}

		static void Contacts() {
			var cols = Colliders();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					Collider2D a = cols[i], b = cols[j];
					var ra = a.attachedRigidbody; var rb = b.attachedRigidbody;
					// isKinematic is not consulted, so two kinematic bodies get OnCollision
					// messages here; Unity sends those only when full kinematic contacts are
					// switched on.
					if ((ra == null && rb == null) || (ra != null && ra == rb)) continue;
					if (Overlap(a, b)) now.Add((a, b));
				}
			foreach (var p in now) Touch(p.Item1, p.Item2, contacts.Contains(p) ? "Stay" : "Enter");
			foreach (var p in contacts) if (!now.Contains(p)) Touch(p.Item1, p.Item2, "Exit");
			contacts = now;
		}

		static void Touch(Collider2D a, Collider2D b, string phase) {
			if (a.isTrigger || b.isTrigger) {
				if (!a.destroyed) Send(a.gameObject, "OnTrigger" + phase + "2D", b, true);
				if (!b.destroyed) Send(b.gameObject, "OnTrigger" + phase + "2D", a, true);
			} else {
				if (!a.destroyed) Send(a.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = b, otherCollider = a }, true);
				if (!b.destroyed) Send(b.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = a, otherCollider = b }, true);
			}
		}

		// ---- destruction ----
		internal static void ScheduleDestroy(Object obj, float t) { destroys.Add((obj, Time.now + t)); }

		/// <summary>
		/// OnDestroy is never sent, neither here nor from MarkDestroyed or Reset, while Unity sends
		/// it to each MonoBehaviour it destroys.
		/// </summary>
		static void RunDestroys() {
			foreach (var d in destroys.ToList()) {
				if (Time.now < d.at - 1e-4) continue;
				destroys.Remove(d);
				if (d.obj.destroyed) continue;
				if (d.obj is GameObject g) {
					if (g.activeInHierarchy) Deactivate(g);
					g.transform.parent?.children.Remove(g.transform);
					MarkDestroyed(g);
				} else if (d.obj is Component c) {
					if (enableSent.Remove(c)) Call(c, "OnDisable", null, false);
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				} else d.obj.destroyed = true;
			}
		}

		static void MarkDestroyed(GameObject g) {
			foreach (Transform child in g.transform) MarkDestroyed(child.gameObject);
			foreach (var c in g.components) {
				c.destroyed = true;
				if (c is MonoBehaviour m) { m.StopAllCoroutines(); invokes.RemoveAll(i => i.target == m); }
			}
			g.destroyed = true;
			objects.Remove(g);
		}
	}
}
