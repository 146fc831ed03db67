/*
 * On spawn, every layer-9 rigidbody within radius (8 by default) gets an explosion force with
 * upward modifier 4. Respawn-tagged ones also lose harm HP and are checked through ZeroHp.
 */
using UnityEngine;

//鱼雷爆炸
public class torpedoExplode : MonoBehaviour {

	public float power = 1000;//爆炸力
	public int harm = 300;//杀伤
	public int radius = 8;//爆炸范围
	
	void Start () {
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (Collider hit in colliders) {
			if (hit && hit.rigidbody && hit.gameObject.layer == 9) {
				hit.rigidbody.AddExplosionForce(power, explosionPos, radius, 4);//爆炸力
				//杀伤士兵
				if(hit.gameObject.tag == "Respawn"){
					hit.GetComponent<person>().HP -= harm;
					hit.GetComponent<person>().ZeroHp();
				}
			}
		}
	}
}
