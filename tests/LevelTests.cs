using UnityEngine;
using Xunit;

public class LevelTests
{
	static int Stars()
	{
		int lit = 0;
		foreach (string star in new[] { "Star1", "Star2", "Star3" })
			lit += Play.At(star).localScale.Equals(Vector3.one) ? 1 : 0;
		return lit;
	}

	static bool Win(float timeLeft, float yaw)
	{
		Play.Load("Level1");
		GameData.gameTime = timeLeft + 1.1f;
		Play.Do("place Car 0 0.5 0 " + yaw, "run 5");
		return GameObject.Find("WinMenu") != null;
	}

	[Fact]
	public void GasBrakeSteeringClockAndCameras()
	{
		Play.Start("Level1");
		Car car = Play.Get<Car>("Car");
		Assert.Equal("Time:99s", Play.Get<tk2dTextMesh>("Time").text);
		Play.Do("press Gas", "run 2");
		Assert.Equal(new[] { 10f, 10f }, new[] { car.wfl.motorTorque, car.wfr.motorTorque });
		Assert.True(car.motoSound.pitch >= 0.95f && car.motoSound.volume >= 0.99f);
		Play.Do("release Gas", "run 2");
		Assert.False(car.motoSound.isPlaying);
		Play.Do("click Tierod", "press Gas");
		Assert.Equal(-10f, car.wfl.motorTorque);
		Play.Do("release Gas", "press Brake");
		Assert.True(car.leftLight.enabled && car.rightLight.enabled);
		Play.Do("release Brake", "touch 660 120", "touch 660 160", "run 0.05");
		Assert.Equal(63.43f, Play.Get<PanCtrl>("Wheel").angle, 1);
		Assert.Equal(-5.28f, car.wfl.steerAngle, 1);
		Assert.Equal(0.4f, Play.At("MeshFL").position.y, 3);
		Play.Do("place Car 20 0.5 0 0", "run 0.05");
		Assert.Equal(15f, Play.At("GodCamera").position.x);
		Play.Do("click View");
		Assert.True(car.fistCamera.enabled);
		Assert.Equal("Time:95s", Play.Get<tk2dTextMesh>("Time").text);
	}

	[Fact]
	public void SteeringWheelStopsAt360EitherWayAndSpringsBack()
	{
		Play.Start("Level1");
		PanCtrl wheel = Play.Get<PanCtrl>("Wheel");
		Play.Do("touch 660 120", "touch 660 160", "touch 620 79", "touch 660 162");
		Assert.Equal(360f, wheel.angle);
		Play.Do("lift", "touch 641 100", "touch 639 140", "touch 641 100", "touch 639 140", "touch 641 100");
		Assert.Equal(-360f, wheel.angle);
		Play.Do("lift", "run 8");
		Assert.InRange(wheel.angle, -1f, 1f);
	}

	[Fact]
	public void SpeedLimiterCapsTheVelocity()
	{
		Play.Start("Level1");
		Play.Do("push Car 0 0 20", "run 0.05");
		Assert.Equal(8f, Play.Get<Rigidbody>("Car").velocity.magnitude, 3);
	}

	[Fact]
	public void PauseFreezesClockAndCarAndItsMenuLeads()
	{
		Play.Start("Level1");
		Play.Do("push Car 0 0 5", "click Stop", "run 1");
		Assert.NotNull(GameObject.Find("StopMenu"));
		Assert.Equal(Vector3.zero, Play.Get<Rigidbody>("Car").velocity);
		float frozen = GameData.gameTime;
		Play.Do("run 1", "click Continue", "run 1");
		Assert.Null(GameObject.Find("StopMenu"));
		Assert.Equal(new Vector3(0, 0, 5), Play.Get<Rigidbody>("Car").velocity);
		Assert.True(GameData.gameTime < frozen - 0.9f);
		Play.Do("click Stop", "click StopRetry", "run 0.1", "click Stop", "click StopBack", "run 0.1");
		Assert.True(Play.Printed("Scene Level1"));
		Assert.True(Play.Printed("Scene StartSurface"));
		Play.Load("Level1");
		Play.Do("click Stop", "click StopChoose", "run 0.1");
		Assert.True(Play.Printed("Scene ChooseLevel"));
	}

