// Stand-in for the LeanTween tween library (not on NuGet): only the calls the scripts make, written
// from those calls. Tweens run on game time in a runner object's Update, linear unless eased, and end
// exactly on their targets.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each public call builds an LTDescr and queues it on one hidden runner object, whose Update
/// advances every tween by Time.deltaTime. When a tween's delay has run out, its begin closure
/// reads the start value once, and on each frame its apply closure writes the interpolated value. A
/// tween is dropped when it finishes or when its target is gone. This stub offers only linear and
/// easeOutQuart, while LeanTween has many more ease types.
/// </summary>
public enum LeanTweenType { linear, easeOutQuart }

public class LTDescr {
	static int nextId;
	public int id = ++nextId;
	internal GameObject target;
	internal float time, delay, elapsed;
	internal bool begun;
	internal LeanTweenType ease;
	internal Action begin;
	internal Action<float> apply;

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }

	/// <summary>Advances by dt; false once finished.</summary>
	internal bool Update(float dt) {
		if (target == null) return false;
		if (delay > 0) { delay -= dt; if (delay > 0) return true; dt = -delay; delay = 0; }
		if (!begun) { begun = true; begin(); }
		elapsed += dt;
		float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		if (ease == LeanTweenType.easeOutQuart) t = 1 - (float)Math.Pow(1 - t, 4);
		apply(t);
		return elapsed < time;
	}
}

public class LeanTween : MonoBehaviour {
	static GameObject runner;
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	void Update() {
		foreach (var d in tweens.ToArray()) if (!d.Update(Time.deltaTime)) tweens.Remove(d);
	}

	static LTDescr Add(GameObject target, float time, Action<LTDescr> setup) {
		if (runner == null) {
			tweens.Clear();
			runner = new GameObject("~LeanTween");
			runner.AddComponent<LeanTween>();
		}
		var d = new LTDescr { target = target, time = time };
		setup(d);
		tweens.Add(d);
		return d;
	}

	static LTDescr Vector(GameObject g, float time, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> to) {
		return Add(g, time, d => {
			Vector3 from = Vector3.zero, end = Vector3.zero;
			d.begin = () => { from = get(); end = to(from); };
			d.apply = t => set(t >= 1 ? end : Vector3.Lerp(from, end, t));
		});
	}

	static LTDescr Position(GameObject g, float time, Func<Vector3, Vector3> to) {
		return Vector(g, time, () => g.transform.position, v => g.transform.position = v, to);
	}
	static LTDescr Local(GameObject g, float time, Func<Vector3, Vector3> to) {
		return Vector(g, time, () => g.transform.localPosition, v => g.transform.localPosition = v, to);
	}

	public static LTDescr move(GameObject g, Vector3 to, float time) { return Position(g, time, f => to); }
	public static LTDescr move(GameObject g, Vector2 to, float time) { return Position(g, time, f => new Vector3(to.x, to.y, f.z)); }
	/// <summary>The old form: options as name/value pairs, of which "delay" is honoured.</summary>
	public static LTDescr move(GameObject g, Vector2 to, float time, object[] optional) {
		var d = move(g, to, time);
		for (int i = 0; i + 1 < optional.Length; i += 2)
			if ((string)optional[i] == "delay") d.setDelay(Convert.ToSingle(optional[i + 1]));
		return d;
	}
	public static LTDescr moveX(GameObject g, float to, float time) { return Axis(g, time, false, 0, to); }
	public static LTDescr moveY(GameObject g, float to, float time) { return Axis(g, time, false, 1, to); }
	public static LTDescr moveLocal(GameObject g, Vector3 to, float time) { return Local(g, time, f => to); }
	public static LTDescr moveLocalX(GameObject g, float to, float time) { return Axis(g, time, true, 0, to); }
	public static LTDescr moveLocalY(GameObject g, float to, float time) { return Axis(g, time, true, 1, to); }

	/// <summary>One axis (0 x, 1 y) of the position, as LeanTween does: the other axes stay free, so a
	/// moveX and a moveY on one object run together.</summary>
	static LTDescr Axis(GameObject g, float time, bool local, int axis, float to) {
		Func<Vector3> get = () => local ? g.transform.localPosition : g.transform.position;
		return Add(g, time, d => {
			float from = 0;
			d.begin = () => { var v = get(); from = axis == 0 ? v.x : v.y; };
			d.apply = t => {
				var v = get(); float a = t >= 1 ? to : from + (to - from) * t;
				if (axis == 0) v.x = a; else v.y = a;
				if (local) g.transform.localPosition = v; else g.transform.position = v;
			};
		});
	}
	public static LTDescr scale(GameObject g, Vector3 to, float time) {
		return Vector(g, time, () => g.transform.localScale, v => g.transform.localScale = v, f => to);
	}

	/// <summary>Fades the colour alpha of the renderers of the object and its children.</summary>
	public static LTDescr alpha(GameObject g, float to, float time) {
		return Add(g, time, d => {
			var from = new Dictionary<Renderer, float>();
			d.begin = () => { foreach (var r in Renderers(g)) from[r] = Alpha(r); };
			d.apply = t => { foreach (var p in from) SetAlpha(p.Key, t >= 1 ? to : p.Value + (to - p.Value) * t); };
		});
	}

	static List<Renderer> Renderers(GameObject g) {
		var list = new List<Renderer>(g.GetComponents<Renderer>());
		foreach (Transform child in g.transform) list.AddRange(Renderers(child.gameObject));
		return list;
	}
	static float Alpha(Renderer r) { return r is SpriteRenderer s ? s.color.a : r.material.color.a; }
	static void SetAlpha(Renderer r, float a) {
		if (r is SpriteRenderer s) { var c = s.color; c.a = a; s.color = c; }
		else { var c = r.material.color; c.a = a; r.material.color = c; }
	}
}
