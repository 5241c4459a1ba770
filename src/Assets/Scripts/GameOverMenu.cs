/*
 * Shows the game-over panel once, either when GameData.isGameOver is set elsewhere or when the
 * countdown reaches zero. Showing pauses play and scales the panel in. Retry reloads the current
 * scene, or goes through the loading scene once six or more resets have been counted. The back
 * button calls GameData.MoreGames, and the choose button loads level select.
 */
using UnityEngine;

public class GameOverMenu : MonoBehaviour 
{
	public tk2dUIItem chooseButton;
	public tk2dUIItem retryButton;
	public tk2dUIItem backButton;
	public tk2dSprite textSprit;
	
	public bool isOn = false;
	
	public AudioSource gameOverSound;
	
	void OnEnable ()
	{
		backButton.OnClick += GameData.MoreGames;
		
		chooseButton.OnClick += GameData.LoadChooseLevel;
	}
	
	void OnDisable () 
	{
		backButton.OnClick -= GameData.MoreGames;
		
		chooseButton.OnClick -= GameData.LoadChooseLevel;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Starts collapsed so that Show can scale it up from zero.
		transform.localScale = new Vector3(0, 0, 1);
		retryButton.OnClick += OnReset;
	}
	
	void OnReset()
	{
		GameData.Reset();
		if(GameData.resetsSinceAd>=6)
		{
			GameData.resetsSinceAd = 0;
			Application.LoadLevel("loading");
		}
		else
			Application.LoadLevel(Application.loadedLevelName);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameData.isGameOver && !isOn)
		{
			Show();
			isOn = true;
			// The sound plays from the tween's oncomplete callback, about 0.5 s after the panel
			// appears, and it follows the music setting rather than the sound setting.
			if(GameData.isOnBgm)
			iTween.MoveTo(gameObject, iTween.Hash("name", "playGameOverSound", "time", 0.5, "oncomplete", "PlayGameOverSound"));
		}
		if(GameData.gameTime <= 0 && !isOn)
		{
			Show();
			isOn = true;
			GameData.isGameOver = true;
			if(GameData.isOnBgm)
			iTween.MoveTo(gameObject, iTween.Hash("name", "playGameOverSound", "time", 0.5, "oncomplete", "PlayGameOverSound"));	
		}
		
		
		
	}
	
	public void PlayGameOverSound ()
	{
		gameOverSound.volume = GameData.bgmValue;
		gameOverSound.loop = false;
		gameOverSound.Play();
	}
	
	
	public void Show()
    {
		transform.localScale = new Vector3 (0, 0, 1);
        GameData.isStop = true;
        iTween.ScaleTo(gameObject, iTween.Hash("name", "gameovermenu", "time", 0.5f, "x", 1, "y", 1, "EaseType", "easeOutBack"));
    }

    public void Hide()
    {
		iTween.StopByName("gameovermenu");
		transform.localScale = new Vector3 (0, 0, 1);
        GameData.isStop = false;
    }
}
