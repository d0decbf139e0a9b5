/*
 * Writes the cannon's power number as text on its label.
 */
using TMPro;
using UnityEngine;

public class Cannon : MonoBehaviour {

	public int powerNumber;
	public TextMeshPro powerLabel;

	public void setPowerLabel () {
		powerLabel.text = "" + powerNumber;
	}
}
