using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test lays out a small scene as the Unity editor would and runs frames on the stand-in host.
public class Igra : IDisposable {

	/// <summary>
	/// Field initializers run before the constructor body, so the folder exists and the old
	/// directory is recorded before SetCurrentDirectory.
	/// </summary>
	string papka = Directory.CreateTempSubdirectory ().FullName, byla = Directory.GetCurrentDirectory ();

	public Igra () {
		// Host keeps static lists, so without Clear the objects, pending Destroys, started
		// scripts, time and mouse state of an earlier test would carry over.
		Host.Clear ();
		UnityEngine.Random.InitState (7);
		Directory.SetCurrentDirectory (papka);
	}

	public void Dispose () {
		Directory.SetCurrentDirectory (byla);
		Directory.Delete (papka, true);
	}

	static GameObject Ob (string name, string tag = "Untagged", float x = 0, float y = 0) {
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.transform.position = new Vector3 (x, y);
		return go;
	}

	/// <summary>
	/// Only objects still in the scene count: prefabs put aside and objects already destroyed do
	/// not.
	/// </summary>
	static int Ile (string name) {
		return Host.objects.FindAll (g => g.name == name).Count;
	}

	/// <summary>
	/// Prefabs "0" to "13" are put aside, so a name like "8(Clone)" counts only copies made during
	/// a test.
	/// </summary>
	static osnova Kamera (bool plus) {
		GameObject kam = Ob ("Main Camera", "MainCamera");
		osnova State = kam.AddComponent<osnova> ();
		State.plus = plus;
		random r = kam.AddComponent<random> ();
		r.State = State;
		r.spawnFlags = new int[16];
		r.spreadX = 16;
		r.spreadY = 7;
		r.spawnBaseY = -3;
		r.prefabs = new GameObject[14];
		for (int i = 0; i < 14; i++) {
			r.prefabs [i] = Host.Aside (Ob (i + ""));
		}
		return State;
	}

	/// <summary>
	/// The ball itself stays in the scene so its script runs, and only its effect prefab is put
	/// aside.
	/// </summary>
	static sharikus Shar (float x, float y) {
		GameObject go = Ob ("shar", "Shar", x, y);
		go.AddComponent<ConstantForce2D> ();
		sharikus s = go.AddComponent<sharikus> ();
		s.effect = Host.Aside (Ob ("effect"));
		s.effect.AddComponent<DelayedSelfDestruct> ();
		return s;
	}

	// A plus level: two stars of three for 80 paint left against a norm of 1000.
	static osnova Plus (int shart, string zvezdy) {
		osnova State = Kamera (true);
		State.shart = shart;
		State.PaintLeft = 80;
		State.levelInt = 1;
		State.normPlus = new float[] { 1000, 1000 };
		State.zver = new string[] { "3", zvezdy };
		State.wines = Ob ("wines");
		State.wines.SetActive (false);
		State.PlusStars = new GameObject[] { Ob ("z1"), Ob ("z2"), Ob ("z3") };
		State.recordsPlus = Ob ("record").AddComponent<Text> ();
		State.activ = Ob ("level");
		Ob ("lvl", "comp");
		GameObject scen = Ob ("scoreboard", "SCen");
		scen.AddComponent<SCens> ();
		scen.AddComponent<Text> ();
		return State;
	}

	/// <summary>
	/// At 0.02 s a frame, 98 frames are 1.96 s and 102 are 2.04 s, so the two asserts fall on
	/// either side of the two-second mark.
	/// </summary>
	[Fact]
	public void EffectGoesAfterTwoSeconds () {
		GameObject ef = Ob ("effect");
		ef.AddComponent<DelayedSelfDestruct> ();
		Host.Frames (98);
		Assert.Equal (1, Ile ("effect"));
		Host.Frames (4);
		Assert.Equal (0, Ile ("effect"));
	}

	[Fact]
	public void SpinnerTurnsBySpinEachFrame () {
		GameObject go = Ob ("spinner");
		go.AddComponent<Spinner> ().Spin = new Vector3 (0, 0, 5);
		// Rotate adds Spin to eulerAngles on each Update: 3 × 5 = 15.
		Host.Frames (3);
		Assert.Equal (15, go.transform.eulerAngles.z);
	}

