/*
 * Trigger at the top edge. Bullets are deactivated, while circles, power-ups and red enemies are
 * frozen as kinematic with zero velocity. Circles crossing in either direction also lose child 1
 * and become shootable. Power-ups leaving the trigger have their circle collider turned into a
 * trigger.
 */
using UnityEngine;

public class TopEdge : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Bullet") {
            other.gameObject.SetActive(false);
        }

        if (other.tag == "enemyCircle") {
            other.gameObject.transform.GetComponent<Rigidbody2D>().isKinematic = true;
            other.gameObject.transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            other.gameObject.transform.GetChild(1).gameObject.SetActive(false);
            other.gameObject.transform.GetComponent<EnemyCircle>().canBeShot = true;
        }

        if (other.tag == "twoBullets" || other.tag == "threeBullets" || other.tag == "bomb" ||
           other.tag == "wipeOut" || other.tag == "redEnemy") {
            other.gameObject.transform.GetComponent<Rigidbody2D>().isKinematic = true;
            other.gameObject.transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }
    }

    void OnTriggerExit2D(Collider2D other) {
        if (other.tag == "enemyCircle") {
            other.gameObject.transform.GetComponent<Rigidbody2D>().isKinematic = true;
            other.gameObject.transform.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            other.gameObject.transform.GetChild(1).gameObject.SetActive(false);
            other.gameObject.transform.GetComponent<EnemyCircle>().canBeShot = true;
        }

        // redEnemy is absent here, so only the four power-up tags get the collider switch on exit.
        if (other.tag == "twoBullets" || other.tag == "threeBullets" || other.tag == "bomb" ||
           other.tag == "wipeOut") {
            other.gameObject.transform.GetComponent<CircleCollider2D>().isTrigger = true;
        }
    }
}
