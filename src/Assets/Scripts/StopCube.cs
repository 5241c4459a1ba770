/*
 * Trigger zone that times how long an object named "Car" or "Carrier" stays inside. Entering
 * records that object, each stay callback adds to time, and leaving resets time to zero. StopStage
 * reads time and hitObject.
 */
using UnityEngine;

public class StopCube : MonoBehaviour
{
	public float time;
	public GameObject hitObject;

	void Start ()
	{
	
	}
	
	void Update ()
	{
		if(time > 0 && time <= 2) {
		
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.attachedRigidbody.gameObject.name == "Car" || other.attachedRigidbody.gameObject.name == "Carrier"){
			hitObject = other.attachedRigidbody.gameObject;
		}
	}

	void OnTriggerStay(Collider other){
		if(other.attachedRigidbody.gameObject.name == "Car" || other.attachedRigidbody.gameObject.name == "Carrier"){
			// OnTriggerStay runs on the physics step, so one fixed step is added per call. At 0.02
			// s steps, 50 calls make 1 s.
			time += Time.fixedDeltaTime;
		}
	}

	void OnTriggerExit(Collider other){
		if(other.attachedRigidbody.gameObject.name == "Car" || other.attachedRigidbody.gameObject.name == "Carrier"){
			time = 0.0f;
		}
	}


}
