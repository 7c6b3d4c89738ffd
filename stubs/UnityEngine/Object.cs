// Stands in for the Unity engine: objects, components and transforms. No physics, no rendering.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// Copies a GameObject with its tag, scale and components, as Unity names a copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject org = (GameObject)original;
			GameObject kopia = new GameObject (org.name + "(Clone)");
			kopia.tag = org.tag;
			kopia.activeSelf = org.activeSelf;
			kopia.transform.position = position;
			kopia.transform.rotation = rotation;
			kopia.transform.lossyScale = org.transform.lossyScale;
			foreach (Component c in org.components) {
				kopia.components.Add (c.Kopia (kopia));
			}
			return kopia;
		}

		public static void Destroy (Object obj) {
			Destroy (obj, 0);
		}

		// The GameObject leaves the scene at the end of the frame in which its time has come.
		public static void Destroy (Object obj, float t) {
			Host.destroys.Add (((GameObject)obj, Time.time + t));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform = new Transform ();
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			Host.objects.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find (c => c is T);
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			// Unity's serializer hands public arrays in empty, never null.
			foreach (FieldInfo f in typeof (T).GetFields ()) {
				if (f.FieldType.IsArray && f.GetValue (c) == null) {
					f.SetValue (c, Array.CreateInstance (f.FieldType.GetElementType (), 0));
				}
			}
			components.Add (c);
			return c;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.objects.Find (g => g.activeSelf && g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.objects.FindAll (g => g.activeSelf && g.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		internal Component Kopia (GameObject go) {
			Component c = (Component)MemberwiseClone ();
			c.gameObject = go;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform {
		// A property as in Unity: position.Set on it changes a copy only.
		public Vector3 position { get; set; }
		public Quaternion rotation;
		public Vector3 lossyScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;

		public void Translate (float x, float y, float z) {
			position = new Vector3 (position.x + x, position.y + y, position.z + z);
		}

		public void Rotate (Vector3 angles) {
			Rotate (angles.x, angles.y, angles.z);
		}

		public void Rotate (float x, float y, float z) {
			eulerAngles = new Vector3 (eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
		}
	}
}
