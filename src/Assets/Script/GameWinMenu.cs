/*
 * Drives the level-complete screen by scoring GameData.gameTime against three thresholds and
 * revealing one star per threshold reached. Start hides the stars and buttons by scaling them to
 * zero. It then schedules a pop-in for each earned star at 0.8 s intervals, with a matching star
 * sound, and reveals the buttons once the last star is shown. SaveGrade writes the best grade to
 * PlayerPrefs. The chooser and back buttons are wired in OnEnable, while reset and next are wired
 * in Start. Update removes the menu once a different scene is running.
 */
using UnityEngine;

public class GameWinMenu : MonoBehaviour
{
	public GameObject s1 ;
	public GameObject s2 ;
	public GameObject s3 ; 
	public tk2dUIItem nextButton ;
	public tk2dUIItem backButton ;
	public tk2dUIItem resetButton;
	public tk2dUIItem chooseButton ;
	public float showtime = 0f;	
	public AudioSource starSound;
	public AudioSource winSound;
	public GameObject loadingPlayerPrefs;
	/// <summary>
	/// Scene name captured in Start; Update compares against it to detect that a new scene has
	/// loaded.
	/// </summary>
	string scenename;
	/// <summary>
	/// Static handlers are added here and removed in OnDisable, so repeated enable cycles never
	/// stack duplicate subscriptions.
	/// </summary>
	void OnEnable()
	{
		chooseButton.OnClick +=  GameData.LoadChooseLevel;	
		backButton.OnClick += GameData.LoadStartSurface;
	}
	 
	void  OnDisable()
	{
		chooseButton.OnClick -=  GameData.LoadChooseLevel;	
		backButton.OnClick -=GameData.LoadStartSurface;
	}
	
	void LoadChooseLevel()
	{
		Application.LoadLevel("ChooseLevel");
	}
	void LoadStartSurface ()
	{
		Application.LoadLevel("StartSurface");
	}
	/// <summary>
	/// Maps gameTime to 0–3 stars using the same thresholds as Start. For example, a time at or
	/// above winGilver but below winGold gives 2. A grade is stored only if it beats the saved one,
	/// and the default of -1 means even a 0-star finish gets written.
	/// </summary>
	void  SaveGrade()
	{
		int grade = 0;
		if(GameData.gameTime >= GameData.winGold)
		{
			grade = 3;
		}
		else if(GameData.gameTime >= GameData.winGilver)
		{
			grade = 2;
		}
		else if (GameData.gameTime >= GameData.winCopper )
		{
			grade = 1;
		}
		else
		{
			grade = 0;
		}
		
		// Debug builds keep their grades under separate "DebugLevel" keys, so they never overwrite
		// the normal "Level" records that LevelButtonControl reads.
		if(GameData.isDebugVersion)
		{
			if(grade > PlayerPrefs.GetInt("DebugLevel"+GameData.currentLevel,-1))
			{
				PlayerPrefs.SetInt("DebugLevel"+GameData.currentLevel,grade);
			}
		}
		else if (grade > PlayerPrefs.GetInt("Level"+GameData.currentLevel,-1))
		{
			PlayerPrefs.SetInt("Level"+GameData.currentLevel, grade);
		}
	}
	void Start ()
	{
		scenename = Application.loadedLevelName;
		resetButton.OnClick +=OnReset;		
		nextButton.OnClick += OnNextLevel ;
		// A zero x/y scale hides each element until its iTween scale-up brings it to 1.
		s1.transform.localScale = new Vector3(0,0,1);
		s2.transform.localScale = new Vector3(0,0,1);
		s3.transform.localScale = new Vector3(0,0,1);
		nextButton.transform.localScale = new Vector3(0,0,1);
		backButton.transform.localScale = new Vector3(0,0,1);
		resetButton.transform.localScale = new Vector3(0,0,1);
		chooseButton.transform.localScale = new Vector3(0,0,1);
		if(GameData.gameTime >= GameData.winGold )
		{
			showtime = 2.4f;
			// Each earned star pops in 0.8 s after the previous one and takes 0.2 s with an
			// overshooting ease.
			iTween.ScaleTo(s1.gameObject,iTween.Hash("delay",0.8,"time",0.2,"x",1,"y",1	,"EaseType","easeOutBack"));
			iTween.ScaleTo(s2.gameObject,iTween.Hash("delay",1.6,"time",0.2,"x",1,"y",1	,"EaseType","easeOutBack"));
			iTween.ScaleTo(s3.gameObject,iTween.Hash("delay",2.4,"time",0.2,"x",1,"y",1	,"EaseType","easeOutBack"));
			// Zero-duration MoveTo tweens act only as timers: their oncomplete fires Play1–Play3
			// at the same delays as the star pop-ins.
			iTween.MoveTo(gameObject,iTween.Hash("delay",0.8,"time",0,"oncomplete","Play1"));
			iTween.MoveTo(gameObject,iTween.Hash("delay",1.6,"time",0,"oncomplete","Play2"));
			iTween.MoveTo(gameObject,iTween.Hash("delay",2.4,"time",0,"oncomplete","Play3"));
		}
		else if(GameData.gameTime >= GameData.winGilver )
		{
			showtime = 1.6f;
			iTween.ScaleTo(s1.gameObject,iTween.Hash("delay",0.8,"time",0.2,"x",1,"y",1	,"EaseType","easeOutBack"));
			iTween.ScaleTo(s2.gameObject,iTween.Hash("delay",1.6,"time",0.2,"x",1,"y",1	,"EaseType","easeOutBack"));
			iTween.MoveTo(gameObject,iTween.Hash("delay",0.8,"time",0,"oncomplete","Play1"));
			iTween.MoveTo(gameObject,iTween.Hash("delay",1.6,"time",0,"oncomplete","Play2"));
		}
		else if(GameData.gameTime >= GameData.winCopper )
		{
			showtime = 0.8f;
			iTween.ScaleTo(s1.gameObject,iTween.Hash("delay",0.8,"time",0.2,"x",1,"y",1	,"EaseType","easeOutBack"));
			iTween.MoveTo(gameObject,iTween.Hash("delay",0.8,"time",0,"oncomplete","Play1"));
		}
		else {
			// With no stars earned, showtime 0 makes the buttons appear immediately.
			showtime = 0;	
		}
		// This tween is used only for its delay and oncomplete, calling ShowButton after the last
		// star's delay.
		iTween.ScaleTo(gameObject,iTween.Hash("delay",showtime,"oncomplete","ShowButton"));
		SaveGrade();
	}
	
