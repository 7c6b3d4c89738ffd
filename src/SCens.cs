using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scoreboard, on the object tagged "SCen": shows schet, the level's score, in its Text.
/// </summary>
public class SCens : MonoBehaviour {

	public float schet;

	// Update is called once per frame
	void Update () {
		gameObject.GetComponent<Text> ().text = Mathf.Ceil (schet) + "";
	}
}
