/*
 * Builds the game's scene from its real scripts, then acts as the host, taking one line of
 * standard input at a time. Main calls build once and hands each line to run. run splits the line
 * into a verb and its words, and then either advances Host or reads or changes objects, answering
 * with text that Main prints only when it is not empty. The scene list, Host's clock and the
 * preferences are all static, so build must run before any line. A later build replaces the
 * objects but keeps the clock and the preferences.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;

/// <summary>
/// The example: builds the game's scene with the real scripts, then plays the host's part from standard
/// input, one event a line (README.md lists the verbs).
/// </summary>
public class Scene {

	/// <summary>
	/// One frame at 60 frames a second, about 0.0167 s, and every frame the example runs lasts this
	/// long.
	/// </summary>
	const float step = 1f / 60;

	static void Main () {
		build ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string output = run (line);
			// Verbs that only act answer with an empty string, so only results and error messages
			// get printed.
			if (output != "") {
				Console.WriteLine (output);
			}
		}
	}

	static GameObject make (string name, bool shown = true, string tag = "Untagged", Transform parent = null) {
		GameObject go = new GameObject (name) { tag = tag };
		// The object is hidden before any component is added, so a script put on a hidden object
		// gets Awake and OnEnable only when the object is first shown.
		go.SetActive (shown);
		if (parent != null) {
			go.transform.SetParent (parent);
		}
		return go;
	}

	static T label<T> (string name, bool shown = true) where T : TMP_Text, new () {
		return make (name, shown).AddComponent<T> ();
	}

	static GameObject trigger (string name, string tag) {
		GameObject go = make (name, true, tag);
		go.AddComponent<Collider2D> ().isTrigger = true;
		return go;
	}

	static GameObject item (string tag) {
		// The name and the tag are both the given tag, so find and tag checks use one word. The
		// velocity moves the object up 0.5 units a second in every frame.
		GameObject go = make (tag, true, tag);
		go.AddComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0.5f);
		go.AddComponent<CircleCollider2D> ();
		return go;
	}

	/// <summary>
	/// Takes the last scene out, builds a new one and runs its first frame.
	/// </summary>
	public static void build () {
		// The list is copied first because Destroy removes objects from the list being walked.
		// Destroyed objects then compare equal to null, so the new GameController's Awake finds no
		// instance and takes the place.
		foreach (GameObject old in GameObject.scene.ToArray ()) {
			GameObject.Destroy (old);
		}
		GameObject camera = make ("MainCamera", true, "MainCamera");
		camera.AddComponent<Camera> ();
		camera.transform.position = new Vector3 (0, 0, -10);
		make ("CannonPoint", true, "Untagged", camera.transform).transform.position = new Vector2 (0, 4);
		make ("WiperStart", true, "Untagged", camera.transform).transform.position = new Vector2 (0, -6);

		// AddComponent on a shown object runs Awake at once, before the fields below are set.
		// Start runs only in the frame at the end of build, when every field is in place.
		GameController controller = make ("GameController").AddComponent<GameController> ();
		// The in-game panel takes its name from the enum, so showPanel with that enum's text finds
		// it. Only StartPanel is shown at first.
		controller.panels = new[] { make ("StartPanel"), make (UIPanelsName.ingamePanel.ToString (), false), make ("GameOverPanel", false) };

		ScoreManager score = make ("ScoreManager").AddComponent<ScoreManager> ();
		score.mainScoreLabel = label<TextMeshProUGUI> ("ScoreLabel");
		score.scoreLabelOnGameOver = label<TextMeshProUGUI> ("GameOverScoreLabel");
		score.highScoreLabel = label<TextMeshProUGUI> ("BestLabel");
		score.newBestLabel = make ("NewBest", false);
		score.highScoreParticle = make ("NewBestParticle", false);
		score.cannon = make ("Cannon", false);
		score.cannon.AddComponent<Cannon> ().powerLabel = label<TextMeshPro> ("CannonPower");
		score.cannonExplode = make ("CannonExplosion", false);
		score.playerExplode = make ("PlayerExplosion", false);

		GameObject ship = make ("Player");
		ship.AddComponent<Rigidbody2D> ();
		string[] children = { "Ship", "SingleMuzzle", "DoubleMuzzle", "TripleMuzzle", "BoostEffect" };
		for (int i = 0; i < children.Length; i++) {
			// i < 2 shows Ship and SingleMuzzle only, and the double and triple muzzles and the
			// boost effect start hidden.
			make (children[i], i < 2, "Untagged", ship.transform);
		}
		Player player = ship.AddComponent<Player> ();
		player.numberOfBombsLabel = label<TextMeshPro> ("BombsLabel");
		player.numberOfWipeOutsLabel = label<TextMeshPro> ("WipeOutsLabel");
		player.remainingBombGO = label<TextMeshProUGUI> ("GameOverBombsLabel");
		player.remainingWipeoutGO = label<TextMeshProUGUI> ("GameOverWipeOutsLabel");
		player.remainingBombStartt = label<TextMeshProUGUI> ("StartBombsLabel");
		player.remainingWipeoutStart = label<TextMeshProUGUI> ("StartWipeOutsLabel");
		player.counterLabel = label<TextMeshPro> ("BoostCounter", false);
		player.tapVibrator = ship.AddComponent<Taptic> ();

		trigger ("TopEdge", "topEdge").AddComponent<TopEdge> ();
		trigger ("LeftSide", "Untagged").AddComponent<Sides> ();
		trigger ("RightSide", "Untagged").AddComponent<Sides> ();
		GameObject wiper = make ("Wiper", false);
		wiper.AddComponent<Rigidbody2D> ();
		wiper.AddComponent<Collider2D> ().isTrigger = true;
		wiper.AddComponent<Wiper> ().speedToGoUp = 300;

		string[] tags = { "twoBullets", "threeBullets", "bomb", "wipeOut" };
		for (int i = 0; i < tags.Length; i++) {
			// The order of tags must match PowerUpType: index 0, twoBullets, becomes doubleBullet,
			// and so on up to 3, wipeOut.
			item (tags[i]).AddComponent<powerUp> ().powerUpType = (PowerUpType) i;
		}
		item ("redEnemy");
		GameObject circle = item ("enemyCircle");
		circle.AddComponent<EnemyCircle> ();
		make ("CircleCore", true, "Untagged", circle.transform);
		make ("CircleShield", true, "Untagged", circle.transform);
		// The bullet has no body, so frames never move it.
		trigger ("Bullet", "Bullet");

		make ("RewardButton", false).AddComponent<RewardButtonTimeScript> ().waitInSeconds = 600;
		GameObject music = make ("Music");
		music.AddComponent<AudioSource> ();
		music.AddComponent<volumeScript> ();
		make ("Spinner").AddComponent<RotateUI> ().rotationSpeed = 90;
		// This first frame runs Start, then Update, then moves the bodies, all by one step.
		Host.frame (step);
	}

	public static string run (string line) {
		// Repeated spaces are dropped, so a blank line gives no words and falls to the empty case.
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (word.Length > 0 ? word[0] : "") {
			case "":
				return "";
			case "down":
				// The invariant culture lets a decimal point parse on any machine. A missing
				// number raises IndexOutOfRangeException, which the filter below turns into a
				// message.
				Host.press (float.Parse (word[1], CultureInfo.InvariantCulture));
				break;
			case "drag":
				Host.drag (float.Parse (word[1], CultureInfo.InvariantCulture));
				break;
			case "up":
				Host.release ();
				break;
			case "wait":
				// The break leads to one more frame below, so the loop runs one fewer. For wait 1,
				// 1/step rounds to 60, giving 59 frames here plus 1. Wait 0, or any negative wait,
				// still runs one frame.
				for (int frames = (int) Math.Round (double.Parse (word[1], CultureInfo.InvariantCulture) / step); frames > 1; frames--) {
					Host.frame (step);
				}
				break;
			case "on":
			case "off":
				// These verbs return before the shared frame, so their effects are immediate and
				// no Update follows them.
				find (word[1]).SetActive (word[0] == "on");
				return "";
			case "enter":
			case "exit":
				Host.contact (find (word[1]), find (word[2]), word[0] == "enter");
				return "";
			case "send":
				return send (find (word[1]), word[2], word.Skip (3).ToArray ());
			case "pref":
				PlayerPrefs.SetString (word[1], word[2]);
				return "";
			case "show":
				return show (find (word[1]));
			default:
				return "unknown verb: " + word[0];
			}
			Host.frame (step);
			return "";
		} catch (Exception e) when (e is KeyNotFoundException || e is IndexOutOfRangeException || e is FormatException) {
			return e.Message;
		}
	}

	static GameObject find (string name) {
		// Hidden objects are found too, so on can show them. Of two objects with the same name,
		// the one made first is taken.
		return GameObject.Find (name) ?? throw new KeyNotFoundException ("unknown object: " + name);
	}

	/// <summary>
	/// A vector or colour argument is built from the numbers given.
	/// </summary>
	static string send (GameObject target, string method, string[] args) {
		// The first script, in the order its components were added, that has a public method of
		// that name is the one called.
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour> ()) {
			MethodInfo info = script.GetType ().GetMethod (method);
			if (info != null) {
				// A number or string parameter takes the first word. Any other type is built by
				// its constructor from all the words read as floats, so setScoreLabelColor 1 0 0
				// 0.2 makes new Color (1, 0, 0, 0.2).
				object[] values = info.GetParameters ().Select (p => p.ParameterType.IsPrimitive || p.ParameterType == typeof (string)
					? Convert.ChangeType (args[0], p.ParameterType, CultureInfo.InvariantCulture)
					: Activator.CreateInstance (p.ParameterType, args.Select (a => (object) float.Parse (a, CultureInfo.InvariantCulture)).ToArray ())).ToArray ();
				// A void method gives null, which prints as nothing.
				return "" + info.Invoke (script, values);
			}
		}
		return "unknown method: " + method;
	}

	static string show (GameObject target) {
		string text = target.name + (target.activeSelf ? " shown" : " hidden");
		// Only public fields of value type or string are listed, and references to other objects
		// are left out. A float is rounded to three places, so 1f / 3 shows as 0.333.
		foreach (Component component in target.GetComponents<Component> ()) {
			foreach (FieldInfo field in component.GetType ().GetFields ()) {
				object value = field.GetValue (component);
				if (field.FieldType.IsValueType || value is string) {
					string shown = value is float f ? f.ToString ("0.###", CultureInfo.InvariantCulture) : "" + value;
					text += "\n  " + component.GetType ().Name + "." + field.Name + " = " + shown;
				}
			}
		}
		return text;
	}
}
