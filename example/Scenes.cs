// The host's part: builds the scenes "start" and "Drama" in code, as the engine would load them. Art
// is blank placeholders (SpriteRenderers without sprites, AudioClips with just a name).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene as a plain tree of GameObjects and wires every script field by hand.
/// Engine.Load looks the scene name up in the builders stored by Register, so Register must run
/// before Host.Launch.
/// </summary>
public static class Scenes
{
	/// <summary>The full-screen panels of the scene: the front-most open one takes the pointer.</summary>
	public static readonly HashSet<GameObject> Screens = new HashSet<GameObject>();

	public static void Register()
	{
		// Builders are only stored here. Each one runs later, inside Engine.Load, while the
		// loader's building flag holds back Awake and OnEnable until the whole tree exists.
		Host.Register("start", BuildStart);
		Host.Register("Drama", BuildDrama);
		Physics2D.IgnoreLayerCollision(10, 10);	// the laser beam and its sphere
		Physics2D.IgnoreLayerCollision(12, 0);	// the waves' markers and the AiCollider meet nothing else
		// Layer 12 is the layer used by Batch, Ship, Bird and the AiCollider; these two calls cut
		// it off from layers 0 and 10 only.
		Physics2D.IgnoreLayerCollision(12, 10);
		Physics2D.IgnoreLayerCollision(11, 13);	// coins and the revive effect
	}

