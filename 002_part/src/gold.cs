/*
 * A gold coin pickup whose height is set relative to a centre transform at start. The battery
 * removes it after 0.2 seconds without a reward. Any other contact adds goldSingle to Canva's
 * gold, calls Gold(), shows a "+10"-style label and plays the gold sound.
 */
using UnityEngine;

public class gold : MonoBehaviour {
	public Transform centre;
	public GameObject texGold;
	public byte goldSingle = 10;
	public float multiple;
	// Use this for initialization
	void Start () {
		// Awake of objects instantiated together runs before this Start, so a centre that sets its
		// height in Awake has already done so. For example, centre y 3 with multiple 0.5 gives y
		// 1.5, with x unchanged.
		transform.localPosition = new Vector2(transform.localPosition.x,centre.localPosition.y * multiple);
	}
	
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
		canv.golds += goldSingle;
		canv.Gold();

		GameObject golds = Instantiate(texGold,transform.position,Quaternion.identity) as GameObject;
		Transform goldst = golds.transform;
		goldst.parent = GameObject.FindWithTag("Finish").transform;
		goldst.localScale = new Vector3(1,1,1);

		if(goldst.localPosition.x > 576){
			goldst.localPosition = new Vector3(576,goldst.localPosition.y,goldst.localPosition.z);
		}else if(goldst.localPosition.x < -636){
			goldst.localPosition = new Vector3(-636,goldst.localPosition.y,goldst.localPosition.z);
		}

		goldst.FindChild ("texGold").GetComponent<UnityEngine.UI.Text>().text = "+" + goldSingle.ToString();

		Destroy(golds,2f);
		transform.parent.parent.gameObject.GetComponent<instantiateGolds>().SoundGold();
		Destroy(gameObject);
	}
}
