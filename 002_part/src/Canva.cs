/*
 * Runs the game's UI state. Start loads progress from PlayerPrefs, wires the two slide buttons
 * through EventTriggerListener, then opens the menu, which saves and stops time. Time.timeScale,
 * PauseBo and colliderLayer together track paused versus playing: Pause toggles them, MenuOpen
 * sets timeScale 0, and CloseMenu restores 1 and defers MenuFalse by one second. LifeCount ends
 * the game at life 0, and the revival dialog either spends diamonds, doubling the next cost, or
 * opens the shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class Canva : MonoBehaviour {
	
	/// <summary>
	/// Right slide button, taken from towardsTheRight in Start; OnButtonDown compares the pressed
	/// object against it.
	/// </summary>
	private	Button		button1;			//向右滑动按钮
	private	Button		button2;			//向左滑动按钮
	public Transform	towardsTheLeft;		//调用组件GameObject的Transform组件的方法
	public Transform	towardsTheRight;	//调用组件GameObject的Transform组件的方法
	/// <summary>
	/// Revival dialog; resurgenceConfirm chooses its path by comparing the deblocking text that
	/// GameOverResurgence wrote.
	/// </summary>
	public Transform	reminderOver;		//复活
	public	GameObject	menu;				//选项菜单界面
	/// <summary>
	/// Shown while playing and hidden while paused or in the menu, changed together with PauseBo.
	/// </summary>
	public	GameObject	colliderLayer;		//GameOver以及出现菜单时，将背景变灰度
	public	GameObject	AIs;				//造AI的实例物体
	public	GameObject  skills;				//技能兵种解锁
	public	GameObject	skillShowAndConceal;//技能兵种的Animator的主管脚本
	public	GameObject	mortar;				//迫击炮兵
	public	GameObject	cannon;				//舰载炮兵
	public	GameObject	torpedo;			//鱼雷轰炸机
	public	GameObject	howitzer;			//榴弹炮兵
	public	GameObject	laserGun;			//激光炮兵
	public	GameObject	pauseIma;			//暂停继续图片
	public	GameObject	playIma;			//游戏暂停事的播放图片
	public	GameObject	musicMuteIma;		//开启关闭音乐
	public	GameObject	soundMuteIma;		//开启关闭声音
	public	GameObject	gameOver;			//游戏结束时的缩小放大的复活鸟
	public	GameObject	ResurgenceEffectss;	//GameOver后复活巨轮
	public	GameObject	closeMenuOver;		//商店界面生命值发空改为复活巨轮禁止锁打开商店
	/// <summary>
	/// Enabled only while a slide button is held; plusOrMinus sets the scroll direction.
	/// </summary>
	public	Scenerys	_scenerys;			//为GameObject工作服务装技能兵种的时候滑动屏幕广告牌也滑动
	public	Animator	crossDissolve;		//菜单界面黑背景动画
	public	Animator	crossDissolveOver;	//GameOver背景动画
	public	Text		_life;				//生命值为0的时候游戏结束
	public	Text		_golds;				//玩家金币总数量
	public	Text		_score;				//玩家总得分数量
	public	int			score = 0;			//计分
	public	int			golds;				//玩家金币总数量存档
	public	int			diamonds;			//玩家钻石总数量存档
	public	int			scoreHistory;		//游戏最高分数
	/// <summary>
	/// A stored 0 means no save yet and becomes 1; Rank may raise it to _mainMultiple.
	/// </summary>
	public	int			rank;				//等级
	public	int			copperCup;			//玩家的第一个奖杯铜奖杯
	public	int			silverCup;			//玩家的第二个奖杯银奖杯
	public	int			goldenCup;			//玩家的第三个奖杯金奖杯
	/// <summary>
	/// Pushed in by MainCamera.Multiple, which then calls Rank.
	/// </summary>
	public	byte		_mainMultiple;		//游戏等级
	public	string		strRank = "菜鸟";	//每级别初始游戏评定称号
	public	byte		life = 5;			//玩家的生命值
	/// <summary>
	/// Doubles after each paid revival: 1, then 2, then 4.
	/// </summary>
	public	int			diamondConsume = 1;	//复活要消耗多少个钻石
	/// <summary>
	/// True only after Cannon or LaserGun; WeaponFalse clears it.
	/// </summary>
	public	bool		cannonBo = false;	//true就创建一个舰队，false就跳过
	public	bool		muteSound = false;	//声音的失真状态
	public	bool		muteMusic = false;	//音乐的失真状态
	/// <summary>
	/// True while playing; Pause flips it and LifeCount clears it at game over.
	/// </summary>
	public	bool		PauseBo;			//真是继续播放，假是暂停播放
	public	AudioSource[]	music;			//音乐组
	public	AudioSource[]	_sound;			//声音组
	
	void Start () {
		//得到按钮组件
		button1 = towardsTheRight.GetComponent<Button>();
		button2 = towardsTheLeft.GetComponent<Button>();
		//从EventTriggerListener类中名字button2 按下和抬起的传递数据，并且监听这些数据
		EventTriggerListener.Get(button2.gameObject).onDown = EventTriggerListener.Get(button1.gameObject).onDown = OnButtonDown;
		EventTriggerListener.Get(button2.gameObject).onUp = EventTriggerListener.Get(button1.gameObject).onUp = OnButtonUp;
		// A missing key reads as 0, which the check below turns into rank 1.
		rank = PlayerPrefs.GetInt("_rank");			//获得rank本地存储等级
		golds				= PlayerPrefs.GetInt("_golds");			//获得玩家金币总数量
		diamonds			= PlayerPrefs.GetInt("_diamonds");		//获得玩家钻石总数量
		scoreHistory		= PlayerPrefs.GetInt("_scoreHistory");	//获得玩家游戏最高分数
		copperCup			= PlayerPrefs.GetInt("_copperCup");		//获得玩家的第一个奖杯铜奖杯
		silverCup			= PlayerPrefs.GetInt("_silverCup");		//获得玩家的第二个奖杯银奖杯
		goldenCup			= PlayerPrefs.GetInt("_goldenCup");		//获得玩家的第三个奖杯金奖杯
		//如果等级=0
		if(rank == 0)rank = 1;					//i=1默认是第一等级，第一等级
		// Runs before the display refreshes, so play starts paused with the menu open and
		// saveProperty writes back the values just loaded.
		MenuOpen();									//呼叫了菜单页面
		Gold();										//查询子体后面的组件呼叫了Gold方法
		Score();									//查询子体后面的组件呼叫了Score方法
		Rank();										//查询子体后面的组件呼叫了Rank方法
		//得到数组
		foreach(AudioSource _audioSource in _sound)_audioSource.mute = muteSound;
		foreach(AudioSource _audioSource in music)_audioSource.mute = muteMusic;
	}
	
	//方法获取登记号项等级  金币 钻石  游戏历史分数 铜奖杯等
	void	saveProperty () {
		//本地存储登记号项等级rank
		PlayerPrefs.SetInt("_rank",rank);
		//本地存储玩家金币总数量
		PlayerPrefs.SetInt("_golds",golds);
		//本地存储玩家钻石总数量
		PlayerPrefs.SetInt("_diamonds",diamonds);
		//本地存储玩家的第一个奖杯铜奖杯
		PlayerPrefs.SetInt("_copperCup",copperCup);
		//本地存储玩家的第二个奖杯银奖杯
		PlayerPrefs.SetInt("_silverCup",silverCup);
		//本地存储玩家的第三个奖杯金奖杯
		PlayerPrefs.SetInt("_goldenCup",goldenCup);
		
		//本次游戏分数大于本地存储历史分数就更新历史分数
		if(score > scoreHistory){
			// Example: score 120 over history 100 saves 120 and updates the menu's history text; a
			// tie saves nothing.
			scoreHistory = score;
			menu.GetComponent<MenuImages>().imaScoreHistory.text = scoreHistory.ToString();
			//本地存储玩家游戏最高分数
			PlayerPrefs.SetInt("_scoreHistory",scoreHistory);
		}
	}
	
	//  ResurgenceEffectss GameObject给假
	void	ResurgenceEffectssFalse () {
		// Scheduled 3 s after a paid revival in resurgenceConfirm.
		ResurgenceEffectss.active = false;
	}
	
	//方法武器假搞呼叫一次执行下面代码
	void	WeaponFalse () {
		// Shared reset for every weapon method: all five weapon objects and cannonBo go false in
		// one chained assignment, so only the weapon enabled afterwards stays on.
		GameObject _gameObject = mortar;		//声明GameObject _gameObject.迫击炮
		cannon.active = laserGun.active = howitzer.active = torpedo.active = cannonBo = _gameObject.active = false; //关闭
		//播放自己的声音
		audio.Play();
	}
	
	//界面打开及关闭的方法呼叫自身确认是菜单界面
	void	MenuOpen () {
		// Shared entry for Start, Menu, Resource, NotBuyWeapons and the no-diamonds revival path;
		// every opening also saves progress through saveProperty and stops time.
		this.menu.active = true;
		//暂停所有音乐
		foreach(AudioSource _audioSource in music)_audioSource.Pause();
		this.colliderLayer.active = false;		//消除背景界面的colliderLayer黑背景界面及gameover黑背景为真GameObject
		this.crossDissolve.Play("fade-in");		//菜单界面黑背景动画
		saveProperty();							//调用宁一个方法保存所有存档
		//暂停游戏
		Time.timeScale = 0;
	}
	
	//界面打开及关闭的方法呼叫自身确认是菜单界面
	void	MenuFalse () {
		// Runs 1 s after CloseMenu. With PauseBo true it restarts music on active GameObjects;
		// with it false it sets timeScale back to 0, undoing CloseMenu's resume, and hides
		// colliderLayer.
		this.crossDissolve.Play("fade-in");
		this.menu.active = false;
		//游戏正常进行状态则播放所有声音
		if(PauseBo == true){foreach(AudioSource _audioSource in music)if(_audioSource.gameObject.active)_audioSource.Play();}
		//游戏暂停状态则设定游戏暂停
		else{
			Time.timeScale = 0;
			this.colliderLayer.active = false;
		}
	}
	
	//等于true时监听按下按钮状态
	void	OnButtonDown (GameObject go) {
		// Both slide buttons route here; the pressed object picks the direction: right gives
		// plusOrMinus 1, left gives -1.
		_scenerys.enabled = true;									//场景开始滑动
		//翻转图片方向
		if(go == button1.gameObject)_scenerys.plusOrMinus = 1;		//技能兵种翻转图片方向向右
		if(go == button2.gameObject)_scenerys.plusOrMinus = -1;		//技能兵种翻转图片方向向左
	}
	
	//等于true时监听抬起按钮状态
	void	OnButtonUp (GameObject go) {
		_scenerys.plusOrMinus = 0;					//移动位置不变
		_scenerys.enabled = false;					//场景停止滑动
	}
	
	//等级
	public	void Rank(){
		//等级小于10并且小于游戏难度等级时，等级提升为难度等级
		if(rank < 10 && rank < _mainMultiple)rank = _mainMultiple;
		// Example: rank 3 with _mainMultiple 5 becomes 5 before the switch; rank 10 or more is
		// never raised, and a rank outside 1 to 10 leaves strRank as it was. The result is saved
		// only by the next saveProperty.
		switch(rank){
		case 1 :strRank = "菜鸟";break;
		case 2 :strRank = "新手";break;
		case 3 :strRank = "初级";break;
		case 4 :strRank = "中级";break;
		case 5 :strRank = "高手";break;
		case 6 :strRank = "达人";break;
		case 7 :strRank = "强者";break;
		case 8 :strRank = "大师";break;
		case 9 :strRank = "神级";break;
		case 10 :strRank = "大神";break;
		}
	}
	
	//显示本地金币数量
	public	void Gold () {
		_golds.text = golds.ToString();
	}
	
	//显示本地分数总数量
	public	void Score () {
		_score.text = score.ToString();
	}
	
	//减少生命数量
	public	void LifeCount () {
		//生命值-1，生命值为0的时候游戏会结束
		life--;
		//生命值UI的显示
		_life.text = life.ToString();
		//如果生命值==0
		if(life == 0){
			//gameover效果播放动画
			crossDissolveOver.Play("fade-out");
			//播放游戏结束的声音
			GameObject.FindWithTag("Player").GetComponent<Sounds>().GameOver();
			//gameover是黑背景为真GameObject
			gameOver.active = true;
			//音乐停止播放
			for(byte i = 0;i < music.Length;i++)	music[i].Pause();
			//关闭colliderLayer并进入暂停状态
			this.colliderLayer.active = PauseBo = false;
			//暂停游戏
			Time.timeScale = 0;
		}
	}
	
	//gameOver按下鼠标后重新加载游戏
	public	void GameOverCountersign () {
		// Reloads the Drama scene; values not yet written to PlayerPrefs are lost.
		Application.LoadLevel("Drama");
	}
	
	//生命值为0的时候复活查询钻石减去存档钻石值
	public	void GameOverResurgence () {
		//生命值为0的时候的复活对话框为真显示相当于UI
		reminderOver.active = true;
		//查询到子体deblocking组件的Text
		Text _font = reminderOver.Find("deblocking").GetComponent<Text>();
		//如果玩家钻石>=钻石要消耗的数量
		if(diamonds >= diamondConsume){
			//gameover屏幕上的复活对话框将消耗的字发生改变
			_font.text = "将消耗" + diamondConsume + "颗钻石";
			//gameover屏幕上的复活对话框将消耗的字的颜色发生改变
			_font.color = new Color(1.0f,1.0f,0.55f,1.0f);
			//gameover屏幕上的复活对话框确定字体发生改变
			reminderOver.Find("butConfirm/texConfirm").GetComponent<Text>().text = "确    定";
		}
		else{
			//fonr获得字体显示“钻石不足”
			_font.text = "钻石不足";
			//fonr获得字体颜色发生改变
			_font.color = new Color(1.0f,0.0f,0.0f,1.0f);
			//gameover屏幕上的复活对话框确定字体发生改变确定为购买
			reminderOver.Find("butConfirm/texConfirm").GetComponent<Text>().text = "立即获得";
		}
	}
	
	//生命值为0的时候的复活    gameover屏幕上的复活对话框确认按钮复活
	public	void resurgenceConfirm () {
		// Branches on the label text set by GameOverResurgence, so both strings must match. On the
		// paid path diamondConsume 1 charges 1 and becomes 2, life returns to 5, and Pause resumes
		// play when PauseBo is still false from LifeCount.
		Text _font = reminderOver.Find("deblocking").GetComponent<Text>();
		//如果gameover复活消耗的字就是"钻石不足"
		if(_font.text == "钻石不足"){
			//创建菜单项界面
			MenuOpen();
			//调用菜单方法
			menu.GetComponent<MenuImages>().Props();
			//商店界面生命值发空改为复活巨轮禁止锁打开商店
			closeMenuOver.active = true;
		}
		else{
			//复活成功扣除消耗的钻石
			diamonds -= diamondConsume;
			//将要消耗的钻石数翻倍，不停的增长
			diamondConsume *= 2;
			//保存钻石增减效果
			PlayerPrefs.SetInt("_diamonds",diamonds);
			//生命值改回来默认是5
			life = 5;
			//有5血UI
			_life.text = life.ToString();
			//gameover屏幕上的复活对话框确定字体动画退出
			crossDissolve.Play("fade-in");
			//gameover屏幕上退去
			crossDissolveOver.Play("fade-in");
			//游戏未暂停
			Pause();
			//屏幕上行出现巨轮效果
			ResurgenceEffectss.active = true;
			//巨轮效果3秒后消失
			Invoke("ResurgenceEffectssFalse",3.0f);
			//GameObject消失
			gameOver.active = false;
		}
		//生命值为0的时候的复活gameover屏幕上的复活对话框  为假相当于UI
		reminderOver.active = false;
	}
	
	//生命值为0的时候的如果用户点击了取消按钮了，gameover屏幕上的复活对话框将被退出
	public	void resurgenceCancel () {
		reminderOver.active = false;
	}
	
	//技能兵种播放动画
	public void SkillShowAndConceal () {
		//技能兵种的GameObject为真则隐藏
		if(skills.active)skills.active = false;
		//技能兵种的GameObject为假则显示
		else			 skills.active = true;
		//播放技能兵种的声音
		skillShowAndConceal.audio.Play();
	}
	
	//呼叫迫击炮兵
	public	void Mortar () {
		//初始方法
		WeaponFalse();
		mortar.active = true;	//toNew的GameObject为真
	}
	
	//呼叫舰载炮兵
	public	void Cannon () {
		//初始化方法
		WeaponFalse();
		// Cannon and LaserGun are the only weapon methods that set cannonBo.
		cannon.active = cannonBo = true;	//cannonBo为真就创建一个舰队
	}
	
	public	void Torpedo () {
		WeaponFalse();
		torpedo.active = true;	//toNew的GameObject为真
	}
	
	public	void Howitzer () {
		WeaponFalse();
		howitzer.active = true;	//toNew的GameObject为真
	}
	
	//呼叫激光炮兵
	public	void LaserGun () {
		//初始化方法
		WeaponFalse();
		laserGun.active = cannonBo = true;	//cannonBo为真就创建一个战舰
	}
	
	//暂停及继续游戏
	public	void Pause () {
		//如果PauseBo是真GameObject（播放）状态
		if(PauseBo == true){
			//音乐停止播放
			for(byte i =0;i < music.Length;i++)music[i].Pause();
			//背景界面的colliderLayer黑背景界面及gameover黑背景为假GameObject
			this.colliderLayer.active = PauseBo = false;
			//GameObject的暂停图片GameObject为假  、用来记录当前GameObject的状态停止时为假
			this.pauseIma.active = false;
			//播放图片播放图片的GameObject为真  、用来记录当前GameObject的状态停止时为真
			this.playIma.active = true;
			//暂停游戏
			Time.timeScale = 0;
		}
		//如果PauseBo是假GameObject（暂停）状态
		else{
			//循环播放所有声音
			for(byte i = 0;i < music.Length;i++)music[i].Play();
			//背景界面的colliderLayer黑背景界面及gameover黑背景为真GameObject
			this.colliderLayer.active = PauseBo = true;
			//GameObject的暂停图片GameObject为真  、用来记录当前GameObject的状态停止时为真
			this.pauseIma.active = true;
			//播放图片播放图片的GameObject为假  、用来记录当前GameObject的状态停止时为假
			this.playIma.active = false;
			//游戏开始
			Time.timeScale = 1f;
		}
		//播放本身开始播放（继续恢复）的声音
		audio.Play();
	}
	
	//静音切换效果的UI
	public 	void Music () {
		//如果当前静音关闭（有声音）
		if(muteMusic == true)musicMuteIma.active = muteMusic = false;
		//如果之前有声音，切换静音 、并播放音乐停止
		else musicMuteIma.active = muteMusic = true;
		//如果播放音乐停止
		foreach(AudioSource _audioSource in music)_audioSource.mute = muteMusic;
		//播放声音
		audio.Play();
	}
	
	//播放声音开启和关闭
	public	void Sound () {
		// Flips muteSound and its icon together, then applies the flag to every _sound source.
		if(muteSound == true)soundMuteIma.active = muteSound = false;	//如果声音被当组静音，muteSound = true回复声音
		else soundMuteIma.active = muteSound = true;	//如果播放音乐声音回复muteSound = false播放声音
		foreach(AudioSource _audioSource in _sound)_audioSource.mute = muteSound;	//如果播放音乐停止
		audio.Play();	//播放本身开始播放（继续恢复）的声音
	}
	
	/// <summary>
	/// Opens the menu on the personal information page; MainCamera calls this on Escape only while
	/// time is running.
	/// </summary>
	public	void Menu () {
		MenuOpen();
		menu.GetComponent<MenuImages>().PersonalInformation();
	}
	
	//菜单的主管脚本
	public	void Resource () {
		MenuOpen();
		menu.GetComponent<MenuImages>().Scenerys();
	}
	
	public	void NotBuyWeapons () {
		MenuOpen();
		menu.GetComponent<MenuImages>().Weapons();
	}
	
	public	void CloseMenu () {
		// Time resumes first because Invoke counts scaled time, so MenuFalse would never fire at
		// timeScale 0.
		Time.timeScale = 1;
		colliderLayer.active = true;
		crossDissolve.Play("fade-out");
		menu.audio.Play();
		Invoke("MenuFalse",1.0f);
	}
	
	public	void CloseMenuOver () {
		// Hides the shop lock and the menu directly, skipping MenuFalse, so timeScale and music
		// are left unchanged.
		closeMenuOver.active = menu.active = false;
	}
}
