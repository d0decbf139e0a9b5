/*
 * Applies its effect when the object is disabled. doubleBullet and threeBullet switch the player's
 * firing mode, while bomb and wipeOut add one to the stored stock. Nothing happens when no Player
 * instance exists.
 */
using UnityEngine;

public class powerUp : MonoBehaviour {

	public PowerUpType powerUpType;

	void OnDisable () {
		if (powerUpType == PowerUpType.doubleBullet) {
			if (Player.instance != null) {
				Player.instance.selectMussle (2);
			} 
		} else if (powerUpType == PowerUpType.threeBullet) {
			if (Player.instance != null) {
				Player.instance.selectMussle (3);
			} 
		} else if (powerUpType == PowerUpType.bomb) {
			if (Player.instance != null) {
				Player.instance.increaseBombs (1);
			} 
		} else if (powerUpType == PowerUpType.wipeOut) {
			if (Player.instance != null) {
				Player.instance.increaseWipeOuts (1);
			} 
		}
	}

	
}
