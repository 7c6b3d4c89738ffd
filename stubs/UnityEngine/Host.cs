// Stands in for the Unity engine's player loop: the scene's live objects and the frames that run them.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<(GameObject, float)> destroys = new List<(GameObject, float)> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		// A prefab is kept aside: it is not in the scene and does not run.
		public static GameObject Aside (GameObject prefab) {
			objects.Remove (prefab);
			return prefab;
		}

		// One frame: Start once for each new script, Update for each, then the due Destroys.
		public static void Frame () {
			Time.time += Time.deltaTime;
			List<MonoBehaviour> skripty = new List<MonoBehaviour> ();
			foreach (GameObject go in objects) {
				if (go.activeSelf) {
					foreach (Component c in go.components) {
						if (c is MonoBehaviour m && m.enabled) {
							skripty.Add (m);
						}
					}
				}
			}
			foreach (MonoBehaviour m in skripty) {
				if (started.Add (m)) {
					Call (m, "Start");
				}
			}
			foreach (MonoBehaviour m in skripty) {
				Call (m, "Update");
			}
			Input.before = Input.held;
			foreach ((GameObject go, float t) in destroys.ToArray ()) {
				if (t <= Time.time) {
					objects.Remove (go);
					destroys.Remove ((go, t));
				}
			}
		}

		public static void Frames (int n) {
			for (int i = 0; i < n; i++) {
				Frame ();
			}
		}

		// An empty scene at time 0, for a new run.
		public static void Clear () {
			objects.Clear ();
			destroys.Clear ();
			started.Clear ();
			Time.time = 0;
			Input.held = Input.before = false;
		}

		static void Call (MonoBehaviour m, string metod) {
			MethodInfo mi = m.GetType ().GetMethod (metod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (mi != null) {
				mi.Invoke (m, null);
			}
		}
	}
}
