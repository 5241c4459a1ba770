using UnityEngine;

public class LoadingWidgetControl : MonoBehaviour
{
	public tk2dSpriteAnimator animation1;
	void Start ()
	{
		animation1.GetComponent<tk2dSpriteAnimator>().Play("Dot");
	}
	
	void Update ()
	{
	
	}
}
