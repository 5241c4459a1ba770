/*
 * Penalises the first hit by the car. A collision with an object named "Car" or "Carrier" takes 3
 * seconds off GameData.gameTime and plays hitSound if sound is on, and hasHit keeps later hits
 * from counting.
 */
using UnityEngine;

public class DongtaiBody : MonoBehaviour 
{
	public AudioSource hitSound;
	bool hasHit = false;
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(!hasHit)
		{
			if(collision.gameObject.name == "Car" || collision.gameObject.name == "Carrier")
			{
				GameData.gameTime -= 3;
				if(GameData.isOnSound)
				{
				hitSound.volume = GameData.soundValue;
				hitSound.Play();	
				}
				hasHit = true;
			}
		}
	}
}
