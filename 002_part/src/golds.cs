/*
 * Upgrades the coins of a newly spawned group once, 0.1 seconds after start, using MainCamera's
 * goldIncrement to set the odds.
 */
using UnityEngine;
using System.Linq;

public class golds : MonoBehaviour {
	public GameObject diamond;
	public GameObject gold1,gold2;
	// Use this for initialization
	void Start () {

		Invoke("Gold1",0.1f);
	}

	void Gold1(){
		byte thisByte = GameObject.FindWithTag ("MainCamera").GetComponent<MainCamera>().goldIncrement;
		// A snapshot, so the clones parented below are not rolled again.
		foreach(Transform _transform in transform.Cast<Transform>().ToArray()){

			// Once goldIncrement exceeds 10, any child, not only one named "gold", has a 1-in-101
			// chance of becoming a diamond.
			if(thisByte > 10 && Random.Range(0,101) == 1){
				GameObject gold11 = Instantiate(diamond,_transform.position,Quaternion.identity) as GameObject;
				gold11.transform.parent = transform;
				Destroy(_transform.gameObject);
			}else if(thisByte > Random.Range(30,61)){
				
				// Only children named exactly "gold" are swapped. With goldIncrement 45, rolls of
				// 30 to 44 reach this branch and give gold2. Other rolls fall to the next test,
				// which 45 always passes because that roll tops out at 30.
				if(_transform.gameObject.name == "gold"){
					GameObject gold21 = Instantiate(gold2,_transform.position,Quaternion.identity) as GameObject;
					gold21.transform.parent = transform;
					Destroy(_transform.gameObject);
				}
			}else if(thisByte > Random.Range(10,31)){
				if(_transform.gameObject.name == "gold"){
					GameObject gold11 = Instantiate(gold1,_transform.position,Quaternion.identity) as GameObject;
					gold11.transform.parent = transform;
					Destroy(_transform.gameObject);
				}
			}

		}
	}
}
