/*
 * Plays scripted frames through Scene.Play and checks what the scene's scripts leave on
 * transforms, line renderers and Player.scene. xUnit makes a new instance for each test, so each
 * test builds a new scene in the field initializer, and Build resets Player's static scene and
 * clock. Player.Play adds the previous frame's seconds to Time.time before taking the new ones, so
 * a frame starts at the sum of the earlier lines' seconds; the timing traces below rely on this.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays frames through the example's scene; the tests of one class run one at a time.
public class JobTests {
	readonly Scene scene = Scene.Build ();
	static readonly Vector3 forward = new (0, 0, 1);

	RotationScript Model => scene.rotator.GetComponent<RotationScript> ();
	Transform Bar (int i) => scene.hud.transform.GetChild (i);
	float Width (GameObject o) => o.GetComponent<LineRenderer> ().endWidth;
	int Vertices (GameObject o) => o.GetComponent<LineRenderer> ().positions.Length;
	static List<LineRenderer> Copies<T> () => Player.scene.Where (o => o.GetComponent<T> () != null).Select (o => o.GetComponent<LineRenderer> ()).ToList ();
	static Vector3 Plus (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);

	static void Near (Vector3 expected, Vector3 actual) {
		Assert.Equal (expected.x, actual.x, 3);
		Assert.Equal (expected.y, actual.y, 3);
		Assert.Equal (expected.z, actual.z, 3);
	}

	[Fact]
	public void J1_ModelTurnsAlongTheCurveUntilEscape () {
		Assert.True (Scene.Play ("1, Vertical=1, Horizontal=0.5"));
		Assert.Equal (1f, Model.speed);
		Assert.Equal (0.5f, Model.s);
		Scene.Play ("1, Horizontal=-0.5");
		// At s = 0 and t = 2 the curve times Euler(0, 180, 0) is (0, sin t, 0, -cos t).
		Assert.Equal (Mathf.Sin (2), scene.rotator.transform.rotation.y, 3);
		Assert.Equal (-Mathf.Cos (2), scene.rotator.transform.rotation.w, 3);
		Scene.Play ("4.3");
		// q and -q are the same rotation, so |w| = 1 on a unit quaternion means no turn at all.
		Assert.Equal (1f, Math.Abs (scene.rotator.transform.rotation.w), 3);
		Assert.False (Scene.Play ("0.1, escape"));
	}

	[Fact]
	public void J2_TrailsInViewTwoEndAtTheAxisTips () {
		Scene.Play ("1, Vertical=1, Fire1");
		Scene.Play ("1, Fire1");
		Scene.Play ("1");
		// Each trail's last vertex, index 100 of 101, is expected at its axis tip of length 2,
		// turned by that object's own rotation.
		foreach (var (o, tip) in new[] { (scene.rotator, new Vector3 (2, 0, 0)), (scene.xcurve, new Vector3 (0, 0, 2)), (scene.zcurve, new Vector3 (0, 2, 0)) }) {
			Assert.Equal (101, Vertices (o));
			Near (o.transform.rotation * tip, o.GetComponent<LineRenderer> ().positions[100]);
		}
		var trails = new[] { scene.rotator, scene.xcurve, scene.zcurve };
		Assert.Equal (new[] { 0.2f, 0.2f, 0.07f }, trails.Select (Width));
		Scene.Play ("1, RedOn, BlueOn, GreenOn");
		Assert.Equal (new[] { 0f, 0f, 0f }, trails.Select (Width));
	}

	[Fact]
	public void J3_Fire1CyclesTheViews () {
		var follow = scene.camera.GetComponent<CameraFollow> ();
		var cam = scene.camera.transform;
		// For every view but 1 the camera is expected at initialPosition, facing the origin; with
		// initialPosition (3, 2, -6) that forward is (-3/7, -2/7, 6/7).
		void Shows (int state, bool robot, bool basis) {
			Assert.Equal (state, follow.state);
			Assert.Equal (robot, scene.robot.activeSelf);
			Assert.Equal (basis, scene.basis.activeSelf);
			if (state != 1) {
				Near (follow.initialPosition, cam.position);
				// initialPosition is 7 from the origin.
				Near (-follow.initialPosition * (1 / 7f), cam.rotation * forward);
			}
		}
		Scene.Play ("1, Vertical=1");
		Shows (0, true, false);
		Scene.Play ("1, Fire1");
		Scene.Play ("1");
		Shows (1, false, false);
		Near (Vector3.zero, cam.position);
		// Euler(0, 90, 0) turns z onto x, so in view 1 the camera sits at the origin looking along
		// the model's own x axis.
		Near (scene.rotator.transform.rotation * Quaternion.Euler (0, 90, 0) * forward, cam.rotation * forward);
		Scene.Play ("1, Fire1");
		Shows (2, false, true);
		Scene.Play ("1, Fire1");
		Shows (0, true, false);
	}

	[Fact]
	public void J4_BarsShowSpeedAndSOnceQuitCredsIsPressed () {
		Scene.Play ("1, Vertical=5, Horizontal=1");
		Assert.Equal (0f, Bar (0).localScale.x);
		Scene.Play ("1, QuitCreds");
		// The expected values fit width 1.2·f and x 12·(0.05·f − 0.06), where f is the fraction of
		// the maximum: speed 5 of 5 gives 1.2 and -0.12, and s 1 of π/2 gives about 0.764 and
		// -0.338.
		Assert.Equal (1.2f, Bar (0).localScale.x, 4);
		Assert.Equal (-0.12f, Bar (0).localPosition.x, 4);
		Assert.Equal (1.2f / (Mathf.PI / 2), Bar (1).localScale.x, 4);
		Assert.Equal (12 * (0.05f / (Mathf.PI / 2) - 0.06f), Bar (1).localPosition.x, 4);
	}

	[Fact]
	public void J5_GridCopiesEachLineAroundItsPosition () {
		Scene.Play ("1");
		// Nine copies per colour are expected, one at each pair of -2, 0 and 2 on the two other
		// axes, i outer and j inner, each spanning 10 either side along its own axis.
		var steps = new[] { -2f, 0, 2 };
		var families = new[] {
			(Copies<RedLine> (), new Vector3 (10, 0, 0), from i in steps from j in steps select new Vector3 (0, i, j)),
			(Copies<GreenLine> (), new Vector3 (0, 10, 0), from i in steps from j in steps select new Vector3 (i, 0, j)),
			(Copies<BlueLine> (), new Vector3 (0, 0, 10), from i in steps from j in steps select new Vector3 (i, j, 0)) };
		foreach (var (lines, along, at) in families) {
			Assert.Equal (at, lines.Select (l => l.transform.position));
			Assert.All (lines, l => Assert.Equal (new[] { Plus (l.transform.position, -along), Plus (l.transform.position, along) }, l.positions));
		}
		Assert.Equal (new[] { 0f, 0.08f, 0f }, families.Select (f => f.Item1[0].endWidth));
		Scene.Play ("1, QuitCreds");
		Assert.Equal (new[] { 0.05f, 0.08f, 0.05f }, families.Select (f => f.Item1[0].endWidth));
	}

	[Fact]
	public void J6_IntroPlaneGoesOnQuitCreds () {
		Scene.Play ("1");
		Assert.Contains (scene.initPlane, Player.scene);
		Scene.Play ("1, QuitCreds");
		Assert.DoesNotContain (scene.initPlane, Player.scene);
	}

	[Fact]
	public void J7_CreditsRiseBySpeedEachFrame () {
		Scene.Play ("1");
		Scene.Play ("0.1");
		// Two Updates at 0.02 each give 0.04, whatever the frames' seconds.
		Assert.Equal (0.04f, scene.text.transform.position.y, 4);
	}

	[Fact]
	public void J8_MouseTurnsTheLook () {
		Scene.Play ("1, Mouse X=30, Mouse Y=10");
		Scene.Play ("1, Mouse X=15, Mouse Y=-4");
		// Mouse X sums to 30 + 15 = 45 as the yaw, and Mouse Y sums to 10 − 4 = 6, which is
		// expected as pitch −6; the quaternions are compared field by field, exactly.
		Assert.Equal (Quaternion.Euler (-6, 45, 0), scene.mouse.transform.rotation);
	}

	[Fact]
	public void SpeedSAndBarsClampAtBothEnds () {
		Scene.Play ("1, Vertical=9, Horizontal=9, QuitCreds");
		Assert.Equal ((5f, Mathf.PI / 2), (Model.speed, Model.s));
		Scene.Play ("1, Vertical=-20, Horizontal=-20");
		Assert.Equal ((0f, 0f), (Model.speed, Model.s));
		var bar = Bar (0).GetComponent<Bar> ();
		bar.SetAmount (9);
		Assert.Equal (1.2f, Bar (0).localScale.x, 4);
		bar.SetAmount (-1);
		Assert.Equal (0f, Bar (0).localScale.x);
	}

	[Fact]
	public void PauseHoldsALapEndOnlyWhileOn () {
		float Turn () => scene.rotator.transform.rotation.y;
		Scene.Play ("1, Vertical=1, t");
		Scene.Play ("5.3");
		Scene.Play ("0.5");
		Scene.Play ("0.5");
		// Frames start at Time.time 0, 1, 6.3 and 6.8; the turn is expected at 0 in the frame
		// starting 6.8 and at sin 0.5 in the next, starting 7.3.
		Assert.Equal (0f, Turn (), 3);
		Scene.Play ("0.5");
		Assert.Equal (Mathf.Sin (0.5f), Turn (), 3);
		Scene.Play ("1, t");
		Scene.Play ("4.8");
		Scene.Play ("0.5");
		Assert.Equal (Mathf.Sin (0.5f), Turn (), 3);
	}

	[Fact]
	public void TrailsShowOneVertexOutsideViewTwoAndToggleBack () {
		Scene.Play ("1, RedOn, Fire1");
		Scene.Play ("1, RedOn");
		Assert.Equal (0.2f, Width (scene.rotator));
		Assert.Equal (1, Vertices (scene.rotator));
		Scene.Play ("1, Fire1");
		Scene.Play ("1, Fire1");
		Scene.Play ("1");
		Assert.Equal (new[] { 1, 1, 1 }, new[] { scene.rotator, scene.xcurve, scene.zcurve }.Select (Vertices));
	}

	[Fact]
	public void IntroWaitsTwentyEightSecondsWithoutQuitCreds () {
		Scene.Play ("1, Vertical=1");
		Scene.Play ("26");
		Scene.Play ("1");
		// Frames start at 0, 1 and 27, so this is still the intro: no bar, no grid width, and the
		// plane in place.
		Assert.Equal ((0f, 0f), (Bar (0).localScale.x, Copies<RedLine> ()[0].endWidth));
		Assert.Contains (scene.initPlane, Player.scene);
		Scene.Play ("1");
		// This frame starts at 28; speed 1 of 5 gives 1.2 · 0.2 = 0.24.
		Assert.Equal (0.24f, Bar (0).localScale.x, 4);
		Assert.Equal ((0.05f, 0.05f), (Copies<RedLine> ()[0].endWidth, Copies<BlueLine> ()[0].endWidth));
		Assert.DoesNotContain (scene.initPlane, Player.scene);
	}

	[Fact]
	public void LineKeepsTheEndsTheSceneSets () {
		// This is set on the prefab before the first frame; Instantiate copies field values, so
		// every copy is expected to start at (1, 2, 3) and end at zero.
		scene.grid.GetComponent<GraphLines> ().xline.GetComponent<RedLine> ().start = new Vector3 (1, 2, 3);
		Scene.Play ("1");
		Assert.All (Copies<RedLine> (), l => Assert.Equal (new[] { new Vector3 (1, 2, 3), Vector3.zero }, l.positions));
	}
}
