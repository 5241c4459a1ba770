/*
 * Holds a car's wheel colliders, steering and torque limits, lights, engine sound and camera
 * references for GameMain to drive. Awake renames the object to "Car", the name that GameMain and
 * DongtaiBody look for.
 */
using UnityEngine;

public class Car : MonoBehaviour 
{
	public WheelCollider wfl;
	public WheelCollider wfr;
	public WheelCollider wbl;
	public WheelCollider wbr;
	
	public float maxSteer = 30;
	public float maxMoto = 10;
	
	public Light rightLight;
	public Light leftLight;
	public float carBreakToque = 5;
	public float nowCarBreakToque = 0;
	
	public AudioSource motoSound;
	
	public GameObject godPoint;
	public Camera fistCamera;
	// Use this for initialization
	void Awake () 
	{
		this.gameObject.name = "Car";	
	}
	void Start () 
	{
		nowCarBreakToque = carBreakToque;
	}
	
	// Update is called once per frame
	void Update () 
	{
			
	}
}
