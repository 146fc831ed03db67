/*
 * While the left mouse button is held, shows control and copies its negated x Euler angle onto
 * this object's z angle; releasing the button hides control.
 */
using System;
using UnityEngine;

[Serializable]
public partial class barrel : MonoBehaviour
{
	public Transform control;
	public barrel(){}
	public virtual void Update()
	{
		if(Input.GetMouseButton(0))
		{
			control.active = true;
			var angleY = -(control.eulerAngles.x);
			var _local_3 = transform.eulerAngles;
			_local_3.z = ((float)(angleY));
			transform.eulerAngles = _local_3;
		}
		else
		{
			if(Input.GetMouseButtonUp(0))
			{
				control.active = false;
			}
		}
	}
	public virtual void Main(){}
}
