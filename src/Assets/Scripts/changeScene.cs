/*
 * Loading screen: starts an asynchronous load of the scene named in the static changeSceneName and
 * writes the operation's progress value to the text mesh every frame.
 */
using UnityEngine;
using System.Collections;

public class changeScene : MonoBehaviour {

	public static string changeSceneName = "sad";
	public tk2dTextMesh text;
	AsyncOperation async;

	void Start () {
		StartCoroutine(loadScene());
	}

	IEnumerator loadScene()    
	{    
		async = Application.LoadLevelAsync(changeSceneName);    
		yield return async;    
	} 
	
	void Update () {
		text.text = "" + async.progress;
		text.Commit();
	}
}
