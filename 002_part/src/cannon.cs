/*
 * Fires a projectile when the mouse button is released while mainCamera.IfHit is set, then
 * enforces a 3 second cooldown.
 */
using UnityEngine;

public class cannon : MonoBehaviour {

	public GameObject projectile;//容器
	public Transform shoot;//子弹出口
	public Animator barrel;
	public AudioClip cannonChambering;
	public MainCamera mainCamera;
	private float nextFire;
	float fireRate = 3;
	// Update is called once per frame
	void LateUpdate () {
		if(mainCamera.IfHit == true && Time.time > nextFire && Input.GetMouseButtonUp(0)){
			nextFire = Time.time + fireRate;

			mainCamera.butCannon.fillAmount = 0;

			// The reload sound plays at 2.5 seconds, half a second before the next shot is
			// allowed.
			Invoke("PlayOneShot",fireRate - 0.5f);

			GameObject howitzerClone = Instantiate(projectile, shoot.position,shoot.rotation) as GameObject;
			Destroy(howitzerClone,2);

			barrel.Play("barrel");
			audio.Play();//安装炮弹声
		}
	}
	void PlayOneShot(){
		audio.PlayOneShot(cannonChambering);
	}
}
