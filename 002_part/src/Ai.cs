/*
 * Keeps a ship afloat and sinks it once emptied. Start derives multiple from the camera's
 * mainMultiple and, by object name, repeats FixShip or FixVessel, which push up each force point
 * below local y 0. At ChildrenNumber 0, LateUpdate moves the object down and schedules Demise,
 * which fades the ship's sprites and destroys the parent.
 */
using UnityEngine;

//舰的名字命名规范:array.number 是数组.对应它数字例如:array0.1表示num[0]的第一号位置的舰艇

public class Ai : MonoBehaviour
{
	public	GameObject	ship;				//子物体舰艇
	/// <summary>
	/// With multiple 1.2, a point at local y -0.1 gets 20.4 times a random 1 to 3 in FixShip, cut
	/// to a short: 20, 40 or 61; FixVessel gives it 48.
	/// </summary>
	public	Transform[]	forces;				//控制沉没速度的参数点
	/// <summary>
	/// Downward speed once ChildrenNumber is 0; a Vessel overrides it at Start, e.g. ChildrenNumber
	/// 1 gives 0.3.
	/// </summary>
	public float	submergeSpeed = 0.3f;		//沉没速度
	public	float	multiple = 1f;				//特殊物倍率
	/// <summary>
	/// A byte, so the &lt;= 0 test in LateUpdate matches only 0; FireBalloon reads it too.
	/// </summary>
	public	byte	ChildrenNumber = 1;			//火球的子对象的个数
	/// <summary>
	/// Sprite alpha; each Demise call lowers it by one frame's deltaTime until the parent is
	/// destroyed.
	/// </summary>
	private float	colorShade = 1f;			//沉没时慢慢消失,colorShade是透视度
	
	void	Start () {
		//找到主摄像机的主管脚本,multiple = 现在的难度系数 * 0.1f + 0.9f
		multiple = GameObject.FindWithTag("MainCamera").GetComponent<MainCamera>().mainMultiple * 0.1f + 0.9f;
		//把自己的名字就是Gameobject，得到自己舰队祖先是先烈前辈父物体自己
		if(gameObject.name == "Ship"){
			//防沉没方法，0.035秒执行一次直到这个物体被摧毁
			InvokeRepeating("FixShip",0,0.035f);
		}
		else{
			//我的名字是Vessel则真好沉下去,击沉下沉的速度是0.3f
			if(gameObject.name == "Vessel"){
				//沉下去的速度是 0.2 + 子对象的个数 * 0.1f
				submergeSpeed = 0.2f + ChildrenNumber * 0.1f;
			}
			//我的子物体舰艇的质量 += multiple - 1f 当质量越大的时候不容易沉没
			ship.rigidbody.mass += multiple - 1f;
			//父对象回调用 0.04秒一次直到我Destroy了
			InvokeRepeating("FixVessel",0,0.04f);
		}
	}
	
	//如果我的名字是Ship，我就能调用这个方法，来使我的底部相对家长的平衡度
	void FixShip () {
		//迭代出所有参数点
		foreach(Transform	tran in forces){
			//得到父对象的y值
			float	fixing = tran.localPosition.y;
			//让当前位置得到y*转换我当前不同机体的位置值乘于除法数值170
			float	formothing = -fixing * 170f * Random.Range(1,4) * multiple;
			//如果fixing<0状态为真，就会向上施加力
			if(fixing < 0)tran.rigidbody.AddForce(UnityEngine.Vector2.up * (short)formothing);
		}
	}
	
	//如果我的名字是Vessel，我就能调用这个方法，来使我的舰体相对家长的平衡度
	void FixVessel () {
		//迭代出所有参数点
		foreach(Transform	tran in forces){
			//得到父对象的y值
			float	fixing = tran.localPosition.y;
			//让当前位置得到y*转换到当前不同机体的位置值乘于数值400
			float	formothing = -fixing * 400f * multiple;
			//如果fixing<0状态为真，就会向上施加力
			if(fixing < 0)tran.rigidbody.AddForce(UnityEngine.Vector2.up * (short)formothing);
		}
	}
	
	//获得一个子物体可能摧毁一个多一点时间
	void LateUpdate () {
		//如果但前对象的孩子编号小于等于0
		if(ChildrenNumber <= 0){
			//延迟2.0秒后执行Demise方法
			Invoke("Demise",2.0f);
			//相对自己当前位置的Transform向
			transform.Translate(-UnityEngine.Vector2.up * Time.deltaTime * submergeSpeed);
		}
		//如果当前对象的X轴值的位置小于-16.0f时
		if(transform.position.x < -16.0f)Destroy(transform.parent.gameObject);
	}
	
	//FireBalloon主管脚本的ChildrenNumber对象已经小于0时，但前火球对象被毁
	void Demise(){
		//如果透视的t成度颜值大于等于0
		if(colorShade > 0)colorShade -= Time.deltaTime;	//实秒的推移透视颜值度新的变回到0
		else Destroy(transform.parent.gameObject);	//不能再次执行
		//我的子物体舰艇SpriteRenderer组件我某一个孩子多个孩子的数组
		SpriteRenderer[]	forme = ship.GetComponentsInChildren<SpriteRenderer>();
		//遍历这个数组
		foreach(SpriteRenderer SR in forme)SR.color = new Color(1,1,1,colorShade);//改变颜色
	}
}
