/*
 * Drives one ball. Collisions decide whether it is lost, scores or moves, and Update ends it when
 * it stops or falls out. State.plus chooses between two modes. In normal mode a hazard costs 15
 * points, while a Vedro hit gives 10 and spends one of State.ArrowsPerShot, sending command 22
 * when it spends the last one. In plus mode a bouncer pushes the ball and portals move it. There,
 * the Vedro hit made while State.shart is 1 ends the level, rates it in stars and saves.
 */
using UnityEngine;

public class sharikus : MonoBehaviour {

	public bool prosh=false;
	public osnova State;
	public Vector3 lastPosition;
	private float t;
	public GameObject effect;
	public SCens scoreboard;
	private bool portal;
	private bool vit;
	private float p;
	private float pp;

	// Use this for initialization
	void Start () {
		// The scoreboard is looked up only in plus mode, and only plus-mode code uses it.
		State = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<osnova>();
		if(State.plus){
		scoreboard = GameObject.FindGameObjectWithTag("SCen").GetComponent<SCens>();
		}
	}
	

	public void OnCollisionEnter2D(Collision2D collision) {
		if(! State.plus){
			// Names are compared exactly, so instantiated copies are caught by their "(Clone)"
			// suffix.
			if(collision.gameObject.name== "9(Clone)"|collision.gameObject.name== "9"|collision.gameObject.name== "laser")
			{
				Instantiate(effect, gameObject.transform.position, gameObject.transform.rotation);
				State.Score-=15;
				if (State.dosti2 [10] < 60) {
					State.dosti2 [10]++;
				} 
				State.sava = true;
				State.SaveTime = Time.time;
				Destroy (gameObject);

			}
		
			if (collision.gameObject.name== "Vedro") {
		
				prosh=true;
				State.Score += 10;

				// The check runs before the decrement, so command 22 is sent when the last arrow
				// is used, as ArrowsPerShot goes from 1 to 0.
				if (State.ArrowsPerShot == 1) {
					State.HandleCommand (22);
				}
				State.ArrowsPerShot--;
				Destroy (gameObject);
			}} else {
			if(collision.gameObject.name== "9(Clone)"|collision.gameObject.name== "9"|collision.gameObject.name== "laser")
			{
				Instantiate(effect, gameObject.transform.position, gameObject.transform.rotation);
				State.trer = Time.time;
				State.IsBonusPending = true;
				if (State.dosti2 [10] < 60) {
					State.dosti2 [10]++;
				} 
				State.IsInputBlocked = true;
				Destroy (gameObject);
			}
		
			// vit blocks a second push until Update has counted p down from 0.2 s and switched the
			// ConstantForce2D off.
			if (collision.gameObject.name== "vuitalkivatel"& vit == false) {
				collision.gameObject.GetComponent<Animator> ().Play (0);
				gameObject.GetComponent<ConstantForce2D>().enabled= true;
				vit = true;
				p = 0.2f;

			}
			// The portal flag blocks teleport loops. pp keeps the flag on for 1 s after a jump.
			if (collision.gameObject.name== "Portal"& portal == false) {
				GameObject[] portals = GameObject.FindGameObjectsWithTag("Portal");
			
				// A random portal is picked. If it is the one just entered, a neighbour is used
				// instead: an inner one goes left or right at random, the first goes to the second
				// and the last to the one before. With four portals, entering index 3 and rolling
				// 3 sends the ball to index 2.
				int y= Random.Range(0,portals.Length);
				if(portals[y].transform==collision.transform){
					if (y>0 && y<portals.Length-1){
						int x= Random.Range(0,2);
						if (x==0){
							y--;
						}
						if(x==1){
							y++;
						}
					}
					else if(y==0){
						y++;
					}
						else{
						y--;
					}
					}
				this.transform.position = portals [y].transform.position - new Vector3 (0, 0.5f, 0);
				portal = true;	
				pp = 1f;

			}
		
			if (collision.gameObject.name== "Vedro") {

				// shart is lowered on every Vedro hit, so the level finishes on the hit made while
				// it is 1.
				if( State.shart == 1){
					if (State.zver[State.levelInt]==null||State.zver[State.levelInt]==""){
						State.inter ++;}
					prosh=true;
					scoreboard.schet=10+State.PaintLeft;
					// The record is PaintLeft/100*1000, rated against normPlus for the level.
					// PaintLeft 50 gives 500, and with normPlus 1000 q is 0.5, so w is 1. w is 1
					// star over 0.2, 2 over 0.6 and 3 over 0.9.
					State.recordPlus=State.PaintLeft/100*1000;

					State.recordsPlus.text=Mathf.Ceil(State.recordPlus)+"";
					State.wines.SetActive(true);
					float q = State.recordPlus/State.normPlus[State.levelInt];
					int w=0;
					if (q> 0.2f){
						w=1;
					}
					if (q> 0.6f){
						w=2;
					}
					if (q> 0.9f){
						w=3;
					}
					if(w>0){
						// zver holds the best stars stored for the level as "1" to "3", or null or
						// empty if none. Counters 7 and 8 add only the stars above that, so a
						// stored "1" with w 3 adds 2.
						if((State.zver[State.levelInt]==null&State.dosti2[7]<60)||(State.zver[State.levelInt]==""&State.dosti2[7]<60)){
							State.dosti2 [9] ++;
							State.dosti2 [7] += w;
						}
						if(State.zver[State.levelInt]=="1"&State.dosti2[7]<60&w>1){
							State.dosti2 [7] +=w-1;
						}
						if(State.zver[State.levelInt]=="2"&State.dosti2[7]<60&w>2){
							State.dosti2 [7] +=w-2;
						}
						if(State.zver[State.levelInt]=="3"&State.dosti2[7]<60&w>3){
							State.dosti2 [7] +=w-3;
						}
						if((State.zver[State.levelInt]==null&State.dosti2[8]<80)||(State.zver[State.levelInt]==""&State.dosti2[8]<80)){
							State.dosti2 [8] +=w;
						}
						if(State.zver[State.levelInt]=="1"&State.dosti2[8]<80&w>1){
							State.dosti2 [8] +=w-1;
						}
						if(State.zver[State.levelInt]=="2"&State.dosti2[8]<80&w>2){
							State.dosti2 [8] +=w-2;
						}
						if(State.zver[State.levelInt]=="3"&State.dosti2[8]<80&w>3){
							State.dosti2 [8] +=w-3;
						}
						if(w>0){
							if (State.zver[State.levelInt]==null|State.zver[State.levelInt]==""){
								if (State.dosti2 [9] < 30) {
									State.dosti2 [9] ++ ;
								}
							}
						}
						if (q> 0.2f){
							State.PlusStars[0].SetActive(true);
							// CompareOrdinal ranks null below any string, so the stored grade only
							// ever rises.
							if (string.CompareOrdinal (State.zver[State.levelInt], "1") < 0) {State.zver[State.levelInt]="1";}
						}else{
							State.PlusStars[0].SetActive(false);
							
						}
						if (q> 0.6f){
							State.PlusStars[1].SetActive(true);
							if (string.CompareOrdinal (State.zver[State.levelInt], "2") < 0) {State.zver[State.levelInt]="2";}
						}else{
							State.PlusStars[1].SetActive(false);
							
						}
						if (q> 0.9f){
							State.PlusStars[2].SetActive(true);
							if (string.CompareOrdinal (State.zver[State.levelInt], "3") < 0) {State.zver[State.levelInt]="3";}
						}else{
							State.PlusStars[2].SetActive(false);
							
						}
						if (State.dosti2 [0] < 50) {
							State.dosti2 [0] ++ ;
						}
						if (State.dosti2 [1] < 200) {
							State.dosti2 [1] ++ ;
						}
						if (State.dosti2 [2] < 500) {
							State.dosti2 [2] ++ ;
						}
						if (State.dosti2 [3] < 100) {
							State.dosti2 [3] ++ ;
						}
						// Counter 5 rises only when the level differs from the one last recorded
						// in State.prosh, up to 5.
						if ((State.dosti2 [5] < 5 )&(State.prosh != State.levelInt)) {
							State.dosti2 [5] ++ ;
							State.prosh = State.levelInt;
						}
					}
					if(State.activ!=null){
						Destroy (State.activ);
						GameObject[] pla;
						pla = GameObject.FindGameObjectsWithTag("comp");
						if(pla.Length>0){
							for(int i =0;i<pla.Length;i++){
								Destroy(pla[i]);
	}
						}
					}
				State.IsInputBlocked = true;

				State.Seve();
				}
				State.shart-= 1;
				Destroy (gameObject);
			}}
	}
		