	[Fact]
	public void KontrolBarTurnsAtTheEdgeAndWheelTurns () {
		GameObject bar = Ob ("bar", "Untagged", -7.7f, -7.7f);
		bar.transform.lossyScale = new Vector3 (2.78f, 1, 1);
		kontrol k = bar.AddComponent<kontrol> ();
		k.spead = 0.5f;
		GameObject wheel = Ob ("wheel");
		kontrol w = wheel.AddComponent<kontrol> ();
		w.Kind = kontrol.Klass.Koleso;
		w.spead = 2;
		// The bar slides on x or on y, and both turn at 4.8 here: the sum of both follows it.
		float naib = -20;
		for (int i = 0; i < 50; i++) {
			Host.Frame ();
			naib = Math.Max (naib, bar.transform.position.x + bar.transform.position.y);
		}
		// The peak expected is -7.7 + 5.3 = -2.4, and by frame 50 the sum must have come back by
		// more than 5.
		Assert.Equal (-7.7f + 5.3f, naib, 0.01f);
		Assert.True (bar.transform.position.x + bar.transform.position.y < naib - 5);
		// Fifty frames at spead 2 give -100, so the wheel is expected to turn by -spead each
		// frame.
		Assert.Equal (-100, wheel.transform.eulerAngles.z);
	}

	[Fact]
	public void ProverkasevWritesFile () {
		Ob ("check").AddComponent<proverkasev> ();
		Host.Frame ();
		string[] stroki = File.ReadAllLines ("file");
		// One frame is enough: the assert expects 3000 lines, each equal to the given text.
		Assert.Equal (3000, stroki.Length);
		Assert.All (stroki, s => Assert.Equal ("56895-Tester", s));
	}

	[Fact]
	public void StrelVertTurnsAtFiveAndFourAndAHalf () {
		GameObject go = Ob ("strel", "Untagged", 0, 4.7f);
		strelVert s = go.AddComponent<strelVert> ();
		s.sped = s.inter = 0.1f;
		float naib = 0, naim = 10;
		for (int i = 0; i < 12; i++) {
			Host.Frame ();
			naib = Math.Max (naib, go.transform.position.y);
			naim = Math.Min (naim, go.transform.position.y);
		}
		// Starting at 4.7 with steps of 0.1, twelve frames must reach the top mark and the bottom
		// mark at least once each.
		Assert.InRange (naib, 5f, 5.1f);
		Assert.InRange (naim, 4.4f, 4.5f);
	}

	[Fact]
	public void OsnovaStartsUkosAndTheThirdLevelAddsMore () {
		osnova State = Kamera (false);
		random r = State.gameObject.GetComponent<random> ();
		// f is the array held in spawnFlags at this moment, and it is read only after the frames,
		// once the layouts have been built.
		int[] f = r.spawnFlags;
		// The first layout lies low, by the bottom piece: what lands on it or right of it is
		// shifted aside at its own height. This seed lands obstacles on each piece.
		UnityEngine.Random.InitState (10);
		r.spreadY = 2;
		Host.Frame ();
		Assert.Equal (f [0], Ile ("0(Clone)"));
		Assert.Equal (f [8] + f [13], Ile ("8(Clone)"));
		Assert.Equal (f [9] + f [10] + f [11] + f [12], Ile ("9(Clone)"));
		Assert.Equal (new[] { 1, 1, 0 }, new[] { Ile ("10(Clone)"), Ile ("11(Clone)"), Ile ("12(Clone)") });
		foreach (GameObject go in Host.objects) {
			if (go.name.EndsWith ("(Clone)") && go.name != "10(Clone)" && go.name != "11(Clone)") {
				Assert.InRange (go.transform.position.y, -3f, -1f);
				Assert.True (go.transform.position.x <= r.lowerX - 1 || Math.Abs (go.transform.position.x - r.lowerX - 1.7f) < 0.01f);
			}
		}
		// The next lies high, by the two top pieces: it is shifted left of them.
		State.Level = 2;
		r.spawnBaseY = 4.1f;
		int osem = Ile ("8(Clone)");
		r.Ukos ();
		foreach (GameObject go in Host.objects) {
			if (go.name.EndsWith ("(Clone)") && go.name != "11(Clone)" && go.transform.position.y > 4) {
				Assert.True (go.transform.position.x <= r.extraX);
				Assert.True (go.transform.position.x <= r.pos || Math.Abs (go.transform.position.x - r.extraX + 3) < 0.01f);
			}
		}
		// osem counts the earlier copies, so the second layout must add f[8] + f[13] + 1 copies of
		// "8".
		Assert.Equal (osem + f [8] + f [13] + 1, Ile ("8(Clone)"));
		Assert.Equal (new[] { 3, f [14], f [15] }, new[] { Ile ("11(Clone)"), Ile ("12(Clone)"), Ile ("13(Clone)") });
		Assert.Equal (new[] { 2, 2, 2, 2, 0 }, State.dosti2 [0..5]);
		Assert.Equal ("2", File.ReadAllLines ("sava") [0]);
	}
	[Fact]
	public void RusloScoresANearBallOnceAfterTheTimer () {
		osnova State = Kamera (false);
		State.TimeLeft = 0.1f;
		ruslo ru = Ob ("ruslo").AddComponent<ruslo> ();
		ru.dist = new float[5];
		sharikus blizko = Shar (0, 0.2f);
		sharikus daleko = Shar (3, 0);
		// Three frames cut TimeLeft from 0.1 to 0.04, so the timer has not run out; by frame 13
		// osnova.Update has clamped it to 0.
		Host.Frames (3);
		Assert.Equal (0, State.Score);
		Host.Frames (10);
		Assert.Equal (0, State.TimeLeft);
		// Only the ball at distance 0.2 scores 10, and the one at x 3 gets no prosh.
		Assert.Equal (10, State.Score);
		Assert.True (blizko.prosh);
		Assert.False (daleko.prosh);
		// With a third ball the radius is 0.1, and a ball resting in it still scores once.
		Shar (0, 0.05f);
		Host.Frames (10);
		Assert.Equal (20, State.Score);
	}

