/*
 * Removes its own object when the first button is clicked, with the handler attached only while
 * the component is enabled. Start rewrites the "Display" PlayerPrefs key and leaves it at 1.
 */
using UnityEngine;

public class DisplayWidgetsControl : MonoBehaviour 
{
	public GameObject[] widgets;
	float time = 0.5f;
	
	public tk2dUIItem[] buttons;
	
	void OnEnable ()
	{
		buttons[0].OnClick += OnDestroyDisplay;
	}
	
	void OnDisable () 
	{
		buttons[0].OnClick -= OnDestroyDisplay;
	}
	
	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetInt("Display", -1);
		if(PlayerPrefs.GetInt("Display", -1) == 1)
		{
			Destroy(gameObject);
		}
		else
		{
			PlayerPrefs.SetInt("Display", 1);
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnGUI()
	{
	}
	
	void OnDestroyDisplay ()
	{
		Destroy(gameObject);
	}
}
