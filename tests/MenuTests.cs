using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void PlayShowsLoadingAndLoadsTheFlight () {
		string output = Session.Run("show\n" + Session.Play + "show\n");
		Assert.Contains("button PlayButtonEn 160,680 320x80", output);
		Assert.Contains("level 1", output);
		Assert.Contains("label Loading. 0,0 640x860", output);
	}
}
