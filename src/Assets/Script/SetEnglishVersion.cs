using UnityEngine;

/// <summary>
/// Start and Update are empty, so attaching this component does nothing per frame.
/// </summary>
public class SetEnglishVersion : MonoBehaviour
{
	tk2dSprite sprite;
	void Start ()
	{
	}
	
	void Update ()
	{
	
	}
}
