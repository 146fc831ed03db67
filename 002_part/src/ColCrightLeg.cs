/*
 * Right-leg version of the same hit reaction: contacts on layer 0 or 8, except cannonShell,
 * schedule Play 0.15 s later, which plays ColCrightLeg and the Hit sound only if person's
 * condition and playBo are true.
 */
using UnityEngine;

public class ColCrightLeg : MonoBehaviour {
	
	public	Animator	CrightLeg;	//CrightLeg动画
	public	person		_person;	//person主管脚本
	private	bool		soundBo;
	
	void	OnCollisionEnter2D(Collision2D collision2D){
		int	layer = collision2D.gameObject.layer;
		//如果碰撞时的layer是0 Default或者8 battery
		if(layer == 0 || layer == 8){
			if(collision2D.gameObject.name != "cannonShell")//如果当前碰撞层的名字不为cannonShell
				Invoke("Play",0.15f);//播放声音
		}
	}
	
	void	OnTriggerEnter2D(Collider2D collision2D){
		int	layer = collision2D.gameObject.layer;	//得到层的Collider2D的ColLayer足迹与att copy的layer
		//如果碰撞时的layer是0 Default或者8 battery
		if(layer == 0 || layer == 8){
			//如果当前碰撞层的名字不为cannonShell
			if(collision2D.gameObject.name != "cannonShell"){
				//播放声音
				Invoke("Play",0.15f);
			}
		}
	}
	
	void	Play (){
		//person类进入条件的脚本，并且小人能播放动画完成条件（将打击存档移动设置为假，小人动画播放后真，小人播放动画载入表态存档）
		if(_person.condition == true && _person.playBo == true){
			// playBo lives on person, so clearing it here also blocks any other part holding the
			// same person until PlayBo restores it 1.5 s later.
			Invoke("PlayBo",1.5f);
			CrightLeg.Play("ColCrightLeg");	//撞击动画
			GameObject.FindWithTag("Player").GetComponent<Sounds>().Hit();
			_person.playBo = false;
		}
	}
	
	void	PlayBo (){
		_person.playBo = true;
	}
}
