/*
 * Releasing the button while IfHit is true launches a torpedo, plays its sound and base animation,
 * and starts a 20 s cooldown. Each torpedo is removed after 20 s.
 */
using UnityEngine;

//鱼雷发射
public class torpedo : MonoBehaviour {

	public GameObject projectile;//子弹
	public Animator anitorpedo;//鱼雷运行的底座动画
	public MainCamera mainCamera;//脚本调用	
	
	private float nextFire;
	private float fireRate = 20f;
	
	private void LateUpdate () {
		if(mainCamera.IfHit && Time.time > nextFire && Input.GetMouseButtonUp(0)){
			nextFire = Time.time + fireRate;
			mainCamera.butTorpedo.fillAmount = 0;
			// No position is given, so the clone keeps the prefab's own placement.
			GameObject exceptTorpedoBullet = Instantiate(projectile) as GameObject;
			exceptTorpedoBullet.rigidbody.AddForce(Vector2.right * 150);
			Destroy(exceptTorpedoBullet,20);
			audio.Play();
			anitorpedo.Play("torpedo");
		}			
	}
}
