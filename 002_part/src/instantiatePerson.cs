/*
 * A placeholder that replaces itself with one of five person prefabs, chosen uniformly because
 * Range 1 to 6 yields 1 to 5. The new person is placed at the placeholder's pose under the same
 * parent.
 */
using UnityEngine;

public class instantiatePerson : MonoBehaviour {
	public GameObject person1,person2,person3,person4,person5;
	GameObject randomIns;
	void Start () {

		switch(Random.Range(1,6)){
		case 1:
			randomIns = person1;	break;
		case 2:
			randomIns = person2;	break;
		case 3:
			randomIns = person3;	break;
		case 4:
			randomIns = person4;	break;
		case 5:
			randomIns = person5;	break;
		}
		GameObject per = Instantiate(randomIns,transform.position,transform.rotation) as GameObject;
		per.transform.parent = transform.parent;
		Destroy (gameObject);

	}
}
