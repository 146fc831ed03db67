/*
 * A 3D trigger that takes 200 HP from the person component of each Respawn-tagged collider it
 * touches, then calls ZeroHp.
 */
using UnityEngine;

public class laserBeam : MonoBehaviour {
	public int harm = 200;
	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.tag == "Respawn"){
			person personss = collision.transform.GetComponent<person>();
			personss.HP -= harm;
			personss.ZeroHp();
		}
	}
}
