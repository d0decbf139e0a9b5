// Stand-in for the Unity engine's player loop, input, clock and screen (UnityEngine): what the host
// does each frame, and the calls that example/ makes to press, drag, release and touch.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Host {
		internal class Scheduled {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public float repeat;
		}

		internal static readonly List<Scheduled> scheduled = new List<Scheduled> ();
		static double now;

		internal static void schedule (MonoBehaviour owner, string method, float delay, float repeat) {
			scheduled.Add (new Scheduled { owner = owner, method = method, due = now + delay, repeat = repeat });
		}

		internal static void resume (Scheduled routine) {
			scheduled.Remove (routine);
			if (routine.routine.MoveNext ()) {
				routine.due = now + (routine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
				scheduled.Add (routine);
			}
		}

		/// <summary>One frame: Start where due, Update, bodies move, then due Invokes and coroutines.</summary>
		public static void frame (float step) {
			now += step;
			Time.time = (float) now;
			Time.deltaTime = Time.smoothDeltaTime = step;
			List<GameObject> active = GameObject.scene.FindAll (g => g.activeSelf);
			List<MonoBehaviour> scripts = active.SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour script in scripts.Where (s => !s.started && s.gameObject.activeSelf)) {
				script.started = true;
				script.message ("Start");
			}
			foreach (MonoBehaviour script in scripts.Where (s => s.gameObject.activeSelf)) {
				script.message ("Update");
			}
			foreach (Rigidbody2D body in active.Select (g => g.GetComponent<Rigidbody2D> ()).Where (b => b != null && !b.isKinematic)) {
				body.transform.position = body.transform.position + (Vector3) (body.velocity * step);
			}
			foreach (Scheduled call in scheduled.ToArray ()) {
				if (!scheduled.Contains (call) || call.due > now + 1e-6) {
					continue;
				}
				if (call.owner == null) {
					scheduled.Remove (call);
				} else if (call.routine != null) {
					resume (call);
				} else {
					if (call.repeat > 0) {
						call.due += call.repeat;
					} else {
						scheduled.Remove (call);
					}
					call.owner.message (call.method);
				}
			}
			Input.down = Input.up = false;
		}

		/// <summary>Press, move or release the mouse (a finger) at screen x, in pixels.</summary>
		public static void press (float x) {
			drag (x);
			Input.down = Input.held = true;
		}

		public static void drag (float x) {
			Input.mousePosition = new Vector3 (x, Screen.height / 2f, 0);
		}

		public static void release () {
			Input.up = true;
			Input.held = false;
		}

		/// <summary>B's collider enters or leaves A's: both objects' scripts get the message.</summary>
		public static void contact (GameObject a, GameObject b, bool enter) {
			foreach ((GameObject to, GameObject from) in new[] { (a, b), (b, a) }) {
				foreach (MonoBehaviour script in to.GetComponents<MonoBehaviour> ()) {
					if (to.activeSelf) {
						script.message (enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", from.GetComponent<Collider2D> ());
					}
				}
			}
		}
	}

	public static class Time {
		public static float time, deltaTime, smoothDeltaTime;
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool down, up, held;

		public static bool GetMouseButtonDown (int button) => down;

		public static bool GetMouseButtonUp (int button) => up;

		public static bool GetMouseButton (int button) => held;
	}

	/// <summary>A portrait phone.</summary>
	public static class Screen {
		public static int width = 1080, height = 1920;
	}
}
