/*
 * A charged shell whose launch force is random between the stored power and just under twice that,
 * so 500 gives 500 to 999. It explodes on touching anything not named "bird". On entering wave2 it
 * has an even chance of splashing out.
 */
using UnityEngine;

public class howitzerShell : MonoBehaviour {
	public	GameObject	_howitzerExplode;
	public	GameObject	spray;
	public	howitzerShells howitzerShells;
	// Use this for initialization
	void Start () {
		short firSho = howitzerShells.firingRates;
		rigidbody2D.AddRelativeForce(Vector2.right * Random.Range(firSho,firSho*2));//发射炮弹
	}

	void OnCollisionEnter2D(Collision2D collision2D){
		if(collision2D.gameObject.name != "bird"){
			GameObject explode = Instantiate(_howitzerExplode,transform.position,_howitzerExplode.transform.rotation) as GameObject;
			Destroy (explode,0.5f);
			Destroy (gameObject);
		} 
	}
	void OnTriggerEnter2D(Collider2D collision2D){
		if(collision2D.gameObject.name == "wave2"){
			if(Random.Range(0,2) == 1){
				GameObject Spray = Instantiate(spray,transform.position,spray.transform.rotation) as GameObject;
				Destroy (gameObject);
				Destroy (Spray,1f);
			}
		} 
	}
}
