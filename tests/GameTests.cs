/*
 * Checks the game's features end to end. Each test starts from a fresh scene and cleared
 * preferences, drives it with the same text verbs that the example reads, and then reads back
 * objects, labels, positions and stored preferences. Press, drag, release and wait advance frames
 * of 1/60 s, while the other verbs act at once, and the expected numbers count those frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A test a feature of the game, through the example's scene, with the rules that it rests on.
/// </summary>
public class GameTests : SceneTest {

	[Fact]
	public void TapStartsTheGameOnceAndShowsTheInGamePanel () {
		run ("down 540");
		Assert.Equal (GameStates.inGame, GameController.instance.stateOfTheGame);
		Assert.Equal ("01", states ("StartPanel", "ingamePanel"));
		// A tap while the game is already running must not switch the panels back.
		run ("up", "send GameController showPanel GameOverPanel", "down 540");
		Assert.True (shown ("GameOverPanel"));
	}

	[Fact]
	public void PlayerRisesFollowsTheDragStaysOnScreenAndStopsOnRelease () {
		run ("down 540", "wait 1");
		// 61 frames pass, one for the press and 60 for the wait, so the expected height is a rise
		// of 0.7 a second over 61/60 s.
		Assert.Equal (0.7f * 61 / 60, position ("Player").y, 3);
		run ("drag 640");
		// The drag is 100 pixels right of the centre at 540, which is 100 × 10/1920 ≈ 0.521 world
		// units. One frame covers 50/60 of that, about 0.434.
		Assert.Equal (50f / 60 * 100 * 10 / 1920, position ("Player").x, 3);
		// Each drag is done twice so that the second frame pushes against the edge, which holds
		// the ship 0.5 inside it.
		run ("drag 0", "drag 0");
		Assert.Equal (GameController.instance.getLeftEdge () + 0.5f, position ("Player").x, 4);
		run ("drag 1080", "drag 1080");
		Assert.Equal (GameController.instance.getRightEdge () - 0.5f, position ("Player").x, 4);
		// The velocity is set by hand so the check can see release zero it.
		get<Rigidbody2D> ("Player").velocity = new Vector2 (1, 1);
		run ("up");
		Assert.Equal (Vector2.zero, get<Rigidbody2D> ("Player").velocity);
	}

	[Fact]
	public void FirstLaunchOnlyGrantsFiveOfEachAndCountsAreStoredAndShown () {
		// The first launch grants 5 of each, so 5 − 2 = 3 bombs and 5 + 1 = 6 wipe-outs. The
		// rebuild keeps these counts and does not grant 5 again.
		run ("send Player decreaseBombs 2", "send Player increaseWipeOuts 1");
		Scene.build ();
		Assert.Equal ((3, 6), (PlayerPrefs.GetInt ("noBomb"), PlayerPrefs.GetInt ("noWipeOut")));
		string[] labels = { "BombsLabel", "GameOverBombsLabel", "StartBombsLabel", "WipeOutsLabel", "GameOverWipeOutsLabel", "StartWipeOutsLabel" };
		Assert.Equal ("333666", string.Concat (labels.Select (text)));
		run ("send Player decreaseWipeOuts 8");
		// 6 − 8 gives −2, with no floor at zero.
		Assert.Equal (-2, PlayerPrefs.GetInt ("noWipeOut"));
	}

	[Fact]
	public void BoostSwapsTheMuzzleForSevenSecondsAndASecondOneRestartsThem () {
		// The boost shows the triple muzzle, the effect and a counter that starts at 7 and drops
		// by one each second.
		run ("send Player selectMussle 3", "wait 0.5");
		Assert.Equal ("00111", states ("SingleMuzzle", "DoubleMuzzle", "TripleMuzzle", "BoostEffect", "BoostCounter"));
		foreach (string expected in new[] { "7", "6", "5" }) {
			Assert.Equal (expected, text ("BoostCounter"));
			run ("wait 1");
		}
		// A second boost resets the counter to 7.
		run ("send Player selectMussle 3", "wait 0.5");
		Assert.Equal ("7", text ("BoostCounter"));
		// After 6 more seconds the boost is still on, and the seventh second brings back the
		// single muzzle.
		run ("wait 6");
		Assert.True (shown ("TripleMuzzle"));
		run ("wait 1");
		Assert.Equal ("10000", states ("SingleMuzzle", "DoubleMuzzle", "TripleMuzzle", "BoostEffect", "BoostCounter"));
	}

	[Fact]
	public void PickUpsGrantTheirRewardWhenDisabledWhileThereIsAPlayer () {
		// Switching a pick-up off hands out its reward, so bombs and wipe-outs each go from 5 to
		// 6.
		run ("off twoBullets");
		Assert.True (shown ("DoubleMuzzle"));
		run ("off threeBullets", "off bomb", "off wipeOut");
		Assert.True (shown ("TripleMuzzle"));
		Assert.Equal ((6, 6), (PlayerPrefs.GetInt ("noBomb"), PlayerPrefs.GetInt ("noWipeOut")));
		run ("on bomb");
		GameObject.Destroy (GameObject.Find ("Player"));
		// With the player destroyed, disabling a pick-up grants nothing, and the bombs stay at 6.
		run ("off bomb");
		Assert.Equal (6, PlayerPrefs.GetInt ("noBomb"));
	}

	[Fact]
	public void ScoreSavesTheBestAndShowsTheBannerOnceWhenPastFive () {
		// Six points are the first best score, so no banner shows. The rebuild keeps that best of
		// 6, so the seventh point passes it.
		repeat (6, "send ScoreManager increaseScore");
		Assert.False (shown ("NewBest"));
		Scene.build ();
		Assert.Equal ("0", text ("ScoreLabel"));
		repeat (7, "send ScoreManager increaseScore");
		Assert.Equal ("11", states ("NewBest", "NewBestParticle"));
		Assert.Equal (7, PlayerPrefs.GetInt ("HSForGame"));
		Assert.Equal ("7 7", text ("ScoreLabel") + " " + text ("BestLabel"));
		// Once hidden, the banner stays hidden for later points in the same game.
		run ("off NewBest", "send ScoreManager increaseScore");
		Assert.False (shown ("NewBest"));
		run ("send ScoreManager setScoreLabelColor 1 0 0 0.2");
		// The label keeps full alpha even though 0.2 was passed.
		Assert.Equal (new Color (1, 0, 0, 1), get<TMPro.TMP_Text> ("ScoreLabel").color);
	}

	[Fact]
	public void CannonAppearsOnThe501stPointWhenNoneIsActive () {
		repeat (500, "send ScoreManager increaseScore");
		Assert.False (shown ("Cannon"));
		run ("send ScoreManager increaseScore");
		Assert.True (shown ("Cannon"));
		Assert.Equal (new Vector3 (-5, 4.15f, 0), position ("Cannon"));
		Assert.Equal ("500", text ("CannonPower"));
		run ("off Cannon");
		// While a cannon is marked active, another 600 points bring none.
		repeat (600, "send ScoreManager increaseScore");
		Assert.False (shown ("Cannon"));
		ScoreManager.instance.isCannonActive = false;
		// 501 more points after the flag is cleared make a cannon of power 1000.
		repeat (501, "send ScoreManager increaseScore");
		Assert.Equal ("1000", text ("CannonPower"));
	}

	[Fact]
	public void ExplosionsMoveToThePointAndShow () {
		run ("send ScoreManager showCannonExplosion 3 4", "send ScoreManager showPlayerExplosion 1 2");
		Assert.Equal ("11", states ("CannonExplosion", "PlayerExplosion"));
		Assert.Equal ((new Vector3 (3, 4, 0), new Vector3 (1, 2, 0)), (position ("CannonExplosion"), position ("PlayerExplosion")));
		ScoreManager.instance.cannonExplode = null;
		// A missing explosion object must not make the call throw, because an exception here would
		// leave run and fail the test.
		run ("send ScoreManager showCannonExplosion 3 4");
	}

	[Fact]
	public void TopEdgeStopsBulletsFreezesItemsAndMakesCirclesShootable () {
		// The bullet and the circle's shield are switched off. The circle and the bomb are frozen
		// as kinematic bodies with zero velocity.
		run ("enter TopEdge Bullet", "enter TopEdge enemyCircle", "enter TopEdge bomb");
		Assert.Equal ("00", states ("Bullet", "CircleShield"));
		Assert.True (get<EnemyCircle> ("enemyCircle").canBeShot);
		foreach (string item in new[] { "enemyCircle", "bomb" }) {
			Assert.Equal ((true, Vector2.zero), (get<Rigidbody2D> (item).isKinematic, get<Rigidbody2D> (item).velocity));
		}
		foreach (string item in new[] { "twoBullets", "threeBullets", "bomb", "wipeOut", "redEnemy" }) {
			run ("exit TopEdge " + item);
			// Leaving the top edge turns the pick-ups' colliders into triggers but leaves
			// redEnemy's collider solid.
			Assert.Equal (item != "redEnemy", get<Collider2D> (item).isTrigger);
		}
	}

	[Fact]
	public void SidesSwitchBulletsOff () {
		run ("enter LeftSide Bullet");
		Assert.False (shown ("Bullet"));
	}

	[Fact]
	public void WiperSweepsUpUntilItLeavesTheTopEdge () {
		GameController.instance.isWipeOutOn = true;
		// Switching the wiper on places it at WiperStart at once, and after a second it has moved
		// up.
		run ("on Wiper");
		Assert.Equal (position ("WiperStart"), position ("Wiper"));
		run ("wait 1");
		Assert.True (position ("Wiper").y > -6);
		// Leaving a side does not stop the wiper; only leaving the top edge ends the wipe-out.
		run ("exit LeftSide Wiper");
		Assert.True (shown ("Wiper"));
		run ("exit TopEdge Wiper");
		Assert.False (GameController.instance.isWipeOutOn);
		Assert.False (shown ("Wiper"));
	}

	[Fact]
	public void SpinnerTurnsEitherWayAtItsSpeed () {
		Transform spinner = get<Transform> ("Spinner");
		float start = spinner.eulerAngles.z;
		run ("wait 1");
		Assert.Equal (start - 90, spinner.eulerAngles.z, 2);
		// Turning anticlockwise for a second brings the spinner back by the same 90 degrees.
		get<RotateUI> ("Spinner").rotationVector = RotateUI.dir.anticlockwise;
		run ("wait 1");
		Assert.Equal (start, spinner.eulerAngles.z, 2);
	}

	[Fact]
	public void SoundIsOnWhenTheSettingIsUnsetOrOn () {
		// With no AudioStatus preference stored, the sound is on.
		Assert.True (get<AudioSource> ("Music").enabled);
		run ("pref AudioStatus OFF", "send Music setAudioStatus");
		Assert.False (get<AudioSource> ("Music").enabled);
		run ("pref AudioStatus ON", "send Music setAudioStatus");
		Assert.True (get<AudioSource> ("Music").enabled);
	}

	[Fact]
	public void RewardButtonShowsAtOnceTheFirstTimeThenOnlyPastTheWait () {
		run ("on RewardButton");
		Assert.True (shown ("RewardButton"));
		// Showing the button the first time stores the present time.
		Assert.InRange (Epoch.SecondsElapsed (PlayerPrefs.GetInt ("RewardTimeString")), 0, 2);
		Scene.build ();
		// 100 s ago is within the 600 s wait, so the button stays hidden; 700 s ago is past it, so
		// the button shows.
		run ("pref RewardTimeString " + (Epoch.Current () - 100), "on RewardButton");
		Assert.False (shown ("RewardButton"));
		run ("pref RewardTimeString " + (Epoch.Current () - 700), "on RewardButton");
		Assert.True (shown ("RewardButton"));
	}

	[Fact]
	public void VibrationOnlyWhenTheSettingIsOn () {
		run ("send Player vibrate");
		Assert.Equal (1, get<Taptic> ("Player").vibrations);
		// Setting AudioStatus to OFF also stops vibrations.
		run ("pref AudioStatus OFF", "send Player vibrate");
		Assert.Equal (1, get<Taptic> ("Player").vibrations);
	}
}
