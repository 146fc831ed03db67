/*
 * Every 20 seconds, starting after 10, spawns a golds group as its child at world position
 * (40,0,2) and removes it after 60 seconds; CanceInv stops this. It drifts right at 0.8 units/s
 * and plays the pickup sounds for its coins.
 */
using UnityEngine;

public class instantiateGolds : MonoBehaviour {
	public GameObject golds;
	public AudioClip soundGold;
	public AudioClip soundDiamond;
	// Use this for initialization
	void Start () {
		InvokeRepeating("conditionGold",10,20);
	}
	public void CanceInv(){
		CancelInvoke("conditionGold");
	}
	void conditionGold(){
		GameObject gold2 = Instantiate(golds,new Vector3(40,0,2),Quaternion.identity) as GameObject;
		gold2.transform.parent = transform;
		Destroy(gold2,60);
	}

	public void SoundGold(){
		audio.PlayOneShot(soundGold);
	}
	public void SoundDiamond(){
		audio.PlayOneShot(soundDiamond);
	}

	// Update is called once per frame
	void LateUpdate () {
		transform.Translate(-Vector2.right * Time.deltaTime *-0.8f);
	}
}
