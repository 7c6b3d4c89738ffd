using UnityEngine;

/// <summary>
/// Removes its whole GameObject, including all components and children.
/// </summary>
public class DelayedSelfDestruct : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Destruction is scheduled two seconds after Start, not immediately.
		Destroy(this.gameObject, 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
