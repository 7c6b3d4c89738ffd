using UnityEngine;

/// <summary>
/// Writes 3000 identical lines to a file named "file" in the process's working directory when the
/// scene starts.
/// </summary>
public class proverkasev : MonoBehaviour {

	public string[] names= new string[3000];
	// Use this for initialization
	void Start () {
		for(int i =0;i<names.Length;i++){
			names[i]="56895-Tester";
		}
		System.IO.File.WriteAllLines("file",names);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
