/*
 * Pushes every rigidbody with a 3D collider inside the blast radius, and each Respawn-tagged one
 * loses a flat 35 HP no matter how far it is from the centre.
 */
using UnityEngine;

public class howitzerExplode : MonoBehaviour {
	public float radius  = 1f;
	public float power  = 60f;
	public int harm = 35;
	// Use this for initialization
	void Start () {
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (Collider hit in colliders) {
			if (hit && hit.rigidbody){
				hit.rigidbody.AddExplosionForce(power, explosionPos, radius);
				if(hit.gameObject.tag == "Respawn"){
					hit.GetComponent<person>().HP -= harm;
					hit.GetComponent<person>().ZeroHp();
				}
			}
		}
	}
}