	/// <summary>
	/// Coordinates are local to the parent. Under the UI root, which is scaled by 1/72, one local
	/// unit is therefore one pixel.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		return go;
	}
	/// <summary>
	/// Deactivates before returning, so it can wrap Make inline. Anything built inactive gets no
	/// Awake or OnEnable when the scene finishes loading, because Engine.Activate skips objects
	/// that are not active in the hierarchy.
	/// </summary>
	static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }
	/// <summary>
	/// Only registers the panel for Program.Reachable and does not hide it. Every use here wraps
	/// Hidden, so each screen starts closed.
	/// </summary>
	static GameObject Screen(GameObject go) { Screens.Add(go); return go; }
	static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }
	static AudioSource Source(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		if (clip != null) source.clip = new AudioClip(clip);
		return source;
	}
	// Every AudioClip field of a script gets a clip named after the field.
	static void Clips(Component script)
	{
		// GetFields() with no flags returns public fields only, inherited ones included. A
		// non-public AudioClip field is left null.
		foreach (FieldInfo f in script.GetType().GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
	}
	/// <summary>
	/// The Text goes on a new child named name, not on parent. The Text is returned so callers can
	/// store it in a script field.
	/// </summary>
	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}
	/// <summary>
	/// The listener is the button's only wiring. Program's click command invokes it by object name,
	/// taking the first match among reachable objects in hierarchy order, so with duplicate names
	/// the earlier one wins.
	/// </summary>
	static GameObject Click(string name, GameObject parent, UnityAction call)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Button>().onClick.AddListener(call);
		return go;
	}
	static GameObject Box(GameObject go, float width, float height, bool trigger)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return go;
	}
	/// <summary>
	/// A 3D counterpart of Box with a fixed depth of 1. It is used for the aim plane, hulls and
	/// keels, soldiers, the torpedo and the laser beam's script object.
	/// </summary>
	static GameObject Box3(GameObject go, float width, float height, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1);
		box.isTrigger = trigger;
		return go;
	}
	static Rigidbody2D Body2(GameObject go, bool kinematic, float gravityScale = 1)
	{
		Rigidbody2D body = go.AddComponent<Rigidbody2D>();
		body.isKinematic = kinematic;
		body.gravityScale = gravityScale;
		return body;
	}
	static Rigidbody Still(GameObject go)
	{
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.isKinematic = true;
		return body;
	}
	static SpriteRenderer Sprite(GameObject go) { return go.AddComponent<SpriteRenderer>(); }

	/// <summary>
	/// Nothing here is added to Screens. In Reachable, FindLastIndex then gives -1 and Math.Max
	/// turns that into 0, so every active object, including the Load button, can be clicked.
	/// </summary>
	static void BuildStart()
	{
		GameObject cam = Make("Main Camera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		MainCameraStart start = Add<MainCameraStart>(cam);
		Source(cam, "click");
		// The camera sits at z -10, so local z 10 places the UI on the z = 0 plane with everything
		// else.
		GameObject ui = Make("UI", cam, 0, 0, 10);
		start.fadeOut = Add<Animator>(Make("fadeOut", ui));
		Click("Load", ui, start.Load);
	}

	/// <summary>
	/// Build order is hierarchy order. AllActive walks that order for the show and look commands,
	/// and Reachable uses it to find the front-most open screen.
	/// </summary>
	static void BuildDrama()
	{
		// Screens is static and outlives a reload, so without this a second load of Drama would
		// keep the first load's destroyed panels.
		Screens.Clear();
		// The prefab root is inactive, so its templates never get messages. Engine.Clone copies
		// each template's own selfActive, and the templates themselves are active, so clones come
		// out active while hidden children such as "01" stay hidden.
		GameObject prefabs = Hidden(Make("prefabs"));
		Prefabs p = BuildPrefabs(prefabs);

		GameObject cam = Make("Main Camera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		MainCamera mainCamera = Add<MainCamera>(cam);
		mainCamera.persons = p.persons;

		GameObject soundsObject = Make("Sounds");
		soundsObject.tag = "Player";
		Clips(Add<Sounds>(soundsObject));
		AudioSource soundsSource = Source(soundsObject, null);
		AudioSource music = Source(Make("music"), "bgm");

		// The battlefield: backgrounds, aim plane (layer 2), water, battery (layer 8), edges.
		GameObject sceneryRoot = Make("Scenerys");
		Scenerys scenerys = Add<Scenerys>(sceneryRoot);
		// Disabled, so the loader still sends Awake but no OnEnable, Start or Update, since
		// Engine.Runs requires enabled.
		scenerys.enabled = false;
		scenerys.mainCamera = cam.transform;
		GameObject backgrounds = Make("backgrounds", sceneryRoot, 4.45f, 0, 9.34f);
		var sceneries = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			sceneries[i] = Make("scenery" + (i + 1), backgrounds);
			Sprite(sceneries[i]);
			// Only scenery1 starts active. The four backgrounds go to MenuImages as scenery1 to
			// scenery4 further down, beside the marks s1 to s4, of which likewise only the first
			// is active.
			if (i > 0) sceneries[i].SetActive(false);
		}
		GameObject sand = Make("sand2", sceneryRoot, 16, 5.258f, 4.79f);
		Sprite(sand);
		scenerys.backgrounds = new[] { backgrounds.transform };
		scenerys.sand2s = new[] { sand.transform };

		// 90 by 10.5 centred at (20, 0.75), so it spans x -25 to 65 and y -4.5 to 6.
		GameObject aim = Box3(Make("aimPlane", null, 20, 0.75f, 0), 90, 10.5f, true);
		aim.layer = 2;
		GameObject forceStrip = Make("forceStrip");
		mainCamera.forceStrip = forceStrip.transform;
		Body2(Box(Make("wave2", null, 20, -4.8f), 100, 0.6f, true), true);
		GameObject battery = Box(Make("battery", null, -7.3f, -2.65f), 2.4f, 2.7f, true);
		battery.layer = 8;
		Body2(battery, true);
		// Unlike the other field pieces, this is a solid collider, not a trigger, and it has no
		// Rigidbody2D.
		Box(Make("destroySphere", null, 60, 0), 1, 30, false);

		// The UI, carried by the camera: 72 pixels a unit, 0,0 at the screen's centre.
		GameObject ui = Make("UI", cam, 0, 0, 10);
		ui.tag = "Finish";
		// With this scale, a UI child at local x 72 sits one world unit right of the screen's
		// centre.
		ui.transform.localScale = new Vector3(1 / 72f, 1 / 72f, 1);
		GameObject canvaObject = Make("Canva", ui);
		canvaObject.tag = "GameController";
		Canva canva = Add<Canva>(canvaObject);
		AudioSource click = Source(canvaObject, "click");
		canva.PauseBo = true;
		canva._scenerys = scenerys;
		canva.music = new[] { music };
		canva.crossDissolve = Add<Animator>(Make("crossDissolve", ui));
		canva.crossDissolveOver = Add<Animator>(Make("crossDissolveOver", ui));
		canva.colliderLayer = Make("colliderLayer", ui);
		canva.AIs = Make("AIs");
		canva._life = Label("life", ui, "5");
		canva._golds = Label("golds", ui, "0");
		canva._score = Label("score", ui, "0");
		Add<Gradient>(canva._score.gameObject);
		Click("Menu", ui, canva.Menu);
		Click("Resource", ui, canva.Resource);
		Click("NotBuyWeapons", ui, canva.NotBuyWeapons);
		GameObject pause = Click("Pause", ui, canva.Pause);
		canva.pauseIma = Make("pauseIma", pause);
		canva.playIma = Hidden(Make("playIma", pause));
		// Each mute image hangs under its button, and the field receives the hidden image. The
		// button object itself is referenced only by the hierarchy.
		canva.musicMuteIma = Hidden(Make("musicMuteIma", Click("Music", ui, canva.Music)));
		canva.soundMuteIma = Hidden(Make("soundMuteIma", Click("Sound", ui, canva.Sound)));
		// The empty listeners make both clicks do nothing by themselves. These objects are shared
		// with Scenerys below, and the left arrow starts hidden.
		canva.towardsTheLeft = Hidden(Click("towardsTheLeft", ui, () => { })).transform;
		canva.towardsTheRight = Click("towardsTheRight", ui, () => { }).transform;
		scenerys.towardsTheLeft = canva.towardsTheLeft.gameObject;
		scenerys.towardsTheRight = canva.towardsTheRight.gameObject;
		GameObject skillButton = Click("SkillShowAndConceal", ui, canva.SkillShowAndConceal);
		AudioSource skillsSound = Source(skillButton, "skills");
		canva.skillShowAndConceal = skillButton;

		// The skills panel: one button a weapon, the bought ones shown by MenuImages.
		GameObject skills = Hidden(Make("skills", ui));
		canva.skills = skills;
		// Each weapon's Button sits inside a named holder. The howitzer, laserGun and torpedo
		// holders start hidden, so even with the panel open only Mortar and Cannon appear in
		// Active and can be clicked.
		mainCamera.butMortar = Add<Image>(Click("Mortar", Make("mortar", skills), canva.Mortar));
		mainCamera.butCannon = Add<Image>(Click("Cannon", Make("cannon", skills), canva.Cannon));
		mainCamera.butHowitzer = Add<Image>(Click("Howitzer", Hidden(Make("howitzer", skills)), canva.Howitzer));
		mainCamera.butLaserGun = Add<Image>(Click("LaserGun", Hidden(Make("laserGun", skills)), canva.LaserGun));
		mainCamera.butTorpedo = Add<Image>(Click("Torpedo", Hidden(Make("torpedo", skills)), canva.Torpedo));
		Make("howitzerNot", skills);
		Make("laserGunNot", skills);
		Make("torpedoNot", skills);

		// Game over, the revive dialog, the revive effect.
		GameObject gameOver = Screen(Hidden(Make("gameOver", ui)));
		canva.gameOver = gameOver;
		Click("GameOverResurgence", gameOver, canva.GameOverResurgence);
		Click("GameOverCountersign", gameOver, canva.GameOverCountersign);
		GameObject reminderOver = Screen(Hidden(Make("reminderOver", ui)));
		canva.reminderOver = reminderOver.transform;
		Label("deblocking", reminderOver);
		GameObject overConfirm = Make("butConfirm", reminderOver);
		Click("resurgenceConfirm", overConfirm, canva.resurgenceConfirm);
		Label("texConfirm", overConfirm, "确    定");
		Click("resurgenceCancel", reminderOver, canva.resurgenceCancel);
		canva.closeMenuOver = Hidden(Click("CloseMenuOver", ui, canva.CloseMenuOver));
		// Drawn in hierarchy order: the HUD, the game-over screens, the menu (in Canva), then CloseMenuOver over it.
		canvaObject.transform.parent = ui.transform;
		// Reachable keeps only the last open member of Screens and what follows it. While the menu
		// is open, HUD buttons placed before it cannot be clicked, and anything after it, such as
		// CloseMenuOver, still can.
		canva.closeMenuOver.transform.parent = ui.transform;
		// 80 by 8 trigger centred at (20, -1) on layer 13. Register makes layer 13 ignore layer
		// 11, the coins.
		GameObject revive = Hidden(Box(Make("ResurgenceEffectss", null, 20, -1), 80, 8, true));
		revive.layer = 13;
		Add<ResurgenceEffectss>(revive);
		Body2(revive, true);
		canva.ResurgenceEffectss = revive;

		// The weapons, each with its barrel turned by the shared Control.
		GameObject weapon = Make("Weapon", null, -7.294f, -2.325f);
		GameObject control = Hidden(Make("Control", weapon, 0, 0.3f));
		// The same hidden Control transform is handed to the barrel of every gun built by Gun:
		// mortar, cannon, howitzer and laser, but not the torpedo.
		Add<Control>(control).forceStrip = forceStrip.transform;
		mainCamera._Control = control;
		// Each Gun call overwrites these two, so a gun's barrel and shoot fields must be set
		// before the next Gun call.
		Animator barrelAnimator;
		Transform shoot;
		GameObject mortarObject = Gun("mortar", weapon, control, out barrelAnimator, out shoot);
		mortar mortarGun = Add<mortar>(mortarObject);
		mortarGun.projectile = p.star;
		mortarGun.shoot = shoot;
		mortarGun.barrel = barrelAnimator;
		mortarGun.mainCamera = mainCamera;
		mortarGun.CforceStrip2 = Make("bar", Hidden(Make("strip", mortarObject, 0, -1.2f))).transform;
		GameObject cannonObject = Hidden(Gun("cannon", weapon, control, out barrelAnimator, out shoot));
		cannon cannonGun = Add<cannon>(cannonObject);
		Clips(cannonGun);
		cannonGun.projectile = p.cannonShells;
		cannonGun.shoot = shoot;
		cannonGun.barrel = barrelAnimator;
		cannonGun.mainCamera = mainCamera;
		GameObject howitzerObject = Hidden(Gun("howitzer", weapon, control, out barrelAnimator, out shoot));
		howitzer howitzerGun = Add<howitzer>(howitzerObject);
		howitzerGun.projectile = p.howitzerShells;
		howitzerGun.shoot = shoot;
		howitzerGun.barrel = barrelAnimator;
		howitzerGun.mainCamera = mainCamera;
		howitzerGun.CforceStrip2 = Make("bar", Hidden(Make("strip", howitzerObject, 0, -1.2f))).transform;
		GameObject laserObject = Hidden(Gun("laserGun", weapon, control, out barrelAnimator, out shoot));
		laserGun laser = Add<laserGun>(laserObject);
		// shoot.parent is the barrel, so the beam sits beside shoot at the same offset of 1.6.
		GameObject beam = Hidden(Make("LaserBeam", shoot.parent.gameObject, 1.6f, 0));
		Hidden(Make("01", beam));
		// The two siblings named laserBeam differ. The first has a 3D trigger and the laserBeam
		// script. The second has a 2D trigger on layer 10, which Register keeps from meeting
		// colliderSphere, also on layer 10.
		laserBeam beamScript = Add<laserBeam>(Box3(Make("laserBeam", beam, 20, 0), 40, 2.5f, true));
		Box(Make("laserBeam", beam, 20, 0), 40, 2.5f, true).layer = 10;
		laser.laserBeam = beam;
		laser.projectile = p.colliderSphere;
		laser.mainCamera = mainCamera;
		// The torpedo is not built with Gun: it has no barrel, no Control and no shoot point, and
		// its Animator sits on the torpedo object itself.
		GameObject torpedoObject = Hidden(Make("torpedo", weapon));
		Sprite(Make("golw", torpedoObject));
		torpedo torpedoGun = Add<torpedo>(torpedoObject);
		torpedoGun.projectile = p.torpedoBullet;
		torpedoGun.anitorpedo = Add<Animator>(torpedoObject);
		torpedoGun.mainCamera = mainCamera;
		AudioSource mortarSound = Source(mortarObject, "mortarFire"), cannonSound = Source(cannonObject, "cannonFire");
		AudioSource howitzerSound = Source(howitzerObject, "howitzerFire"), torpedoSound = Source(torpedoObject, "torpedoLaunch");
		canva.mortar = mortarObject;
		canva.cannon = cannonObject;
		canva.howitzer = howitzerObject;
		canva.laserGun = laserObject;
		canva.torpedo = torpedoObject;

		// The menu and its pages.
		GameObject menu = Screen(Hidden(Make("menu", canvaObject)));
		canva.menu = menu;
		MenuImages images = Add<MenuImages>(menu);
		AudioSource page = Source(menu, "page");
		// Eight sources in this order: Sounds, click, skills, page, then mortar, cannon, howitzer
		// and torpedo fire. The laser gun has no source, and music is kept apart. This has to come
		// after page is created on the line above.
		canva._sound = new[] { soundsSource, click, skillsSound, page, mortarSound, cannonSound, howitzerSound, torpedoSound };
		Clips(images);
		images.canvas = canva;
		images.Weapon = weapon.transform;
		images._spray = p.spray;
		images._sprayMat1 = new Material("spray1");
		images._sprayMat2 = new Material("spray2");
		images._sprayMat3 = new Material("spray3");
		images._sprayMat4 = new Material("spray4");
		images._explode = p.explode;
		images._shell = p.shell;
		// Reads the three cannonShell scripts of the template, in child order (y -0.4, 0, 0.4).
		// These are the template's own scripts, not a clone's.
		images._cannonShell = p.cannonShells.transform.Cast<Transform>().Select(shell => shell.GetComponent<cannonShell>()).ToArray();
		images.HowitzerShell = p.howitzerShells.transform;
		images._howitzerExplode = p.howitzerExplode;
		images._laserBeam = beamScript;
		images.torpedoBullet = p.torpedoBullet.transform;
		images._torpedoExplode = p.torpedoExplode;
		Click("PersonalInformation", menu, images.PersonalInformation);
		Click("Scenerys", menu, images.Scenerys);
		Click("Weapons", menu, images.Weapons);
		Click("Props", menu, images.Props);
		Click("AudioPlay", menu, images.AudioPlay);
		Click("CloseMenu", menu, canva.CloseMenu);
		Click("QuitGameBut", menu, images.QuitGameBut);
		Click("AllDelete", menu, mainCamera.AllDelete);

		// Of the four pages, only this one is left active, so it shows whenever the menu becomes
		// visible before any page is switched.
		GameObject personal = Make("personalInformation", menu);
		images._personalInformation = personal;
		images.imaGold = Label("imaGold", personal);
		images.imaDiamond = Label("imaDiamond", personal);
		images.imaScoreHistory = Label("imaScoreHistory", personal);
		images.imaRank = Label("imaRank", personal);
		images.texTrophy = Make("texTrophy", personal);
		images.texCopperCup = Label("texCopperCup", Hidden(Make("copperCup", personal)));
		images.texSilverCup = Label("texSilverCup", Hidden(Make("silverCup", personal)));
		images.texGoldenCup = Label("texGoldenCup", Hidden(Make("goldenCup", personal)));

		GameObject sceneryPage = Hidden(Make("scenery", menu));
		images._scenery = sceneryPage;
		UnityAction[] choose = { images.Scenery1, images.Scenery2, images.Scenery3, images.Scenery4 };
		var marks = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject entry = Make("sc" + (i + 1), sceneryPage);
			marks[i] = Make("s" + (i + 1), entry);
			// For i = 0, s1 stays active with no deblocking child. For i = 1 to 3, the mark is
			// hidden and a deblocking object is added to the entry.
			if (i > 0) { marks[i].SetActive(false); Make("deblocking", entry); }
			Click("Scenery" + (i + 1), entry, choose[i]);
		}
		images.s1 = marks[0]; images.s2 = marks[1]; images.s3 = marks[2]; images.s4 = marks[3];
		images.scenery1 = sceneries[0]; images.scenery2 = sceneries[1]; images.scenery3 = sceneries[2]; images.scenery4 = sceneries[3];

		GameObject weaponPage = Hidden(Make("weapon", menu));
		images._weapon = weaponPage;
		Click("buyHowitzer", weaponPage, images.buyHowitzer);
		Click("buyLaserGun", weaponPage, images.buyLaserGun);
		Click("buyTorpedo", weaponPage, images.buyTorpedo);
		// The consume label goes straight into a MenuImages field through out, and the returned
		// "+0" result label into another.
		images.txtMorResult = Upgrade("Mortar", weaponPage, images.IntensifyMortar, "1000", out images.txtMorConsume);
		images.txtCanResult = Upgrade("Cannon", weaponPage, images.IntensifyCannon, "1000", out images.txtCanConsume);
		images.txtHowResult = Upgrade("Howitzer", weaponPage, images.IntensifyHowitzer, "2000", out images.txtHowConsume);
		images.txtLasResult = Upgrade("LaserGun", weaponPage, images.IntensifyLaserGun, "3000", out images.txtLasConsume);
		images.txtTorResult = Upgrade("Torpedo", weaponPage, images.IntensifyTorpedo, "8000", out images.txtTorConsume);

		GameObject propPage = Hidden(Make("prop", menu));
		images._prop = propPage;
		Click("buyGold", propPage, images.buyGold);
		Click("buyDiamond", propPage, images.buyDiamond);

		// The reminder comes after the menu's pages, so when it is open FindLastIndex lands on it,
		// and the menu's page and close buttons can no longer be clicked.
		GameObject reminder = Screen(Hidden(Make("reminder", menu)));
		images.reminder = reminder;
		images.deblocking = Label("deblocking", reminder);
		images.deblocking.color = new Color(1f, 1f, 0.55f, 1f);
		GameObject confirm = Make("butConfirm", reminder);
		Click("RemConfirm", confirm, images.RemConfirm);
		images.texConfirm = Label("texConfirm", confirm, "确    定");
		Click("RemCancel", Make("butCancel", reminder), images.RemCancel);

		// The waves, and the collider at the field's right edge that lets them in.
		GameObject aiCollider = Box(Make("AiCollider", null, 30, 9), 1, 2, true);
		aiCollider.layer = 12;
		Body2(aiCollider, true);
		Add<AiCollider>(aiCollider).cupEffects = Add<Animator>(Make("cupEffects", ui));
		// Entries are placed by world x and stored relative to their batch. For example, the Ship
		// at 40 in the batch at 70 gets local x -30.
		GameObject batch1 = Batch(70, p);
		Ship("Ship", batch1, 40, 2, p);
		Bird(batch1, 46, p);
		Ship("Vessel", batch1, 52, 1, p);
		Ship("FireBalloon", batch1, 58, 1, p);
		GameObject batch2 = Batch(300, p);
		Bird(batch2, 250, p);
		Ship("Ship", batch2, 280, 2, p);
		GameObject batch3 = Batch(310, p);
		Ship("Vessel", batch3, 305, 1, p);
		GameObject batch4 = Batch(900, p);
		Bird(batch4, 500, p);
		Ship("Ship", batch4, 520, 2, p);
		Ship("FireBalloon", batch4, 560, 1, p);
		// Then the same kinds again, two groups a wave and a group every 200 units (about a minute and a
		// half), for a long game.
		for (float x = 1000; x <= 3400; x += 400)
		{
			GameObject wave = Batch(x, p);
			for (float at = x - 380; at < x; at += 200)
			{
				Ship("Ship", wave, at, 2, p);
				Bird(wave, at + 10, p);
				Ship("Vessel", wave, at + 70, 1, p);
				Ship("FireBalloon", wave, at + 120, 1, p);
			}
		}
	}

	/// <summary>
	/// Builds gun → barrel (at y 0.3, holding the barrel script, an Animator and barrelSprite/golw)
	/// → shoot (1.6 along the barrel). It hands back the barrel's Animator and shoot through out.
	/// </summary>
	static GameObject Gun(string name, GameObject weapon, GameObject control, out Animator barrelAnimator, out Transform shoot)
	{
		GameObject gun = Make(name, weapon);
		GameObject barrelObject = Make("barrel", gun, 0, 0.3f);
		Add<barrel>(barrelObject).control = control.transform;
		barrelAnimator = Add<Animator>(barrelObject);
		Sprite(Make("golw", Make("barrelSprite", barrelObject)));
		shoot = Make("shoot", barrelObject, 1.6f, 0).transform;
		return gun;
	}

	static Text Upgrade(string name, GameObject page, UnityAction intensify, string price, out Text consume)
	{
		GameObject entry = Make("intensify" + name, page);
		Click("Intensify" + name, entry, intensify);
		consume = Label("consume", Make("price", entry), price);
		return Label("result", entry, "+0");
	}

	static GameObject Batch(float x, Prefabs p)
	{
		// Placed at y 9, the same height as the AiCollider, as a layer-12 trigger.
		GameObject batchObject = Box(Make("batch", null, x, 9), 1, 1, true);
		batchObject.layer = 12;
		Add<batch>(batchObject);
		// Here the activeObject targets the batch itself. In Ship and Bird it targets the hidden
		// child instead.
		Add<activeObject>(batchObject)._activeObject = batchObject;
		GameObject coins = Make("instantiateGolds", batchObject);
		instantiateGolds drops = Add<instantiateGolds>(coins);
		drops.golds = p.golds;
		Clips(drops);
		Source(coins, null);
		return batchObject;
	}

	// A ship, vessel or fire balloon that the AiCollider lets in, with its soldier markers.
	static void Ship(string name, GameObject batchObject, float x, byte soldiers, Prefabs p)
	{
		bool balloon = name == "FireBalloon";
		// The name counts the batch's children so far. In the first batch, instantiateGolds is
		// child 0, so Ship becomes array1; Bird then adds a child, so Vessel becomes array3 and
		// FireBalloon array4.
		GameObject wrapper = Box(Make("array" + batchObject.transform.Cast<Transform>().Count(), batchObject, x - batchObject.transform.position.x, 0), 1, 1, true);
		wrapper.layer = 12;
		// The wrapper is at y 9, so -9 puts a ship at world y 0, and 4.17 - 9 puts a balloon at
		// world y 4.17.
		GameObject aiObject = Hidden(Make(name, wrapper, 0, balloon ? 4.17f - 9 : -9));
		Add<activeObject>(wrapper)._activeObject = aiObject;
		Ai ai = Add<Ai>(aiObject);
		ai.ChildrenNumber = soldiers;
		if (balloon) Add<FireBalloon>(aiObject).childrenNumber = ai;
		// A deck, and a keel below it that stops a soldier pushed through the deck.
		GameObject hull = Box3(Make(balloon ? "basket" : "hull", aiObject, 0, balloon ? -1.2f : -2.775f), balloon ? 1.5f : 6, balloon ? 0.6f : 0.25f, false);
		hull.layer = 9;
		Box3(Make("keel", hull, 0, balloon ? -1.4f : -1.25f), balloon ? 1.5f : 6, 2.2f, false).layer = 9;
		Still(hull);
		Sprite(hull);
		ai.ship = hull;
		// Two kinematic Rigidbodies with no collider, 2 units either side of the hull's centre.
		ai.forces = new[] { Make("force", hull, -2, 0).transform, Make("force", hull, 2, 0).transform };
		foreach (Transform force in ai.forces) Still(force.gameObject);
		for (int i = 0; i < soldiers; i++)
		{
			// Spreads soldiers 1.2 apart around the centre. With 2 soldiers, (i - 0.5) × 1.2 gives
			// -0.6 and 0.6; with 1 soldier, it gives 0. Every marker gets all five person
			// templates.
			instantiatePerson marker = Add<instantiatePerson>(Make("instantiatePerson", aiObject, (i - (soldiers - 1) / 2f) * 1.2f, balloon ? -0.3f : -1.75f));
			marker.person1 = p.persons[0]; marker.person2 = p.persons[1]; marker.person3 = p.persons[2];
			marker.person4 = p.persons[3]; marker.person5 = p.persons[4];
		}
	}

	static void Bird(GameObject batchObject, float x, Prefabs p)
	{
		GameObject wrapper = Box(Make("Bird", batchObject, x - batchObject.transform.position.x, 0), 1, 1, true);
		wrapper.layer = 12;
		// The flock sits at local y -4.4 under a wrapper at y 9, which is world y 4.6. It is
		// hidden until its activeObject shows it.
		GameObject flock = Hidden(Make("birds", wrapper, 0, -4.4f));
		Add<activeObject>(wrapper)._activeObject = flock;
		GameObject birdObject = Box(Make("bird", flock), 0.8f, 0.5f, false);
		Body2(birdObject, true, 0);
		bird b = Add<bird>(birdObject);
		// Two Animators: one on the bird itself and one on the flock above it.
		b._bird = Add<Animator>(birdObject);
		b._bird2 = Add<Animator>(flock);
		b.spray = p.spray;
		b.plume = p.plume;
		b.texScore = p.texScore;
	}

	/// <summary>
	/// Holds the templates that BuildPrefabs makes under the hidden root, so BuildDrama can hand
	/// them to the scripts that clone them.
	/// </summary>
	sealed class Prefabs
	{
		public GameObject spray, star, cannonShells, howitzerShells, colliderSphere, torpedoBullet, texScore, plume, golds;
		public GameObject[] persons;
		public explode explode;
		public shell shell;
		public howitzerExplode howitzerExplode;
		public torpedoExplode torpedoExplode;
	}

	static Prefabs BuildPrefabs(GameObject root)
	{
		var p = new Prefabs();
		p.spray = Make("spray", root);
		Clips(Add<spray>(p.spray));
		Source(p.spray, null);
		Sprite(p.spray).material = new Material("spray1");
		p.plume = Make("plume", root);
		Sprite(p.plume);
		p.texScore = Make("texScore", root);
		// Label adds its own child, so the Text sits one level below the texScore template, in a
		// child also named texScore.
		Label("texScore", p.texScore);
		// texGold and ImaDiamond are not kept in Prefabs; only the coin scripts below reference
		// them.
		GameObject texGold = Make("texGold", root);
		Label("texGold", texGold);
		GameObject imaDiamond = Make("ImaDiamond", root);
		Sprite(imaDiamond);

		GameObject explodeObject = Box(Make("Explode", root), 2, 2, true);
		p.explode = Add<explode>(explodeObject);
		p.star = Box(Make("star", root), 0.3f, 0.3f, false);
		Body2(p.star, false);
		p.shell = Add<shell>(p.star);
		p.shell.projectile = explodeObject;
		p.shell.spray = p.spray;
		p.shell.spark = Make("spark", p.star).transform;
		// Hidden children are copied as hidden into each clone, since CloneTree copies selfActive.
		Hidden(Make("01", p.star));
		Hidden(Make("02", p.star));

		GameObject cannonEffects = Make("cannonEffects", root);
		Sprite(cannonEffects);
		p.cannonShells = Make("cannonShells", root);
		Source(p.cannonShells, "cannonHit");
		for (int i = -1; i <= 1; i++)
		{
			GameObject round = Box(Make("cannonShell", p.cannonShells, 0, i * 0.4f), 0.25f, 0.15f, false);
			// i runs -1 to 1, giving rounds at y -0.4, 0, 0.4 turned by -2°, 0° and 2°.
			round.transform.localRotation = Quaternion.Euler(0, 0, i * 2);
			Body2(round, false);
			Add<cannonShell>(round).cannonEffects = cannonEffects;
			Hidden(Make("01", round));
			Hidden(Make("02", round));
		}

		GameObject howitzerExplodeObject = Make("howitzerExplode", root);
		p.howitzerExplode = Add<howitzerExplode>(howitzerExplodeObject);
		p.howitzerShells = Make("howitzerShells", root);
		howitzerShells group = Add<howitzerShells>(p.howitzerShells);
		for (int i = -1; i <= 1; i++)
		{
			GameObject round = Box(Make("howitzerShell", p.howitzerShells, 0, i * 0.5f), 0.3f, 0.3f, false);
			round.transform.localRotation = Quaternion.Euler(0, 0, i * 4);
			Body2(round, false);
			howitzerShell s = Add<howitzerShell>(round);
			s._howitzerExplode = howitzerExplodeObject;
			s.spray = p.spray;
			// This points into the group's own tree, so Engine.Clone redirects it to the copy's
			// group. _howitzerExplode and spray lie outside the tree and keep pointing at the
			// templates.
			s.howitzerShells = group;
			Hidden(Make("01", round));
		}

		GameObject laserHit = Make("laserHit", root);
		Sprite(laserHit);
		p.colliderSphere = Box(Make("colliderSphere", root), 0.3f, 0.3f, false);
		p.colliderSphere.layer = 10;
		Body2(p.colliderSphere, false, 0);
		Add<laserColliderSphere>(p.colliderSphere).laserHit = laserHit;

		GameObject torpedoExplodeObject = Make("torpedoExplode", root);
		p.torpedoExplode = Add<torpedoExplode>(torpedoExplodeObject);
		// The template's position matters: with no position given, Engine.Clone places a copy at
		// the template's world position, here (-6.5, -3.2), since the prefab root sits at the
		// origin.
		p.torpedoBullet = Box3(Make("torpedoBullet", root, -6.5f, -3.2f), 0.8f, 0.25f, true);
		// A plain, non-kinematic 3D Rigidbody, unlike the 2D bodies of the other shells.
		p.torpedoBullet.AddComponent<Rigidbody>();
		torpedoBullet bullet = Add<torpedoBullet>(p.torpedoBullet);
		bullet.spray = p.spray;
		bullet.torpedoExplode = torpedoExplodeObject;
		Hidden(Make("01", p.torpedoBullet));
		Add<splashSpray>(Box(Make("splash", p.torpedoBullet), 0.8f, 0.25f, true)).spray = p.spray;

		p.persons = new GameObject[5];
		for (int n = 0; n < 5; n++) p.persons[n] = Soldier("person" + (n + 1), root, p);

		// A coin group: the centre coin, two coins placed from it, a low coin, and what they may become.
		GameObject diamondObject = Box(Make("diamond", root), 0.5f, 0.5f, true);
		diamondObject.layer = 11;
		// gold1 and gold2 below carry 20 and 50 as goldSingle, and the low goldN coin inside the
		// group carries 10.
		Add<diamond>(diamondObject).ImaDiamond = imaDiamond;
		GameObject gold1 = Coin("gold1", root, texGold, 20);
		GameObject gold2 = Coin("gold2", root, texGold, 50);
		p.golds = Make("golds", root);
		golds g = Add<golds>(p.golds);
		g.diamond = diamondObject; g.gold1 = gold1; g.gold2 = gold2;
		GameObject centre = Box(Make("goldCentre", p.golds), 0.5f, 0.5f, true);
		centre.layer = 11;
		Add<goldCentre>(centre).texGold = texGold;
		foreach (float side in new[] { -0.8f, 0.8f })
		{
			gold coin = Add<gold>(Box(Make("gold", p.golds, side, 0), 0.5f, 0.5f, true));
			coin.gameObject.layer = 11;
			// centre lies inside the golds tree, so each clone's side coins point at that clone's
			// own centre.
			coin.centre = centre.transform;
			coin.texGold = texGold;
			coin.multiple = 0.6f;
		}
		// Coin builds at the origin, so the position is set afterwards, 1.8 below the centre.
		Coin("goldN", p.golds, texGold, 10).transform.localPosition = new Vector3(0, -1.8f, 0);
		return p;
	}

	static GameObject Coin(string name, GameObject parent, GameObject texGold, byte golds)
	{
		GameObject coin = Box(Make(name, parent), 0.5f, 0.5f, true);
		coin.layer = 11;
		goldN script = Add<goldN>(coin);
		script.texGold = texGold;
		script.goldSingle = golds;
		return coin;
	}

	static GameObject Soldier(string name, GameObject root, Prefabs p)
	{
		// Soldiers use a 3D collider and a dynamic 3D Rigidbody on layer 9, the same layer as the
		// hulls and keels they stand on.
		GameObject soldier = Box3(Make(name, root), 0.6f, 1.6f, false);
		soldier.tag = "Respawn";
		soldier.layer = 9;
		soldier.AddComponent<Rigidbody>();
		person ps = Add<person>(soldier);
		ps.ColDemise = Add<Animator>(soldier);
		ps.texScore = p.texScore;
		ps.personLimitAngle = Hidden(Make("personLimitAngle", soldier, 0, 1.2f));
		Add<personLimitAngle>(ps.personLimitAngle)._person = soldier.transform;
		GameObject body = Make("body", soldier);
		ColCbody cbody = Add<ColCbody>(Part("Cbody", body, 0, 0, 0.5f, 0.7f));
		// Part has already added this Animator, which is why GetComponent finds it. The same holds
		// for head and leg.
		cbody.Cbody = cbody.GetComponent<Animator>();
		cbody._person = ps;
		cbody.spray = p.spray;
		ColChead head = Add<ColChead>(Part("Chead", body, 0, 0.55f, 0.35f, 0.35f));
		head.Chead = head.GetComponent<Animator>();
		head._person = ps;
		ColCrightLeg leg = Add<ColCrightLeg>(Part("CrightLeg", body, 0.1f, -0.6f, 0.25f, 0.5f));
		leg.CrightLeg = leg.GetComponent<Animator>();
		leg._person = ps;
		return soldier;
	}

	/// <summary>
	/// Each part gets a solid 2D collider, the Respawn tag, layer 9, an Animator and a
	/// SpriteRenderer, with no Rigidbody2D.
	/// </summary>
	static GameObject Part(string name, GameObject body, float x, float y, float width, float height)
	{
		GameObject part = Box(Make(name, body, x, y), width, height, false);
		part.tag = "Respawn";
		part.layer = 9;
		part.AddComponent<Animator>();
		Sprite(part);
		return part;
	}
}
