/*
 * Awards points when a ball passes close to this object. Every frame it measures the distance from
 * each ball tagged Shar. The first time a ball comes within range, it adds 10 to State.Score and
 * sets that ball's prosh flag. sharikus reads the same flag, so a ball scored here is spared the
 * penalty for falling off the bottom. The ball list is refreshed only while State.TimeLeft is at
 * or below zero; at other times the last list found is reused.
 */
using UnityEngine;

public class ruslo : MonoBehaviour {

	public osnova State;
	public GameObject[] sharik;
	public float[] dist;

	// Use this for initialization
	void Start () {
	// State is looked up on the object tagged MainCamera, which must carry an osnova component.
	State = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<osnova>();
	}
	
	void OnTriggerEnter(){
		}
	// Update is called once per frame
	void Update () {
		if(State.TimeLeft<=0){
		// FindGameObjectsWithTag returns only active objects, and the count found here picks which
		// branch below runs; with no balls, none does.
		sharik = GameObject.FindGameObjectsWithTag ("Shar");
		}
		// With one or two balls the capture radius is 0.3, so a ball 0.25 away scores here but
		// would not with three balls.
		if(sharik.Length==1){
				dist[0] = Vector3.Distance(gameObject.transform.position,sharik[0].transform.position);
				// Checking prosh before scoring keeps each ball to one award, even if it stays in
				// range for many frames.
				if(dist[0]<0.3f&!sharik[0].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[0].GetComponent<sharikus>().prosh=true;
				}
			}
				// Each index is checked on its own, so two balls in range on the same frame add
				// 20.
				if(sharik.Length==2){
					dist[0] = Vector3.Distance(gameObject.transform.position,sharik[0].transform.position);
				if(dist[0]<0.3f&!sharik[0].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[0].GetComponent<sharikus>().prosh=true;
				}
				dist[1] = Vector3.Distance(gameObject.transform.position,sharik[1].transform.position);
				if(dist[1]<0.3f&!sharik[1].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[1].GetComponent<sharikus>().prosh=true;
				}
			}
				// With three to five balls, the radius is 0.1.
				if(sharik.Length==3){
					dist[0] = Vector3.Distance(gameObject.transform.position,sharik[0].transform.position);
				if(dist[0]<0.1f&!sharik[0].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[0].GetComponent<sharikus>().prosh=true;
				}
				dist[1] = Vector3.Distance(gameObject.transform.position,sharik[1].transform.position);
				if(dist[1]<0.1f&!sharik[1].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[1].GetComponent<sharikus>().prosh=true;
				}
				dist[2] = Vector3.Distance(gameObject.transform.position,sharik[2].transform.position);
				if(dist[2]<0.1f&!sharik[2].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[2].GetComponent<sharikus>().prosh=true;
				}
			}
				if(sharik.Length==4){
					dist[0] = Vector3.Distance(gameObject.transform.position,sharik[0].transform.position);
				if(dist[0]<0.1f&!sharik[0].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[0].GetComponent<sharikus>().prosh=true;
				}
				dist[1] = Vector3.Distance(gameObject.transform.position,sharik[1].transform.position);
				if(dist[1]<0.1f&!sharik[1].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[1].GetComponent<sharikus>().prosh=true;
				}
				dist[2] = Vector3.Distance(gameObject.transform.position,sharik[2].transform.position);
				if(dist[2]<0.1f&!sharik[2].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[2].GetComponent<sharikus>().prosh=true;
				}
				dist[3] = Vector3.Distance(gameObject.transform.position,sharik[3].transform.position);
				if(dist[3]<0.1f&!sharik[3].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[3].GetComponent<sharikus>().prosh=true;
				}
			}
				// More than five balls are never scored. dist needs at least as many entries as
				// there are balls.
				if(sharik.Length==5){
					dist[0] = Vector3.Distance(gameObject.transform.position,sharik[0].transform.position);
				if(dist[0]<0.1f&!sharik[0].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[0].GetComponent<sharikus>().prosh=true;
				}
				dist[1] = Vector3.Distance(gameObject.transform.position,sharik[1].transform.position);
				if(dist[1]<0.1f&!sharik[1].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[1].GetComponent<sharikus>().prosh=true;
				}
				dist[2] = Vector3.Distance(gameObject.transform.position,sharik[2].transform.position);
				if(dist[2]<0.1f&!sharik[2].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[2].GetComponent<sharikus>().prosh=true;
				}
				dist[3] = Vector3.Distance(gameObject.transform.position,sharik[3].transform.position);
				if(dist[3]<0.1f&!sharik[3].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[3].GetComponent<sharikus>().prosh=true;
				}
				dist[4] = Vector3.Distance(gameObject.transform.position,sharik[4].transform.position);
				if(dist[4]<0.1f&!sharik[4].GetComponent<sharikus>().prosh){
					State.Score += 10;
					sharik[4].GetComponent<sharikus>().prosh=true;
				}
			}
		}
}
