// Stand-in for the Unity engine's PlayerPrefs (UnityEngine): the values are kept in a plain file, a
// key and its value a line, so that they last from one start to the next as on a phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class PlayerPrefs {
		public static string path = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "ShipGame", "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> load () {
			if (values == null) {
				values = new Dictionary<string, string> ();
				foreach (string line in File.Exists (path) ? File.ReadAllLines (path) : new string[0]) {
					string[] pair = line.Split ('\t', 2);
					values[pair[0]] = pair[1];
				}
			}
			return values;
		}

		public static int GetInt (string key, int defaultValue = 0) => load ().TryGetValue (key, out string value) && int.TryParse (value, out int number) ? number : defaultValue;

		public static string GetString (string key, string defaultValue = "") => load ().TryGetValue (key, out string value) ? value : defaultValue;

		public static void SetInt (string key, int value) => SetString (key, "" + value);

		public static void SetString (string key, string value) {
			load ()[key] = value;
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			File.WriteAllLines (path, values.Select (pair => pair.Key + "\t" + pair.Value));
		}

		public static void DeleteAll () {
			values = new Dictionary<string, string> ();
			File.Delete (path);
		}
	}
}
