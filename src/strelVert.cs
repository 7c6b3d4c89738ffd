using UnityEngine;

/// <summary>
/// Moves up and down between y = 4.5 and y = 5, reversing direction with inter as the step size.
/// </summary>
public class strelVert : MonoBehaviour {

	public float limit, sped;
	private Vector3 startPosition;
	public float inter;
bool b;
	// Use this for initialization
	void Start () {
		startPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (0,sped,0);
		if(transform.position.y>=5){
			sped=inter*-1;
		}
		if(transform.position.y<=4.5f){
			sped=inter;
		}

	}
}
