/*
 * Ukos builds a fresh random layout. It rerolls each entry of spawnFlags to 0 or 1, and each set
 * flag instantiates a prefab at a random spot. It then places a lower object and one or two upper
 * objects at random x, and pushes spawned objects near them sideways. Spawn points and instances
 * are kept in massa and obliza by flag index so the later passes can move them. Start allocates
 * both arrays, and Ukos reallocates them on every call. The call ends by raising four counters in
 * State.dosti2 and saving through State.Seve.
 */
using UnityEngine;

public class random : MonoBehaviour {

public osnova State;
	public GameObject[] prefabs;
	public int[]spawnFlags;
	public float pos;
	public float extraX;
	public float lowerX;
	public int spreadX;
	public int spreadY;
	public float spawnBaseY;
	private Vector3[] massa;
	private string[] san= new string[7];
	public GameObject[] obliza;

	// Use this for initialization
	void Start () {
		
		// Both arrays get one slot more than spawnFlags, so the unflagged object at index 16 has
		// room when spawnFlags has 16 entries.
		massa = new Vector3[spawnFlags.Length+1];
		obliza = new GameObject[spawnFlags.Length+1];
		}
	public void Ukos(){
		massa = new Vector3[spawnFlags.Length+1];
		obliza = new GameObject[spawnFlags.Length+1];
		// The score at layout time is kept in State.oldoch before anything else changes.
		State.oldoch = State.Score;
			// Integer Random.Range excludes 2, so each flag is 0 or 1. Flags 14 and 15 are
			// rerolled only from the second and third level on, and spawnFlags needs at least 16
			// entries.
			spawnFlags[0] = Random.Range (0, 2);
		spawnFlags[1] = Random.Range (0, 2);
		spawnFlags[2] = Random.Range (0, 2);
		spawnFlags[3] = Random.Range (0, 2);
		spawnFlags[4] = Random.Range (0, 2);
		spawnFlags[5] = Random.Range (0, 2);
		spawnFlags[6] = Random.Range (0, 2);
		spawnFlags[7] = Random.Range (0, 2);
		spawnFlags[8] = Random.Range (0, 2);
		spawnFlags[9] = Random.Range (0, 2);
		spawnFlags[10] = Random.Range (0, 2);
		spawnFlags[11] = Random.Range (0, 2);
		spawnFlags[12] = Random.Range (0, 2);
		spawnFlags[13] = Random.Range (0, 2);
			//если уровень второй
		if(State.Level > 0)
		{spawnFlags[14] = Random.Range (0, 2);}
		//если уровень третий
		if(State.Level > 1)
		{spawnFlags[15] = Random.Range (0, 2);}

		if (spawnFlags [0] == 1) {
			
			// Random.value lies in [0,1], so with spreadX 10 the x ranges from -8.62 to 1.38, and
			// y runs from spawnBaseY to spawnBaseY+spreadY.
			massa[0] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);

			obliza [0] = Instantiate (prefabs [0], massa[0], new Quaternion()) as GameObject;
		
		}
		if (spawnFlags [1] == 1) {
			massa[1] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [1] = Instantiate (prefabs [1], massa[1], new Quaternion()) as GameObject;
			
		}
		if (spawnFlags [2] == 1) { 
			massa[2] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [2] = Instantiate (prefabs [2], massa[2], new Quaternion()) as GameObject;
		}
		if (spawnFlags [3] == 1) {
			massa[3] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [3] = Instantiate (prefabs [3], massa[3], new Quaternion()) as GameObject;
		}
		if (spawnFlags [4] == 1) {
			massa[4] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [4] = Instantiate (prefabs [4], massa[4], new Quaternion()) as GameObject;
		}
		if (spawnFlags [5] == 1) {
			massa[5] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [5] = Instantiate (prefabs [5], massa[5], new Quaternion()) as GameObject;
		}
		if (spawnFlags [6] == 1) {
			massa[6] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [6] = Instantiate (prefabs [6], massa[6], new Quaternion()) as GameObject;
		}
		if (spawnFlags [7] == 1) {
			massa[7] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [7] = Instantiate (prefabs [7], massa[7], new Quaternion()) as GameObject;
		}
		if (spawnFlags [8] == 1) {
			massa[8] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [8] = Instantiate (prefabs [8], massa[8], new Quaternion()) as GameObject;
		}
		// Flag 13 reuses prefab 8, and flags 10 to 12 below reuse prefab 9, so these prefabs can
		// appear more than once in one layout.
		if (spawnFlags [13] == 1) {
			massa[13] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [13] = Instantiate (prefabs [8], massa [13], new Quaternion()) as GameObject;
		} 
		if (spawnFlags [9] == 1) {
			massa[9] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [9] = Instantiate (prefabs [9], massa[9], new Quaternion()) as GameObject;
		}
		if (spawnFlags [10] == 1) {
			massa[10] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [10] = Instantiate (prefabs [9], massa [10], new Quaternion()) as GameObject;
		}
		if (spawnFlags [11] == 1) {
			massa[11] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [11] = Instantiate (prefabs [9], massa[11], new Quaternion()) as GameObject;
		}
		if (spawnFlags [12] == 1) {
			massa[12] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [12] = Instantiate (prefabs [9], massa[12], new Quaternion()) as GameObject;
		}
		if(State.Level > 0)
		{
			if(spawnFlags[14] == 1){
			massa[14] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [14] = Instantiate (prefabs [12], massa[14], new Quaternion()) as GameObject;
		}}
		if(State.Level > 1)
		{
			if(spawnFlags[15] == 1){
			massa[15] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [15] = Instantiate (prefabs [13], massa[15], new Quaternion()) as GameObject;}
			// At level above 1, one more prefab 8 is always spawned at index 16, with no flag
			// deciding it.
			massa[16] = new Vector3 (-8.62f + Random.value * spreadX, spawnBaseY + Random.value * spreadY, 0);
			obliza [16] = Instantiate (prefabs [8], massa[16], new Quaternion()) as GameObject;
		}
		// Float Random.Range includes both ends, so lowerX lies between -7.58 and 6. The lower
		// object sits at y -4.1 and the upper ones at y 4.48.
		lowerX = Random.Range (-7.58f, 6f);
		
