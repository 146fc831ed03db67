/*
 * Each time this enters the wave2 trigger, it spawns a spray clone that is removed after one
 * second.
 */
using UnityEngine;

//鱼雷爆炸后继续浪花翻滚效果
public class splashSpray : MonoBehaviour {
	
	public GameObject spray;
	
	private void OnTriggerEnter2D(Collider2D collision2D){
		if (collision2D.gameObject.name == "wave2") {
			GameObject clone = Instantiate(spray,transform.position,spray.transform.rotation) as GameObject;
			Destroy(clone,1);
		}
	}
}
