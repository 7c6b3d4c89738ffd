// The host's part, as the Unity editor and player would do it: lays out one scene with the
// inspector's values, paints a stroke with the mouse, moves the balls down as the physics would
// and delivers their contacts. The game itself is in the scripts. "plus" plays a plus level.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

bool plus = args.Length > 0 && args [0] == "plus";
// A fixed seed makes the random draws the same on every run, so the layout and the hazard that
// ball 2 aims at repeat.
UnityEngine.Random.InitState (3);

// The GameObject constructor adds each object to Host.objects, so it runs in the frames unless
// Host.Aside takes it out again.
GameObject Ob (string name, string tag, float x, float y) {
	GameObject go = new GameObject (name);
	go.tag = tag;
	go.transform.position = new Vector3 (x, y);
	return go;
}

// Prints the layout's objects that were not printed before.
List<GameObject> vidno = new List<GameObject> ();
// Lists only the copies Instantiate made, whose names end in "(Clone)", but no effect copies;
// vidno remembers each one printed, so the second call shows only the new ones.
void Layout () {
	string s = "layout:";
	foreach (GameObject go in Host.objects) {
		if (go.name.EndsWith ("(Clone)") && go.name != "effect(Clone)" && !vidno.Contains (go)) {
			s += " " + go.name + go.transform.position;
			vidno.Add (go);
		}
	}
	Console.WriteLine (s);
}

GameObject kam = Ob ("Main Camera", "MainCamera", 0, 0);
osnova State = kam.AddComponent<osnova> ();
State.plus = plus;
State.ArrowsPerShot = 2;
State.shart = 1;
State.TimeLeft = 0.5f;
State.PaintLeft = 100;
State.zver = new string[3];
State.normPlus = new float[] { 1000, 1000, 1000 };
// Host.Frame and FindGameObjectWithTag skip inactive objects, so the win objects neither run nor
// are found until they are set active.
State.wines = Ob ("wines", "Untagged", 0, 0);
State.wines.SetActive (false);
State.PlusStars = new GameObject[] { Ob ("star1", "Untagged", -1, 1), Ob ("star2", "Untagged", 0, 1), Ob ("star3", "Untagged", 1, 1) };
foreach (GameObject z in State.PlusStars) {
	z.SetActive (false);
}
State.recordsPlus = Ob ("record", "Untagged", 0, 2).AddComponent<Text> ();
if (plus) {
	State.activ = Ob ("level1", "Untagged", 0, 0);
	Ob ("level1 piece", "comp", -3, 0);
}
random r = kam.AddComponent<random> ();
r.State = State;
r.spawnFlags = new int[16];
r.spreadX = 16;
r.spreadY = 7;
r.spawnBaseY = -3;
r.prefabs = new GameObject[14];
// The prefabs are put aside and never run; their copies, such as "9(Clone)", are what Layout
// prints and what the ball loop looks for.
for (int i = 0; i < 14; i++) {
	r.prefabs [i] = Host.Aside (new GameObject (i + ""));
}

// Instantiate copies components member by member, so each ball's sharikus keeps this same effect
// prefab.
GameObject effect = Host.Aside (new GameObject ("effect"));
effect.AddComponent<DelayedSelfDestruct> ();
GameObject shar = Host.Aside (Ob ("shar", "Shar", 0, 0));
shar.AddComponent<ConstantForce2D> ();
shar.AddComponent<sharikus> ().effect = effect;
GameObject vedro = Ob ("Vedro", "Untagged", 2, -4);
Ob ("ruslo", "Untagged", 2, -2).AddComponent<ruslo> ().dist = new float[5];
GameObject bar = Ob ("bar", "Untagged", -7, 0);
bar.AddComponent<kontrol> ().spead = 0.1f;
GameObject wheel = Ob ("wheel", "Untagged", 5, 2);
kontrol k = wheel.AddComponent<kontrol> ();
k.Kind = kontrol.Klass.Koleso;
k.spead = 3;
GameObject spinner = Ob ("spinner", "Untagged", -5, 3);
spinner.AddComponent<Spinner> ().Spin = new Vector3 (0, 0, 4);
GameObject strel = Ob ("pointer", "Untagged", 0, 4.6f);
strelVert sv = strel.AddComponent<strelVert> ();
sv.sped = sv.inter = 0.05f;
GameObject mazok = Ob ("stroke", "Untagged", 0, 0);
test stroke = mazok.AddComponent<test> ();
stroke.trail = mazok.AddComponent<LineRenderer> ();
stroke.col = mazok.AddComponent<EdgeCollider2D> ();
GameObject scen = Ob ("scoreboard", "SCen", 0, 3);
scen.AddComponent<SCens> ();
scen.AddComponent<Text> ();
Ob ("save check", "Untagged", 0, 0).AddComponent<proverkasev> ();

