/*
 * Keeps a wheel model in line with its WheelCollider each frame. It casts down from the collider's
 * centre to set the wheel on the ground, or at full suspension drop if nothing is hit. It then
 * applies the steer angle and the accumulated spin.
 */
using UnityEngine;

public class wheelbang : MonoBehaviour
{
	private float rotationValue;
	public WheelCollider CorrespondingCollider;
	
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		RaycastHit hit;
		Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		
		if ( Physics.Raycast (ColliderCenterPoint, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius) ) {			
			transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		}
		else {
			transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		}
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(rotationValue, CorrespondingCollider.steerAngle, 90 );
		// Multiplying rpm by 6 gives degrees per second. At 100 rpm that is 600 degrees per
		// second, or 10 degrees per frame at 60 fps.
		rotationValue += CorrespondingCollider.rpm * (360/60) * Time.deltaTime; 
	}
}
