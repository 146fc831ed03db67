using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	static T Find<T>(string name) where T : Component
	{
		return Host.Scene().Where(go => go.name == name).Select(go => go.GetComponent<T>()).First(c => c != null);
	}

	// Job 17: markers spawn soldiers of 95 to 105 HP; a star hit plays one part animation and one hit
	// sound; a death scores the soldier's HP with a label and lowers his ship's crew.
	[Fact]
	public void SoldiersSpawnTakeHitsAndScoreWhenKilled()
	{
		Game game = Game.Playing();
		string spawned = game.Do("wait 8", "look");
		Assert.Contains("batch/array1/Ship/person", spawned);
		Assert.DoesNotContain("Ship/instantiatePerson", spawned);
		foreach (person soldier in Host.Scene().Select(go => go.GetComponent<person>()).Where(p => p != null)) Assert.InRange(soldier.HP, 95, 105);
		Ai ship = Find<Ai>("Ship");
		Assert.Equal(2, ship.ChildrenNumber);

		string hit = game.Do("wait 6", "aim 1000 520", "press", "wait 0.3", "release", "wait 3.1", "show");
		Assert.Single(Regex.Matches(hit, "sound hit"));
		Assert.Single(Regex.Matches(hit, "animation C(body|head|rightLeg) "));
		Assert.Contains("animation person5(Clone) demise", hit);
		Assert.Contains("texScore = +105", hit);
		Assert.Equal(1, ship.ChildrenNumber);
	}

	// Job 17: a soldier tilted over 22 degrees shows his limit marker and plays the tilt, then stands up.
	[Fact]
	public void TiltOver22DegreesShowsTheLimitMarker()
	{
		Game game = Game.Playing();
		game.Do("wait 8");
		Find<person>("person5(Clone)").transform.rotation = Quaternion.Euler(0, 0, 40);
		string tilted = game.Do("wait 0.02", "look personLimitAngle");
		Assert.Contains("person5(Clone)/personLimitAngle", tilted);
		Assert.Contains("animation person5(Clone) tilt", tilted);
		Assert.DoesNotContain("personLimitAngle", game.Do("wait 1", "look personLimitAngle"));
	}

	// Job 18: a ship whose crew is gone sinks, fades and is removed; a crewed balloon keeps its height;
	// anything past x -16 is removed.
	[Fact]
	public void ShipsSinkWithoutCrewAndLeaveTheField()
	{
		Game game = Game.Armed();
		game.Do("click LaserGun", "wait 10", "aim 1000 250", "press", "wait 0.1", "release", "wait 3.1", "press", "wait 0.1", "release", "wait 0.2");
		Assert.Equal(0, Find<Ai>("Ship").ChildrenNumber);
		string sinking = game.Do("wait 0.8", "look Ship", "look FireBalloon");
		Assert.Matches(@"batch/array1/Ship \(-?[\d.]+, -0\.[23]\d\)", sinking);
		Assert.Contains(", 4.17)", sinking);
		Assert.DoesNotContain("array1/Ship", game.Do("wait 3", "look Ship"));
		Assert.Contains("array4/FireBalloon", game.Do("wait 16", "look FireBalloon"));
		Assert.DoesNotContain("array4/FireBalloon", game.Do("wait 4", "look FireBalloon"));
	}

	// Job 19: each batch reaching the AiCollider stops its coins and gives the next cup; the ships it
	// let in sped their batch up; the cups are saved with the progress.
	[Fact]
	public void BatchesEarnCopperSilverAndGoldCups()
	{
		Game game = Game.Playing();
		string first = game.Do("wait 20");
		Assert.Contains("animation cupEffects copperCup", first);
		Assert.Contains("sound cheer", first);
		batch firstBatch = Find<batch>("batch");
		Assert.Equal(2.03f, firstBatch.speed, 3);
		Assert.Single(firstBatch.transform.Find("instantiateGolds").Cast<Transform>());
		Assert.Single(game.Do("wait 30").Split('\n').Where(line => line.StartsWith("animation cupEffects")).DefaultIfEmpty("none"));

		string later = game.Do("wait 90", "click Menu", "show");
		Assert.Contains("animation cupEffects silverCup", later);
		Assert.Contains("animation cupEffects goldenCup", later);
		Assert.Contains("texGoldenCup = x1", later);
		Assert.Contains("_silverCup=1", game.Saved);
	}

	// Job 20: a fast shell kills a bird: "+1", a point, the death sound; it falls into the water and goes.
	[Fact]
	public void ShotBirdScoresFallsAndIsRemoved()
	{
		Game game = Game.Playing();
		string shot = game.Do("click SkillShowAndConceal", "click Cannon", "wait 13", "aim 1000 530", "press", "wait 0.1", "release", "wait 0.8", "show");
		Assert.Contains("animation bird birdDemise", shot);
		Assert.Contains("sound birdDemise", shot);
		Assert.Contains("texScore = +1", shot);
		Assert.Contains("UI/score = 1 ", shot);
		string fallen = game.Do("wait 2", "look bird");
		Assert.Contains("sound water", fallen);
		Assert.DoesNotContain("birds/bird", fallen);
	}

	// Job 21: coin groups drop every 20 s; once goldIncrement has grown they hold bigger coins and
	// rarely a diamond; a shot collects coins and the diamond.
	[Fact]
	public void ShotsCollectCoinsAndDiamonds()
	{
		Game game = Game.Playing();
		UnityEngine.Random.seed = 3;
		GameObject.FindWithTag("MainCamera").GetComponent<MainCamera>().goldIncrement = 11;
		string dropped = game.Do("wait 30", "look");
		Assert.Equal(21, Regex.Matches(dropped, @"golds\(Clone\) ").Count);	// the first batch is in at 20 s
		Assert.Contains("golds(Clone)/diamond(Clone) (15.53, 0.00)", dropped);
		string shot = game.Do("click SkillShowAndConceal", "click Cannon", "aim 1000 350", "press", "wait 0.1", "release", "wait 1", "click Menu", "show");
		Assert.Contains("sound soundDiamond", shot);
		Assert.Contains("texGold = +10", shot);
		Assert.Contains("imaDiamond = 1", shot);
		Assert.Contains("imaGold = 220", shot);
	}
}
