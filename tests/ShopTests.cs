using UnityEngine;
using Xunit;

public class ShopTests
{
	static MenuImages Images { get { return GameObject.FindWithTag("GameController").GetComponent<Canva>().menu.GetComponent<MenuImages>(); } }

	// Job 22: five soldiers at the battery cost the five lives; then the game-over screen shows and
	// time stops.
	[Fact]
	public void FiveSoldiersAtTheBatteryEndTheGame()
	{
		Game game = Game.Playing();
		string played = game.Do("wait 145", "look gameOver", "show");
		Assert.Equal(5, System.Text.RegularExpressions.Regex.Matches(played, "sound deduction").Count);
		Assert.Contains("sound gameOver", played);
		Assert.Contains("UI/gameOver ", played);
		Assert.Contains("UI/life = 0", played);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("no button Pause", game.Do("click Pause"));	// under the game-over screen
		Assert.Equal(0, Time.timeScale);
	}

	// Job 23: the revive spends the shown diamonds, gives 5 lives and a 3 s revive effect, and the next
	// game over asks double; without diamonds it leads to the shop; cancel closes; restart reloads Drama.
	[Fact]
	public void ReviveSpendsDiamondsOrLeadsToTheShop()
	{
		Game game = Game.Playing("_diamonds=3");
		Assert.Contains("deblocking = 将消耗1颗钻石", game.Do("wait 145", "click GameOverResurgence", "show"));
		string revived = game.Do("click resurgenceConfirm", "look", "show");
		Assert.Contains("ResurgenceEffectss", revived);
		Assert.Contains("UI/life = 5", revived);
		Assert.DoesNotContain("UI/gameOver ", revived);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("_diamonds=2", game.Saved);
		Assert.Equal(2, GameObject.FindWithTag("GameController").GetComponent<Canva>().diamondConsume);
		Assert.DoesNotContain("ResurgenceEffectss", game.Do("wait 3.1", "look ResurgenceEffectss"));
		Assert.Contains("deblocking = 将消耗2颗钻石", game.Do("wait 215", "click GameOverResurgence", "show"));

		Game poor = Game.Playing();
		string dialog = poor.Do("wait 145", "click GameOverResurgence", "show");
		Assert.Contains("deblocking = 钻石不足", dialog);
		Assert.Contains("texConfirm = 立即获得", dialog);
		Assert.DoesNotContain("reminderOver", poor.Do("click resurgenceCancel", "look reminderOver"));
		string shop = poor.Do("click GameOverResurgence", "click resurgenceConfirm", "look");
		Assert.Contains("menu/prop/buyGold", shop);
		Assert.Contains("UI/CloseMenuOver", shop);
		Assert.Contains("UI/life = 5", poor.Do("click CloseMenuOver", "click GameOverCountersign", "wait 0.1", "show"));
	}

	// Job 24: an upgrade spends its price and raises level, label and harm, and is saved; at the cap
	// nothing more; short of gold the dialog says so and leads to the shop.
	[Fact]
	public void UpgradesSpendGoldUpToTheCap()
	{
		Game game = Game.InDrama("_golds=5000");
		string upgraded = game.Do("click Weapons", "click IntensifyMortar", "show");
		Assert.Contains("sound intensifyAud", upgraded);
		Assert.Contains("intensifyMortar/price/consume = 2100", upgraded);
		Assert.Contains("intensifyMortar/result = +1", upgraded);
		Assert.Contains("UI/golds = 4000", upgraded);
		Assert.Equal(110, Images._explode.harm);
		Assert.Contains("_mortarMultiple=2", game.Saved);

		Game capped = Game.InDrama("_golds=50000 _mortarMultiple=13 _mortarConsume=14200");
		string atCap = capped.Do("click Weapons", "click IntensifyMortar", "show");
		Assert.DoesNotContain("intensifyMortar/price", atCap);
		Assert.Contains("UI/golds = 50000", atCap);

		string poor = Game.InDrama().Do("click Weapons", "click IntensifyCannon", "show");
		Assert.Contains("reminder/deblocking = 金币不足", poor);
		Assert.Contains("texConfirm = 立即获得", poor);
		Assert.Contains("menu/prop/buyDiamond", Game.InDrama().Do("click Weapons", "click IntensifyCannon", "click RemConfirm", "look"));
	}

	// Job 25: each purchase asks first, spends what its prompt names and shows what is left; a bought
	// weapon stays bought.
	[Fact]
	public void BuyingSpendsWhatThePromptNames()
	{
		Game game = Game.InDrama("_diamonds=100 _golds=6000");
		Assert.Contains("deblocking = 消费30颗钻石购进激光炮吗?", game.Do("click Weapons", "click buyLaserGun", "show"));
		Assert.Contains("deblocking = 已获得激光炮", game.Do("click RemConfirm", "show"));
		Assert.Contains("_diamonds=70", game.Saved);
		game.Do("click RemConfirm", "click buyHowitzer", "click RemConfirm", "click RemConfirm");
		Assert.Contains("_diamonds=50", game.Saved);
		Assert.Contains("UI/golds = 0\n", game.Do("click Props", "click buyDiamond", "click RemConfirm", "show"));
		game.Do("click RemConfirm", "click buyGold", "click RemConfirm");
		Assert.Contains("_diamonds=50", game.Saved);
		Assert.Contains("_golds=5500", game.Saved);
		string shown = game.Do("click RemConfirm", "click PersonalInformation", "show");
		Assert.Contains("imaGold = 5500", shown);
		Assert.Contains("imaDiamond = 50", shown);
		string bought = Game.InDrama(file: game.SaveFile).Do("click CloseMenu", "wait 1.1", "click SkillShowAndConceal", "look");
		Assert.Contains("skills/laserGun/LaserGun", bought);
		Assert.DoesNotContain("skills/laserGunNot", bought);
		Assert.Contains("deblocking = 钻石不足", Game.InDrama().Do("click Weapons", "click buyTorpedo", "show"));
	}

	// Job 26: a background choice switches scenery, spray and weapons' height, and is restored next time.
	[Fact]
	public void BattleBackgroundIsChosenAndRestored()
	{
		Game game = Game.InDrama();
		string chosen = game.Do("click Scenerys", "click Scenery2", "look");
		Assert.Contains("backgrounds/scenery2", chosen);
		Assert.DoesNotContain("backgrounds/scenery1", chosen);
		Assert.Contains("Weapon (-7.29, -2.64)", chosen);
		Assert.Equal("spray2", Images._spray.renderer.material.name);
		string restored = Game.InDrama(file: game.SaveFile).Do("click Scenerys", "look");
		Assert.Contains("backgrounds/scenery2", restored);
		Assert.Contains("sc2/s2", restored);
	}

	// Job 27: quitting asks first, and confirming ends the run.
	[Fact]
	public void QuitAsksThenEndsTheRun()
	{
		Game game = Game.InDrama();
		Assert.Contains("deblocking = 要退出游戏吗?", game.Do("click QuitGameBut", "show"));
		Assert.True(game.Running);
		game.Do("click RemConfirm");
		Assert.False(game.Running);
	}
}
