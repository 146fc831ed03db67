/*
 * The shell spins, flickers its spark every 0.05 s and explodes after 3 s unless something ends it
 * sooner. Hitting a layer-9 soldier collider attaches it and damages that soldier. Touching an
 * explosion, a wave or the battery ends it with an explosion, a spray or plain removal.
 */
using UnityEngine;

//暗器
public class shell : MonoBehaviour {
	
	public GameObject projectile;//爆炸体
	public GameObject spray;
	public Transform spark;//暗器上方的火
	public float Multiple = 1;

	private void Start(){
		rigidbody2D.AddTorque(-20);//自旋
		
		Invoke ("Execute",3);//同弹幕爆炸时的爆炸
		InvokeRepeating("Spark",0,0.05f);//控制暗器上方的火产生忽闪的效果
	}
	
	private void Spark(){
		float randomNumber = Random.Range(0.3f,2);
		spark.localScale = new Vector2(randomNumber,randomNumber);
	}
	
	//与大楼士兵关联碰撞判定
	private void OnCollisionEnter2D(Collision2D collision2D){
		if(collision2D.gameObject.layer == 9 && gameObject.layer == 0){
			// Reparents to the object three levels above the hit collider; the soldier itself is
			// two levels up.
			transform.parent = collision2D.transform.parent.parent.parent;//获取预设上下级
			if(collision2D.gameObject.tag == "Respawn"){//防止后面加的士兵碰撞体在底层，新来的星又撞到碰撞体时会“死亡”两次的判定
				Transform rb = collision2D.transform.parent.parent;
				// With Multiple 1 the push is (51, -199, 0). The soldier loses 20 HP and is
				// checked for death.
				rb.rigidbody.AddForce(50 + Multiple,-200 + Multiple,0);
				rb.GetComponent<person>().HP -= 20;
				rb.GetComponent<person>().ZeroHp();
				// Leaving layer 0 stops this shell from damaging a soldier again.
				gameObject.layer = 1;//防止再“死亡”
			}
		}
	}
	
	//与弹幕和弹幕下洞碰撞判定
	private void OnTriggerEnter2D(Collider2D collision2D){
		string ff = collision2D.gameObject.name;
		if(ff == "Explode(Clone)"){
			// Touching another explosion sets this shell off at once.
			Execute();
		//与波浪碰撞爆炸判定
		}else if(ff == "wave2"){
			GameObject aa = Instantiate(spray,transform.position,spray.transform.rotation) as GameObject;
			Destroy(gameObject);
			Destroy(aa,1);			
		}else if(ff == "battery"){//防止和弹幕下洞触发时弹幕式爆炸效果
			Destroy(gameObject);
		}
	}
	
	//爆炸效果
	private void Execute(){
		Destroy(gameObject);
		GameObject clone;
		clone = Instantiate(projectile,transform.position,Quaternion.identity) as GameObject;
		Destroy(clone,0.5f);
	}
}
