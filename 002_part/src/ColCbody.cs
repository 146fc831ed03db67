using UnityEngine;

public class ColCbody : MonoBehaviour {
	
	public	Animator	Cbody;		//Cbody动画
	public	person		_person;	//person主管脚本
	public	GameObject	spray;		//水花图片
	
	//碰撞事件
	void	OnCollisionEnter2D(Collision2D collision2D){
		int forme = collision2D.gameObject.layer;	//得到一个“层”  、 这元素出现的  Collision2D 的元素构成碰撞的碰撞对象 int 的一个“层”
		//如果碰撞时的layer是0 Default或者8 battery
		if(forme == 0 || forme == 8){
			// Layers 0 and 8 hits are ignored when the object is named "cannonShell"; Play is
			// delayed by 0.15 s, and the cooldown is checked only when it runs.
			if(collision2D.gameObject.name != "cannonShell")//如果当前碰撞层的名字不为cannonShell
				Invoke("Play",0.15f);//播放声音
		}
	}
	
	//不可碰撞事件
	void	OnTriggerEnter2D(Collider2D collision2D){
		int	forme = collision2D.gameObject.layer;	//得到层的Collider2D的ColLayer足迹与att copy的layer
		//如果碰撞时的layer是0 Default或者8 battery
		if(forme == 0 || forme == 8){
			//如果当前碰撞层的名字不为cannonShell
			if(collision2D.gameObject.name != "cannonShell")
				//播放声音
				Invoke("Play",0.15f);
		}
		//碰撞时名字是wave2(水花)
		if(collision2D.gameObject.name == "wave2"){
			//播放水花效果
			GameObject aa = Instantiate(spray, transform.position, spray.transform.rotation) as GameObject;
			// The splash is removed after 1 s, and the person falls after the same 0.15 s delay
			// used for hits.
			Destroy(aa,1.0f);//摧毁水保证效果
			//小人在0.15秒后摔入水中
			_person.Invoke("FallIntoWave",0.15f);
		}
		//碰撞时名字是battery(战舰)
		else if(collision2D.gameObject.name == "battery"){
			//小人认为战舰在平地上
			_person.Deduction();
		}
	}
	
	/// <summary>
	/// playBo works as a shared 1.5 s cooldown across all body-part colliders, so several parts hit
	/// together cause one hit animation and sound.
	/// </summary>
	void	Play (){
		//person类进入条件的脚本，并且小人能播放动画完成条件（将打击存档移动设置为假，小人动画播放后真，小人播放动画载入表态存档）
		if(_person.condition == true && _person.playBo == true){
			Invoke("PlayBo",1.5f);
			Cbody.Play("ColCbody");	//撞击动画
			GameObject.FindWithTag("Player").GetComponent<Sounds>().Hit();
			_person.playBo = false;
		}
	}
	
	void	PlayBo (){
		_person.playBo = true;
	}
}
