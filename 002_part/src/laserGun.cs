/*
 * Releasing the left mouse button, while mainCamera.IfHit is true and the cooldown has passed,
 * shows the laser beam for half a second and fires a projectile from the beam's position and
 * rotation.
 */
using UnityEngine;

//激光发射器
public class laserGun : MonoBehaviour {
	
	public GameObject laserBeam;//激光
	public GameObject projectile;//子弹
	public MainCamera mainCamera;//脚本调用
	
	private float nextFire;
	private float fireRate = 3f;//射击间隔时间

	public void LateUpdate () {
		if(Input.GetMouseButtonUp (0) && mainCamera.IfHit && Time.time > nextFire){
			// Starts a three-second cooldown and empties the button fill at the same moment.
			nextFire = Time.time + fireRate;
			mainCamera.butLaserGun.fillAmount = 0;
			laserBeam.active = true;
			Invoke("Close",0.5f);
			GameObject clone = Instantiate(projectile,laserBeam.transform.position,laserBeam.transform.rotation) as GameObject;
			clone.rigidbody2D.AddRelativeForce(Vector2.right*9000);
			Destroy(clone,2f);//延时摧毁
		}
	}
	
	public void Close(){
		laserBeam.active = false;
	}
}
