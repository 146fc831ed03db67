/*
 * A pickup inside a spawned golds group. Touching the battery removes it after 0.2 seconds with no
 * reward. Any other contact counts a diamond on Canva, shows a floating icon and plays the diamond
 * sound.
 */
using UnityEngine;

public class diamond : MonoBehaviour {
	public GameObject ImaDiamond;
	void OnCollisionEnter2D(Collision2D collision2D){
		if(collision2D.gameObject.name == "battery"){
			Destroy(gameObject,0.2f);
		}else{
			BonusPoint();
		}
		
	}
	void OnTriggerEnter2D(Collider2D collision2D){
		if(collision2D.gameObject.name == "battery"){
			Destroy(gameObject,0.2f);
		}else{
			BonusPoint();
		}
	}
	
	void BonusPoint(){
		Canva canv = GameObject.FindWithTag("GameController").GetComponent<Canva>();
		canv.diamonds++;

		GameObject golds = Instantiate(ImaDiamond,transform.position,Quaternion.identity) as GameObject;
		Transform goldst = golds.transform;
		goldst.parent = GameObject.FindWithTag("Finish").transform;
		goldst.localScale = new Vector3(1,1,1);

		// The icon's local x is clamped to -614..546, so a pickup at x 700 shows at 546.
		if(goldst.localPosition.x > 546){
			goldst.localPosition = new Vector3(546,goldst.localPosition.y,goldst.localPosition.z);
		}else if(goldst.localPosition.x < -614){
			goldst.localPosition = new Vector3(-614,goldst.localPosition.y,goldst.localPosition.z);
		}

		Destroy(golds,2f);
		transform.parent.parent.gameObject.GetComponent<instantiateGolds>().SoundDiamond();
		Destroy(gameObject);
	}
}
