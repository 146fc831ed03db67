/*
 * A breakable target that scores once when it is destroyed. Spawning plays the Bird sound. Fast
 * collisions and laser or explosion triggers run Demise1, which plays the death animation, adds a
 * point through the GameController's Canva, shows a floating "+1" and removes the grandparent
 * object after 3 seconds. Demise2 then lets the body fall half a second later.
 */
using UnityEngine;

public class bird : MonoBehaviour {
	public Animator _bird,_bird2;
	public GameObject spray,plume,texScore;
	/// <summary>
	/// Cleared at the end of Demise1, and both calls to Demise1 check it first, so a second hit
	/// awards nothing.
	/// </summary>
	bool demiseBo = true;
	// Use this for initialization
	void Start () {
		GameObject.FindWithTag("Player").GetComponent<Sounds>().Bird();
	}
	void OnCollisionEnter2D(Collision2D collision2D){
		// Impacts faster than 10 units/s relative speed kill the bird, except those from the
		// laser's colliderSphere clone; slower bumps only lock its rotation.
		if(collision2D.relativeVelocity.magnitude >10){
			if(collision2D.gameObject.name != "colliderSphere(Clone)" && demiseBo){
				Demise1();
				GameObject Plume = Instantiate(plume,transform.position,transform.rotation) as GameObject;
				Destroy(Plume,0.5f);
			}
		}else{
			rigidbody2D.fixedAngle = true;
		}
	}
	void OnTriggerEnter2D(Collider2D collision2D){
		if(collision2D.gameObject.name == "laserBeam" || collision2D.gameObject.name == "Explode(Clone)"){
			if(demiseBo){
				Demise1();
				rigidbody2D.isKinematic = true;
			}
		}else if(collision2D.gameObject.name == "wave2"){
			// Water removes the whole grandparent at once and awards no score.
			Destroy (transform.parent.parent.gameObject);
			GameObject Spray = Instantiate(spray,transform.position,spray.transform.rotation) as GameObject;
			Destroy(Spray,1f);
			if(demiseBo){
				GameObject.FindWithTag ("Player").GetComponent<Sounds>().BirdDemise();
			}
		}else if(collision2D.gameObject.name == "battery"){
			Destroy(transform.parent.parent.gameObject,1f);
		}
	}
	void Demise1(){
		Invoke("Demise2",0.5f);
		_bird.Play("birdDemise");
		_bird2.enabled = false;

		GameObject texS = Instantiate(texScore,transform.position,Quaternion.identity) as GameObject;
		Transform texST = texS.transform;
		texST.parent = GameObject.FindWithTag("Finish").transform;
		texST.localScale = new Vector3(1,1,1);

		if(texST.localPosition.x > 586){
			texST.localPosition = new Vector3(586,texST.localPosition.y,texST.localPosition.z);
		}else if(texST.localPosition.x < -636){
			texST.localPosition = new Vector3(-636,texST.localPosition.y,texST.localPosition.z);
		}
		texST.FindChild ("texScore").GetComponent<UnityEngine.UI.Text>().text = "+1";
		Canva can = GameObject.FindWithTag("GameController").GetComponent<Canva>();
		can.score++;
		can.Score();
		Destroy(texS,2f);
		GameObject.FindWithTag ("Player").GetComponent<Sounds>().BirdDemise();
		Destroy(transform.parent.parent.gameObject,3f);
		demiseBo = false;
	}
	void Demise2(){
		rigidbody2D.gravityScale = 1;
		rigidbody2D.isKinematic = false;
	}
}
