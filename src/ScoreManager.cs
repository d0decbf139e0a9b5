/*
 * Keeps the run's score and the stored best under the "HSForGame" pref, and updates the labels on
 * every point. Each point also advances a counter; once it passes showCannonAfter, the cannon is
 * placed beside the camera with a power that grows each time it appears. Awake keeps one static
 * instance.
 */
using UnityEngine;
using TMPro;

public class ScoreManager : MonoBehaviour {

	public static ScoreManager instance;
	public TextMeshProUGUI mainScoreLabel;
	public TextMeshProUGUI scoreLabelOnGameOver;
	public TextMeshProUGUI highScoreLabel;
	public GameObject newBestLabel;
	public GameObject highScoreParticle;
	private bool highScoreLabelShown;
	public int score;
	public int highScore;
	public int cannonCounter;
	public bool isCannonActive;
	public GameObject cannon;
	/// <summary>
	/// Starts at 1 and rises after each cannon spawn, so with showCannonAfter at 500 the powers run
	/// 500, 1000, 1500.
	/// </summary>
	private int cannonPowerMultiplier=1;
	public int showCannonAfter=500;
	public GameObject cannonExplode;
	public GameObject playerExplode;


	public void showCannonExplosion (Vector2 pos) {
		if (cannonExplode != null) {
			cannonExplode.transform.position = pos;
			cannonExplode.SetActive (true);
		}
	}

	public void showPlayerExplosion (Vector2 pos) {
		playerExplode.transform.position = pos;
		playerExplode.SetActive (true);
	}

	public void increaseCannonCounter () {
		cannonCounter++;
		// The counter must exceed the threshold, so with 500 the cannon appears on the 501st
		// point.
		if (cannonCounter > showCannonAfter) {
			cannonCounter = 0;
			float camY = Camera.main.transform.GetChild (0).gameObject.transform.position.y + 0.15f;
			cannon.transform.position = new Vector2 (-5f, camY);
			cannon.SetActive (true);
			isCannonActive = true;
			cannon.GetComponent<Cannon> ().powerNumber = showCannonAfter * cannonPowerMultiplier;
			cannon.GetComponent<Cannon> ().setPowerLabel ();
			cannonPowerMultiplier++;
		} 
		// While the cannon is active the counter is held at 0, so no points count toward the next
		// spawn.
		if (isCannonActive) {
			cannonCounter = 0;
		}
	}

	public void resetCannonCounter () {
		cannonCounter = 0;
	}

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
	}

	void Start () {
		resetScores ();
		highScoreLabelShown = false;
		cannonPowerMultiplier = 1;
	}

	public void setScoreLabelColor (Color colorToApply) {
		// Alpha is forced to 1, so a translucent source colour still gives a fully opaque label.
		colorToApply.a = 1;
		mainScoreLabel.color = colorToApply;
	}

	public void resetScores () {
		highScore = getHighScore ();
		score = 0;
		mainScoreLabel.text = "" + score;
	}

	public int getHighScore () {
		return PlayerPrefs.GetInt ("HSForGame" , 0);
	}

	public void updateLabels () {
		mainScoreLabel.text = "" + score;
		scoreLabelOnGameOver.text = "" + score;
		highScoreLabel.text = "" + getHighScore ();
	}

	public void increaseScore () {
		increaseCannonCounter ();
		score = score + 1;

		if (score > getHighScore ()) {
			PlayerPrefs.SetInt ("HSForGame", score);
			// The flag is set even when the best is 5 or less. If the first new best is at most 5,
			// the label and particles stay hidden until Start clears the flag.
			if ((!highScoreLabelShown) && (getHighScore () > 5)) {
				newBestLabel.SetActive (true);
				highScoreParticle.SetActive (true);
			}

			highScoreLabelShown = true;
		}
		
		updateLabels ();
	}
}
