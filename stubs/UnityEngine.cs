// A stand-in for the Unity engine, written from what the scripts in src/ call: objects, simple 2D
// bodies, box triggers and a frame loop that the host in example/ runs. It draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2 (0, 1);
		public static Vector2 down => new Vector2 (0, -1);
		public static Vector2 operator * (Vector2 v, float f) => new Vector2 (v.x * f, v.y * f);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public class Transform {
		public Vector3 position;
		public void Translate (float x, float y, float z) {
			position = new Vector3 (position.x + x, position.y + y, position.z + z);
		}
	}

	public class GameObject {
		public string name;
		public int layer;
		public Transform transform = new ();
		internal List<Component> components = new ();
		internal bool destroyed;

		public GameObject (string name) { this.name = name; }

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public static GameObject Find (string name) => Engine.objects.Find (o => o.name == name);
	}

	public class Component {
		public GameObject gameObject;
		internal bool started;
		public Transform transform => gameObject.transform;

		internal Component CopyTo (GameObject copy) {
			Component component = (Component)MemberwiseClone ();
			component.gameObject = copy;
			return component;
		}
	}

	public class MonoBehaviour : Component {
		public static GameObject Instantiate (GameObject original) {
			GameObject copy = new GameObject (original.name) { layer = original.layer };
			copy.transform.position = original.transform.position;
			copy.components.AddRange (original.components.Select (c => c.CopyTo (copy)));
			Engine.objects.Add (copy);
			return copy;
		}

		public static void Destroy (GameObject obj) { obj.destroyed = true; }

		/// <summary>
		/// Delays are rounded to whole frames at a fixed 60 frames a second, unlike Unity, which
		/// measures them in scaled game time.
		/// </summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			int next = Engine.frame + (int)Math.Round (time * 60);
			Engine.timers.Add (() => {
				if (Engine.frame < next || gameObject.destroyed) return;
				next += (int)Math.Round (repeatRate * 60);
				Engine.Call (this, methodName);
			});
		}
	}

	public enum ForceMode2D { Force, Impulse }

	/// <summary>
	/// No gravity acts on bodies in this stub, unlike Unity, where a Rigidbody2D falls under the
	/// project's gravity by default; here only added forces and drag change velocity.
	/// </summary>
	public class Rigidbody2D : Component {
		public float drag;
		public Vector2 velocity;
		internal Vector2 force;

		public void AddForce (Vector2 f, ForceMode2D mode = ForceMode2D.Force) {
			if (mode == ForceMode2D.Impulse) {
				velocity = new Vector2 (velocity.x + f.x, velocity.y + f.y);
			} else {
				force = new Vector2 (force.x + f.x, force.y + f.y);
			}
		}
	}

	public class Collider2D : Component {
		public Vector2 size = new Vector2 (1, 1);

		internal bool Overlaps (Collider2D other) =>
			Math.Abs (transform.position.x - other.transform.position.x) < (size.x + other.size.x) / 2 &&
			Math.Abs (transform.position.y - other.transform.position.y) < (size.y + other.size.y) / 2;
	}

	public static class Input {
		internal static HashSet<string> held = new ();
		public static bool GetButton (string buttonName) => held.Contains (buttonName);
	}

	public static class Random {
		static System.Random random = new ();
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application {
		public static void Quit () { Engine.quit = true; }
	}

	// The scene, the host's scene builders and the frame loop.
	public static class Engine {
		const float dt = 1 / 60f;
		public static List<GameObject> objects = new ();
		public static Dictionary<string, Action> scenes = new ();
		public static string scene;
		public static bool quit;
		internal static string next;
		internal static int frame;
		internal static List<Action> timers = new ();
		static HashSet<(Collider2D, Collider2D)> touching = new ();

		public static void Load (string name) {
			objects.Clear ();
			timers.Clear ();
			touching.Clear ();
			scene = name;
			next = null;
			scenes[name] ();
		}

		public static void Frame (params string[] buttons) {
			frame++;
			Input.held = new HashSet<string> (buttons);
			foreach (MonoBehaviour behaviour in Components<MonoBehaviour> ()) {
				if (!behaviour.started) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
				Call (behaviour, "Update");
			}
			foreach (Action timer in timers.ToList ()) timer ();
			foreach (Rigidbody2D body in Components<Rigidbody2D> ()) {
				body.velocity = new Vector2 (body.velocity.x + body.force.x * dt, body.velocity.y + body.force.y * dt) * (1 / (1 + body.drag * dt));
				body.force = new Vector2 ();
				body.transform.Translate (body.velocity.x * dt, body.velocity.y * dt, 0);
			}
			// Each overlapping pair both ways round: the first one's behaviours get the second's collider.
			List<Collider2D> colliders = Components<Collider2D> ();
			// Here trigger messages go to any overlapping pair, even two colliders with no
			// Rigidbody2D and no isTrigger flag, unlike Unity, which needs a trigger collider and
			// a Rigidbody2D on at least one side.
			var now = colliders.SelectMany (a => colliders.Where (b => a != b && a.Overlaps (b)).Select (b => (a, b))).ToHashSet ();
			foreach (var (a, b) in now.Except (touching)) Send (a, b, "OnTriggerEnter2D");
			foreach (var (a, b) in touching.Except (now)) Send (a, b, "OnTriggerExit2D");
			touching = now;
			objects.RemoveAll (o => o.destroyed);
			if (next != null) Load (next);
		}

		static List<T> Components<T> () => objects.SelectMany (o => o.components.OfType<T> ()).ToList ();

		static void Send (Collider2D to, Collider2D other, string message) {
			if (to.gameObject.destroyed) return;
			foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour> ().ToList ()) Call (behaviour, message, other);
		}

		// By name, private methods too, as Unity finds them.
		internal static void Call (MonoBehaviour behaviour, string method, params object[] args) {
			behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (behaviour, args);
		}
	}
}

namespace UnityEngine.UI {
	public class Text {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string sceneName) { Engine.next = sceneName; }
	}
}
