/*
 * Pause menu. Show activates it, sets GameData.isStop and scales it in with a named tween. Hide
 * stops that tween, collapses the menu and clears the flag. The back and choose buttons go
 * straight to GameData scene loaders, and retry resets GameData and reloads the current scene.
 */
using UnityEngine;

public class StopMenu : MonoBehaviour {

	public tk2dUIItem continueButton; 
	public tk2dUIItem chooseButton;

	public tk2dUIItem retryButton;
	public tk2dUIItem backButton;
	public tk2dSprite textSprite;
	public tk2dUIToggleButton stopButton;

	void OnEnable() {
		this.backButton.OnClick += GameData.LoadStartSurface;
		this.chooseButton.OnClick += GameData.LoadChooseLevel;
	}
	
	void OnDisable() {
		this.backButton.OnClick -= GameData.LoadStartSurface;
		this.chooseButton.OnClick -= GameData.LoadChooseLevel;
	}

	// Use this for initialization
	void Start () {
		this.continueButton.OnClick += ContinueGame;
		this.retryButton.OnClick += OnReset;

		// The menu starts collapsed and inactive, so it stays hidden until Show is called.
		transform.localScale = new Vector3(0,0,1);
		gameObject.active = false;
	}
	
	// Update is called once per frame
	void Update () {
	}


	void OnReset() {
		GameData.Reset();
		Application.LoadLevel(Application.loadedLevelName);
	}


	public void Show() {

		gameObject.active = true;
		transform.localScale = new Vector3(1,1,1);
		GameData.isStop = true;
		// The tween is named "stopmenu" so Hide can cancel it by name if it is still running.
		iTween.ScaleTo(gameObject,iTween.Hash("name","stopmenu","time",0.3,"x",1,"y",1,"EaseType","easeOutBack"));
	}

	void ContinueGame() {
		// Continue only turns the pause toggle on. It does not call Hide itself.
		this.stopButton.IsOn = true;
	}

	public void Hide() {
		iTween.StopByName("stopmenu");
		transform.localScale = new Vector3(0,0,1);
		GameData.isStop = false;
		gameObject.active = false;
	}
}
