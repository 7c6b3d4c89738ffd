using UnityEngine;

public class Spinner : MonoBehaviour {

	public Vector3 Spin;

	// Use this for initialization
	void Start () {
		}
	
	// Update is called once per frame
	void Update () {
		// Rotates by Spin degrees each frame, so the speed depends on frame rate.
		gameObject.transform.Rotate (Spin);
	}
}
