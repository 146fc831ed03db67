/*
 * Each frame after updates, records _person's raw quaternion z component, then clamps it to
 * between -0.2 and 0.2, leaving the other components unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public partial class personLimitAngle : MonoBehaviour
{
	public float angle;
	public Transform _person;
	public personLimitAngle(){}
	public virtual void LateUpdate()
	{
		angle = _person.rotation.z;
		var clampedAngle = Mathf.Clamp(_person.rotation.z,-0.2f , 0.2f );
		var _local_3 = _person.rotation;
		_local_3.z = ((float)(clampedAngle));
		_person.rotation = _local_3;
	}
	public virtual void Main(){}
}
