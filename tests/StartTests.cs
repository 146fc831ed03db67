using UnityEngine;
using Xunit;

public class StartTests
{
	// Job 1: Load plays the click and the fade-out; a second later Drama is up, its menu open.
	[Fact]
	public void LoadBringsUpDramaWithTheMenuOpen()
	{
		var game = new Game();
		string clicked = game.Do("click Load");
		Assert.Contains("sound click", clicked);
		Assert.Contains("animation fadeOut fade-out", clicked);
		Assert.DoesNotContain("imaGold", game.Do("wait 0.9", "show"));

		string shown = game.Do("wait 0.2", "show");
		Assert.Contains("menu/personalInformation/imaGold = 0", shown);
		Assert.Equal(0, Time.timeScale);
	}
}
