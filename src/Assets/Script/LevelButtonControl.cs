/*
 * Configures one level-select button when it is enabled. It takes the level number from the
 * button's name, reads that level's saved grade from PlayerPrefs, lights one star per grade point,
 * and decides whether the button is unlocked. Unlocking shows the digit sprites and subscribes
 * LoadLevel to the button's click, and OnDisable removes that subscription.
 */
using UnityEngine;

public class LevelButtonControl : MonoBehaviour
{
	public tk2dUIItem button;
	public tk2dSprite lockLevel;
	public tk2dSprite one;
	public tk2dSprite ten;
	public tk2dSprite star1;
	public tk2dSprite star2;
	public tk2dSprite star3;
	private int level = -1;
	private int grade = -1;
	void OnEnable()
	{
		// Everything after the first seven characters of the button's name must be an integer. For
		// example, a seven-character prefix followed by "12" gives level 12, and a non-numeric
		// remainder throws.
		level = System.Convert.ToInt32( button.name.Substring(7));
		if(GameData.isDebugVersion)
		{
			grade = PlayerPrefs.GetInt("DebugLevel"+level.ToString(),-1);
		}else
		{
			grade = PlayerPrefs.GetInt("Level"+level.ToString(),-1);
		}
		switch(grade)
		{
			// A grade of -1 means the level has never been finished. Level 1 is always open; any
			// other level opens only if the previous level's normal "Level" record holds at least
			// one star.
			case -1:
			star1.spriteId = star1.GetSpriteIdByName("DarkStar");
			star2.spriteId = star2.GetSpriteIdByName("DarkStar");
			star3.spriteId = star3.GetSpriteIdByName("DarkStar");
			if(level == 1 || PlayerPrefs.GetInt("Level"+(level-1).ToString(),-1) > 0)
			{
				SetButtonEnable(true);
			}
			else
			{
				SetButtonEnable(false);	
			}
			
			break;
			// A grade of 0 means finished without stars, which still unlocks the button.
			case 0:	
			SetButtonEnable(true);
			star1.spriteId = star1.GetSpriteIdByName("DarkStar");
			star2.spriteId = star2.GetSpriteIdByName("DarkStar");
			star3.spriteId = star3.GetSpriteIdByName("DarkStar");
			break;
			case 1:
			SetButtonEnable(true);
			star1.spriteId = star1.GetSpriteIdByName("LightStar");
			star2.spriteId = star2.GetSpriteIdByName("DarkStar");
			star3.spriteId = star3.GetSpriteIdByName("DarkStar");
			break;
			case 2:
			SetButtonEnable(true);
			star1.spriteId = star1.GetSpriteIdByName("LightStar");
			star2.spriteId = star2.GetSpriteIdByName("LightStar");
			star3.spriteId = star3.GetSpriteIdByName("DarkStar");
			break;
			case 3:
			SetButtonEnable(true);
			star1.spriteId = star1.GetSpriteIdByName("LightStar");
			star2.spriteId = star2.GetSpriteIdByName("LightStar");
			star3.spriteId = star3.GetSpriteIdByName("LightStar");
			break;		
		}
		// Debug builds unlock every level regardless of saved grades.
		if(GameData.isDebugVersion)
		{
			SetButtonEnable(true);
		}					
	}
	void OnDisable()
	{
		button.OnClick -= LoadLevel;
	}
	/// <summary>
	/// Stores the chosen level for the game scene, shows the loading widget, and loads after a 2 s
	/// coroutine delay.
	/// </summary>
	void LoadLevel()
	{
		GameData.currentLevel= level;
		
		GameData.InstantiateLoading();

		
		StartCoroutine(GameData.WaitAndLoadLevel(2.0f));
	}
	void Start ()
	{
	}
	
	void Update ()
	{
	
	}
	/// <summary>
	/// Toggles the digit renderers and the button's input. The tens digit is touched only for
	/// levels above 9, since single-digit levels show only the ones sprite.
	/// </summary>
	private void SetButtonEnable(bool flag)
	{
		if(flag)
		{
			lockLevel.renderer.enabled = false;
			one.renderer.enabled = true;
			if(level > 9)
			{
				ten.renderer.enabled = true;
			}
			button.OnClick += LoadLevel;
			button.enabled = true;
		}
		else
		{
			one.renderer.enabled =false;
			if(level > 9)
			{
				ten.renderer.enabled = false;
			}
			button.enabled = false;
		}
	}
}
