/*
 * Starts the "Dot" animation on the assigned animator when this loading widget starts.
 */
using UnityEngine;

public class LoadingWidgetControl : MonoBehaviour
{
	public tk2dSpriteAnimator animation1;
	void Start ()
	{
		animation1.Play("Dot");
	}
	
	void Update ()
	{
	
	}
}
