/*
 * A laser projectile that vanishes on first contact and leaves a 0.2 second hit effect. Solid
 * collisions with destroySphere skip the effect, but trigger contacts always show it.
 */
using UnityEngine;

public class laserColliderSphere : MonoBehaviour {
	public GameObject laserHit;
	void OnCollisionEnter2D(Collision2D other) {

		if(other.gameObject.name != "destroySphere"){
			GameObject laserh = Instantiate(laserHit,transform.position,transform.rotation) as GameObject;
			Destroy (laserh,0.2f);
		}
		Destroy(gameObject);
		
	}
	void OnTriggerEnter2D(Collider2D collision2D) {

		GameObject laserh = Instantiate(laserHit,transform.position,transform.rotation) as GameObject;
		Destroy (laserh,0.2f);
		Destroy(gameObject);
		
	}
}