	/// <summary>
	/// Scales all four buttons up together and plays the win sound at the music volume when music
	/// is enabled.
	/// </summary>
	public void  ShowButton()
	{
		iTween.ScaleTo(nextButton.gameObject,iTween.Hash("time",0.2,"x",1,"y",1	,"EaseType","easeOutBack" ));
		iTween.ScaleTo(resetButton.gameObject,iTween.Hash("time",0.2,"x",1,"y",1	,"EaseType","easeOutBack"));
		iTween.ScaleTo(backButton.gameObject,iTween.Hash("time",0.2,"x",1,"y",1	,"EaseType","easeOutBack"));
		iTween.ScaleTo(chooseButton.gameObject,iTween.Hash("time",0.2,"x",1,"y",1	,"EaseType","easeOutBack"));
		
		if(GameData.isOnBgm)
		{
			winSound.volume = GameData.bgmValue;
			winSound.Play();
		}
	}
		
	
	/// <summary>
	/// Advances to the next level. Past totalLevel it returns to the level chooser; otherwise it
	/// shows the loading widget and loads after a 1 s coroutine delay.
	/// </summary>
	public void OnNextLevel ()
	{
		GameData.currentLevel ++;	
		if(GameData.currentLevel > GameData.totalLevel)
		{
			GameData.LoadChooseLevel(); 	
			return;
		}
		
		GameData.InstantiateLoading();

		
		StartCoroutine(GameData.WaitAndLoadLevel(1.0f));
	}
	/// <summary>
	/// Play1–Play3 replay the same star clip at pitches 1, 1.2 and 1.6 so each later star sounds
	/// higher. Stop before Play restarts a clip that may still be ringing.
	/// </summary>
	public void Play1()
	{
		if(GameData.isOnSound)
		{
			starSound.pitch = 1;
			starSound.volume = GameData.soundValue;
			starSound.Stop();
			starSound.Play();
		}
	}
	public void Play2()
	{
		if(GameData.isOnSound)
		{
			starSound.pitch = 1.2f;
			starSound.volume = GameData.soundValue;
			starSound.Stop();
			starSound.Play();
		}
	}
	public void Play3()
	{
		if(GameData.isOnSound)
		{			
			starSound.pitch = 1.6f;
			starSound.volume = GameData.soundValue;
			starSound.Stop();
			starSound.Play();
		}
	}
	/// <summary>
	/// Clears GameData state, then reloads the current scene to replay the level.
	/// </summary>
	void OnReset()
	{
		GameData.Reset();
		Application.LoadLevel(Application.loadedLevelName);
	}
	/// <summary>
	/// Once a scene other than the one recorded in Start is loaded, this menu object destroys
	/// itself.
	/// </summary>
	void Update()
	{
		if(scenename !=Application.loadedLevelName)
		{
			Destroy(gameObject);
		}		
	}
}
