// Stand-in for the Taptic haptics plugin: the phone's vibration motor is a device, so this component
// only counts each vibration it is asked for.
using UnityEngine;

public class Taptic : MonoBehaviour {
	public int vibrations;

	public void Vibrate () {
		vibrations++;
	}
}
