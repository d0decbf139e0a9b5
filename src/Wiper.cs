/*
 * On each enable it moves to the main camera's second child and is pushed upward. Leaving the
 * "topEdge" trigger clears GameController's wipe-out flag and deactivates the object.
 */
using UnityEngine;

public class Wiper : MonoBehaviour {

	public float speedToGoUp;

	void OnEnable () {
		transform.position = Camera.main.transform.GetChild (1).gameObject.transform.position;
		transform.GetComponent<Rigidbody2D> ().AddForce (Vector2.up * speedToGoUp);
	}

	void OnTriggerExit2D (Collider2D other) {
		if (other.tag == "topEdge") {
			if (GameController.instance != null) {
				GameController.instance.isWipeOutOn = false;
			}
			gameObject.SetActive (false);
		}
	}
}
