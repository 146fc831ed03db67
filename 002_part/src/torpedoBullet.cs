/*
 * The torpedo moves forward at 1.7 units per second in local space. Below y -4.3 its collider
 * stops being a trigger, and an upward force and drag 5 slow it. A single spray marks its entry.
 * It explodes on layer-9 contact only while underwater.
 */
using UnityEngine;

//鱼雷子弹
public class torpedoBullet : MonoBehaviour {

	public GameObject spray;//出入海面时的水花效果
	public GameObject torpedoExplode;//爆炸效果
	private BoxCollider boxCollider;	
	private bool sprayBo = true;//控制水花只生成一次

	private void Start () {
		boxCollider = gameObject.GetComponent<BoxCollider>();
	}
	
	//子弹入水后速度调整
	private void LateUpdate () {
		transform.Translate (Vector2.right * Time.deltaTime * 1.7f,Space.Self);
	}
	
	//在水下时与海之间碰撞判定
	private void FixedUpdate () {
		if(transform.position.y <= -4.3f){
			boxCollider.isTrigger = false;
			//重力模拟
			rigidbody.AddForce(Vector2.up * 20);
			rigidbody.drag = 5;
			
			if(sprayBo){
				GameObject spron;
				spron  = Instantiate(spray,transform.position,spray.transform.rotation) as GameObject;
				Destroy(spron,1);
				sprayBo = false;
			}
		}
	}
	
	//与船的碰撞爆炸判定
	private void OnCollisionEnter(Collision collision){
		if(collision.gameObject.layer == 9){//船的layer
			// Contacts above y -4.2 are ignored, so a surfaced torpedo does not explode.
			if(transform.position.y <= -4.2f){
				GameObject explode = Instantiate(torpedoExplode,transform.position,torpedoExplode.transform.rotation) as GameObject;
				Destroy(gameObject);
				Destroy(explode,4);
			}
		}
	}
}
