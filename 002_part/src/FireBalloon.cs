/*
 * Pins the balloon at height y while its Ai's ChildrenNumber is above 0; after that, Ai's sinking
 * moves it freely.
 */
using UnityEngine;

//FireBalloon脚本的作用敌方气球贼来骚扰
public class FireBalloon : MonoBehaviour {

	public Ai		childrenNumber;	//当前气球的脚本
	public float	y = 4.17f;		//敌方气球高度初始值是4.17f
	
	void	Update () {
		//如果敌方气球子集是>0
		if(childrenNumber.ChildrenNumber > 0) {
			//当前气球的位置x值不变，高度保持为y
			transform.position = new Vector2(transform.position.x,y);
		}
	}
}
