// A plain stand-in for the Unity engine: the members the scripts in src/ call, and the frame loop
// (Scene) that runs them. No physics response and no renderer.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { W, A, S, D }

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	// Rotation about z is all a 2D game needs, so Euler keeps only its z angle.
	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion Euler (float x, float y, float z) {
			double r = z * System.Math.PI / 360;
			return new Quaternion { z = (float) System.Math.Sin (r), w = (float) System.Math.Cos (r) };
		}
		public static Quaternion Euler (Vector3 euler) { return Euler (euler.x, euler.y, euler.z); }
		public Vector3 eulerAngles {
			get { return new Vector3 (0, 0, (float) ((System.Math.Atan2 (z, w) * 360 / System.Math.PI + 360) % 360)); }
		}
	}

	public static class Input {
		public static HashSet<KeyCode> held = new ();
		public static bool GetKey (KeyCode key) { return held.Contains (key); }
	}

	public static class Random {
		static System.Random rng = new ();
		public static int Range (int min, int max) { return rng.Next (min, max); }
	}

	public class Object {
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject go = new GameObject (original.name + "(Clone)");
			go.tag = original.tag;
			// Only the object's own components are copied, each by a shallow member copy, and
			// child transforms such as the muzzle are left out; Unity's Instantiate clones the
			// whole hierarchy, children included.
			foreach (Component c in original.parts)
				if (!(c is Transform))
					go.Add (c.Copy ());
			go.transform.position = position;
			go.transform.rotation = rotation;
			Scene.objects.Add (go);
			return go;
		}
		// At the end of the frame, or of the first frame t seconds on.
		public static void Destroy (GameObject obj, float t = 0) {
			obj.dies = System.Math.Min (obj.dies, Scene.time + t);
		}
	}

	public class GameObject : Object {
		public string name, tag;
		public Transform transform;
		public List<Component> parts = new ();
		public float dies = float.MaxValue;
		public bool started;
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}
		public T AddComponent<T> () where T : Component, new () { return (T) Add (new T ()); }
		internal Component Add (Component c) {
			c.gameObject = this;
			parts.Add (c);
			return c;
		}
		public T GetComponent<T> () where T : Component { return (T) parts.Find (c => c is T); }
		/// <summary>
		/// A message that no component answers is silently ignored here, while Unity's SendMessage
		/// by default logs an error when there is no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in parts)
				if (c is MonoBehaviour s)
					s.Call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		internal Component Copy () { return (Component) MemberwiseClone (); }
	}

	// A child keeps its position and angle relative to its parent, so it follows the parent.
	public class Transform : Component {
		public Transform parent;
		Vector3 local;
		float angle;
		float Angle { get { return parent == null ? angle : parent.Angle + angle; } }
		public Vector3 position {
			get { return parent == null ? local : parent.position + Turn (local, parent.Angle); }
			set { local = parent == null ? value : Turn (value - parent.position, -parent.Angle); }
		}
		public Quaternion rotation {
			get { return Quaternion.Euler (0, 0, Angle); }
			set { angle = value.eulerAngles.z - (parent == null ? 0 : parent.Angle); }
		}
		public void Translate (float x, float y, float z) { position += Turn (new Vector3 (x, y, z), Angle); }
		static Vector3 Turn (Vector3 v, float degrees) {
			double r = degrees * System.Math.PI / 180, c = System.Math.Cos (r), s = System.Math.Sin (r);
			return new Vector3 ((float) (v.x * c - v.y * s), (float) (v.x * s + v.y * c), v.z);
		}
	}

	public class MonoBehaviour : Component {
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Scene.invokes.Add ((this, methodName, Scene.time + time, repeatRate));
		}
		internal void Call (string name, object value) {
			MethodInfo m = GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, value == null ? null : new[] { value });
		}
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new ();
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool b) && b; }
	}

	// An axis-aligned box.
	public class Collider2D : Component {
		public Vector2 size = new (1, 1);
		public bool isTrigger;
	}

	public class Collision2D {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	// The frame loop: Start and Update, the invokes that are due, contacts begun, then removals.
	public static class Scene {
		public const float step = 1 / 32f;
		public static float time;
		public static List<GameObject> objects = new ();
		internal static List<(MonoBehaviour script, string name, float due, float rate)> invokes = new ();
		static HashSet<(Collider2D, Collider2D)> touching = new ();

		public static void Clear () {
			time = 0;
			objects.Clear ();
			invokes.Clear ();
			Input.held.Clear ();
		}

		public static void Frame () {
			foreach (GameObject go in objects.ToArray ()) {
				if (!go.started) {
					go.started = true;
					go.SendMessage ("Start");
				}
				go.SendMessage ("Update");
			}
			for (int i = 0; i < invokes.Count; i++) {
				var v = invokes[i];
				if (v.due <= time) {
					invokes[i] = (v.script, v.name, v.due + v.rate, v.rate);
					v.script.Call (v.name, null);
				}
			}
			List<Collider2D> cols = objects.Select (go => go.GetComponent<Collider2D> ()).Where (c => c != null).ToList ();
			HashSet<(Collider2D, Collider2D)> was = touching;
			touching = new ();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					Collider2D a = cols[i], b = cols[j];
					Vector3 d = a.transform.position - b.transform.position;
					if (System.Math.Abs (d.x) * 2 >= a.size.x + b.size.x || System.Math.Abs (d.y) * 2 >= a.size.y + b.size.y)
						continue;
					touching.Add ((a, b));
					if (!was.Contains ((a, b))) {
						Contact (a, b);
						Contact (b, a);
					}
				}
			invokes.RemoveAll (v => v.script.gameObject.dies <= time);
			objects.RemoveAll (go => go.dies <= time);
			time += step;
		}

		/// <summary>
		/// Any two overlapping boxes get contact messages here, with no Rigidbody2D needed; Unity
		/// sends collision and trigger messages only when at least one of the pair has a
		/// Rigidbody2D.
		/// </summary>
		static void Contact (Collider2D a, Collider2D b) {
			if (a.isTrigger || b.isTrigger)
				a.gameObject.SendMessage ("OnTriggerEnter2D", b);
			else
				a.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
		}
	}
}
