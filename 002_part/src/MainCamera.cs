using UnityEngine;
using UnityEngine.UI;		//技能的UI组件

public class MainCamera : MonoBehaviour {

	public	GameObject	_Control;		//除开始时父对象后边是MainCameraStart
	public	Transform	forceStrip;		//小人施加于子对象的力线
	public	Image		butMortar;		//  迫击炮 按钮组件
	public	Image		butCannon;		//  炮舰 按钮组件
	public	Image		butHowitzer;	//  榴弹炮 按钮组件
	public	Image		butLaserGun;	//  激光炮 按钮组件
	public	Image		butTorpedo;		//  鱼雷 按钮组件
	/// <summary>
	/// Goes up by one every 20 s after a 9 s delay; as a byte it wraps back to 0 after 255.
	/// </summary>
	public	byte		goldIncrement;
	public	GameObject[]persons;		//子对象
	public	bool		IfHit = true;	//主角攻击力线是否按下 、 目标击中状态
	public	byte		mainMultiple = 1;//难度倍数

	/// <summary>
	/// Every person is reset to mass 1 and HP 100 at scene start, and Multiple then raises these by
	/// 0.1 mass and 10 HP every 120 s.
	/// </summary>
	void	Start () {
		camera.aspect = 1.78f;	//保持 屏绑游戏 的Aspect Ratio（屏幕快宽比）全屏
		//Screen 类  、orientation 静态 and 屏幕方向 
		Screen.orientation = ScreenOrientation.LandscapeRight;	//向右摄像机支持左向右
		Screen.autorotateToLandscapeLeft = true;	//是否允许自动转动到左的风景
		Screen.autorotateToLandscapeRight = true;	//是否允许自动适应屏幕方向
		Screen.autorotateToPortrait = false;	//是否允许纵向自动转化
		Screen.autorotateToPortraitUpsideDown = false;	//是否允许纵向顶流转化
		Screen.sleepTimeout = -1;	//不会降到休眠的状态
		
		//气球基本金额，气球时间延迟（初始值，金额相加速度）
		InvokeRepeating("GoldIncrement",9.0f,20.0f);
		//难度倍数，基本金额除称（每过一定时间倍数成立）
		InvokeRepeating("Multiple",120.0f,120.0f);
		for(byte	j = 0;j<persons.Length;j++){
			persons[j].rigidbody.mass = 1;	//小人质量
			persons[j].GetComponent<person>().HP = 100;	//小人体力
		}
	}
	
	void	GoldIncrement () {
		goldIncrement ++;
	}
	
	void	Multiple () {
		mainMultiple ++;	//mainMultiple 难度倍数自动加1
		for(byte i = 0;i < persons.Length;i++){	//循环语句
			persons[i].rigidbody.mass += 0.1f;	//小人质量值逐步增加
			persons[i].GetComponent<person>().HP += 10;	//每过一定时间小人体力逐渐增加
		}
		//寻找父对象里名字是GameController下的Canva的脚本
		Canva	forme = GameObject.FindWithTag("GameController").GetComponent<Canva>();
		forme._mainMultiple = mainMultiple;		//调出脚本里的游戏基本等级属性
		forme.Rank();	//调出脚本里的方法
	}
	
	void	Update () {
		// Layer mask bit 2 means the ray only hits colliders on layer 2.
		int	enemyHit = (1 << 2);
		Ray	ray = camera.ScreenPointToRay(Input.mousePosition);	//摄像B类的私有屏幕方法
		if(Input.GetMouseButton(0)){
			RaycastHit	rayHit;	//投光碰撞入口
			if(Physics.Raycast(ray,out rayHit,Mathf.Infinity,enemyHit)){
				forceStrip.position = rayHit.point;	//更新施加力线位置
				IfHit = true;	//这是真的
			}
			else IfHit = false;	//这是假的
		}
		
		//技能兵种按钮随时间自动加满
		if(butMortar.fillAmount < 1)butMortar.fillAmount += 1.2f * Time.deltaTime;
		// Recharge times from empty: mortar about 0.83 s, cannon and laser 3 s, howitzer 1.25 s,
		// torpedo 20 s; all scale with Time.deltaTime, so they stop while paused.
		if(butCannon.fillAmount < 1)butCannon.fillAmount += Time.deltaTime / 3;
		if(butHowitzer.fillAmount < 1)butHowitzer.fillAmount += 0.8f * Time.deltaTime;
		if(butLaserGun.fillAmount < 1){
			butLaserGun.fillAmount += Time.deltaTime / 3;
			// _Control stays off until the laser is at least half charged, and this check runs
			// only while it is below full.
			_Control.active = false;
			if(butLaserGun.fillAmount >= 0.5f)_Control.active = true;
		}
		if(butTorpedo.fillAmount < 1)butTorpedo.fillAmount += Time.deltaTime / 20;
		//如果按下键盘的esc键
		if(Input.GetKeyDown(KeyCode.Escape) && Time.timeScale != 0)GameObject.FindWithTag("GameController").GetComponent<Canva>().Menu();
	}
	
	//删除所有存档
	public	void 	AllDelete () {
		PlayerPrefs.DeleteAll();	//删除所有东西
	}
}
