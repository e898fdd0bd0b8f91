// Stand-in for the engine's built-in components (UnityEngine): camera, 2D colliders and queries,
// audio, and renderers that hold their state and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>Orthographic, one world unit per screen pixel, the screen centre on the camera's x,y.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 384;
		public static Camera main {
			get {
				foreach (var g in Host.objects) {
					if (g.tag != "MainCamera" || !g.activeInHierarchy) continue;
					var c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		/// <summary>
		/// Ignores orthographicSize and the camera's rotation, and maps one pixel to one unit.
		/// Unity scales by 2 × orthographicSize / Screen.height, so the two agree only when
		/// orthographicSize is half the screen height, as the default 384 is for 768.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + p.x - Screen.width / 2f, c.y + p.y - Screen.height / 2f, c.z + p.z);
		}
		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 w = ScreenToWorldPoint(new Vector3(p.x, p.y, 0));
			return new Ray(w, Vector3.forward);
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					var r = t.GetComponent<Rigidbody2D>();
					if (r != null) return r;
				}
				return null;
			}
		}
		internal Vector2 Center {
			get { Vector3 s = transform.lossyScale; return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y); }
		}
		/// <summary>Half extents of the box that bounds this collider in the world.</summary>
		internal virtual Vector2 Extents { get { return Vector2.zero; } }
		/// <summary>
		/// The box test uses axis-aligned extents, so the collider does not turn with its
		/// transform's rotation as Unity's BoxCollider2D does.
		/// </summary>
		public virtual bool OverlapPoint(Vector2 p) {
			Vector2 c = Center, e = Extents;
			return Math.Abs(p.x - c.x) <= e.x && Math.Abs(p.y - c.y) <= e.y;
		}
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;
		internal override Vector2 Extents {
			get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal float WorldRadius {
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
		}
		internal override Vector2 Extents { get { return new Vector2(WorldRadius, WorldRadius); } }
		public override bool OverlapPoint(Vector2 p) { return (p - Center).magnitude <= WorldRadius; }
	}

	/// <summary>Marks a body for contacts; nothing here moves it (no gravity, no velocity).</summary>
	public class Rigidbody2D : Component {
		public bool isKinematic;
	}

	public class Collision2D {
		public Collider2D collider;
		public Collider2D otherCollider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Vector2 point;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public static implicit operator bool(RaycastHit2D h) { return h.collider != null; }
	}

	public static class Physics2D {
		/// <summary>A zero direction is a point query: the oldest live collider holding the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			if (direction != Vector2.zero) throw new NotSupportedException("only point queries (a zero direction) are stood in for");
			foreach (var c in Host.Colliders())
				if (c.OverlapPoint(origin)) return new RaycastHit2D { collider = c, point = origin };
			return new RaycastHit2D();
		}
	}

	public class AudioClip : Object {
		public float length;
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	/// <summary>Plays for clip.length seconds of audio time, which stops while AudioListener.pause is set.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool loop;
		public float volume = 1;
		public bool mute;
		[NonSerialized] bool playing;
		[NonSerialized] double startedAt;
		public void Play() { playing = true; startedAt = Host.audioTime; }
		public void Stop() { playing = false; }
		public bool isPlaying {
			get { return playing && clip != null && (loop || Host.audioTime - startedAt < clip.length); }
		}
		void OnEnable() { if (playOnAwake && clip != null) Play(); }
		void OnDisable() { Stop(); }
	}

	public class Animator : Behaviour {
		public float speed = 1;
	}

	public class ParticleSystem : Component {
		[NonSerialized] bool playing;
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public bool isPlaying { get { return playing; } }
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		bool on = true;
		Material mat;
		public bool enabled { get { return on; } set { on = value; } }
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	public class TextMesh : Component {
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class AnimationEvent {
		public int intParameter;
		public float floatParameter;
		public string stringParameter;
	}
}
