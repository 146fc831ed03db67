/*
 * Launched along its local right with a random force of 1500 to 2099. It is destroyed on any
 * collision. If it struck a Respawn-tagged collider on layer 9, it also pushes and damages the
 * person component two levels up.
 */
using UnityEngine;

public class cannonShell : MonoBehaviour {
	public GameObject cannonEffects;
	public int harm = 13;
	public int Multiple = 1;
	// Use this for initialization
	void Start () {
		rigidbody2D.AddRelativeForce(Vector2.right * Random.Range(1500,2100));//发射炮弹
	}
	void OnCollisionEnter2D(Collision2D collision2D){
		if(collision2D.gameObject.layer == 9 && collision2D.gameObject.tag == "Respawn"){
			Transform _transform = collision2D.transform.parent.parent;
			_transform.rigidbody.AddRelativeForce(new Vector2(30 + Multiple,-(50 + Multiple)));

			transform.parent.audio.Play();
			_transform.GetComponent<person>().HP -= harm;
			_transform.GetComponent<person>().ZeroHp();

			GameObject effects = Instantiate(cannonEffects,transform.position,cannonEffects.transform.rotation) as GameObject;
			Destroy(effects,.1f);
		}
		Destroy(gameObject);
	}
}
