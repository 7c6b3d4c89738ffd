using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game state, on the object tagged "MainCamera". The counters dosti2 and the stars zver are
/// saved to the file "sava" and read back at the next start.
/// </summary>
public class osnova : MonoBehaviour {

	public int Score, oldoch, Level, levelInt, ArrowsPerShot, shart, inter, prosh;
	public int[] dosti2 = new int[11];
	public string[] zver;
	public float TimeLeft, PaintLeft, SaveTime, trer, recordPlus;
	public float[] normPlus;
	public bool plus, sava, IsBonusPending, IsInputBlocked, last;
	public GameObject wines, activ;
	public GameObject[] PlusStars;
	public Text recordsPlus;

	// Use this for initialization
	void Start () {
		if (System.IO.File.Exists ("sava")) {
			string[] stroki = System.IO.File.ReadAllLines ("sava");
			for (int i = 0; i < dosti2.Length; i++) {
				dosti2 [i] = int.Parse (stroki [i]);
			}
			System.Array.Copy (stroki, dosti2.Length, zver, 0, System.Math.Min (zver.Length, stroki.Length - dosti2.Length));
		}
		// The normal mode starts with a random layout.
		if (!plus) {
			gameObject.GetComponent<random> ().Ukos ();
		}
	}

	/// <summary>
	/// Saves dosti2, then zver, one value a line.
	/// </summary>
	public void Seve () {
		string[] stroki = new string[dosti2.Length + zver.Length];
		for (int i = 0; i < dosti2.Length; i++) {
			stroki [i] = dosti2 [i] + "";
		}
		zver.CopyTo (stroki, dosti2.Length);
		System.IO.File.WriteAllLines ("sava", stroki);
	}

	/// <summary>
	/// 22: the last ball of the shot is spent, so the next layout is built.
	/// </summary>
	public void HandleCommand (int kom) {
		if (kom == 22) {
			gameObject.GetComponent<random> ().Ukos ();
		}
	}

	// Update is called once per frame
	void Update () {
		TimeLeft -= Time.deltaTime;
		if (TimeLeft < 0) {
			TimeLeft = 0;
		}
		if (sava) {
			Seve ();
			sava = false;
		}
	}
}
