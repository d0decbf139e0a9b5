// Stand-in for the Unity engine's built-in components (UnityEngine): camera, 2D physics bodies and
// colliders, audio source. They hold what the scripts set; the player loop (Host) moves the bodies.
namespace UnityEngine {

	/// <summary>An orthographic camera: orthographicSize is half the screen's height in world units.</summary>
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main => GameObject.scene.Find (g => g.tag == "MainCamera")?.GetComponent<Camera> ();

		public Vector3 ScreenToWorldPoint (Vector3 point) {
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3 (centre.x + (point.x - Screen.width / 2f) * unit, centre.y + (point.y - Screen.height / 2f) * unit, centre.z + point.z);
		}
	}

	/// <summary>No gravity and no collisions: a body that is not kinematic moves by its velocity.</summary>
	public class Rigidbody2D : Component {
		public bool isKinematic;
		public Vector2 velocity;
		public float mass = 1;

		/// <summary>The force acts for one physics step of 0.02 s.</summary>
		public void AddForce (Vector2 force) => velocity = velocity + force * (0.02f / mass);
	}

	public class Collider2D : Component {
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D {
	}

	public class AudioSource : Component {
		public bool enabled = true;
	}
}
