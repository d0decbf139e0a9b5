/*
 * Holds the game-wide state that other scripts reach through the static instance: the phase, the
 * wipe-out flag, the panels, and the screen's edges in world x.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public static GameController instance;
	public GameStates stateOfTheGame = GameStates.waitingToStart;
	public bool isWipeOutOn;
	public GameObject[] panels;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Shows the panel of that name and hides the others.
	/// </summary>
	public void showPanel (string panelName) {
		foreach (GameObject panel in panels) {
			// Panels match by object name, so a name that no panel has hides them all.
			panel.SetActive (panel.name == panelName);
		}
	}

	public float getLeftEdge () {
		return Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x;
	}

	public float getRightEdge () {
		return Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x;
	}
}
