/*
 * Drives a menu of four exclusive panels: personal information and trophies, scenery choice,
 * weapon upgrades and props. Levels, upgrade costs, the chosen scenery and weapon ownership are
 * read from PlayerPrefs in Start. The result methods push them into the shared canvas object and
 * the weapon effect components, and the values are saved again as they change. One reminder dialog
 * serves every purchase, and its deblocking text doubles as state. The buy methods set a question,
 * RemConfirm switches on that exact string to charge and grant, and the grant sets a new string
 * that the next confirm matches to close the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuImages : MonoBehaviour {

	public GameObject _personalInformation;
	public GameObject texTrophy;
	public GameObject _scenery;
	public GameObject _weapon;
	public GameObject _prop;
	public GameObject scenery1;
	public GameObject scenery2;
	public GameObject scenery3;
	public GameObject scenery4;
	public GameObject s1;
	public GameObject s2;
	public GameObject s3;
	public GameObject s4;
	public GameObject _spray;
	public GameObject reminder;
	public Transform Weapon;
	public Transform HowitzerShell;
	public Transform torpedoBullet;
	public Canva canvas;
	public explode _explode;
	public shell _shell;
	public howitzerExplode _howitzerExplode;
	public laserBeam _laserBeam;
	public torpedoExplode _torpedoExplode;
	
	public AudioClip deblockingAud;
	public AudioClip intensifyAud;

	public Text deblocking;
	public Text texConfirm;
	public Text imaGold;
	public Text imaDiamond;
	public Text imaScoreHistory;
	public Text imaRank;
	public Text texCopperCup;
	public Text texSilverCup;
	public Text texGoldenCup;
	public Text txtMorConsume;
	public Text txtMorResult;
	public Text txtCanConsume;
	public Text txtCanResult;
	public Text txtHowConsume;
	public Text txtHowResult;
	public Text txtLasConsume;
	public Text txtLasResult;
	public Text txtTorConsume;
	public Text txtTorResult;
	public Material _sprayMat1;
	public Material _sprayMat2;
	public Material _sprayMat3;
	public Material _sprayMat4;
	public cannonShell []_cannonShell;
	
	/// <summary>
	/// Scenery index 1 to 4; it is 0 when nothing was saved, in which case Start activates no
	/// scenery.
	/// </summary>
	private int sceneryStart;
	private int sce2;
	private int sce3;
	private int sce4;
	/// <summary>
	/// Each weapon keeps a level (Multiple) and the gold cost of its next upgrade (Consume). Level
	/// 0 means never upgraded, and its result method lifts it to 1.
	/// </summary>
	private int mortarMultiple;
	private int mortarConsume;
	private int cannonMultiple;
	private int cannonConsume;
	private int howitzerMultiple;
	private int howitzerConsume;
	/// <summary>
	/// The acq flags are 1 once that weapon has been bought with diamonds.
	/// </summary>
	private int acqHowitzer;
	private int laserMultiple;
	private int laserConsume;
	private int acqLaserGun;
	private int torpedoMultiple;
	private int torpedoConsume;
	private int acqTorpedo;
	
	void OnEnable()
	{
		// Refreshes the currency, score and rank labels from canvas each time the object is
		// enabled. Cup rows are only ever switched on here, never back off.
		imaGold.text = canvas.golds.ToString();
		imaDiamond.text = canvas.diamonds.ToString();
		imaScoreHistory.text = canvas.scoreHistory.ToString();
		imaRank.text = canvas.strRank;
		
		// The placeholder trophy text is hidden as soon as any cup exists.
		if(canvas.copperCup > 0)
		{
			texTrophy.SetActive(false);
			texCopperCup.transform.parent.gameObject.SetActive(true);
			texCopperCup.text = "x" + canvas.copperCup.ToString();
		}
		if(canvas.silverCup > 0)
		{
			texTrophy.SetActive(false);
			texSilverCup.transform.parent.gameObject.SetActive(true);
			texSilverCup.text = "x" + canvas.silverCup.ToString();
		}
		if(canvas.goldenCup > 0)
		{
			texTrophy.SetActive(false);
			texGoldenCup.transform.parent.gameObject.SetActive(true);
			texGoldenCup.text = "x" + canvas.goldenCup.ToString();
		}
	}
	void Start()
	{
		// PlayerPrefs.GetInt gives 0 for keys never saved, so a fresh start has no scenery chosen,
		// nothing bought and every weapon at level 0.
		sceneryStart = PlayerPrefs.GetInt("_sceneryStart");
		sce2 = PlayerPrefs.GetInt("_sce2");
		sce3= PlayerPrefs.GetInt("_sce3");
		sce4 = PlayerPrefs.GetInt("_sce4");
		acqHowitzer = PlayerPrefs.GetInt("_acqHowitzer");
		acqLaserGun = PlayerPrefs.GetInt("_acqLaserGun");
		acqTorpedo = PlayerPrefs.GetInt("_acqTorpedo");

		// A value of 1 hides that scenery's lock overlay, found as a child named deblocking under
		// the marker's parent.
		if(sce2 == 1) s2.transform.parent.Find("deblocking").gameObject.SetActive(false);
		if(sce3 == 1) s3.transform.parent.Find("deblocking").gameObject.SetActive(false);
		if(sce4 == 1) s4.transform.parent.Find("deblocking").gameObject.SetActive(false);
		// An owned weapon gets the usable skill icon in place of the locked one and loses its buy
		// button, the same changes the acquisition methods make at purchase time.
		if(acqHowitzer == 1)
		{
			canvas.skills.transform.Find("howitzer").gameObject.active = true;
			canvas.skills.transform.Find("howitzerNot").gameObject.active = false;
			_weapon.transform.Find("buyHowitzer").gameObject.SetActive(false);
		}
		if(acqLaserGun == 1)
		{
			canvas.skills.transform.Find("laserGun").gameObject.active = true;
			canvas.skills.transform.Find("laserGunNot").gameObject.active = false;
			_weapon.transform.Find("buyLaserGun").gameObject.SetActive(false);
		}
		if(acqTorpedo == 1)
		{
			canvas.skills.transform.Find("torpedo").gameObject.active = true;
			canvas.skills.transform.Find("torpedoNot").gameObject.active = false;
			_weapon.transform.Find("buyTorpedo").gameObject.SetActive(false);
		}

		// Applying the saved scenery also writes _sceneryStart again through ScenerFalse, with the
		// same value.
		switch(sceneryStart)
		{
		case 1:
			Scenery1();
			break;
		case 2:
			Scenery2();
			break;
		case 3:
			Scenery3();
			break;
		case 4:
			Scenery4();
			break;
		}

		// Runs the label refresh again, since Unity already called OnEnable once before Start on
		// first activation.
		OnEnable();

		// Each level and cost pair must be loaded before its result method runs, because that
		// method applies them to the effects and labels.
		mortarConsume = PlayerPrefs.GetInt("_mortarConsume");
		mortarMultiple = PlayerPrefs.GetInt("_mortarMultiple");
		resultMortar();

		cannonConsume = PlayerPrefs.GetInt("_cannonConsume");
		cannonMultiple = PlayerPrefs.GetInt("_cannonMultiple");
		resultCannon();

		howitzerConsume = PlayerPrefs.GetInt("_howitzerConsume");
		howitzerMultiple = PlayerPrefs.GetInt("_howitzerMultiple");
		resultHowitzer();

		laserConsume = PlayerPrefs.GetInt("_laserConsume");
		laserMultiple = PlayerPrefs.GetInt("_laserMultiple");
		resultLaserGun();

		torpedoConsume = PlayerPrefs.GetInt("_torpedoConsume");
		torpedoMultiple = PlayerPrefs.GetInt("_torpedoMultiple");
		resultTorpedo();
	}
	void Menus()
	{
		// Hides all four panels and plays the parent's audio source. The public panel methods call
		// this first, so exactly one panel is left visible.
		_personalInformation.SetActive(false);
		_scenery.SetActive(false);
		_weapon.SetActive(false);
		_prop.SetActive(false);
		transform.parent.audio.Play();
	}
	/// <summary>
	/// Clears every scenery and marker and saves sceneryStart, so callers must set the new index
	/// before calling it.
	/// </summary>
	void ScenerFalse()
	{
		scenery1.SetActive(false);
		scenery2.SetActive(false);
		scenery3.SetActive(false);
		scenery4.SetActive(false);
		s1.SetActive(false);
		s2.SetActive(false);
		s3.SetActive(false);
		s4.SetActive(false);
		PlayerPrefs.SetInt("_sceneryStart",sceneryStart);
	}
	void resultMortar()
	{
		// Level 13 is the top level, because IntensifyMortar upgrades only while the level is 12
		// or less. The cost row is hidden there.
		if (mortarMultiple == 13) {
			txtMorConsume.transform.parent.gameObject.SetActive (false);
				}
		// The tint ratio is level / 12. The label's green channel falls with it, so level 6 gives
		// green 0.5, and the same ratio sets the barrel glow alpha. Both use the level before the
		// 0-to-1 lift below.
		float resultModify = mortarMultiple / 12f;
		txtMorResult.color = new Color(1f,1 - resultModify,0f,1f);
		canvas.mortar.transform.Find("barrel/barrelSprite/golw").GetComponent<SpriteRenderer>().color = new Color(1f,1f,0.73f,resultModify);
		// Level 0 is raised to 1 and the base cost of 1000 is added, in memory only, and the
		// labels are left as they are. Otherwise the result label shows the level minus one, so
		// level 3 reads +2, and the cost label shows the next price.
		if (mortarMultiple == 0) {
			mortarMultiple ++;
			mortarConsume += 1000;
				}
		else {
			txtMorResult.text = "+" + (mortarMultiple - 1).ToString ();
			txtMorConsume.text = mortarConsume.ToString();
		}
		// Shell detail 01 is switched on from level 4 and detail 02 from level 8; neither is
		// switched off here.
		if(mortarMultiple >=8)
		{
			_shell.transform.Find("02").gameObject.SetActive(true);
		}
		else if(mortarMultiple >= 4)
		{
			_shell.transform.Find("01").gameObject.SetActive(true);
		}
		// Stats grow linearly with level. At level 1 harm is 100, power 300, radius 2.0 and scale
		// 1.0; at level 13 they are 220, 900, 3.2 and 2.2.
		_explode.harm = mortarMultiple * 10 + 90;
		_explode.power = mortarMultiple * 50 + 250;
		_explode.radius = mortarMultiple * 0.1f + 1.9f;
		float x = mortarMultiple * 0.1f + 0.9f;
		_explode.transform.localScale = new Vector2(x,x);
		_shell.Multiple = mortarMultiple * 0.1f + 0.9f;
	}
	void resultCannon()
	{
		// Follows the mortar scheme with a cap of 13 and a ratio of level / 12, and every shell in
		// _cannonShell gets the same settings.
		if (cannonMultiple == 13) {
			txtCanConsume.transform.parent.gameObject.SetActive (false);
				}
		float resultModify = cannonMultiple / 12.0f;
		txtCanResult.color = new Color (1f, 1 - resultModify, 0f, 1f);
		canvas.cannon.transform.Find("barrel/barrelSprite/golw").GetComponent<SpriteRenderer>().color = new Color(1f,1f,0.73f,resultModify) ;
		if (cannonMultiple == 0) {
			cannonMultiple ++;
			cannonConsume += 1000;
		} else {
			txtCanResult.text = "+" + (cannonMultiple - 1).ToString ();
			txtCanConsume.text = cannonConsume.ToString ();
		}
		foreach(cannonShell i in _cannonShell)
		{
		if(cannonMultiple >=8)
		{
			i.transform.Find("02").gameObject.SetActive(true);
		}
		else if(cannonMultiple >= 4)
		{
			i.transform.Find("01").gameObject.SetActive(true);
		}	
		// Harm is level + 14, so 15 at level 1 and 27 at level 13, and the raw level is passed on
		// as Multiple.
		i.harm = cannonMultiple + 14;
		i.Multiple = cannonMultiple;
		}
	}
	void resultHowitzer()
	{
		// The howitzer caps at 11, because IntensifyHowitzer upgrades only up to level 10. It
		// tints by level / 10, and its base cost is 2000.
		if (howitzerMultiple == 11) {
			txtHowConsume.transform.parent.gameObject.SetActive (false);
				}
		float resultModify = howitzerMultiple / 10.0f;
		txtHowResult.color = new Color (1f, 1 - resultModify, 0f, 1f);
		canvas.howitzer.transform.Find("barrel/barrelSprite/golw").GetComponent<SpriteRenderer>().color = new Color(1f,1f,0.73f,resultModify);
		if (howitzerMultiple == 0) {
			howitzerMultiple ++;
			howitzerConsume += 2000;
		} 
		else {
			txtHowResult.text = "+" + (howitzerMultiple - 1).ToString ();
			txtHowConsume.text = howitzerConsume.ToString ();
		}
		if(howitzerMultiple >= 5)
		{
			// Iterating a Transform visits its direct children, so every shell under HowitzerShell
			// gets its 01 detail from level 5.
			foreach( Transform Hion in HowitzerShell)
			{
				Hion.Find("01").gameObject.SetActive(true);
			}

		}
		// At level 1 harm is 38, power 110, radius 1.0 and scale 0.335; at level 11 they are 68,
		// 360, 2.0 and 1.335.
		_howitzerExplode.harm = howitzerMultiple * 3 + 35;
		_howitzerExplode.power = howitzerMultiple * 25 + 85;
		_howitzerExplode.radius = howitzerMultiple * 0.1f + 0.9f;
		float x = howitzerMultiple * 0.1f + 0.235f;
		_howitzerExplode.transform.localScale = new Vector2(x,x);
	}
	void resultLaserGun()
	{
		// The laser follows the howitzer scheme (cap 11, ratio level / 10) with a base cost of
		// 3000, and its beam detail sits under the canvas laserGun barrel.
		if (laserMultiple == 11) {
			txtLasConsume.transform.parent.gameObject.SetActive (false);
		}
		float resultModify = laserMultiple / 10.0f;
		txtLasResult.color = new Color (1f, 1 - resultModify, 0f, 1f);
		canvas.laserGun.transform.Find("barrel/barrelSprite/golw").GetComponent<SpriteRenderer>().color = new Color(1f,1f,0.73f,resultModify);
		if (laserMultiple == 0) {
			laserMultiple++;
			laserConsume += 3000;
		} else {
			txtLasResult.text = "+" + (laserMultiple - 1).ToString ();
			txtLasConsume.text = laserConsume.ToString ();
		}
		if(laserMultiple >= 5)
		{
			canvas.laserGun.transform.Find("barrel/LaserBeam/01").gameObject.SetActive(true);
		}
		// Only harm scales here: 100 at level 1 and 200 at level 11.
		_laserBeam.harm = laserMultiple * 10 + 90;
	}
	void resultTorpedo()
	{
		// The torpedo caps at 5 with a ratio of level / 4 and a base cost of 8000. Its glow sprite
		// sits directly under canvas.torpedo rather than under a barrel.
		if (torpedoMultiple == 5) {
			txtTorConsume.transform.parent.gameObject.SetActive (false);
		
		}
		float resultModify = torpedoMultiple / 4.0f;
		txtTorResult.color = new Color (1f, 1 - resultModify, 0f, 1f);
		canvas.torpedo.transform.Find("golw").GetComponent<SpriteRenderer>().color = new Color(1f,1f,0.73f,resultModify);
		if (torpedoMultiple == 0) {
			torpedoMultiple++;
			torpedoConsume += 8000;
		} else {
			txtTorResult.text = "+" + (torpedoMultiple - 1).ToString ();
			txtTorConsume.text = torpedoConsume.ToString ();
				}
		if(torpedoMultiple >= 2)
		{
			torpedoBullet.Find("01").gameObject.SetActive(true);
		}
		// Harm stays 300 at every level, while power rises from 1000 at level 1 to 1400 at level 5
		// and radius from 8 to 12.
		_torpedoExplode.harm = 300;
		_torpedoExplode.power = torpedoMultiple * 100 + 900;
		_torpedoExplode.radius = torpedoMultiple + 7;
	}
	void acquisitionHowitzer()
	{
		// RemConfirm calls this after taking the diamonds. It saves ownership, swaps the skill
		// icons and hides the buy button. It also hides the cancel button, so the new text can
		// only be confirmed, which closes the dialog.
		reminder.SetActive(true);
		acqHowitzer = 1;
		PlayerPrefs.SetInt("_acqHowitzer",acqHowitzer);
		deblocking.text = "已获得榴弹炮";
		canvas.skills.transform.Find("howitzer").gameObject.active = true;
		canvas.skills.transform.Find("howitzerNot").gameObject.active = false;
		_weapon.transform.Find("buyHowitzer").gameObject.SetActive(false);
		reminder.transform.Find("butCancel").gameObject.SetActive(false);
	}
	void acquisitionLaserGun()
	{
		// Same steps as acquisitionHowitzer, for the laser gun.
		reminder.SetActive(true);
		acqLaserGun = 1;
		PlayerPrefs.SetInt("_acqLaserGun",acqLaserGun);
		deblocking.text = "已获得激光炮";
		canvas.skills.transform.Find("laserGun").gameObject.active = true;
		canvas.skills.transform.Find("laserGunNot").gameObject.active = false;
		_weapon.transform.Find("buyLaserGun").gameObject.SetActive(false);
		reminder.transform.Find("butCancel").gameObject.SetActive(false);
	}
	void acquisitionTorpedo()
	{
		// Same steps as acquisitionHowitzer, for the torpedo.
		reminder.SetActive(true);
		acqTorpedo = 1;
		PlayerPrefs.SetInt("_acqTorpedo",acqTorpedo);
		deblocking.text = "已获得渔雷炮";
		canvas.skills.transform.Find("torpedo").gameObject.active = true;
		canvas.skills.transform.Find("torpedoNot").gameObject.active = false;
		_weapon.transform.Find("buyTorpedo").gameObject.SetActive(false);
		reminder.transform.Find("butCancel").gameObject.SetActive(false);
	}
	void acquisitionGold()
	{
		// Adds 5500 gold, refreshes canvas and the label, and saves the total; RemConfirm has
		// already taken and saved the diamond charge.
		reminder.SetActive(true);
		canvas.golds += 5500;
		canvas.Gold();
		imaGold.text = canvas.golds.ToString();
		PlayerPrefs.SetInt("_golds",canvas.golds);
		deblocking.text = "已获得5500金币";
		reminder.transform.Find("butCancel").gameObject.SetActive(false);
	}
	void acquisitionDiamond()
	{
		// Adds 25 diamonds and saves them; RemConfirm has already taken and saved the 6000 gold.
		reminder.SetActive(true);
		canvas.diamonds += 25;
		imaDiamond.text = canvas.diamonds.ToString();
		PlayerPrefs.SetInt("_diamonds",canvas.diamonds);
		deblocking.text = "已获得25颗钻石";
		reminder.transform.Find("butCancel").gameObject.SetActive(false);
	}
	void AcquisitionGold()
	{
		// Used whenever gold is short. The prompt turns red, and the confirm label changes unless
		// the prop panel is already open, because confirming this text opens that panel. RemCancel
		// restores both.
		reminder.SetActive(true);
		deblocking.color = new Color(1f,0f,0f,1f);
		deblocking.text = "金币不足";
		if(! _prop.active) texConfirm.text = "立即获得";
	}
	void AcquisitionDiamond()
	{
		// Unlike AcquisitionGold, this does not open the reminder, since each caller opens it
		// first.
		deblocking.color = new Color(1f,0f,0f,1f);
		deblocking.text = "钻石不足";
		if(! _prop.active) texConfirm.text = "立即获得";
	}
	void Deblocking()
	{
		// Closes the reminder, plays the unlock sound and takes 25 diamonds, saving the new total.
		reminder.SetActive(false);
		audio.PlayOneShot(deblockingAud);
		canvas.diamonds -= 25;
		imaDiamond.text = canvas.diamonds.ToString();
		PlayerPrefs.SetInt("_diamonds",canvas.diamonds);
	}
	public void PersonalInformation()
	{
		// Each panel method hides the others through Menus before showing its own.
		Menus();
		_personalInformation.SetActive(true);
	}
	public void Scenerys()
	{
		Menus();
		_scenery.SetActive(true);
	}
	public void Weapons()
	{
		Menus();
		_weapon.SetActive(true);
	}
	public void Props()
	{
		Menus();
		_prop.SetActive(true);
	}
	public void Scenery1()
	{
		// Sets this scenery's spray material and weapon height. sceneryStart is set before
		// ScenerFalse so that the new index is the one saved.
		_spray.renderer.material = _sprayMat1;
		sceneryStart = 1;
		Weapon.position = new Vector2(-7.294f,-2.325f);
		ScenerFalse();
		scenery1.SetActive(true);
		s1.SetActive(true);
	}
	public void Scenery2()
	{
		// Same as Scenery1, except for the material, the index and a weapon y of -2.641.
		_spray.renderer.material = _sprayMat2;
		sceneryStart = 2;
		Weapon.position = new Vector2(-7.294f,-2.641f);
		ScenerFalse();
		scenery2.SetActive(true);
		s2.SetActive(true);
	}
	public void Scenery3()
	{
		// Same as Scenery1 apart from the material and index; the weapon y is the same.
		_spray.renderer.material = _sprayMat3;
		sceneryStart = 3;
		Weapon.position = new Vector2(-7.294f,-2.325f);
		ScenerFalse();
		scenery3.SetActive(true);
		s3.SetActive(true);
	}
	public void Scenery4()
	{
		// Same as Scenery1, except for the material, the index and a weapon y of -2.587.
		_spray.renderer.material = _sprayMat4;
		sceneryStart = 4;
		Weapon.position = new Vector2(-7.294f,-2.587f);
		ScenerFalse();
		scenery4.SetActive(true);
		s4.SetActive(true);
	}
	public void AudioPlay()
	{
		transform.parent.audio.Play();
	}
	public void IntensifyMortar()
	{
		// Short gold takes the AcquisitionGold path, and with enough gold at level 13 the press
		// does nothing. Otherwise the cost is paid, the level rises and the next cost grows by
		// 1100 (1000, 2100, 3200 and so on). The result method then applies the new level, and
		// both values are saved.
		if(canvas.golds >= mortarConsume)
		{
			if(mortarMultiple <= 12)
			{
				canvas.golds -= mortarConsume;
				mortarMultiple ++;
				mortarConsume += 1100;
				resultMortar();
				canvas.Gold();
				imaGold.text = canvas.golds.ToString();
				audio.PlayOneShot(intensifyAud);
				PlayerPrefs.SetInt("_mortarConsume",mortarConsume);
				PlayerPrefs.SetInt("_mortarMultiple",mortarMultiple);
			}
		}
		else AcquisitionGold();
	}
	public void IntensifyCannon()
	{
		// Same pattern as the mortar, with cost steps of 1300 and a cap of 13.
		if(canvas.golds >= cannonConsume)
		{
			if(cannonMultiple <= 12)
			{
				canvas.golds -= cannonConsume;
				cannonMultiple ++;
				cannonConsume += 1300;
				resultCannon();
				canvas.Gold();
				imaGold.text = canvas.golds.ToString();
				audio.PlayOneShot(intensifyAud);
				PlayerPrefs.SetInt("_cannonConsume",cannonConsume);
				PlayerPrefs.SetInt("_cannonMultiple",cannonMultiple);
			}
		}
		else AcquisitionGold();
		
	}
	public void IntensifyHowitzer()
	{
		// Same pattern, with steps of 1500 after the 2000 base and a cap of 11.
		if(canvas.golds >= howitzerConsume)
		{
			if(howitzerMultiple <= 10)
			{
				canvas.golds -= howitzerConsume;
				howitzerMultiple ++;
				howitzerConsume += 1500;
				resultHowitzer();
				canvas.Gold();
				imaGold.text = canvas.golds.ToString();
				audio.PlayOneShot(intensifyAud);
				PlayerPrefs.SetInt("_howitzerConsume",howitzerConsume);
				PlayerPrefs.SetInt("_howitzerMultiple",howitzerMultiple);
			}
		}
		else AcquisitionGold();
	}
	public void IntensifyLaserGun()
	{
		// Same pattern, with steps of 1700 after the 3000 base and a cap of 11.
		if(canvas.golds >= laserConsume)
		{
			if(laserMultiple <= 10)
			{
				canvas.golds -= laserConsume;
				laserMultiple ++;
				laserConsume += 1700;
				resultLaserGun();
				canvas.Gold();
				imaGold.text = canvas.golds.ToString();
				audio.PlayOneShot(intensifyAud);
				PlayerPrefs.SetInt("_laserConsume",laserConsume);
				PlayerPrefs.SetInt("_laserMultiple",laserMultiple);
			}
		}
		else AcquisitionGold();
	}
	public void IntensifyTorpedo()
	{
		// Same pattern, with steps of 2000 after the 8000 base and a cap of 5.
		if(canvas.golds >= torpedoConsume)
		{
			if(torpedoMultiple <= 4)
			{
				canvas.golds -= torpedoConsume;
				torpedoMultiple ++;
				torpedoConsume += 2000;
				resultTorpedo();
				canvas.Gold();
				imaGold.text = canvas.golds.ToString();
				audio.PlayOneShot(intensifyAud);
				PlayerPrefs.SetInt("_torpedoConsume",torpedoConsume);
				PlayerPrefs.SetInt("_torpedoMultiple",torpedoMultiple);
			}
		}
		else AcquisitionGold();
	}
	public void buyHowitzer()
	{
		reminder.SetActive(true);
		// Only sets the question text, and nothing is charged until RemConfirm sees this exact
		// string. That is why it must match the case there character for character.
		if(canvas.diamonds >= 20)
		{
			deblocking.text = "消费20颗钻石购进榴弹炮吗?";
		}
		else AcquisitionDiamond();
	}
	public void buyLaserGun()
	{
		reminder.SetActive(true);
		if(canvas.diamonds >= 30)
		{
			deblocking.text = "消费30颗钻石购进激光炮吗?";
		}
		else AcquisitionDiamond();
	}
	public void buyTorpedo()
	{
		reminder.SetActive(true);
		if(canvas.diamonds >= 60)
		{
			deblocking.text = "消费60颗钻石购进渔雷炮吗?";
		}
		else AcquisitionDiamond();
	}
	public void buyGold()
	{
		reminder.SetActive(true);
		if(canvas.diamonds >= 25)
		{
			deblocking.text = "消费25颗钻石购买一箱金币吗?";
		}else AcquisitionDiamond();
	}
	public void buyDiamond()
	{
		reminder.SetActive(true);
		// The only offer here priced in gold, so a shortfall leads to the gold prompt.
		if(canvas.golds >= 6000)
		{
			deblocking.text = "消费6000金币购买一袋钻石吗?";
		}
		else AcquisitionGold();
	}
	public void RemConfirm()
	{
		// Dispatches on the reminder's current text, so every prompt set in this class needs a
		// case here with identical characters. Unmatched text falls through to the refresh below.
		switch(deblocking.text)
		{
		case "消费20颗钻石购进榴弹炮吗?":
			canvas.diamonds -= 20;
			PlayerPrefs.SetInt("_diamonds",canvas.diamonds);
			acquisitionHowitzer();
			break;
		case "消费30颗钻石购进激光炮吗?":
			canvas.diamonds -= 30;
			PlayerPrefs.SetInt("_diamonds",canvas.diamonds);
			acquisitionLaserGun();
			break;
		case "消费60颗钻石购进渔雷炮吗?":
			canvas.diamonds -= 60;
			PlayerPrefs.SetInt("_diamonds",canvas.diamonds);
			acquisitionTorpedo();
			break;
		case "消费25颗钻石购买一箱金币吗?":
			canvas.diamonds -= 25;
			PlayerPrefs.SetInt("_diamonds",canvas.diamonds);
			acquisitionGold();
			break;
		case "消费6000金币购买一袋钻石吗?":
			canvas.golds -= 6000;
			PlayerPrefs.SetInt("_golds",canvas.golds);
			acquisitionDiamond();
			break;
		// These acknowledgement texts come from the acquisition methods; confirming closes the
		// reminder and brings back its cancel button.
		case "已获得榴弹炮":
			reminder.SetActive(false);
			reminder.transform.Find("butCancel").gameObject.SetActive(true);
			break;
		case "已获得激光炮":
			reminder.SetActive(false);
			reminder.transform.Find("butCancel").gameObject.SetActive(true);
			break;
		case "已获得渔雷炮":
			reminder.SetActive(false);
			reminder.transform.Find("butCancel").gameObject.SetActive(true);
			break;
		case "已获得5500金币":
			reminder.SetActive(false);
			reminder.transform.Find("butCancel").gameObject.SetActive(true);
			break;
		case "已获得25颗钻石":
			reminder.SetActive(false);
			reminder.transform.Find("butCancel").gameObject.SetActive(true);
			break;
		// Shortfall prompts open the prop panel and reset the dialog through RemCancel.
		case "金币不足":
			Props();
			RemCancel();
			break;
		case "钻石不足":
			Props();
			RemCancel();
			break;
		case "要退出游戏吗?":
			Application.Quit();
			break;
		}
		// Runs after every case, so the labels match canvas after any charge or grant.
		canvas.Gold();
		imaGold.text = canvas.golds.ToString();
		imaDiamond.text = canvas.diamonds.ToString();
	}
	public void RemCancel()
	{
		// Undoes the red shortfall styling and restores the confirm label before hiding the
		// dialog.
		deblocking.color = new Color(1f,1f,0.55f,1f);
		texConfirm.text = "确    定";
		reminder.SetActive(false);
	}
	public void QuitGameBut()
	{
		// Confirming this question goes through RemConfirm, which calls Application.Quit.
		reminder.SetActive(true);
		deblocking.text = "要退出游戏吗?";
	}
}
