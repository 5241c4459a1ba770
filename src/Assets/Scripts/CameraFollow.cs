/*
 * Keeps a camera leashed to a reference point: once SetIn has been called and isGod is set, each
 * LateUpdate puts the camera at the point's height, pulls its x and z back to within changeValue
 * of the point, and then aims it at target.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour 
{
	public GameObject target;
	public GameObject godPoint;
	
	public bool isGod = false;
	bool hasPoint = false;
	public float changeValue = 1;
	void Start () 
	{
		
	}
	
	public void SetIn()
	{
		hasPoint = true;
	}
	void LateUpdate () 
	{
		if(hasPoint && isGod)
		{
			Vector3 vec = Vector3.zero;
			vec.y = godPoint.transform.position.y;
			vec.x = transform.position.x;
			vec.z = transform.position.z;
			// Example: with the point at x 10, changeValue 5 and the camera at x 17, 17 - 10 = 7
			// is more than 5, so x becomes 15; z is clamped the same way.
			if(transform.position.x - godPoint.transform.position.x > changeValue)
			{
				vec.x = godPoint.transform.position.x+changeValue;	
			}
			if(transform.position.x - godPoint.transform.position.x < -changeValue)
			{
				vec.x = godPoint.transform.position.x-changeValue;	
			}
			if(transform.position.z - godPoint.transform.position.z > changeValue)
			{
				vec.z = godPoint.transform.position.z+changeValue;	
			}
			if(transform.position.z - godPoint.transform.position.z < -changeValue)
			{
				vec.z = godPoint.transform.position.z-changeValue;	
			}
			transform.position = vec;
			transform.LookAt(target.transform);
		}
	}
}
