/*
 * Runs the start menu. On Start it hands the loading object to GameData, reads the saved
 * preferences and slides the four buttons into place. OnEnable and OnDisable attach and detach the
 * click handlers that change scenes. On Android the back key quits the app.
 */
using UnityEngine;
using System.Collections;

public class StartSurfaceControl : MonoBehaviour {

	public tk2dUIItem b_StartGame;
	public tk2dUIItem b_MoreGame;
	public tk2dUIItem b_Setting;
	public tk2dUIItem b_Help;

	public GameObject loadingPlayerPrefs;

	void Start() {
		// This is assigned before ReadPlayerPrefs is called, so the object is already set when
		// that call runs.
		GameData.loadingPlayerPrefs = loadingPlayerPrefs;
			GameData.ReadPlayerPrefs();

		StartCoroutine(ShowMovie());
	}

	void Update ()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	void OnEnable() {
		// Handlers are added here and removed with the same delegates in OnDisable, so enabling
		// the object again does not stack duplicate subscriptions.
		this.b_StartGame.OnClick += StartGame;
		this.b_MoreGame.OnClick += GameData.MoreGames;
		this.b_Setting.OnClick += Setting;
		this.b_Help.OnClick += OnHelp;
	}
	
	void OnDisable() {
		this.b_StartGame.OnClick -= StartGame;
		this.b_MoreGame.OnClick -= GameData.MoreGames;
		this.b_Setting.OnClick -= Setting;
		this.b_Help.OnClick -= OnHelp;
	}


	void StartGame() {
		Debug.Log("startgame");
		// The scene change waits 0.5 s so the button's click sound, started below, can play before
		// the level is replaced. The camera's own audio is stopped first.
		StartCoroutine(WaitAndLoadChooseLevel(0.5f));
		Camera.main.audio.Stop();
		this.b_StartGame.audio.volume = GameData.soundValue;
		this.b_StartGame.audio.Play();
	}

	public IEnumerator WaitAndLoadChooseLevel(float sec)
	{
		yield return new WaitForSeconds(sec);
		Application.LoadLevel("ChooseLevel");
	}

	void Setting() {
		Application.LoadLevel("Setting");
		Debug.Log("Setting");
	}

	void OnHelp() {
		Debug.Log("Help");
		Application.LoadLevel("Help");
	}

	void Quit() {
		Application.Quit();
	}

	
	/// <summary>
	/// Each iTween.MoveFrom animates a button from an offset point back to where it sits now, over
	/// m_time seconds. The offsets grow down the list (-0.6/-2, -1.2/-4, -1.8/-6, -2.4/-8), so
	/// later buttons travel farther but all arrive together after one second.
	/// </summary>
	IEnumerator ShowMovie() {
		
		float m_time = 1f;
		
		//start 
		iTween.MoveFrom(b_StartGame.gameObject, new Vector3(b_StartGame.gameObject.transform.localPosition.x - 0.6f, b_StartGame.gameObject.transform.localPosition.y - 2f, b_StartGame.gameObject.transform.localPosition.z), m_time);
		
		//help
		iTween.MoveFrom(b_Help.gameObject, new Vector3(b_Help.gameObject.transform.localPosition.x - 1.2f, b_Help.gameObject.transform.localPosition.y - 4f, b_Help.gameObject.transform.localPosition.z), m_time);
		
		//setting
		iTween.MoveFrom(b_Setting.gameObject, new Vector3(b_Setting.gameObject.transform.localPosition.x - 1.8f, b_Setting.gameObject.transform.localPosition.y - 6f, b_Setting.gameObject.transform.localPosition.z), m_time);
		
		//more
		iTween.MoveFrom(b_MoreGame.gameObject, new Vector3(b_MoreGame.gameObject.transform.localPosition.x - 2.4f, b_MoreGame.gameObject.transform.localPosition.y - 8f, b_MoreGame.gameObject.transform.localPosition.z), m_time);
		
		// This yield only makes the method a coroutine. The tweens run without being waited on.
		yield return new WaitForSeconds(0f);
	}
}
