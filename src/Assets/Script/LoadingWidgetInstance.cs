/*
 * Writes a debug log line every frame while this component is enabled.
 */
using UnityEngine;

public  class LoadingWidgetInstance : MonoBehaviour {

	public GameObject loadingPlayerPrefs;
	void  Start () {
	}
	
	void Update ()
	{
		Debug.Log("Update Instantiate");
	}
}
