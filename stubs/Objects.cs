// Stand-in for the Unity engine (UnityEngine): objects, components and scripts, with the members that
// the game's scripts call and what the example needs to build a scene. It is not the engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		internal virtual bool gone => destroyed;

		public static void Destroy (GameObject obj) {
			obj.SetActive (false);
			obj.destroyed = true;
			GameObject.scene.Remove (obj);
		}

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator == (Object a, Object b) {
			bool aGone = a is null || a.gone, bGone = b is null || b.gone;
			return aGone || bGone ? aGone && bGone : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) => !(a == b);
	}

	public class GameObject : Object {
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		/// <summary>Finds an object of the scene by name, shown or hidden.</summary>
		public static GameObject Find (string name) => scene.Find (g => g.name == name);

		public T GetComponent<T> () where T : Component => (T) components.Find (c => c is T);

		public T[] GetComponents<T> () where T : Component => components.OfType<T> ().ToArray ();

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			if (activeSelf && component is MonoBehaviour script) {
				script.wake ();
			}
			return component;
		}

		public void SetActive (bool value) {
			if (value == activeSelf) {
				return;
			}
			activeSelf = value;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ()) {
				if (activeSelf != value) {
					return;
				}
				if (value) {
					script.wake ();
				} else {
					script.message ("OnDisable");
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal override bool gone => gameObject.destroyed;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	/// <summary>Positions are world positions: a parent's move does not carry its children.</summary>
	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		readonly List<Transform> children = new List<Transform> ();

		public Transform GetChild (int index) => children[index];

		public void SetParent (Transform parent) => parent.children.Add (this);

		public void Rotate (float x, float y, float z) => eulerAngles.z = ((eulerAngles.z + z) % 360 + 360) % 360;

		/// <summary>Moves along the object's own axes, turned by its z rotation.</summary>
		public void Translate (Vector3 move) {
			double angle = eulerAngles.z * System.Math.PI / 180;
			float cos = (float) System.Math.Cos (angle), sin = (float) System.Math.Sin (angle);
			position = position + new Vector3 (move.x * cos - move.y * sin, move.x * sin + move.y * cos, move.z);
		}
	}

	/// <summary>The scripts' messages (Awake, Start, Update…) are their own methods, found by name.</summary>
	public class MonoBehaviour : Component {
		internal bool awoken, started;

		internal void message (string method, params object[] args) {
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
		}

		internal void wake () {
			if (!awoken) {
				awoken = true;
				message ("Awake");
			}
			message ("OnEnable");
		}

		public void Invoke (string method, float time) => Host.schedule (this, method, time, 0);

		public void InvokeRepeating (string method, float time, float repeatRate) => Host.schedule (this, method, time, repeatRate);

		public bool IsInvoking (string method) => Host.scheduled.Exists (s => s.owner == this && s.method == method);

		public void CancelInvoke (string method) => Host.scheduled.RemoveAll (s => s.owner == this && s.method == method);

		/// <summary>Runs the routine to its first yield at once.</summary>
		public void StartCoroutine (IEnumerator routine) => Host.resume (new Host.Scheduled { owner = this, routine = routine });
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
