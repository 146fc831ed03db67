using UnityEngine;

//AiCollision脚本 控制碰到气球出现奖励
public class AiCollider : MonoBehaviour {

	/// <summary>
	/// A trigger here always sets the hit object's activeObject flag, so every collider that can
	/// enter must carry an activeObject component.
	/// </summary>
	public Animator	cupEffects;			//杯子动画
	/// <summary>
	/// cup only counts up to 3, so each instance gives at most one copper, one silver and one gold
	/// cup; later "batch" hits still get destroyed but give no cup.
	/// </summary>
	private	byte	cup = 0;			//当前气球是全局的气球杯列表的序号
	/// <summary>
	/// Each non-batch, non-Bird hit adds 0.01, so after 50 such hits the parent batch speed is 2.5;
	/// the value is per instance and is never reset.
	/// </summary>
	private float	batchSpeed = 2.0f;	//当前气球是全局的气球速度
	
	//进入了触发的一瞬间
	void OnTriggerEnter2D(Collider2D collision2D){
		//得到这个气球的主管脚本的activeObject 碰到活动气球 = true
		collision2D.gameObject.GetComponent<activeObject>()._activeObject.active = true;
		//把GameObject名字给那怕名字
		string forme = collision2D.gameObject.name;
		//如果名字是batch
		if(forme == "batch"){
			//查找金币物体instantiateGolds的子物体instantiate然后让他主脚本CanceInv消除无敌
			collision2D.transform.Find("instantiateGolds").GetComponent<instantiateGolds>().CanceInv();
			//气球物体碰到障碍物时间过了60秒之后就摧毁气球物体
			Destroy(collision2D.gameObject,60f);
			//得到GameController的Canva主管脚本
			Canva canva = GameObject.FindWithTag("GameController").GetComponent<Canva>();
			//  气球是全局的cup < 3 就生成杯子金银铜   到着一下CUP是3就结束了不会再次生产金银铜杯子
			if(cup < 3){
				//  cup = 更新cup的个数
				cup ++;
				//如果当前气球是全局的气球杯列表的序号==1
				if(cup == 1){
					//本次第一个杯子是铜杯子的数量
					canva.copperCup ++;
					//播放铜杯子的动画
					cupEffects.Play("copperCup");
				}
				//如果当前气球是全局的气球杯列表的序号==2
				else if(cup == 2){
					//本次玩家的第二个杯子是银杯子的数量
					canva.silverCup ++;
					//播放第二个杯子的动画
					cupEffects.Play("silverCup");
				}
				//如果当前气球是全局的气球杯列表的序号==3
				else if(cup == 3){
					//本次玩家的第三个杯子是金杯子的数量
					canva.goldenCup ++;
					//播放第三个金杯子的动画
					cupEffects.Play("goldenCup");
				}
				//本次玩家得奖
				GameObject.FindWithTag("Player").GetComponent<Sounds>().Cheer();
			}
		}
		//如果碰到的GameObject名字不是Bird
		else if(forme != "Bird") {
			//气球脚本把速度+0.01 用来识别全局气球脚本得到气球的瞬速
			batchSpeed += 0.01f;
			 //把父物体的batch主管脚本的speed参数 = batchSpeed
			collision2D.transform.parent.GetComponent<batch>().speed = batchSpeed;
		}
	}
}
