/*
 * Checks the flight's overlay: pause and resume by tapping its buttons, the K key ending, sound
 * settings carried over from the menu, and the Russian texts.
 */
using UnityEngine;
using Xunit;

public class OverlayTests {
	[Fact]
	public void PauseFreezesTimeAndResumeRunsItAgain () {
		Vector3 at = Vector3.zero;
		// Taps act in the next frame only; tap 600 50 falls on the pause button that the output
		// lists at 560,10.
		string output = Session.Run(Session.Play, "wait 2", "tap 600 50", "show", () => { at = Session.Player.transform.position; },
			"wait 1", () => Assert.Equal(at, Session.Player.transform.position),
			"tap 440 480", () => Assert.Equal(1, Time.timeScale), "wait 0.1", "show");
		Session.InOrder(output, "button menuButton 160,440", "button restartButton 280,440", "button playButton 400,440", "button pauseButton 560,10");
		Assert.NotEqual(at, Session.Player.transform.position);
	}

	[Fact]
	public void HoldingKEndsTheFlightWithTheParachuteAndNoBox () {
		Quaternion turn = Quaternion.identity;
		string output = Session.Run(Session.Play, "wait 2", "keys K LeftArrow", "wait 0.1", () => { turn = Session.Model.localRotation; },
			"wait 0.5", "show");
		Assert.True(GameObject.Find("parachute").activeSelf);
		Assert.Equal(turn, Session.Model.localRotation);
		Assert.DoesNotContain("box ", output);
	}

	[Fact]
	public void SoundAndMusicOffHoldInTheFlightAndTextsAreRussian () {
		string output = Session.RunInRussian("tap 50 50", "tap 200 480", "tap 440 480", "tap 600 50", Session.Play, "wait 7", "show");
		// The menu's music-off choice leaves no _Audio object in the flight and leaves the
		// camera's source disabled.
		Assert.Null(GameObject.Find("_Audio"));
		Assert.False(Camera.main.audio.enabled);
		Assert.DoesNotContain("sound ", output);
		Session.InOrder(output, "label Счёт: ", "box Вы победили / Счёт: ", "audio: \n");
	}

	[Fact]
	public void AWinAndALossInOneFrameCountAsAWin () {
		// Both flags are set between frames, so the next frame decides which outcome shows.
		string output = Session.Run(Session.Play, "wait 2", () => { Session.Player.gameOver = Session.Player.gameWin = true; }, "wait 0.1", "show");
		Assert.Contains("box You win", output);
		Assert.DoesNotContain("Game over", output);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SoundsLoadByNameAndTheLoopedOnePlaysWhateverTheSetting () {
		Session.Run("tap 50 50", "tap 440 480", "tap 600 50", Session.Play, "wait 0.1", () => {
			// Printed captures console output. With sound off, a plain call prints nothing, while
			// the looped call still plays.
			Assert.Equal("", Session.Printed(() => SoundPlayer.PlaySound("Wind")));
			Assert.Equal("sound Wind\n", Session.Printed(() => SoundPlayer.PlaySound("Wind", true, Camera.main.transform)));
			Assert.True(Camera.main.audio.loop);
			Assert.Equal("Wind", Camera.main.audio.clip.name);
			// Turning the static setting back on makes the next plain call print.
			UserInterface.soundEnabled = true;
			Assert.Equal("sound Shute\n", Session.Printed(() => SoundPlayer.PlaySound("Shute")));
		});
	}
}
