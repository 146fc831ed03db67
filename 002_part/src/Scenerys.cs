/*
 * Moves the camera sideways at 9 units per second in the direction of plusOrMinus, while
 * backgrounds move at 5.52 and sand2s at 2.52. At camera x 0 or 23 it snaps every layer to fixed
 * positions, zeroes the direction, disables itself and hides that side's towards object.
 */
using UnityEngine;

public class Scenerys : MonoBehaviour {

	public GameObject towardsTheLeft;
	public GameObject towardsTheRight;
	public Transform mainCamera;
	public Transform[] backgrounds;
	public Transform[] sand2s;
	public int plusOrMinus;
	void LateUpdate()
	{

		mainCamera.Translate(plusOrMinus * Vector2.right * Time.deltaTime * 9);
		foreach(Transform i in backgrounds)
		{
			i.Translate(plusOrMinus * Vector2.right * Time.deltaTime * 5.52f);
		}
		foreach(Transform i in sand2s)
		{
			i.Translate(plusOrMinus * Vector2.right * Time.deltaTime * 2.52f );
		}

		// Both bounds are checked every frame, so each towards object comes back as soon as the
		// camera is off that end.
		if(mainCamera.position.x <= 0)
		{
			mainCamera.position = new Vector3(0f,0f,-10f);
			foreach(Transform i in backgrounds)
			{
				i.localPosition = new Vector3(4.45f,0f,9.34f);
			}
			foreach(Transform i in sand2s)
			{
				i.localPosition = new Vector3(16f,5.258f,4.79f);
			}
			plusOrMinus = 0;
			this.enabled = false;
			towardsTheLeft.active = false;
		}
		else towardsTheLeft.active = true;
		if(mainCamera.position.x >= 23)
		{
			mainCamera.position = new Vector3(23f,0f,-10f);
			foreach(Transform i in backgrounds)
			{
				i.localPosition = new Vector3(18.557f,0f,9.34f);
			}
			foreach(Transform i in sand2s)
			{
				i.localPosition = new Vector3(22.44f,5.258f,4.79f);
			}
			plusOrMinus = 0;
			this.enabled = false;
			towardsTheRight.active = false;
		}
		else towardsTheRight.active = true;

	}
}