	[Fact]
	public void SharikusInNormalMode () {
		osnova State = Kamera (false);
		State.ArrowsPerShot = 2;
		GameObject vedro = Ob ("Vedro");
		sharikus v = Shar (0, 0), h = Shar (1, 1), stoit = Shar (3, 3);
		Host.Frame ();
		// A contact with the bucket adds 10 and uses one of the two shots.
		v.OnCollisionEnter2D (new Collision2D (vedro));
		Assert.Equal (10, State.Score);
		Assert.Equal (1, State.ArrowsPerShot);
		// A hazard contact takes 15 (10 → -5), counts in dosti2[10], and leaves one effect copy
		// and one "10" copy.
		h.OnCollisionEnter2D (new Collision2D (Ob ("9(Clone)")));
		Assert.Equal (-5, State.Score);
		Assert.Equal (1, State.dosti2 [10]);
		Assert.Equal (1, Ile ("effect(Clone)"));
		Assert.Equal (1, Ile ("10(Clone)"));
		// This frame the hazard's save is written and a ball off the bottom ends the shot.
		Shar (2, -5);
		Host.Frame ();
		Assert.False (State.sava);
		Assert.Equal ("1", File.ReadAllLines ("sava") [10]);
		Assert.Equal (-10, State.Score);
		Assert.Equal (0, State.ArrowsPerShot);
		Assert.Equal (2, Ile ("10(Clone)"));
		Assert.Equal (new[] { 1, 1 }, new[] { Ile ("shar"), Ile ("effect(Clone)") });
		// The asserts fix the exact frame on which the last ball leaves, and the shot count drops
		// to -1 on that same frame.
		Host.Frames (119);
		Assert.Equal (1, Ile ("shar"));
		Host.Frame ();
		Assert.Equal (0, Ile ("shar"));
		Assert.Equal (-1, State.ArrowsPerShot);
	}

	[Fact]
	public void SharikusWinsAPlusLevel () {
		osnova State = Plus (2, null);
		GameObject vedro = Ob ("Vedro");
		sharikus a = Shar (0, 0), b = Shar (1, 0);
		Host.Frame ();
		a.OnCollisionEnter2D (new Collision2D (vedro));
		Assert.Equal (1, State.shart);
		Assert.False (State.wines.activeSelf);
		// The second bucket contact spends the last shart; the frame after it shows the win.
		b.OnCollisionEnter2D (new Collision2D (vedro));
		Host.Frame ();
		Assert.Equal ("800", State.recordsPlus.text);
		Assert.Equal (new[] { true, true, true, false }, new[] { State.wines.activeSelf, State.PlusStars [0].activeSelf, State.PlusStars [1].activeSelf, State.PlusStars [2].activeSelf });
		Assert.Equal ("2", State.zver [1]);
		Assert.Equal (1, State.inter);
		// All eleven counters are checked, including the ones a win sets.
		Assert.Equal (new[] { 1, 1, 1, 1, 0, 1, 0, 2, 2, 2, 0 }, State.dosti2);
		Assert.Equal ("90", GameObject.FindGameObjectWithTag ("SCen").GetComponent<Text> ().text);
		Assert.Equal ("2", File.ReadAllLines ("sava") [12]);
		// The level, its "comp" piece and the balls have all left the scene.
		Assert.Equal (new[] { 0, 0, 0 }, new[] { Ile ("level"), Ile ("lvl"), Ile ("shar") });
		Assert.True (State.IsInputBlocked);
	}

