// The start: does the engine's part. It builds the scene as the editor would have, plays one frame
// per line of standard input and prints what each frame shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Scene {
	/// <summary>
	/// These are set once in Build; Show and the tests read the scene through these handles.
	/// </summary>
	public GameObject rotator, xcurve, zcurve, camera, robot, basis, hud, grid, initPlane, text, mouse;

	// Builds the scene with the values an inspector would set.
	public static Scene Build () {
		// Player keeps the scene and clock in static fields. Resetting first drops the objects of
		// an earlier Build, which would otherwise keep playing alongside the new ones.
		Player.Reset ();
		var s = new Scene { rotator = new GameObject (), xcurve = new GameObject (), zcurve = new GameObject (), camera = new GameObject () };
		var follow = s.camera.AddComponent<CameraFollow> ();
		// Each assignment chains, so the scene's field and the component's field hold the same
		// object.
		follow.littleRobot = s.robot = new GameObject ();
		follow.basis = s.basis = new GameObject ();
		follow.rotator = s.rotator;
		follow.initialPosition = new Vector3 (3, 2, -6);
		var r = s.rotator.AddComponent<RotationScript> ();
		r.line = s.rotator.AddComponent<LineRenderer> ();
		r.camera = s.camera;
		var x = s.xcurve.AddComponent<xcurve> ();
		x.line = s.xcurve.AddComponent<LineRenderer> ();
		x.camera = s.camera;
		var z = s.zcurve.AddComponent<zcurve> ();
		z.line = s.zcurve.AddComponent<LineRenderer> ();
		z.camera = s.camera;

		s.hud = new GameObject ();
		s.hud.AddComponent<HUDUpdater> ().rotator = s.rotator;
		// Show and the tests read hud child 0 as the speed bar and child 1 as the s bar, by
		// creation order.
		for (int i = 0; i < 2; i++) {
			var bar = new GameObject ();
			bar.transform.parent = s.hud.transform;
			bar.AddComponent<Bar> ();
		}

		s.grid = new GameObject ();
		var g = s.grid.AddComponent<GraphLines> ();
		g.numLines = 1;
		g.lineDistance = 2;
		// The three prefabs leave Player.scene before any frame plays, so only their copies play
		// and appear in With<T>.
		g.xline = Prefab ();
		g.xline.AddComponent<RedLine> ().lineRenderer = g.xline.AddComponent<LineRenderer> ();
		g.yline = Prefab ();
		g.yline.AddComponent<GreenLine> ().lineRenderer = g.yline.AddComponent<LineRenderer> ();
		g.zline = Prefab ();
		g.zline.AddComponent<BlueLine> ().lineRenderer = g.zline.AddComponent<LineRenderer> ();

		s.initPlane = new GameObject ();
		new GameObject ().AddComponent<Plane> ().InitPlane = s.initPlane;
		s.text = new GameObject ();
		var credits = new GameObject ().AddComponent<Credits> ();
		credits.Textie = s.text;
		credits.speed = 0.02f;
		s.mouse = new GameObject ();
		s.mouse.AddComponent<FollowMouse> ();
		return s;
	}

	// A prefab is handed to the scene but does not play.
	static GameObject Prefab () {
		// A new GameObject adds itself to Player.scene. Taking it out keeps its components from
		// getting Start or Update, while Instantiate can still copy it.
		var o = new GameObject ();
		Player.scene.Remove (o);
		return o;
	}

	// Plays the frame that a line "seconds, name=value, name, ..." gives; false once Quit is called.
	public static bool Play (string line) {
		// The first part is the frame's seconds. A later part with exactly one '=' is an axis, and
		// any other part is a pressed name. So "1, Vertical=1, Fire1" plays one second with
		// Vertical at 1 and Fire1 pressed. A repeated axis keeps its last value.
		var parts = line.Split (',').Select (p => p.Trim ()).ToArray ();
		var axes = new Dictionary<string, float> ();
		var pressed = new List<string> ();
		foreach (var p in parts.Skip (1)) {
			var pair = p.Split ('=');
			if (pair.Length == 2)
				axes[pair[0].Trim ()] = Number (pair[1]);
			else
				pressed.Add (p);
		}
		// Every part is parsed before the frame plays, so a FormatException in any number leaves
		// the clock and input untouched.
		return Player.Play (Number (parts[0]), axes, pressed);
	}

	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	static IEnumerable<GameObject> With<T> () => Player.scene.Where (o => o.GetComponent<T> () != null);

	static string Width<T> () => $"{With<T> ().First ().GetComponent<LineRenderer> ().endWidth:F2}";

	static string Trail (GameObject o) {
		var l = o.GetComponent<LineRenderer> ();
		return $"{l.positions.Length} vertices, end width {l.endWidth:F2}, first {l.positions[0]}, last {l.positions[^1]}";
	}

	// What the frame shows, one line a part.
	public string Show () {
		var bars = Enumerable.Range (0, 2).Select (i => hud.transform.GetChild (i)).Select (b => $"width {b.localScale.x:F2} at x {b.localPosition.x:F2}");
		return string.Join ("\n",
			$"time {Time.time:F2}",
			$"view {camera.GetComponent<CameraFollow> ().state} at {camera.transform.position} turned {camera.transform.rotation}, robot {robot.activeSelf}, basis {basis.activeSelf}",
			$"model {rotator.transform.rotation}",
			$"trails: {Trail (rotator)}; {Trail (xcurve)}; {Trail (zcurve)}",
			$"bars: speed {bars.First ()}; s {bars.Last ()}",
			$"grid: {With<RedLine> ().Count () + With<GreenLine> ().Count () + With<BlueLine> ().Count ()} lines, widths red {Width<RedLine> ()} green {Width<GreenLine> ()} blue {Width<BlueLine> ()}",
			$"intro plane {(Player.scene.Contains (initPlane) ? "there" : "gone")}, credits at y {text.transform.position.y:F2}",
			$"mouse look {mouse.transform.rotation}",
			"");
	}

	static void Main () {
		// With the invariant culture, the F2 formatting prints a point as the decimal separator
		// whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		var scene = Build ();
		// Reads until end of input; a line that fails to parse is reported and skipped without
		// playing a frame.
		for (string line; (line = Console.ReadLine ()) != null;) {
			bool playing;
			try {
				playing = Play (line);
			} catch (FormatException) {
				Console.WriteLine ($"cannot read \"{line}\": skipped");
				continue;
			}
			// The frame that calls Quit is still shown before "quit" is printed.
			Console.WriteLine (scene.Show ());
			if (!playing) {
				Console.WriteLine ("quit");
				return;
			}
		}
	}
}
