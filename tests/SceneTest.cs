using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test gets cleared preferences and a fresh scene, built and driven by the example's own code.
/// </summary>
public class SceneTest {

	public SceneTest () {
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "scene-test-prefs.txt");
		PlayerPrefs.DeleteAll ();
		Scene.build ();
	}

	protected static void run (params string[] lines) {
		foreach (string line in lines) {
			Scene.run (line);
		}
	}

	protected static void repeat (int times, string line) => run (Enumerable.Repeat (line, times).ToArray ());

	protected static bool shown (string name) => GameObject.Find (name).activeSelf;

	/// <summary>
	/// "1" for each shown object, "0" for each hidden one.
	/// </summary>
	protected static string states (params string[] names) => string.Concat (names.Select (n => shown (n) ? "1" : "0"));

	protected static T get<T> (string name) where T : Component => GameObject.Find (name).GetComponent<T> ();

	protected static string text (string name) => get<TMP_Text> (name).text;

	protected static Vector3 position (string name) => GameObject.Find (name).transform.position;
}
