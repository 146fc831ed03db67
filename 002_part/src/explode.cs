using UnityEngine;

public class explode : MonoBehaviour {
	public float radius  = 2;
	public float power  = 500;
	public int harm = 100;
	void Start () {
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (Collider hit in colliders) {
			if (hit && hit.rigidbody) {
				hit.rigidbody.AddExplosionForce(Random.Range(power - 200,power), explosionPos, radius);

				if(hit.gameObject.tag == "Respawn"){
					float distance = Vector3.Distance(transform.position,hit.transform.position);
					// Falls off linearly: at distance 1 of radius 2 harmPower is 0.5, so harm1 is
					// 100*0.5*2 = 100; a body whose pivot lies past the radius takes none.
					float harmPower = Mathf.Clamp(1 - distance/radius, 0, 1);

					float harm1 = harm*harmPower*2;

					if(transform.position.y < hit.transform.position.y){
						hit.rigidbody.AddForce(Vector3.up*(power-100)*harmPower);
					}else{
						hit.rigidbody.AddForce(-Vector3.up*power);
						harm1 = harm;
					}
					hit.GetComponent<person>().HP -= (int)harm1;
					hit.GetComponent<person>().ZeroHp();
				}
			}
		}
	}
}
