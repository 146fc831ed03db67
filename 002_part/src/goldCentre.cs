/*
 * The middle coin of a group: on Awake it sits at local x 0 and picks a random whole-number height
 * from 0 to 4. Pickup works as in gold.cs. Battery contact removes it after 0.2 seconds without a
 * reward, and any other contact adds goldSingle and shows the label.
 */
using UnityEngine;

public class goldCentre : MonoBehaviour {
	public GameObject texGold;
	public byte goldSingle = 10;
	// Use this for initialization
	void Awake () {
		// Set in Awake, which runs before the Start of objects created with it, so a script that
		// reads this position in Start sees the chosen height.
		transform.localPosition = new Vector2(0,Random.Range(0,5));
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

		if(goldst.localPosition.x > 586){
			goldst.localPosition = new Vector3(586,goldst.localPosition.y,goldst.localPosition.z);
		}else if(goldst.localPosition.x < -636){
			goldst.localPosition = new Vector3(-636,goldst.localPosition.y,goldst.localPosition.z);
		}

		goldst.FindChild ("texGold").GetComponent<UnityEngine.UI.Text>().text = "+" + goldSingle.ToString();

		Destroy(golds,2f);
		transform.parent.parent.gameObject.GetComponent<instantiateGolds>().SoundGold();
		Destroy(gameObject);
	}
}
