// Stands in for the Unity engine's value types and static helpers that the scripts call.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y) : this (x, y, 0) {
		}

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public void Set (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		// Equal within 1e-5, as in Unity.
		public static bool operator == (Vector3 a, Vector3 b) {
			return Distance (a, b) < 1e-5f;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static float Distance (Vector2 a, Vector2 b) {
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		public static bool operator == (Vector2 a, Vector2 b) {
			return Distance (a, b) < 1e-5f;
		}

		public static bool operator != (Vector2 a, Vector2 b) {
			return !(a == b);
		}
	}

	// A plain value: nothing here turns by it.
	public struct Quaternion {
	}

	public static class Random {
		static System.Random r = new System.Random ();

		public static void InitState (int seed) {
			r = new System.Random (seed);
		}

		// The upper bound is left out.
		public static int Range (int min, int max) {
			return r.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)r.NextDouble () * (max - min);
		}

		public static float value { get { return (float)r.NextDouble (); } }
	}

	public static class Time {
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public static class Mathf {
		public static float Ceil (float f) {
			return (float)Math.Ceiling (f);
		}
	}

	// The mouse and the screen, as the host sets them.
	public static class Input {
		public static bool held, before;
		public static Vector3 mousePosition;

		public static bool GetMouseButton (int button) {
			return held;
		}

		// True on the first frame after the button was let go.
		public static bool GetMouseButtonUp (int button) {
			return before && !held;
		}
	}

	public static class Screen {
		public static int width = 1570, height = 898;
	}
}