	[Fact]
	public void SharikusAddsOnlyNewStarsOnAReplay () {
		// 95 paint left is expected to give three stars where the earlier run gave one, and inter
		// stays 0.
		osnova State = Plus (1, "1");
		State.PaintLeft = 95;
		sharikus a = Shar (0, 0);
		Host.Frame ();
		a.OnCollisionEnter2D (new Collision2D (Ob ("Vedro")));
		Assert.Equal ("3", State.zver [1]);
		Assert.Equal (0, State.inter);
		Assert.Equal (new[] { 2, 2, 0 }, State.dosti2 [7..10]);
		// A replay with fewer stars shows them, but keeps and saves the best.
		Host.Clear ();
		// Host.Clear empties the scene but not the folder, so this replay starts from the "sava"
		// written above.
		State = Plus (1, "3");
		a = Shar (0, 0);
		Host.Frame ();
		a.OnCollisionEnter2D (new Collision2D (Ob ("Vedro")));
		Assert.False (State.PlusStars [2].activeSelf);
		Assert.Equal ("3", File.ReadAllLines ("sava") [12]);
	}

	[Fact]
	public void SharikusInPlusModeFallsBoostsAndGoesThroughPortals () {
		osnova State = Plus (1, null);
		GameObject vuit = Ob ("vuitalkivatel");
		vuit.AddComponent<Animator> ();
		GameObject vhod = Ob ("Portal", "Portal", -3, 2);
		Ob ("Portal", "Portal", 4, 1);
		sharikus b = Shar (0, 0), p = Shar (1, 1), niz = Shar (2, -5);
		// With the only shart and a ball below the field, one frame is expected to lose the level:
		// shart 0, record "0", no star, no level object.
		Host.Frame ();
		Assert.Equal (0, State.shart);
		Assert.Equal ("0", State.recordsPlus.text);
		Assert.False (State.PlusStars [0].activeSelf);
		Assert.Equal (0, Ile ("level"));
		b.OnCollisionEnter2D (new Collision2D (vuit));
		p.OnCollisionEnter2D (new Collision2D (vhod));
		// The ball comes out at the other portal, (4, 1), half a unit lower; == compares within
		// 1e-5.
		Assert.True (new Vector3 (4, 0.5f) == p.transform.position);
		Host.Frames (5);
		Assert.True (b.gameObject.GetComponent<ConstantForce2D> ().enabled);
		Host.Frames (10);
		// The push from the object named "vuitalkivatel" is on after 5 frames and off by frame 15.
		Assert.False (b.gameObject.GetComponent<ConstantForce2D> ().enabled);
	}

	/// <summary>
	/// EdgeCollider2D starts with two points and LineRenderer with none, so a count of 3 shows that
	/// the stroke set them.
	/// </summary>
	static test Mazok () {
		GameObject go = Ob ("stroke");
		test t = go.AddComponent<test> ();
		t.trail = go.AddComponent<LineRenderer> ();
		t.col = go.AddComponent<EdgeCollider2D> ();
		return t;
	}

	[Fact]
	public void TestPaintsAStrokeWithPaint () {
		osnova State = Kamera (true);
		State.PaintLeft = 100;
		test stroke = Mazok ();
		// 100 pixels make one unit: (785, 449) is the middle of the field.
		Input.held = true;
		foreach (Vector3 m in new[] { new Vector3 (785, 449), new Vector3 (885, 449), new Vector3 (885, 549) }) {
			Input.mousePosition = m;
			Host.Frame ();
		}
		// The third mouse point is 100 pixels right of the middle and 100 up, so it maps to (1,
		// 1).
		Assert.True (new Vector3 (1, 1) == stroke.trail.positions [2]);
		Assert.Equal (3, stroke.col.points.Length);
		// The path is two units long, and the assert expects 16 of the 100 paint spent on it.
		Assert.Equal (84, State.PaintLeft, 0.01f);
		Input.held = false;
		Host.Frame ();
		Assert.Equal (1, Ile ("stroke"));
		// A stroke of one point goes on release, and with no paint nothing is added.
		Mazok ();
		Input.held = true;
		Host.Frame ();
		Input.held = false;
		Host.Frame ();
		// The one-point stroke from Mazok above is gone, and the earlier stroke is still there.
		Assert.Equal (1, Ile ("stroke"));
		State.PaintLeft = 0;
		stroke = Mazok ();
		Input.held = true;
		Input.mousePosition = new Vector3 (300, 300);
		Host.Frame ();
		// With PaintLeft 0, a frame with the button held adds no point.
		Assert.Empty (stroke.trail.positions);
	}

	[Fact]
	public void OsnovaReadsBackWhatSeveWrote () {
		osnova State = Kamera (true);
		State.zver = new[] { "3", null };
		State.dosti2 [4] = 7;
		// WriteAllLines writes null as an empty line, so "sava" holds 11 counters, then "3", then
		// an empty line.
		State.Seve ();
		Host.Clear ();
		State = Kamera (true);
		// AddComponent leaves zver empty, so it gets two slots: Start copies min(2, 13 - 11) = 2
		// lines, and the empty line comes back as "".
		State.zver = new string[2];
		Host.Frame ();
		Assert.Equal (7, State.dosti2 [4]);
		Assert.Equal (new[] { "3", "" }, State.zver);
	}
}
