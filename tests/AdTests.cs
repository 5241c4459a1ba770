using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class AdTests
{
	static void TapBanner(TcpListener proxy, bool running)
	{
		IWebProxy before = HttpClient.DefaultProxy;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
		if (!running)
			proxy.Stop();
		try
		{
			Play.Start("ChooseLevel");
			Play.Do("click Button_1", "run 2.2", "send Banner OnClick", "run 0.1");
		}
		finally
		{
			HttpClient.DefaultProxy = before;
			proxy.Stop();
		}
	}

	[Fact]
	public void LoadingScreenShowsTheBannerAndATapOpensItsLink()
	{
		TapBanner(AdServer.Start(0), true);
		Assert.NotEmpty(Play.Get<UITexture>("Banner").material.mainTexture.bytes);
		Assert.NotNull(GameObject.Find("housead"));
		Assert.True(Play.Printed("OpenURL http://advertiser.example/landing?banner=BANNER_ID_PLACEHOLDER"));
	}

	[Fact]
	public void NoAdServerLeavesTheBannerEmptyAndTheLevelStillLoads()
	{
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		TapBanner(closed, false);
		Assert.Null(Play.Get<UITexture>("Banner"));
		Assert.False(Play.Printed("OpenURL"));
		Play.Do("run 1");
		Assert.True(Play.Printed("Scene Level1"));
	}
}
