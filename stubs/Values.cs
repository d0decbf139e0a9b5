// Stand-in for the Unity engine's value types (UnityEngine): vectors, colour, and the Mathf calls the
// scripts make.
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2 (0, 0);
		public static Vector2 up => new Vector2 (0, 1);

		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 v, float f) => new Vector2 (v.x * f, v.y * f);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);

		/// <summary>
		/// Unity prints each part with fixed decimals, while this stub keeps up to three and drops
		/// trailing zeros.
		/// </summary>
		public override string ToString () => "(" + Mathf.text (x) + ", " + Mathf.text (y) + ")";
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left => new Vector3 (-1, 0, 0);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (Vector3 v, float f) => new Vector3 (v.x * f, v.y * f, v.z * f);

		public override string ToString () => "(" + Mathf.text (x) + ", " + Mathf.text (y) + ", " + Mathf.text (z) + ")";
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () => "RGBA(" + Mathf.text (r) + ", " + Mathf.text (g) + ", " + Mathf.text (b) + ", " + Mathf.text (a) + ")";
	}

	public static class Mathf {
		public static float Abs (float f) => System.Math.Abs (f);

		/// <summary>1 for 0, as Unity's.</summary>
		public static float Sign (float f) => f >= 0 ? 1 : -1;

		internal static string text (float f) => f.ToString ("0.###", CultureInfo.InvariantCulture);
	}
}
