/*
 * Holds game-wide state in static fields that every scene shares: the pause, game-over and win
 * flags, the audio settings, the level counter, the countdown, and counters that send some scene
 * loads through a "loading" scene. Its static methods load scenes, reset the round flags and read
 * the saved audio settings.
 */
using UnityEngine;
using System.Collections;

public class GameData : MonoBehaviour 
{
	public static bool isStop = false;
	
	public static bool isGameOver = false;
	
	public static bool isWin = false;

	public static int loadsSinceAd =3;
	
	public static GameObject loadingPlayerPrefs;
	
	public static bool isOnSound = true;
	public static bool isOnBgm = true;
	public static float soundValue = 1.0f;
	public static float bgmValue = 1.0f;
	
	public static bool isPC = true;
	public static bool isDebugVersion = false;
	
	public static bool isEnglishVersion = true;
	
	public static float gameTime = 30;
	public static int winGold = 20;
	public static int winGilver = 10;
	public static int winCopper = 5;
	
	public static int currentLevel = 1;
	public static int totalLevel = 20;
	
	public static int resetsSinceAd = 0;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Each call, including the one GameMain makes at level start, counts toward resetsSinceAd,
	/// which GameOverMenu checks on retry.
	/// </summary>
	public static void Reset()
	{
		resetsSinceAd++;
		isGameOver = false;
		isStop = false;
		isWin = false;
	}
	
	public static void SetSound(bool isOn)
	{
		isOnSound = isOn;
		tk2dUIAudioManager.Instance.SetSound(isOn);
	}
	
	/// <summary>
	/// A coroutine, so it must be run through StartCoroutine; it waits waitTime seconds and then
	/// loads the next scene.
	/// </summary>
	public static IEnumerator WaitAndLoadLevel(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
		changeScene.changeSceneName = "Level" + currentLevel;
		// Once currentLevel passes totalLevel there is no next level, so the level-select scene
		// loads instead.
		if(currentLevel > totalLevel)
			Application.LoadLevel("Chooselevel");
		else
		{
			loadsSinceAd++;
			if(loadsSinceAd >= 1)
			{
				loadsSinceAd =0;
				Application.LoadLevel("loading");
			}
			else
			{
				resetsSinceAd = 0;
				Application.LoadLevel("LoadLevelScene");
			}
		}
    }
	
	
	public static IEnumerator Wait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
   	}
	public static void InstantiateLoading()
	{
		Instantiate(loadingPlayerPrefs);	
	}
	
	public static void MoreGames()
	{
		try
		{
			Application.OpenURL("market://search?q=pub:ZalriRio");
		}
		catch
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=ZalriRio");
		}
	}
	
	public static void Rate()
	{
		Debug.Log("Rate");
	}
	
	
	public static void LoadChooseLevel()
	{
		Application.LoadLevel("ChooseLevel");
	}
	
	public static void LoadStartSurface()
	{
		Application.LoadLevel("StartSurface");
	}
	
	public static void ReadPlayerPrefs()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			isPC = false;
		}
		
		if(Application.systemLanguage == SystemLanguage.English)
			isEnglishVersion = true;
		else
			isEnglishVersion = true;
		
		// Each saved value packs an on/off flag with the volume: 1 or more means on, with volume
		// value - 1, and below 1 means off, with the value itself as the volume. Example: 1.7
		// gives on at 0.7, and the default 2.0 gives on at full volume 1.0.
		float soundPlayerPrefsValue = PlayerPrefs.GetFloat("SoundValue", 2.0f);
		if(soundPlayerPrefsValue >=1.0f)
		{		
			isOnSound = true;
			soundValue = soundPlayerPrefsValue-1.0f;
		}
		else
		{
			isOnSound = false;
			soundValue = soundPlayerPrefsValue;
		}
		float bgmPlayerPrefsValue = PlayerPrefs.GetFloat("BgmValue", 2.0f);
		
		if(bgmPlayerPrefsValue >=1.0f)
		{
			isOnBgm = true;
			bgmValue = bgmPlayerPrefsValue-1.0f;
		}
		else
		{
			isOnBgm = false;
			bgmValue = bgmPlayerPrefsValue;
		}
		
		Camera.main.audio.mute = !isOnBgm;
		Camera.main.audio.volume = bgmValue;
	}
}
