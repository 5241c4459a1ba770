using UnityEngine;

public class FlashControl : MonoBehaviour 
{
	int i=5;
	public int FlashSpeed = 10;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The renderer hides at count 0 and shows at FlashSpeed/2, so it spends about half of each
		// cycle hidden.
		if(i == 0)
			this.gameObject.renderer.enabled = false;
		else if(i == FlashSpeed/2)
			this.gameObject.renderer.enabled = true;
		i++;
		i = i%FlashSpeed;
	}
}
