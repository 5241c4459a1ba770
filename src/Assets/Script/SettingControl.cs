/*
 * Runs the settings screen, with sound and music volume sliders drawn as tiled sprites whose width
 * maps to a volume of width / 120. A press in the upper half of the screen drives the sound
 * slider, and a press in the lower half drives the music slider. While held, horizontal pointer
 * travel is scaled to 800 units per screen width, added to the slider width, and clamped to [minX,
 * maxX]. Each frame of dragging writes the value to GameData and PlayerPrefs.
 */
using UnityEngine;

public class SettingControl : MonoBehaviour
{
	private bool isSound = true;
	private bool  isMove = false;
	public tk2dTiledSprite soundSprite;
	public tk2dTiledSprite bgmSprite;
	public float minX;
	public float maxX = 120;
	private string notice = string.Empty;
	private Vector2 begin;
	private Vector2 tempX;
	
	public tk2dUIItem b_Goback;

	void OnEnable()
	{
		b_Goback.OnClick +=  GameData.LoadStartSurface;
	}
	
	void  OnDisable()
	{
		b_Goback.OnClick -=GameData.LoadStartSurface;
	}
	void Start ()
	{
		// Loads the saved settings before the slider widths are derived from them.
		GameData.ReadPlayerPrefs();
		soundSprite.dimensions = new Vector2( 120f * GameData.soundValue, soundSprite.dimensions.y); 
		bgmSprite.dimensions = new Vector2(  120f * GameData.bgmValue, bgmSprite.dimensions.y);
	}
	
	void Update ()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if( Input.GetKeyUp(KeyCode.Escape) )
			{
				GameData.LoadStartSurface();
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			isMove = true;
			begin = Input.mousePosition;
			// Screen-space y grows upward, so the top half selects the sound slider.
			if(Input.mousePosition.y > Screen.height/2)
			{
				isSound = true;
			}
			else
			{
				isSound = false;
			}
		}
		if(isMove)
		{
			if(isSound)
			{
				SaveSoundSetting();
				tempX = Input.mousePosition;
				// With a 1600-pixel-wide screen, a 40 px move adds 40 / 1600 × 800 = 20. A width
				// of 60 becomes 80, giving a volume of 0.667.
				if((tempX.x - begin.x)/Screen.width *800+soundSprite.dimensions.x<minX)
				{
					soundSprite.dimensions = new Vector2(minX, soundSprite.dimensions.y);
				}
				else if((tempX.x - begin.x)/Screen.width *800+soundSprite.dimensions.x >maxX)
				{
					soundSprite.dimensions = new Vector2(maxX, soundSprite.dimensions.y);
				}
				else
				{
					soundSprite.dimensions = new Vector2( (tempX.x - begin.x)/Screen.width *800 + soundSprite.dimensions.x, soundSprite.dimensions.y);	
				}				
				
				// Resetting the anchor each frame makes the next delta incremental, not cumulative
				// from the press.
				begin = tempX;
				GameData.soundValue = soundSprite.dimensions.x /120f;
			}
			else
			{
				tempX = Input.mousePosition;
				if((tempX.x - begin.x)/Screen.width *800+bgmSprite.dimensions.x<minX)
				{
					bgmSprite.dimensions = new Vector2(minX, bgmSprite.dimensions.y);
				}
				else if((tempX.x - begin.x)/Screen.width *800+bgmSprite.dimensions.x >maxX)
				{
					bgmSprite.dimensions = new Vector2(maxX, bgmSprite.dimensions.y);
				}
				else
				{
					bgmSprite.dimensions = new Vector2( (tempX.x - begin.x)*800/Screen.width  + bgmSprite.dimensions.x, bgmSprite.dimensions.y);	
				}				
				
				begin = tempX;
				GameData.bgmValue = bgmSprite.dimensions.x /120f;
				// Music volume is applied live to the main camera's audio source while dragging.
				Camera.main.audio.volume = GameData.bgmValue;
				SaveBgmSetting();
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			isMove = false;
		}
	}
	/// <summary>
	/// Draws the notice text, which starts out as an empty string.
	/// </summary>
	void  OnGUI()
	{
		GUI.Label(new Rect(100 ,100, Screen.width/2,Screen.height/2),notice);
	}
	/// <summary>
	/// With the default maxX of 120, the stored value falls in 1..2 while music is on and 0..1
	/// while it is off.
	/// </summary>
	private void SaveBgmSetting()
	{
		if(GameData.isOnBgm)
		{
			PlayerPrefs.SetFloat("BgmValue",GameData.bgmValue+1);// 让读取到的值不为默认值0
			Debug.Log("Save bgm: "+ (GameData.bgmValue+1).ToString());
		}
		else
		{
			PlayerPrefs.SetFloat("BgmValue",GameData.bgmValue);
			Debug.Log("Save bgm: "+ (GameData.bgmValue).ToString());
		}
		
	}
	/// <summary>
	/// Uses the same +1 offset scheme as SaveBgmSetting, applied to the sound value.
	/// </summary>
	private void SaveSoundSetting()
	{
		if(GameData.isOnSound)
		{
			PlayerPrefs.SetFloat("SoundValue",GameData.soundValue+1);// 让读取到的值不为默认值0
		}
		else
		{
			PlayerPrefs.SetFloat("SoundValue",GameData.soundValue);
		}
		
	}
}
