/*
 * Holds one public flag, canBeShot, which other scripts set and read.
 */
using UnityEngine;

public class EnemyCircle : MonoBehaviour {

	public bool canBeShot;
}
