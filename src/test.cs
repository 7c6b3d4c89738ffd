/*
 * Builds a drawn stroke while the left mouse button is held. Each mouse move of more than 10
 * pixels is mapped into the world box x -7.85 to 7.85, y -4.49 to 4.49. The point is added to the
 * LineRenderer and EdgeCollider2D and charged against State.PaintLeft. On release, a stroke with
 * under three points, or with all points at one height, is destroyed.
 */
using UnityEngine;
using System.Collections;

public class test : MonoBehaviour {

	public LineRenderer trail;
	public bool vast =true;
	public Vector3 pos;
	public int pointIndex;
	public EdgeCollider2D col;
	public System.Collections.ArrayList list = new System.Collections.ArrayList();
	public Vector2[] poscol;
	public Vector2[] points;
	public osnova State;
	private bool flat ;

	// Use this for initialization
	void Start () {
		State = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<osnova>();
	}
	
	// Update is called once per frame
	void Update () {
		if (State.last ){
			Destroy(gameObject);
		}
		if (Input.GetMouseButton(0)& Input.mousePosition != pos& vast&State.PaintLeft>0&Vector3.Distance(Input.mousePosition, pos)>10) {

				// A click at the screen centre maps to (0,0), and the top right corner maps to
				// (7.85, 4.49).
				Vector3 mousePos = new Vector3 (-7.85f + (Input.mousePosition.x / Screen.width) * 15.7f, -4.49f + (Input.mousePosition.y / Screen.height) * 8.98f, 0);

				list.Add (mousePos);
				points= new Vector2[pointIndex+1];
			poscol.CopyTo( points , 0);
				trail.SetVertexCount (pointIndex+1);
				points[pointIndex]= new Vector2(mousePos.x,mousePos.y);
				trail.SetPosition (pointIndex, (Vector3)list [pointIndex]);
				if(points.Length>1){col.points = points;}
				pos = Input.mousePosition;
			if(points.Length>1){
				// Each segment costs 8 paint per world unit, so a segment 0.5 long takes 4.
				State.PaintLeft-=Vector2.Distance(points[pointIndex-1],points[pointIndex])*8;
				col.enabled = true;}
			poscol = points;
				pointIndex++;
		}	
		if(col.points.Length>=4){
			if(col.points[3]!=points[3]){
				Destroy(gameObject);
			}
		}
		if (Input.GetMouseButtonUp(0)) {
			vast = false;
			if(col.points.Length<3)
			{Destroy(gameObject);}

			Zah();
		}
	
	}

	void Zah( ){
		for (int i = 0; i < col.points.Length; i++) {
			if(col.points[i].y==col.points[0].y){
				flat=true;
			}
			else{
			flat=false;
			break;
			}
			
		}
		if(flat){
			Destroy(gameObject);
		}
	}
}
