/*
 * The soldier gets random drag and HP at start, and its starting HP becomes its score value. It
 * can die three ways, each guarded by condition so it counts once. ZeroHp and FallIntoWave award
 * startHP through BonusPoint; Deduction takes a life through canva.LifeCount. Each frame it eases
 * upright and shows the limit object when tilted.
 */
using UnityEngine;
using UnityEngine.UI;

//人员（士兵）
public class person : MonoBehaviour {
	
	public bool playBo;//演出用
	public Animator ColDemise;//死亡动画
	public GameObject personLimitAngle;//保险栓动画
	public GameObject texScore;
	private Canva canva;
	private int startHP;//角色预设血量
	public int HP = 100;
	public bool condition = true;
	
	private void Start(){
		//播放注水动画
		if(transform.parent.name == "Vessel"){
			ColDemise.SetBool("default",true);
		}
		
		canva = GameObject.FindWithTag("GameController").GetComponent<Canva>();
		// The int overload excludes the upper bound, so drag is 1 to 4.
		rigidbody.drag = Random.Range(1,5);//阻力
		// An HP of 100 becomes 95 to 105, since the int upper bound is excluded.
		HP = Random.Range(HP-5,HP+6);//HP
		playBo = true;
		startHP = HP;
	}
	
	//死亡判定（被子弹杀死）
	public void ZeroHp(){
		if(HP <= 0 && condition){
			//加分
			BonusPoint();
			Invoke("AudioPlay",0.15f);
			//播放死亡动画
			if(canva.cannonBo){//根据弹幕配置选动画
				ColDemise.Play("demiseCannon");
			}else{
				ColDemise.Play("demise");
			}
			Destroy(gameObject,3);
			condition = false;
		}
	}
	
	//死亡判定（被波浪卷到海里）
	public void FallIntoWave(){
		if(condition){
			GameObject.FindWithTag("Player").GetComponent<Sounds>().Demise();
			//加分
			BonusPoint();
			if(Random.Range(0,2) == 0){
				Invoke("AudioWater",0.5f);
			}
			
			condition = false;
		}
		// Destruction is scheduled on every call, even when condition is already false.
		Destroy(gameObject,1);
	}
	
	//死亡判定（偷渡士兵死亡判定）
	public void Deduction(){
		if(condition){
			GameObject.FindWithTag("Player").GetComponent<Sounds>().Deduction();
			canva.LifeCount();//扣分
			Destroy(gameObject,0.2f);
			condition = false;
		}		
	}
	
	//人员死亡加分
	private void BonusPoint(){
		canva.score += startHP;
		canva.Score();
		//人员死亡加分显示
		GameObject sb = Instantiate(texScore,transform.position,Quaternion.identity) as GameObject;
		Transform textTransform = sb.transform; 
		textTransform.parent = GameObject.FindWithTag("Finish").transform;
		textTransform.localScale = new Vector3(1,1,1);//变回原大小
		//加分显示坐标限制
		if(textTransform.localPosition.x > 586){
			textTransform.localPosition = new Vector3(586,textTransform.localPosition.y,textTransform.localPosition.z);
		}else if(textTransform.localPosition.x < -636){
			textTransform.localPosition = new Vector3(-636,textTransform.localPosition.y,textTransform.localPosition.z);
		}
		textTransform.FindChild("texScore").GetComponent<Text>().text = "+" + startHP.ToString();
		Destroy(sb,2);
		//ai岸边位置人数减少
		transform.parent.GetComponent<Ai>().ChildrenNumber --;
	}

	private void AudioPlay(){	
		GameObject.FindWithTag("Player").GetComponent<Sounds>().Demise();
	}	
	private void AudioWater(){
		GameObject.FindWithTag("Player").GetComponent<Sounds>().Water3();
	}
	
	
	
	//士兵自动调整保险栓判定
	private void LateUpdate(){
		if(condition){
			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,0,0),Time.deltaTime*5);//保持角色直立
		float angle = Quaternion.Angle(transform.rotation,Quaternion.Euler(0,0,0));//获取已保证角色直立的旋转角
		// Past 22 degrees from upright the limit object shows. playBo then blocks the tilt
		// animation from replaying for 1.5 s.
		if(angle > 22){
			personLimitAngle.active = true;
			if(playBo){
				if(!canva.cannonBo){
				ColDemise.Play("tilt");
				}
				Invoke ("PlayBo", 1.5f);
				playBo = false;
			}
		}else{
			personLimitAngle.active = false;
		}
		}else{
			personLimitAngle.active = false;
		}
	}
	
	
	private void PlayBo(){
		playBo = true;
	}
}
