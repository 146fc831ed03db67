/*
 * While the left mouse button is held, turns this object toward forceStrip after other updates
 * each frame, then zeroes the y and z quaternion components and clamps x.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Control : MonoBehaviour
{
	public float angleMin;
	public float angleMax;
	public float angle;
	public Transform forceStrip;

	public Control()
	{
		angleMin = -0.62f;
		angleMax = 0.23f;
	}

	public virtual void LateUpdate()
	{
		if(Input.GetMouseButton(0))
		{
			// Holds the raw quaternion x component from before LookAt, not degrees.
			angle = transform.rotation.x;
			transform.LookAt(forceStrip);
			var v = 0;
			var _local_3 = transform.rotation;
			_local_3.y = ((float)(v));
			transform.rotation = _local_3;
			var t = v;
			var _local_5 = transform.rotation;
			_local_5.z = ((float)(t));
			transform.rotation = _local_5;
			var clampedAngle = Mathf.Clamp(transform.rotation.x,angleMin,angleMax);
			var _local_7 = transform.rotation;
			_local_7.x = ((float)(clampedAngle));
			transform.rotation = _local_7;
		}
	}

	public virtual void Main(){}
}