		Instantiate (prefabs [10], new Vector3(lowerX,-4.1f), new Quaternion());
		pos = Random.Range (-7.58f, 6f);
		// extraX is assigned only at level above 1, and a nonzero extraX is what enables the third
		// push pass below.
		if(State.Level>1){
		extraX = Random.Range (-7.58f, 6f);}


		Instantiate (prefabs [11], new Vector3 (pos, 4.48f), new Quaternion());
		if(State.Level>1){
		Instantiate (prefabs [11], new Vector3 (extraX, 4.48f), new Quaternion());}



		//Проверка пинбола#####
		for(int i =0;i<spawnFlags.Length+1;i++){
			if(obliza[i]!=null){
				// An object above y 4 whose spawn x lies between pos and pos+1.6 is set to x
				// pos+1.7 with y unchanged; with pos 2 and x 3 this check sets it to 3.7. The
				// checks read massa, not the moved position.
				if(massa[i].x>pos&massa[i].x<pos+1.6f&massa[i].y>4){
					obliza[i].transform.position = new Vector3 (pos+1.7f, massa[i].y, 0);
				}
				if(pos<massa[i].x&pos<massa[i].x+2.8f&massa[i].y>4){
					obliza[i].transform.position = new Vector3 (pos-3f, massa[i].y, 0);
				}
				}
			
		}
		for(int i =0;i<spawnFlags.Length+1;i++){
			if(obliza[i]!=null){
				// For the lower object the window covers objects below y 0 and is wider on the
				// left: x between lowerX-1 and lowerX+1.6.
				if(massa[i].x>lowerX-1f&massa[i].x<lowerX+1.6f&massa[i].y<0){
					obliza[i].transform.position= new Vector3(lowerX+1.7f, massa[i].y, 0);
				}
				if(lowerX<massa[i].x&lowerX<massa[i].x+3.8f&massa[i].y<0){
					obliza[i].transform.position = new Vector3 (lowerX-3f, massa[i].y, 0);
				}
				}
			
		}
		if (extraX != 0) {
		
		for (int i = 0; i < spawnFlags.Length+1; i++) {
			if (obliza [i] != null) {
				if (massa [i].x > extraX & massa [i].x < extraX + 1.6f & massa [i].y > 4) {
					obliza [i].transform.position = new Vector3 (extraX + 1.7f, massa [i].y, 0);
				}
				if (extraX < massa [i].x & extraX < massa [i].x + 2.8f & massa [i].y > 4) {
					obliza [i].transform.position = new Vector3 (extraX - 3f, massa [i].y, 0);
				}
			}

		}
	}
				// Counters 0 to 3 in State.dosti2 rise by one per layout with no cap here, and
				// State.Seve is called after them.
				State.dosti2[0]++;
				State.dosti2[1]++;
				State.dosti2[2]++;
				State.dosti2[3]++;
				State.Seve ();
	}
	

	// Update is called once per frame
	void Update () {
		
	}
}
