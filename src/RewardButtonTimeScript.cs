/*
 * Shows this object only once Epoch.SecondsElapsed from the stored "RewardTimeString" value
 * reaches waitInSeconds. On the first enable ever it stores Epoch.Current and zeroes the wait, so
 * the object shows at once.
 */
using UnityEngine;

public class RewardButtonTimeScript : MonoBehaviour {

	public float waitInSeconds;

	string rewardString = "RewardTimeString";

	void OnEnable () {
		checkTime ();
	}

	void checkTime () {
		int time = PlayerPrefs.GetInt (rewardString, 0);
		if (time == 0) {
			PlayerPrefs.SetInt (rewardString, Epoch.Current ());
			waitInSeconds = 0;
		}

		time = PlayerPrefs.GetInt (rewardString, 0);

		int seconds = Epoch.SecondsElapsed (time);
		if (seconds >= waitInSeconds) {
			gameObject.SetActive (true);
		} else {
			gameObject.SetActive (false);
		}
	}
}
