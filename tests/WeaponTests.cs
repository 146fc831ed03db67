using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests
{
	static Canva Canva { get { return GameObject.FindWithTag("GameController").GetComponent<Canva>(); } }
	// The health of the soldiers on the field.
	static int Health() { return Host.Scene().Select(go => go.GetComponent<person>()).Where(p => p != null).Sum(p => p.HP); }

	// Job 10: the skills panel shows and hides; a chosen weapon is the only one active.
	[Fact]
	public void ChoosingAWeaponLeavesOnlyThatWeapon()
	{
		Game game = Game.Armed();
		Assert.Contains("UI/skills ", game.Do("look skills"));
		string cannon = game.Do("click Cannon", "look");
		Assert.Contains("Weapon/cannon ", cannon);
		Assert.DoesNotContain("Weapon/mortar ", cannon);
		Assert.True(Canva.cannonBo);
		string howitzer = game.Do("click Howitzer", "look");
		Assert.Contains("Weapon/howitzer ", howitzer);
		Assert.DoesNotContain("Weapon/cannon ", howitzer);
		Assert.False(Canva.cannonBo);
		game.Do("click LaserGun");
		Assert.True(Canva.cannonBo);
		Assert.DoesNotContain("UI/skills ", game.Do("click SkillShowAndConceal", "look skills"));
	}

	// Job 11: held over the battlefield, the strip follows the mouse and the barrel tilts toward it;
	// off the battlefield nothing fires; the weapon buttons refill.
	[Fact]
	public void AimingTurnsTheBarrelAndOnlyTheBattlefieldFires()
	{
		Game game = Game.Playing();
		string aimed = game.Do("click SkillShowAndConceal", "aim 1000 600", "press", "wait 0.1", "look");
		Assert.Contains("forceStrip (5.01, 3.33)", aimed);
		Assert.Contains("Weapon/Control ", aimed);
		Assert.Contains("Weapon/mortar/barrel/shoot (-5.83, -1.39)", aimed);
		string released = game.Do("release", "look Control");
		Assert.Contains("sound mortarFire", released);
		Assert.DoesNotContain("Weapon/Control", released);
		Assert.Contains("skills/mortar/Mortar fill 0.00", game.Do("show"));
		Assert.Contains("skills/mortar/Mortar fill 1.00", game.Do("wait 1", "show"));

		Assert.DoesNotContain("mortarFire", game.Do("aim 600 10", "press", "wait 0.3", "release"));
		Assert.False(GameObject.FindWithTag("MainCamera").GetComponent<MainCamera>().IfHit);
	}

	// Job 12: a charged star hits a soldier, sticks to him and explodes 3 s later; he dies and scores.
	[Fact]
	public void MortarStarSticksExplodesAndScores()
	{
		Game game = Game.Playing();
		string hit = game.Do("wait 14", "aim 1000 520", "press", "wait 0.3", "release", "wait 1.2", "look star(Clone)");
		Assert.Contains("sound hit", hit);
		Assert.Contains("batch/array1/Ship/star(Clone)", hit);
		string after = game.Do("wait 1.9", "look Explode(Clone)", "show");
		Assert.Contains("Explode(Clone)", after);
		Assert.Contains("texScore = +105", after);
		Assert.Contains("UI/score = 105", after);
	}

	// Job 13: the cannon's shells hit soldiers, then it reloads for 3 s with the chambering sound.
	[Fact]
	public void CannonShellsHitAndTheCannonReloads()
	{
		Game game = Game.Playing();
		game.Do("click SkillShowAndConceal", "click Cannon", "wait 14", "aim 1000 250", "press", "wait 0.2");
		int health = Health();
		string fired = game.Do("release", "wait 0.5");
		Assert.Contains("sound cannonFire", fired);
		int hits = System.Text.RegularExpressions.Regex.Matches(fired, "sound cannonHit").Count;
		Assert.NotEqual(0, hits);
		Assert.Equal(15 * hits, health - Health());	// 15 HP a hit at level 1
		string reloading = game.Do("press", "release", "wait 2.2");
		Assert.DoesNotContain("cannonFire", reloading);
		Assert.Contains("sound cannonChambering", reloading);
	}

	// Job 14: the howitzer's charged shells explode among the soldiers.
	[Fact]
	public void HowitzerShellsExplodeAmongSoldiers()
	{
		Game game = Game.Armed();
		string shot = game.Do("click Howitzer", "wait 16", "aim 1000 540", "press", "wait 0.3", "release", "wait 1.5", "show");
		Assert.Contains("sound howitzerFire", shot);
		Assert.Contains("demise", shot);
		Assert.Contains("texScore = +", shot);
	}

	// Job 15: the laser beam shows for 0.5 s and harms the soldiers in it; the Control shows again
	// once the laser is half charged (job 11).
	[Fact]
	public void LaserBeamHarmsTheSoldiersInIt()
	{
		Game game = Game.Armed();
		string first = game.Do("click LaserGun", "wait 10", "aim 1000 250", "press", "wait 0.1", "release", "look LaserBeam", "wait 0.6", "look LaserBeam");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(first, "barrel/LaserBeam "));
		Assert.Contains("Weapon/Control", game.Do("wait 1", "look Control"));
		string second = game.Do("wait 1.5", "press", "wait 0.1", "release", "wait 0.2", "show");
		Assert.Contains("animation person2(Clone) demiseCannon", second);
		Assert.Contains("texScore = +", second);
	}

	// Job 15: the beam lies along the barrel's angle: an 18° shot passes over a bird far off its line,
	// and a shot aimed at a bird overhead kills it.
	[Fact]
	public void AngledLaserBeamHitsWhatLiesOnItsLine()
	{
		Game game = Game.Armed();
		string beside = game.Do("click LaserGun", "wait 8.2", "aim 1000 501", "press", "wait 0.1", "release", "wait 0.6");
		Assert.DoesNotContain("birdDemise", beside);
		string aimed = game.Do("wait 10.5", "aim 798 691", "press", "wait 0.1", "release", "wait 0.5");
		Assert.Contains("animation bird birdDemise", aimed);
	}

	// Job 16: one torpedo a 20 s: it dives with a splash and explodes under a ship, killing its crew.
	[Fact]
	public void TorpedoDivesAndExplodesUnderAShip()
	{
		Game game = Game.Armed();
		string launched = game.Do("click Torpedo", "wait 1", "aim 1000 300", "press", "release", "wait 2", "press", "release");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(launched, "sound torpedoLaunch"));
		Assert.Contains("sound water", launched);
		string hit = game.Do("wait 12", "show");
		Assert.Contains("demise", hit);
		Assert.DoesNotContain("UI/score = 0 ", hit);
	}
}
