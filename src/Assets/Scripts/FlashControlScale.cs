/*
 * Records the object's starting local scale in Start and holds settings for a flashing effect. The
 * loop coroutine waits deltaTime seconds per pass, and flash logs around two waits of the same
 * length.
 */
using UnityEngine;
using System.Collections;

public class FlashControlScale : MonoBehaviour 
{
	public Vector3 localScale;
	int i=5;
	public int flashSpeed = 10;
	public float scale = 0.8f;
	public  float deltaTime = 0.5f;
	// Use this for initialization
	void Start () 
	{
		localScale = this.gameObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	IEnumerator loop()
	{
		while(true)
		{
			yield return new WaitForSeconds(deltaTime);
			Debug.Log("Loop");
			flash();
		}
	}
	
	IEnumerator flash()
	{
		Debug.Log("scale");
		yield return new WaitForSeconds(deltaTime);
		Debug.Log("Local");
		yield return new WaitForSeconds(deltaTime);
	}
}
