/*
 * A charge-and-release launcher. Pressing the mouse starts charging: firingRate swings between 0
 * and 1000 at 1000 per second while the power bar shrinks. Releasing fires a shell that carries
 * that power, followed by a 1.2 second wait.
 */
using UnityEngine;

public class howitzer : MonoBehaviour {
	public GameObject projectile;//容器
	public Transform shoot;//子弹出口
	public Transform CforceStrip2;
	public Animator barrel;
	public MainCamera mainCamera;
	private float firingRate;
	private float nextFire;
	float fireRate = 1.2f;
	bool firingBo = true;
	bool butBo = false;
	// Update is called once per frame
	void LateUpdate () {
		if(mainCamera.IfHit == true && Time.time > nextFire){
			if(Input.GetMouseButtonDown(0)){
				butBo = true;
			}
			
			if(butBo == true){
				if(Input.GetMouseButtonUp(0)){
					nextFire = Time.time + fireRate;
					
					GameObject howitzerClone = Instantiate(projectile, shoot.position,shoot.rotation) as GameObject;
					howitzerClone.gameObject.GetComponent<howitzerShells>().firingRates = (short)firingRate;
					Destroy(howitzerClone,5);
					
					butBo = false;
					mainCamera.butHowitzer.fillAmount = firingRate = 0;
					// The hide is delayed because the line after this block reactivates the bar in
					// this same frame; the invoke hides it afterwards.
					Invoke("CforceStrip",0.01f);

					barrel.Play("barrel");
					
					audio.Play();//安装炮弹声
				}
				CforceStrip2.parent.active = true;
				
				if(firingRate <= 0){
					firingBo = true;
				}
				if(firingRate >= 1000){
					firingBo = false;
				}
				if(firingBo == true){
					firingRate += 1000*Time.deltaTime;
				}else{
					firingRate -= 1000*Time.deltaTime;
				}
				// The bar's width is the unused power, so firingRate 250 gives scale x 0.75.
				CforceStrip2.localScale = new Vector2(1 - firingRate/1000,1);
			}
		}
	}
	public void CforceStrip(){
		CforceStrip2.parent.active = false;
	}
}