	// Update is called once per frame
	void Update () {


		if( vit == true&p > 0){
			p-= Time.deltaTime;
		}else{
			vit = false;
			gameObject.GetComponent<ConstantForce2D>().enabled= false;
		}
		if( portal == true&pp > 0){
			pp-= Time.deltaTime;
		}else{
			portal = false;
		}
		if (gameObject.transform.position!=lastPosition){
			// t counts frames, not seconds. A ball whose position stays the same, by Unity's
			// approximate Vector3 comparison, for over 120 frames is removed as if it had missed.
			lastPosition=gameObject.transform.position;
			t=0;
		}else{
			t++;
			if(t>120){
				if(State.plus){
					State.trer = Time.time;
					State.IsBonusPending = true;
				}else{
				if (State.ArrowsPerShot == 1) {
					State.HandleCommand (22);
				}
				State.ArrowsPerShot--;}
				Destroy (gameObject);

			}
		}
		// Below y -4.85 the ball is always destroyed. In normal mode it costs 5 points and an
		// arrow only if nothing set prosh. In plus mode the level ends with a zero record, so all
		// three stars are hidden.
		if (gameObject.transform.position.y< -4.65f-0.2f) {
		if(!State.plus){
			if (prosh == false) {
				State.Score -=5;

				if (State.ArrowsPerShot == 1) {
					State.HandleCommand (22);
				}
				State.ArrowsPerShot--;
			}
			}else{
				State.shart=0;

				scoreboard.schet=10+State.PaintLeft;
				State.recordPlus=0;

				State.recordsPlus.text=State.recordPlus+"";
				State.wines.SetActive(true);
				float q = State.recordPlus/State.normPlus[State.levelInt];

				if (q> 0.2f){
					State.PlusStars[0].SetActive(true);

				}else{
					State.PlusStars[0].SetActive(false);
					
				}
				if (q> 0.6f){
					State.PlusStars[1].SetActive(true);

				}else{
					State.PlusStars[1].SetActive(false);
					
				}
				if (q> 0.9f){
					State.PlusStars[2].SetActive(true);
	
				}else{
					State.PlusStars[2].SetActive(false);
					
				}
				if (State.dosti2 [6] < 5) {
					State.dosti2 [6] =0;
				}
				State.Seve ();
				if(State.activ!=null){
					Destroy (State.activ);
					GameObject[] pla;
					pla = GameObject.FindGameObjectsWithTag("comp");
					if(pla.Length>0){
						for(int i =0;i<pla.Length;i++){
							Destroy(pla[i]);
						}
					}
				}
			}
			Destroy (gameObject);
		}
	
	}
}