	[Fact]
	public void ConeCostsThreeSecondsOnceWallEndsTheGame()
	{
		Play.Start("Level1");
		float time = GameData.gameTime;
		Play.Do("place Car -4 0.5 0 0", "run 0.5", "place Car -4 0.5 3 0", "run 0.5", "place Car -4 0.5 0 0", "run 0.5");
		Assert.Equal(time - 3 - 1.5f, GameData.gameTime, 1);
		Play.Do("place Car 5 0.5 0 0", "run 0.45");
		Assert.True(Play.Printed("Vibrate"));
		Assert.False(Play.Printed("Play GameOverMenu"));
		Play.Do("run 0.1", "click OverMore");
		Assert.Equal(Vector3.one, Play.At("GameOverMenu").localScale);
		Assert.True(Play.Printed("Play GameOverMenu"));
		Assert.True(Play.Printed("OpenURL market://"));
		Play.Do("click OverChoose", "run 0.1");
		Assert.True(Play.Printed("Scene ChooseLevel"));
	}

	[Fact]
	public void ClockAtZeroEndsTheGame()
	{
		Play.Start("Level1");
		Play.Do("run 99.5");
		Assert.False(GameData.isGameOver);
		Play.Do("run 1.1");
		Assert.True(GameData.isGameOver);
		Assert.Equal(Vector3.one, Play.At("GameOverMenu").localScale);
	}

	[Fact]
	public void RetryFromGameOverGoesThroughLoadingOnTheSixthReset()
	{
		Play.Start("Level1");
		GameData.resetsSinceAd = 3;
		Play.Do("place Car 5 0.5 0 0", "run 0.1", "click OverRetry", "run 0.1");
		Assert.False(Play.Printed("Scene loading"));
		GameData.resetsSinceAd = 5;
		Play.Do("place Car 5 0.5 0 0", "run 0.1", "click OverRetry", "run 0.1");
		Assert.True(Play.Printed("Scene loading"));
	}

	[Fact]
	public void ParkingWinsWithStarsSavesTheGradeAndGoesOn()
	{
		Play.Start("Level1");
		GameData.currentLevel = 1;
		Play.Do("place Car 0 0.5 0 10", "run 5");
		Assert.Equal("tk2dUIManager", Play.At("WinMenu").parent.name);
		Assert.Equal(3, Stars());
		Assert.True(Play.Printed("pitch 1\n") && Play.Printed("pitch 1.2") && Play.Printed("pitch 1.6"));
		Play.Do("click WinChoose", "run 0.1");
		Assert.True(Play.Get<tk2dUIItem>("Button_2").enabled);
		Play.Load("Level1");
		Play.Do("place Car 0 0.5 0 10", "run 5", "click Next", "run 2.1");
		Assert.True(Play.Printed("Scene Level2"));
		Play.Load("Level20");
		GameData.currentLevel = 20;
		Play.Do("place Car 0 0.5 0 10", "run 5");
		Play.Get<tk2dUIItem>("Next").Click();
		Assert.Null(GameObject.Find("LoadingWidget"));
	}

	[Fact]
	public void GradeFollowsTimeLeftAndOnlyABetterOneIsSaved()
	{
		Play.Start("Level1");
		GameData.currentLevel = 1;
		int[] stars = new int[4], saved = new int[4];
		float[] times = { 9.5f, 19.5f, 4.5f, 20.5f };
		for (int i = 0; i < 4; i++)
		{
			Win(times[i], 0);
			stars[i] = Stars();
			saved[i] = PlayerPrefs.GetInt("Level1", -1);
		}
		Assert.Equal(new[] { 1, 2, 0, 3 }, stars);
		Assert.Equal(new[] { 1, 2, 2, 3 }, saved);
	}

	[Fact]
	public void HeadingWithinTwentyDegreesWinsAlsoAcrossZero()
	{
		Play.Start();
		Assert.Equal(new[] { true, true, false, false }, new[] { Win(30, 15), Win(30, 350), Win(30, 25), Win(30, 335) });
	}

	[Fact]
	public void TutorialShowsAtStartAndItsCloseButtonRemovesIt()
	{
		Play.Start("Level1");
		Assert.NotNull(GameObject.Find("Tutorial"));
		Play.Do("click TutorialClose");
		Assert.Null(GameObject.Find("Tutorial"));
	}

	[Fact]
	public void ArrowBlinks()
	{
		Play.Start("Level1");
		Renderer arrow = GameObject.Find("Arrow").renderer;
		bool[] seen = new bool[2];
		for (int i = 0; i < 10; i++)
		{
			Play.Do("run 0.02");
			seen[arrow.enabled ? 1 : 0] = true;
		}
		Assert.Equal(new[] { true, true }, seen);
	}
}