// The first frame runs each script's Start: osnova reads "sava" and, in normal mode, builds the
// first layout, so the counters printed next include saved values.
Host.Frame ();
Console.WriteLine ((plus ? "plus" : "normal") + " mode, counters " + string.Join (",", State.dosti2));
if (!plus) {
	Layout ();
}

// The player drags the mouse to paint a stroke, then lets go.
Input.held = true;
for (int i = 0; i < 8; i++) {
	Input.mousePosition = new Vector3 (400 + 60 * i, 300 + 15 * i);
	Host.Frame ();
}
// Input.before is still true from the drag, so GetMouseButtonUp is true for just this frame, and
// the stroke ends in it.
Input.held = false;
Host.Frame ();
Console.WriteLine ("stroke: " + string.Join (" ", stroke.trail.positions) + ", paint left " + State.PaintLeft.ToString ("F2"));

// The balls of the shot: into the bucket past the ruslo, onto a hazard, off the bottom.
GameObject hazard = Host.objects.Find (g => g.name == "9(Clone)");
// Ball 1 falls onto the bucket at x 2; ball 2 falls onto the first hazard, or from x -6 like ball
// 3 when there is no hazard.
float[] startX = { 2, hazard != null ? hazard.transform.position.x : -6, -6 };
for (int b = 0; b < (plus ? 1 : 3); b++) {
	GameObject ball = (GameObject)UnityEngine.Object.Instantiate (shar, new Vector3 (startX [b], 4.4f), new Quaternion ());
	string udar = "off the bottom";
	// Each step moves the ball 0.1 down and delivers a contact within 0.5 before the frame, so the
	// scripts react in that frame. From y 4.4, the bucket at -4 is reached after about 80 steps.
	// After a hit the loop ends following that frame.
	while (Host.objects.Contains (ball)) {
		ball.transform.Translate (0, -0.1f, 0);
		GameObject hit = Host.objects.Find (g => (g == vedro || g.name == "9(Clone)") && Vector3.Distance (g.transform.position, ball.transform.position) < 0.5f);
		if (hit != null) {
			udar = hit.name;
			ball.GetComponent<sharikus> ().OnCollisionEnter2D (new Collision2D (hit));
		}
		Host.Frame ();
		if (hit != null) {
			break;
		}
	}
	Console.WriteLine ("ball " + (b + 1) + ": " + udar + ", score " + State.Score + ", balls left " + (plus ? State.shart : State.ArrowsPerShot));
}
if (plus) {
	Console.WriteLine ("record " + State.recordsPlus.text + ", stars " + State.zver [0] + ", scoreboard " + scen.GetComponent<Text> ().text + ", level left " + Host.objects.Contains (State.activ));
} else {
	// Shows only copies added after the first listing, such as a layout built after the shot.
	Layout ();
	Console.WriteLine ("bar " + bar.transform.position + ", wheel " + wheel.transform.eulerAngles.z + ", spinner " + spinner.transform.eulerAngles.z + ", pointer " + strel.transform.position);
}
// Both files must exist by now, written by proverkasev and by osnova.Seve, or ReadAllLines throws.
Console.WriteLine ("counters " + string.Join (",", State.dosti2) + "; \"file\" " + File.ReadAllLines ("file").Length + " lines; save " + string.Join (",", File.ReadAllLines ("sava")));
