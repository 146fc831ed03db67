/*
 * Holding the left button makes the firing force swing between 0 and 1500, shown by squeezing a
 * strip. Releasing launches a projectile with that force, resets the force and hides the strip. It
 * runs only while mainCamera.IfHit is true and the 0.8 s cooldown has passed.
 */
using UnityEngine;

//迫击炮
public class mortar : MonoBehaviour {
	
	public GameObject projectile;//子弹
	public Transform shoot;//射击位置
	public Transform CforceStrip2;
	public Animator barrel;//炮筒动画
	public MainCamera mainCamera;//脚本调用
	
	private float firingRate;//发射速率
	private float nextFire;//下次发射时间
	private float fireRate = 0.8f;//发射间隔时间
	private bool butBo;//屏蔽长按
	private bool firingBo = true;
	
	private void LateUpdate () {
	if(mainCamera.IfHit && Time.time > nextFire){
			if(Input.GetMouseButtonDown(0)){
				butBo = true;
			}
			// butBo is set only by a press made while firing is allowed, so a release needs a
			// matching earlier press.
			if(butBo == true){
			if(Input.GetMouseButtonUp (0)){
				nextFire = Time.time + fireRate;//发射间隔时间
				
				GameObject clone;
				clone = Instantiate(projectile,shoot.position,shoot.rotation) as GameObject;
				clone.rigidbody2D.AddRelativeForce(Vector2.right*firingRate);//引入速率（发射力度）
				
				butBo = false;
				
				firingRate = 0;
				mainCamera.butMortar.fillAmount = firingRate;
				// The strip is shown again later in this same frame, so it is hidden 0.01 s later.
				// The cooldown then keeps this block from running.
				Invoke ("CforceStrip",0.01f);
				barrel.Play("barrel");
				audio.Play();
			}	
			
			CforceStrip2.parent.active = true;//发射力度显示
			

				// The force rises at 2400 per second up to 1500, then falls back to 0. One rise
				// takes 1500/2400 = 0.625 s.
				if(firingRate <= 0){
					firingBo = true;
				}
				if(firingRate >= 1500){
					firingBo = false;
				}
				if(firingBo){
					firingRate += 2400 * Time.deltaTime;//发射力度显示效果
				}else{
					firingRate -= 2400 * Time.deltaTime;//发射力度显示效果 
				}
				// Strip width is 1 - force/1500: 1 at zero force, 0 at full force.
				CforceStrip2.localScale = new Vector2(1 - firingRate / 1500,1);//发射力度显示效果 
			}
		}
	}
	
	public void CforceStrip(){
		CforceStrip2.parent.active = false;//发射力度显示
	}
}
