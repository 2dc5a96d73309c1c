/*
 * Plays scripted flights through Session.Run, which takes typed commands and checks to run between
 * them, and asserts on the printed lines and the objects left in the scene. Each test reaches the
 * flight with Session.Play, then steers with keys and tilt and waits in whole frames at 60 a
 * second. The waits decide whether the jumper stalls, hits the rock or the ground, or lands on the
 * pad.
 */
using System;
using UnityEngine;
using Xunit;

public class FlightTests {
	[Fact]
	public void JumpHoldsForASecondThenReorientsOnceAndSnapsTheCamera () {
		// wait 1 is 60 frames, and the jumper is still at the spawn point Levels gives it.
		string output = Session.Run(Session.Play, "wait 1", () => {
			Assert.True(Session.Player.an.IsPlaying("jump"));
			Assert.Equal(new Vector3(0, 300, 0), Session.Player.transform.position);
		}, "wait 0.033", () => {
			Transform model = Session.Model;
			// Comparing ToString output rounds to one decimal, so float drift below 0.05 does not
			// fail the camera snap.
			Assert.Equal((model.position - model.forward * 2 + model.up * 4).ToString(), Camera.main.transform.position.ToString());
		}, "wait 1");
		Assert.Equal(1, Session.Count(output, "sound Yay2"));
		SmoothFollow follow = Camera.main.GetComponent<SmoothFollow>();
		Assert.Equal(3, follow.distance);
		Assert.Equal(6, follow.height);
		Quaternion held = GameObject.Find("!letunsa").transform.localRotation, once = Quaternion.Euler(61.93203f, 189.9985f, 180f);
		// A quaternion and its negative are the same turn, so an absolute dot product of 1 to four
		// places means the turn matches.
		Assert.Equal(1, Math.Abs(held.x * once.x + held.y * once.y + held.z * once.z + held.w * once.w), 4);
	}

	[Fact]
	public void KeysAndTiltSteerRollEasesBackAndPitchStaysInItsBand () {
		float yaw = 0;
		Session.Run(Session.Play, "wait 1.1", "keys LeftArrow", "wait 0.5", () => {
			Assert.InRange(Session.Model.localEulerAngles.y, 300, 340);
			Assert.InRange(Session.Model.localEulerAngles.z, 20, 46);
		}, "keys", "wait 1.5", () => {
			// Shifting by 180 keeps a roll near zero away from the 0/360 seam: 359 becomes 179 and
			// 1 becomes 181, both in range.
			Assert.InRange((Session.Model.localEulerAngles.z + 180) % 360, 178, 182);
			yaw = Session.Model.localEulerAngles.y;
		}, "tilt -0.5 -0.6 0", "keys UpArrow", "wait 0.5", () => {
			Assert.InRange(Session.Model.localEulerAngles.y, 0, yaw - 20);
			Assert.InRange(Session.Model.localEulerAngles.x, 40, 46);
		});
	}

	[Fact]
	public void NoseDownSpeedsUpNoseUpSlowsDownAndTheHudShowsMph () {
		float before = 0, fast = 0;
		string output = Session.Run(Session.Play, "wait 1.1", "tilt 0 -0.6 0", () => { before = Session.Player.speed; },
			"keys UpArrow", "wait 1", () => { fast = Session.Player.speed; }, "keys", "tilt 0 -1.5 0", "wait 2", "show");
		Assert.InRange(fast, before + 5, 50);
		Assert.InRange(Session.Player.speed, Session.Player.minSpeed, fast - 3);
		// The HUD value is the speed times 2.5 cut to an integer, so speed 20.3 shows 50 mph.
		Assert.Contains("label " + (int)(Session.Player.speed * 2.5) + " mph", output);
	}

	[Fact]
	public void FlyingLowScoresMoreTheCloserAndBlowsWind () {
		int[] points = new int[3];
		string output = Session.Run(Session.Play, "wait 6", () => Assert.Equal(0, Session.Player.points),
			"wait 0.2", () => { points[0] = Session.Player.points; }, "wait 0.1", () => { points[1] = Session.Player.points; },
			"wait 0.1", () => { points[2] = Session.Player.points; }, "show");
		// The second 0.1 s window must gain at least one point more than the first, and both must
		// gain something.
		Assert.InRange(points[1] - points[0], 1, points[2] - points[1] - 1);
		Session.InOrder(output, "sound Wind", "label Score: " + Session.Player.points);
		// Flying where no ground lies below scores nothing.
		Session.Run(Session.Play, () => GameObject.Find("ground").SetActive(false), "wait 2");
		Assert.Equal(0, Session.Player.points);
	}

	[Fact]
	public void NoseUpUnderMinSpeedStallsDropsAndStopsScoring () {
		Vector3 camera = Vector3.zero;
		float y = 0;
		string output = Session.Run(Session.Play, "wait 1.2", "tilt 0 -1 0", "wait 3.5", () => {
			camera = Camera.main.transform.position;
			y = Session.Player.transform.position.y;
		}, "wait 1", () => {
			Assert.Equal(camera, Camera.main.transform.position);
			// Precision 0 allows rounding error below half a unit on a 25-unit drop over 60
			// frames.
			Assert.Equal(y - 25, Session.Player.transform.position.y, 0);
		}, "wait 9.5", "show");
		// Engine.Draw turns the newline into " / ", and the trailing space comes before the
		// coordinates, so this matches a score of exactly 0.
		Assert.Contains("box Game over / Score: 0 ", output);
	}

	[Fact]
	public void TheRockEndsTheFlightShakesTheCameraAndFreezesTime () {
		float cameraY = 0;
		string output = Session.Run(Session.Play, "wait 1", "keys LeftArrow", "wait 0.5", "keys", "wait 4.5",
			() => { cameraY = Camera.main.transform.position.y; }, "wait 0.1", "show", () => {
			Assert.Equal(0, Time.timeScale);
			// The jumper falls, yet the camera jumps up: this seeded session's shake is upward.
			Assert.True(Camera.main.transform.position.y > cameraY);
		}, Session.Menu);
		Session.InOrder(output, "sound Bad1", "box Game over / Score: ", "level 0");
		Assert.Equal(1, Session.Count(output, "sound Bad1"));
	}

	[Fact]
	public void TheGroundEndsTheFlightAndRestartRunsTimeAgain () {
		string output = Session.Run(Session.Play, "wait 1", "keys RightArrow", "wait 0.5", "keys", "wait 5.5", "show",
			Session.Restart, "wait 0.1", () => Assert.Equal(1, Time.timeScale));
		Session.InOrder(output, "level 1", "sound Bad1", "box Game over / Score: ", "level 1");
	}

	[Fact]
	public void LandingOnThePadWinsOpensTheParachuteAndStopsSteering () {
		Quaternion landed = Quaternion.identity;
		string output = Session.Run(Session.Play, "wait 7", "show", () => {
			Assert.True(GameObject.Find("parachute").GetComponent<Animation>().IsPlaying("para"));
			landed = Session.Model.localRotation;
		}, "keys LeftArrow", "wait 0.5", () => Assert.Equal(landed, Session.Model.localRotation), Session.Menu);
		Session.InOrder(output, "sound Shute", "sound Yay1", "box You win / Score: ", "level 0");
		Assert.Equal(1, Session.Count(output, "sound Yay1"));
	}
}
