/*
 * A plain gold pickup with no positioning of its own; otherwise it behaves like gold.cs.
 */
using UnityEngine;

public class goldN : MonoBehaviour {
	public GameObject texGold;
	public byte goldSingle = 10;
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
		// goldSingle is a byte, so one coin is worth 0 to 255, with a default of 10.
		canv.golds += goldSingle;
		canv.Gold();

		GameObject golds = Instantiate(texGold,transform.position,Quaternion.identity) as GameObject;
		Transform goldst = golds.transform;
		goldst.parent = GameObject.FindWithTag("Finish").transform;
		goldst.localScale = new Vector3(1,1,1);

		// Local x is clamped to -636..586, so a label at x -700 is moved to -636.
		if(goldst.localPosition.x > 586){
			goldst.localPosition = new Vector3(586,goldst.localPosition.y,goldst.localPosition.z);
		}else if(goldst.localPosition.x < -636){
			goldst.localPosition = new Vector3(-636,goldst.localPosition.y,goldst.localPosition.z);
		}

		goldst.FindChild ("texGold").GetComponent<UnityEngine.UI.Text>().text = "+" + goldSingle.ToString();

		Destroy(golds,2f);
		// The grandparent is the instantiateGolds spawner, because it parents each golds group and
		// each group parents its coins.
		transform.parent.parent.gameObject.GetComponent<instantiateGolds>().SoundGold();
		Destroy(gameObject);
	}
}
