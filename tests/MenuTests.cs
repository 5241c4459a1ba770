using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void J1_MainMenuReadsVolumesFliesInAndOpensEachScreen()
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
		Assert.False(Play.Printed("'ChooseLevel'"));
		Play.Do("run 0.1");
		Assert.True(Play.Printed("'ChooseLevel'"));
		Play.Do("click b_Setting", "click b_Help", "key Escape");
		Assert.True(Play.Printed("'Setting'"));
		Assert.True(Play.Printed("'Help'"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void J2_GiftBoxOpensAndShowsTextAndPictureAfterHalfItsTime()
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
}
