using UnityEngine;
using Xunit;

public class MenuTests
{
	// Job 2: the saved progress is shown on the menu, saved again, and read by the next run.
	[Fact]
	public void SavedProgressIsShownAndKeptForTheNextRun()
	{
		Game fresh = Game.InDrama();
		Assert.Contains("imaRank = 菜鸟", fresh.Do("show"));
		Assert.Contains("_rank=1", fresh.Saved);

		Game game = Game.InDrama("_golds=500 _diamonds=7 _rank=3 _scoreHistory=900 _copperCup=2");
		Assert.Contains("_silverCup=0", game.Saved);
		string shown = Game.InDrama(file: game.SaveFile).Do("show");
		foreach (string line in new[] { "imaGold = 500", "imaDiamond = 7", "imaScoreHistory = 900", "imaRank = 初级", "texCopperCup = x2", "UI/golds = 500" })
			Assert.Contains(line, shown);
	}

	// Job 3: each page opens the menu with time stopped; CloseMenu closes it a second later, and the
	// game runs again only if it was running.
	[Fact]
	public void MenuPagesPauseAndCloseMenuRestoresTheState()
	{
		Game game = Game.Playing();
		Assert.Equal(1, Time.timeScale);
		game.Do("click NotBuyWeapons");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("menu/weapon/intensifyMortar/price/consume = 1000", game.Do("show"));
		Assert.Contains("menu/prop/buyGold", game.Do("click Props", "look buyGold"));
		Assert.DoesNotContain("menu/weapon", game.Do("look"));

		Assert.Contains("Canva/menu ", game.Do("click CloseMenu", "wait 0.9", "look menu"));
		Assert.DoesNotContain("Canva/menu ", game.Do("wait 0.2", "look menu"));
		Assert.Equal(1, Time.timeScale);

		game.Do("click Pause", "click Resource", "click CloseMenu", "wait 1.1");
		Assert.Equal(0, Time.timeScale);
	}

	// Job 4: Pause toggles time, the music and the pause / play images.
	[Fact]
	public void PauseTogglesTimeMusicAndImages()
	{
		Game game = Game.Playing();
		string paused = game.Do("click Pause", "look");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Pause/playIma", paused);
		Assert.DoesNotContain("Pause/pauseIma", paused);
		string resumed = game.Do("click Pause", "look");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("sound bgm", resumed);
		Assert.Contains("Pause/pauseIma", resumed);
	}

	// Job 5: Music and Sound mute their sources, which then print no sound.
	[Fact]
	public void MusicAndSoundMuteTheirSources()
	{
		Game game = Game.Playing();
		string muted = game.Do("click Music", "click Pause", "click Pause", "look musicMuteIma");
		Assert.Contains("Music/musicMuteIma", muted);
		Assert.DoesNotContain("sound bgm", muted);
		Assert.Contains("sound click", muted);

		string silent = game.Do("click Sound", "click Pause", "look soundMuteIma");
		Assert.Contains("Sound/soundMuteIma", silent);
		Assert.DoesNotContain("sound click", silent);
		Assert.Contains("sound bgm", game.Do("click Music", "click Pause"));
	}

	// Job 6: Escape opens the menu while the game runs, and does nothing while time is stopped.
	[Fact]
	public void EscapeOpensTheMenuWhileRunning()
	{
		Game game = Game.Playing();
		Assert.Contains("Canva/menu ", game.Do("key Escape", "look menu"));
		Assert.Equal(0, Time.timeScale);
		game.Do("click CloseMenu", "wait 1.1", "click Pause");
		Assert.DoesNotContain("Canva/menu ", game.Do("key Escape", "look menu"));
	}

	// Job 7: after 120 s of play the difficulty rises and the personal page shows the next rank.
	[Fact]
	public void DifficultyRaisesTheRankEvery120Seconds()
	{
		Game game = Game.Playing();
		Assert.Contains("imaRank = 菜鸟", game.Do("wait 117", "click Menu", "show"));
		Assert.Contains("imaRank = 新手", game.Do("click CloseMenu", "wait 2", "click Menu", "show"));
		Assert.Contains("_rank=2", game.Saved);
	}

	// Job 8: AllDelete clears the save; the next start is a first run.
	[Fact]
	public void AllDeleteMakesTheNextStartAFirstRun()
	{
		Game game = Game.InDrama("_golds=500 _rank=4");
		game.Do("click AllDelete");
		Assert.Equal("", game.Saved);
		string shown = Game.InDrama(file: game.SaveFile).Do("show");
		Assert.Contains("imaGold = 0", shown);
		Assert.Contains("imaRank = 菜鸟", shown);
	}

	// Job 9: the arrows scroll camera, backgrounds and sand, which stop and snap at the edges.
	[Fact]
	public void ArrowsScrollTheBattlefieldUpToTheEdges()
	{
		Game game = Game.Playing();
		string moved = game.Do("down towardsTheRight", "wait 1", "up towardsTheRight", "look");
		Assert.Contains("Main Camera (9.00, 0.00)", moved);
		Assert.Contains("Scenerys/backgrounds (9.97, 0.00)", moved);
		Assert.Contains("Scenerys/sand2 (18.52, 5.26)", moved);
		Assert.Contains("UI/towardsTheLeft", moved);

		string edge = game.Do("down towardsTheRight", "wait 3", "look");
		Assert.Contains("Main Camera (23.00, 0.00)", edge);
		Assert.DoesNotContain("UI/towardsTheRight", edge);
		Assert.Contains("Main Camera (0.00, 0.00)", game.Do("down towardsTheLeft", "wait 4", "look Main Camera"));
	}
}
