// Stands in for the Unity engine's components that the scripts call. No physics runs: the host
// delivers a contact by calling a script's OnCollisionEnter2D with a Collision2D.
using System;

namespace UnityEngine {

	public class Collision2D {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public Collision2D (GameObject other) {
			gameObject = other;
		}
	}

	// No animation runs here.
	public class Animator : Behaviour {
		public void Play (int state) {
		}
	}

	public class ConstantForce2D : Behaviour {
	}

	public class LineRenderer : Component {
		public Vector3[] positions = new Vector3[0];

		public void SetVertexCount (int count) {
			Array.Resize (ref positions, count);
		}

		public void SetPosition (int index, Vector3 position) {
			positions [index] = position;
		}
	}

	public class EdgeCollider2D : Behaviour {
		public Vector2[] points = { new Vector2 (-0.5f, 0), new Vector2 (0.5f, 0) };
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
