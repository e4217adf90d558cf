/*
 * Each frame, sets this object's z rotation to AimTouch.ANGLE minus 90, so an aim of 0 becomes -90
 * degrees.
 */
using UnityEngine;

public class CannonRoller : MonoBehaviour
{
	public float speed;
	public float rSpeed;
	public float controlSpeed;
	public Vector3 angles;
	
	public CannonRoller ()
	{
		speed = 66.0f;
		rSpeed = 10.0f;
		controlSpeed = 10.0f;
		angles = new Vector3(0, 0, 0);
		return;
	}
	
	public virtual void  Update ()
	{
		angles.z = AimTouch.ANGLE - 90;
		transform.eulerAngles = angles;
		return;
	}
	public virtual void  Main ()
	{
	}
}
