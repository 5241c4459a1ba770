/*
 * When a body named "Car" or "Carrier" hits this object, it ends the game, plays the hit sound if
 * enabled, and vibrates the device.
 */
using UnityEngine;

public class JingtaiBody : MonoBehaviour
{
	public AudioSource hitSound;
	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.name == "Car" || collision.gameObject.name == "Carrier")
		{
			GameData.isGameOver = true;
			
			if(GameData.isOnSound)
			{
				hitSound.volume = GameData.soundValue;
				hitSound.Play();
			}
			
			Handheld.Vibrate();
		}
	}
	
}
