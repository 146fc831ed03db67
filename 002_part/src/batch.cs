/*
 * Slides its object left at speed units per second along its own local x axis.
 */
using UnityEngine;

public class batch : MonoBehaviour {
	public float speed = 2f;
	void LateUpdate () {
		transform.Translate(-Vector2.right * Time.deltaTime *speed);
	}

}
