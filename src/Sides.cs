/*
 * Deactivates any collider tagged "Bullet" that enters this trigger.
 */
using UnityEngine;

public class Sides : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Bullet") {
            other.gameObject.SetActive(false);
        }
    }
}
