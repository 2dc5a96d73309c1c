/*
 * Drives the menu with taps in screen pixels and checks the drawn lines, each written as kind,
 * text, x,y and width x height.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void PlayShowsLoadingAndLoadsTheFlight () {
		string output = Session.Run("show", Session.Play, "show");
		Session.InOrder(output, "level 0", "button PlayButtonEn 160,680 320x80", "level 1", "label Loading. 0,0 640x860");
	}

	[Fact]
	public void CloseQuits () {
		// Quitting stops the command loop, so show never runs and only these two lines print.
		Assert.Equal("level 0\nquit\n", Session.Run("tap 600 50", "show"));
	}

	[Fact]
	public void OptionsTurnMusicAndSoundOffAndOnAgain () {
		string output = Session.Run("tap 50 50", "tap 200 480", "tap 440 480", "show",
			"tap 200 480", "tap 440 480", "show", "tap 600 50", "show");
		Session.InOrder(output, "button musicOffButton", "button soundOffButton", "audio: \n",
			"button musicButton", "button soundButton", "audio: Main Camera\n", "button PlayButtonEn");
	}

	[Fact]
	public void RussianSystemLanguageShowsTheRussianPlayButton () {
		Assert.Contains("button PlayButtonRu", Session.RunInRussian("show"));
	}
}
