// Stand-in for the game engine's object model (UnityEngine): objects, components, behaviours and
// transforms, with the engine's messages driven by Host. Plain: it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object {
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objName = "";
		public virtual string name { get { return objName; } set { objName = value; } }

		public static bool operator ==(Object a, Object b) {
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && destroyed); }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Cloner.Clone(original, (position, rotation));
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null); }
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj != null) Host.ScheduleDestroy(obj, t); }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get {
				if (!active || destroyed || isAsset) return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value) {
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			bool now = activeInHierarchy;
			if (!was && now) Host.Activate(this);
			if (was && !now) Host.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			// Outside Host.Frame, Awake and OnEnable wait in Host's pending list until the next
			// frame starts; Unity runs them before AddComponent returns.
			if (activeInHierarchy) Host.Awaken(c);
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach (var c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}
		public Component GetComponent(Type type) {
			foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type) {
			foreach (var c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : class {
			var list = new List<T>();
			foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>() where T : class {
			var list = new List<T>();
			Collect(this, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject g, List<T> list) where T : class {
			if (!g.activeInHierarchy) return;
			list.AddRange(g.GetComponents<T>());
			foreach (Transform child in g.transform) Collect(child.gameObject, list);
		}

		/// <summary>
		/// A message that no component receives is silently dropped here, where Unity's default
		/// RequireReceiver option logs an error.
		/// </summary>
		public void SendMessage(string methodName) { Host.Send(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, true); }

		/// <summary>
		/// Matches the whole name only, so a name containing '/' is not read as a path through the
		/// hierarchy, as Unity reads it.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (var g in Host.objects)
				if (g.activeInHierarchy && g.name == name) return g;
			return null;
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() where T : class { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return go.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled) return;
				isEnabled = value;
				if (go != null) Host.EnabledChanged(this, value);
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && go.activeInHierarchy; } }
	}

	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal double resumeAt;
		internal int lastFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour {
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) {
			var m = Host.FindMethod(GetType(), methodName, 0);
			return Host.StartRoutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}
		public void StopCoroutine(string methodName) {
			foreach (var c in coroutines) if (c.methodName == methodName) c.done = true;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopCoroutine(IEnumerator routine) {
			foreach (var c in coroutines) if (c.stack.Count > 0 && c.stack.ToArray()[c.stack.Count - 1] == routine) c.done = true;
		}
		public void StopAllCoroutines() { foreach (var c in coroutines) c.done = true; }

		public void Invoke(string methodName, float time) { Host.ScheduleInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.ScheduleInvoke(this, methodName, time, repeatRate);
		}
		public void CancelInvoke() { Host.invokes.RemoveAll(i => i.target == this); }
		public void CancelInvoke(string methodName) {
			Host.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}
		public bool IsInvoking(string methodName) {
			return Host.invokes.Exists(i => i.target == this && i.method == methodName);
		}
	}

	public enum Space { World, Self }

	/// <summary>Position, scale and rotation in a parent chain; rotation does not turn positions (the
	/// scripts use it for a spinning sprite only).</summary>
	public class Transform : Component, IEnumerable {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays) {
			Vector3 world = position;
			bool was = gameObject.activeInHierarchy;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) position = world;
			bool now = gameObject.activeInHierarchy;
			if (!was && now) Host.Activate(gameObject);
			if (was && !now) Host.Deactivate(gameObject);
		}

		public Vector3 lossyScale {
			get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
		}
		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition); }
			set {
				if (parentT == null) { localPosition = value; return; }
				Vector3 s = parentT.lossyScale, d = value - parentT.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}
		public Vector3 eulerAngles {
			get { return parentT == null ? localEulerAngles : parentT.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentT == null ? value : value - parentT.eulerAngles; }
		}
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }
		public Quaternion localRotation {
			get { return Quaternion.Euler(localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public void Translate(Vector3 translation) { position += translation; }
		/// <summary>
		/// relativeTo is ignored and both overloads move along world axes; Unity's default
		/// Space.Self turns the move by the object's rotation.
		/// </summary>
		public void Translate(Vector3 translation, Space relativeTo) { position += translation; }
		/// <summary>
		/// Angles add up without wrapping, so two full turns read back as 720; Unity derives
		/// eulerAngles from a quaternion and keeps them within 0 to 360.
		/// </summary>
		public void Rotate(Vector3 eulers) { localEulerAngles += eulers; }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string n) {
			Transform t = this;
			foreach (var part in n.Split('/')) {
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		[Obsolete("FindChild has been deprecated. Use Find instead (UnityUpgradable) -> Find([mscorlib] System.String)", false)]
		public Transform FindChild(string n) { return Find(n); }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
	}

	/// <summary>Instantiate: copies the whole hierarchy, then points references inside it at the copies.</summary>
	static class Cloner {
		public static Object Clone(Object original, (Vector3, Quaternion)? at) {
			GameObject root = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(root, null, map);
			copy.name = root.name + "(Clone)";
			if (at.HasValue) { copy.transform.position = at.Value.Item1; copy.transform.rotation = at.Value.Item2; }
			foreach (var pair in map)
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			if (copy.activeInHierarchy) Host.Activate(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map) {
			var c = new GameObject(g.name) { tag = g.tag, layer = g.layer };
			if (!g.activeSelf) c.SetActive(false);
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localScale = g.transform.localScale;
			c.transform.localEulerAngles = g.transform.localEulerAngles;
			if (parent != null) { c.transform.parentT = parent; parent.children.Add(c.transform); }
			foreach (var comp in g.components) {
				if (comp is Transform || comp.destroyed) continue;
				var n = (Component)Activator.CreateInstance(comp.GetType(), true);
				n.go = c;
				c.components.Add(n);
				map[comp] = n;
			}
			foreach (Transform child in g.transform) CopyTree(child.gameObject, c.transform, map);
			return c;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map) {
			if (src is Behaviour sb) ((Behaviour)dst).enabled = sb.enabled;
			bool engine = src.GetType().Assembly == typeof(Cloner).Assembly;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map) {
			if (v is Material mat) return new Material { color = mat.color };
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (v is Array a) {
				var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType) {
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in l) n.Add(Remap(e, map));
				return n;
			}
			// Any other reference is copied as it is, so a public Dictionary or a plain class
			// instance ends up shared by the original and the copy. Unity instead leaves a
			// dictionary at its initial value and gives the copy its own instance of a
			// [Serializable] class.
			return v;
		}
	}
}
