/*
 * Moves this object every frame according to Kind: a Palka picks one axis at Start and slides back
 * and forth along it, while a Koleso spins about z by -spead degrees per frame.
 */
using UnityEngine;

public class kontrol : MonoBehaviour {

	public Klass Kind;

	private int up;
	public float spead;
	private bool b;

	public enum Klass      
	{
		Palka,
		Koleso
	};

	// Use this for initialization
	void Start () {
		if(Kind == Klass.Palka){
			// Integer Random.Range excludes its max, so up is 0 (horizontal travel) or 1 (vertical
			// travel).
			up = Random.Range(0,2);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (Kind == Klass.Palka) {
			if(up == 0){
				   if(gameObject.transform.position.x < -7.58f){
					b=true;
				}
				// The far bound subtracts the object's scale, so a wider object turns back sooner.
				if(gameObject.transform.position.x >7.58f-gameObject.transform.lossyScale.x){
					b=false;
				}
				if(b==true){
					gameObject.transform.Translate(spead,0,0);
				}else
				{
					gameObject.transform.Translate(-spead,0,0);
				}
				}
			
		
		
			if(up == 1){
				if(gameObject.transform.position.y < -5.8f){
					b=true;
				
				}
				if(gameObject.transform.position.y >5.8f-gameObject.transform.lossyScale.y){
					b=false;
				
				}
				if(b==true){
					gameObject.transform.Translate(0,spead,0);
				}else{
					gameObject.transform.Translate(0,-spead,0);
				}
				
			}
		}
		if (Kind == Klass.Koleso) {
			gameObject.transform.Rotate(0, 0, -spead);
	
	}
		
}
}
