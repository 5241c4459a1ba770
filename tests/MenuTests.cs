using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuReadsVolumesFliesInAndOpensEachScreen()
	{
		Play.Start();
		PlayerPrefs.SetFloat("SoundValue", 1.5f);
		PlayerPrefs.SetFloat("BgmValue", 0.25f);
		Play.Load("StartSurface");
		Assert.True(Camera.main.audio.mute);
		Assert.Equal(0.25f, Camera.main.audio.volume);
		Assert.NotEqual(0f, Play.At("b_Help").position.y);
		Play.Do("run 1", "click b_MoreGame", "click b_StartGame", "run 0.4");
		Assert.Equal(Vector3.zero, Play.At("b_Help").position);
		Assert.True(Play.Printed("OpenURL market://search?q=pub:ZalriRio"));
		Assert.True(Play.Printed("Play b_StartGame volume 0.5 pitch 1"));
		Assert.False(Play.Printed("Scene ChooseLevel"));
		Play.Do("run 0.1");
		Assert.True(Play.Printed("Scene ChooseLevel"));
		Play.Do("key Escape", "run 0.1", "click b_Setting", "run 0.1");
		Assert.True(Play.Printed("Scene Setting"));
		Play.Do("key Escape", "run 0.1", "click b_Help", "run 0.1");
		Assert.True(Play.Printed("Scene Help"));
		Play.Do("click b_Goback", "run 0.1", "key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void GiftBoxOpensAndShowsTextAndPictureAfterHalfItsTime()
	{
		Play.Start();
		Assert.Equal(Vector3.zero, Play.At("StartPic").localScale);
		Play.Do("send b_StartGame OpenBox 2");
		Assert.Equal("Open", Play.Get<tk2dSpriteAnimator>("b_StartGame").CurrentClip);
		Play.Do("run 0.95");
		Assert.Equal(Vector3.zero, Play.At("StartTxt").localScale);
		Play.Do("run 0.1");
		Assert.Equal(Vector3.one, Play.At("StartTxt").localScale);
		Play.Do("run 2");
		Assert.Equal(Vector3.one, Play.At("StartPic").localScale);
	}

	[Fact]
	public void SettingsDragSetsSavesAndReadsBackTheVolumes()
	{
		Play.Start("Setting");
		Play.Swipe(400, 300, 400, 0.1f);
		Assert.Equal(new Vector2(20, 20), Play.Get<tk2dTiledSprite>("SoundBar").dimensions);
		Play.Swipe(400, 340, 100, 0.1f);
		Assert.Equal(0.5f, Camera.main.audio.volume, 3);
		Play.Do("click b_Goback", "run 0.1", "click b_StartGame");
		Assert.True(Play.Printed("Play b_StartGame volume 0.1666"));
		GameData.SetSound(false);
		Assert.False(tk2dUIAudioManager.Instance.soundOn);
		GameData.SetSound(true);
	}

	[Fact]
	public void VolumeBarsStayBetweenMinAndMaxAndSaveOnAsValuePlusOne()
	{
		Play.Start("Setting");
		Play.Swipe(400, 800, 400, 0.1f);
		Play.Swipe(400, 0, 100, 0.1f);
		Assert.Equal(120, Play.Get<tk2dTiledSprite>("SoundBar").dimensions.x);
		Assert.Equal(0, Play.Get<tk2dTiledSprite>("BgmBar").dimensions.x);
		Assert.Equal(2f, PlayerPrefs.GetFloat("SoundValue", -1));
		GameData.isOnBgm = false;
		Play.Swipe(400, 460, 100, 0.1f);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("BgmValue", -1), 3);
		Play.Load("Setting");
		Assert.False(GameData.isOnBgm);
		Assert.True(Camera.main.audio.mute);
		Assert.Equal(60, Play.Get<tk2dTiledSprite>("BgmBar").dimensions.x, 1);
	}

	[Fact]
	public void HelpSwipeTurnsThePageAndLightsItsDot()
	{
		Play.Start("Help");
		Play.Swipe(600, 300, 240, 0.1f);
		Assert.Equal(-3.5f, Play.At("HelpPages").position.x);
		Assert.Equal(Play.Get<tk2dSprite>("HelpDot2").GetSpriteIdByName("LightDot"), Play.Get<tk2dSprite>("HelpDot2").spriteId);
		Play.Do("click b_Goback", "run 0.1");
		Assert.True(Play.Printed("Scene StartSurface"));
	}

	[Fact]
	public void OnlyAQuickLongSwipeTurnsAndTheEndPagesStayPut()
	{
		Play.Start("Help");
		Play.Swipe(600, 300, 240, 2);
		Play.Swipe(600, 500, 240, 0.1f);
		Play.Swipe(300, 600, 240, 0.1f);
		Assert.Equal(0f, Play.At("HelpPages").position.x);
		Play.Swipe(600, 300, 240, 0.1f);
		Play.Swipe(600, 300, 240, 0.1f);
		Play.Swipe(600, 300, 240, 0.1f);
		Assert.Equal(-7f, Play.At("HelpPages").position.x);
	}

	[Fact]
	public void ChooseLevelPagesAndOpensOnlyTheFirstLevel()
	{
		Play.Start("ChooseLevel");
		Play.Do("click Button_2", "run 2.1");
		Assert.Null(GameObject.Find("LoadingWidget"));
		Play.Swipe(600, 300, 240, 0.1f);
		Assert.Equal(-3.5f, Play.At("LevelPages").position.x);
		Play.Do("click Button_1", "run 1.9");
		Assert.Equal("Dot", Play.Get<tk2dSpriteAnimator>("LoadingWidget").CurrentClip);
		Assert.False(Play.Printed("Scene loading"));
		Play.Do("run 0.1");
		Assert.True(Play.Printed("Scene loading"));
	}

	[Fact]
	public void LevelIsLockedUnlessFirstOrAfterAGradeAndShowsItsStars()
	{
		Play.Start();
		PlayerPrefs.SetInt("Level1", 2);
		PlayerPrefs.SetInt("Level2", 0);
		PlayerPrefs.SetInt("Level5", 3);
		Play.Load("ChooseLevel");
		bool[] open = new bool[6];
		for (int i = 1; i <= 5; i++)
			open[i] = Play.Get<tk2dUIItem>("Button_" + i).enabled;
		Assert.Equal(new[] { false, true, true, false, false, true }, open);
		LevelButtonControl one = Play.Get<LevelButtonControl>("Button_1"), five = Play.Get<LevelButtonControl>("Button_5");
		int light = one.star1.GetSpriteIdByName("LightStar"), dark = one.star1.GetSpriteIdByName("DarkStar");
		Assert.Equal(new[] { light, light, dark }, new[] { one.star1.spriteId, one.star2.spriteId, one.star3.spriteId });
		Assert.Equal(new[] { light, light, light }, new[] { five.star1.spriteId, five.star2.spriteId, five.star3.spriteId });
	}

	[Fact]
	public void LoadingScreenLoadsTheChosenLevelWithProgressAndDots()
	{
		Play.Start("ChooseLevel");
		Play.Do("click Button_1", "run 2.5");
		Assert.Equal("Dot", Play.Get<tk2dSpriteAnimator>("LoadingDots").CurrentClip);
		float progress = float.Parse(Play.Get<tk2dTextMesh>("Progress").text);
		Play.Do("run 0.3");
		Assert.True(float.Parse(Play.Get<tk2dTextMesh>("Progress").text) > progress);
		Assert.False(Play.Printed("Scene Level1"));
		Play.Do("run 0.3");
		Assert.True(Play.Printed("Scene Level1"));
	}
}
