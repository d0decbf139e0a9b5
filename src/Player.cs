/*
 * Drives the player object. While the game is in progress it moves upward at a fixed speed,
 * follows horizontal mouse drags and is clamped between the edges GameController reports. Bomb and
 * wipe-out stocks live in PlayerPrefs: every change writes the pref and rewrites all six count
 * labels, and a coroutine also refreshes those labels once a second. Children 1 to 4 are switched
 * on and off to change firing mode, with a seven-second Invoke reverting to child 1 and a
 * repeating Invoke counting down on counterLabel. Awake keeps one static instance.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class Player : MonoBehaviour {
    public static Player instance;

    private Vector3 mouseCurrentPos;
    private Vector3 mousePreviousPos;

    public TextMeshPro numberOfBombsLabel;
    public TextMeshPro numberOfWipeOutsLabel;
    public TextMeshProUGUI remainingBombGO;
    public TextMeshProUGUI remainingWipeoutGO;

    public TextMeshProUGUI remainingBombStartt;
    public TextMeshProUGUI remainingWipeoutStart;

    public Taptic tapVibrator;

	private Rigidbody2D rb;
    public TextMeshPro counterLabel;
    public float rotationSpeed = 50f;
    public float speed = 0.7f;

    /// <summary>
    /// Seconds shown on counterLabel; showCounterLabel sets it back to 7, and each
    /// updateCounterLabel tick lowers it by one.
    /// </summary>
    private int counterForBoost = 7;

    /// <summary>
    /// Vibrates only when the AudioStatus pref reads "ON", which is also the default when the pref
    /// is unset.
    /// </summary>
    public void vibrate () {
		string audioStatus = PlayerPrefs.GetString ("AudioStatus", "ON");
		if (audioStatus == "ON") {
			tapVibrator.Vibrate ();
		}
	}

	void Start () {
		rb = GetComponent<Rigidbody2D> ();
		StartCoroutine (updatePlayerBoosterLabels ());
        grantPowerUpsAtFirstLoad();
	}

	IEnumerator updatePlayerBoosterLabels () {
		while (true) {
				updatePowerUpValues ();
			yield return new WaitForSeconds (1f);
		}
	}

	public void updatePowerUpValues () {
		numberOfBombsLabel.text = "" + getNumberOfRemainingBombs ();
		numberOfWipeOutsLabel.text = "" + getNumberOfRemainingWipeOuts ();
		remainingBombGO.text = "" + getNumberOfRemainingBombs ();
		remainingWipeoutGO.text = "" + getNumberOfRemainingWipeOuts ();

		remainingBombStartt.text = "" + getNumberOfRemainingBombs ();
		remainingWipeoutStart.text = "" + getNumberOfRemainingWipeOuts ();
	}

	public int getNumberOfRemainingBombs () {
		return PlayerPrefs.GetInt (prefKeys.noBomb.ToString (), 0);
	}

	public int getNumberOfRemainingWipeOuts () {
		return PlayerPrefs.GetInt (prefKeys.noWipeOut.ToString (), 0);
	}

	void grantPowerUpsAtFirstLoad () {
		// 20000 marks a missing bomb key; on that first load the getters read 0, so 5 bombs and 5
		// wipe-outs end up stored.
		if (PlayerPrefs.GetInt (prefKeys.noBomb.ToString (), 20000) == 20000) {
			increaseBombs (5);
			increaseWipeOuts (5);
		}
	}

	public void increaseBombs (int amount) {
		int currentBombs = getNumberOfRemainingBombs ();
		currentBombs = currentBombs + amount;
		PlayerPrefs.SetInt (prefKeys.noBomb.ToString (), currentBombs);
		updatePowerUpValues ();
	}

	/// <summary>
	/// Subtracts exactly amount and stores the result, with no bound applied here.
	/// </summary>
	public void decreaseBombs (int amount) {
		int currentBombs = getNumberOfRemainingBombs ();
		currentBombs = currentBombs - amount;
		PlayerPrefs.SetInt (prefKeys.noBomb.ToString (), currentBombs);
		updatePowerUpValues ();
	}

	public void increaseWipeOuts (int amount) {
		int currentWipeOuts = getNumberOfRemainingWipeOuts ();
		currentWipeOuts = currentWipeOuts + amount;
		PlayerPrefs.SetInt (prefKeys.noWipeOut.ToString (), currentWipeOuts);
		updatePowerUpValues ();
	}

	public void decreaseWipeOuts (int amount) {
		int currentWipeOuts = getNumberOfRemainingWipeOuts ();
		currentWipeOuts = currentWipeOuts - amount;
		PlayerPrefs.SetInt (prefKeys.noWipeOut.ToString (), currentWipeOuts);
		updatePowerUpValues ();
	}

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
	}

	void Update () {
		// A press while waiting starts the round, and Move runs in the same frame because the
		// state check below comes after it.
		if (Input.GetMouseButtonDown (0) && GameController.instance.stateOfTheGame == GameStates.waitingToStart) {
			GameController.instance.stateOfTheGame = GameStates.inGame;
			GameController.instance.showPanel (UIPanelsName.ingamePanel.ToString ());
		}

		if (GameController.instance.stateOfTheGame == GameStates.inGame) {
			Move ();
		}

		if (Input.GetMouseButtonUp (0)) {
			rb.velocity = Vector2.zero;
		}
	}

	void Move () {
		gameObject.transform.Translate (Vector2.up * speed * Time.smoothDeltaTime);
		// Limits are inset by half the local x scale, so the clamp below keeps the object's centre
		// that far from each edge.
		float leftEdgeX = GameController.instance.getLeftEdge () + gameObject.transform.localScale.x / 2f;
		float rightEdgeX = GameController.instance.getRightEdge () - gameObject.transform.localScale.x / 2f;

		if (gameObject.transform.position.x < leftEdgeX) {
			gameObject.transform.position = new Vector2 (leftEdgeX, gameObject.transform.position.y);
		}

		if (gameObject.transform.position.x > rightEdgeX) {
			gameObject.transform.position = new Vector2 (rightEdgeX, gameObject.transform.position.y);
		}

		if (Input.GetMouseButtonDown (0)) {
			Vector3 mousePos = Input.mousePosition;
			// ScreenToWorldPoint needs a z distance from the camera; 10 is used for both the press
			// and drag samples.
			mousePos.z = 10f;
			mousePreviousPos = Camera.main.ScreenToWorldPoint (mousePos);
		} else if (Input.GetMouseButton (0)) {

			Vector3 mousePos = Input.mousePosition;
			mousePos.z = 10f;
			mouseCurrentPos = Camera.main.ScreenToWorldPoint (mousePos);

			// Example: previous x 1.0 and current x 1.5 give distance 0.5 and direction -1, so
			// left times -1 moves the player right by rotationSpeed * deltaTime * 0.5, following
			// the drag.
			float distance = Mathf.Abs (mousePreviousPos.x - mouseCurrentPos.x);
			float direction = Mathf.Sign (mousePreviousPos.x - mouseCurrentPos.x);

			gameObject.transform.Translate (Vector3.left * rotationSpeed * Time.deltaTime * distance * direction);
			// Storing this sample makes the next frame measure only the new part of the drag.
			mousePreviousPos = mouseCurrentPos;
		}
	}

	public void selectMussle (int number) {

		// A pending reset is cancelled so a new pickup restarts the seven seconds instead of an
		// earlier reset firing early.
		if (IsInvoking ("resetMussle")) {
			CancelInvoke ("resetMussle");
			hideCounterLabel ();
		}
		// Child 4 turns on for any number, but only 2 and 3 swap the firing child and start the
		// timer.
		gameObject.transform.GetChild (4).gameObject.SetActive (true);
		if (number == 2) {
			gameObject.transform.GetChild (1).gameObject.SetActive (false);
			gameObject.transform.GetChild (2).gameObject.SetActive (true);
			gameObject.transform.GetChild (3).gameObject.SetActive (false);
			Invoke ("resetMussle", 7f);
			showCounterLabel ();
		}
		if (number == 3) {
			gameObject.transform.GetChild (1).gameObject.SetActive (false);
			gameObject.transform.GetChild (2).gameObject.SetActive (false);
			gameObject.transform.GetChild (3).gameObject.SetActive (true);
			Invoke ("resetMussle", 7f);
			showCounterLabel ();
		}
	}

	/// <summary>
	/// Called by Invoke seven seconds after a mode change; it restores child 1 as the only firing
	/// child and hides child 4.
	/// </summary>
	public void resetMussle () {
		hideCounterLabel ();
		gameObject.transform.GetChild (4).gameObject.SetActive (false);
		gameObject.transform.GetChild (1).gameObject.SetActive (true);
		gameObject.transform.GetChild (2).gameObject.SetActive (false);
		gameObject.transform.GetChild (3).gameObject.SetActive (false);
	}

	void hideCounterLabel () {
		counterLabel.gameObject.SetActive (false);
	}

	public void showCounterLabel () {
		if (IsInvoking ("updateCounterLabel")) {
			CancelInvoke ("updateCounterLabel");
		}

		// Any previous repeating tick is cancelled first, so only one countdown runs.
		InvokeRepeating ("updateCounterLabel", 0f, 1f);
		counterForBoost = 7;
		counterLabel.gameObject.SetActive (true);
	}

	void updateCounterLabel () {
		counterLabel.text = "" + counterForBoost;
		counterForBoost--;
	}
}
