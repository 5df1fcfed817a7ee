/*
 * Exercises the shop scene: coins on first opening, buying the skill, bombs and clocks with their
 * caps, the free-coin offer over HTTP, billing for coin packs and no-ads, the coin helper, reset,
 * and the exit buttons. Coins and purchases live in PlayerPrefs, so tests seed keys before ToShop
 * and read them back afterwards. The free-coin tests route HttpClient through a loopback proxy,
 * either a port that was opened and closed again or a listener that answers one request, and each
 * restores the previous proxy in finally.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	static void ToShop()
	{
		ToMenu();
		Host.Click("ButtonShop");
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void OpeningGivesFirstCoinsAndShowsWhatWasBought()
	{
		// Purchases are seeded but coin is not; opening the shop sets coins to 600 and shows
		// Sold_0 along with the bomb and clock counts.
		PlayerPrefs.SetString("luckyflowers", "use");
		PlayerPrefs.SetFloat("bom", 3);
		PlayerPrefs.SetFloat("clock", 2);
		ToShop();
		Assert.Equal(600, PlayerPrefs.GetFloat("coin"));
		Assert.Equal("600", TextOf("TextMoney"));
		Assert.NotNull(Find("Sold_0"));
		Assert.Null(Find("Sold_3"));
		Assert.Equal("3", TextOf("TextBoom"));
		Assert.Equal("2", TextOf("TextClock"));
		NoExceptions();
	}

	[Fact]
	public void BuyingTakesThePriceOnceForASkillAndUpToTheLimitForBombsAndClocks()
	{
		PlayerPrefs.SetFloat("coin", 5000);
		ToShop();
		Host.Click("Track_1");
		// The second click on the skill charges nothing: 5000 minus one price of 200 leaves 4800.
		Host.Click("Track_1");
		Assert.Equal(4800, PlayerPrefs.GetFloat("coin"));
		Assert.Equal("use", PlayerPrefs.GetString("luckyflowers"));
		Assert.NotNull(Find("Sold_0"));
		Assert.True(Printed("sound: _soundBuyTC"));
		// Seven bomb clicks stop at 6 and nine clock clicks stop at 8, so the coins fall by 6 ×
		// 150 + 8 × 100 = 1700, to 3100.
		for (int i = 0; i < 7; i++) Host.Click("Track_2");
		for (int i = 0; i < 9; i++) Host.Click("Track_3");
		Assert.Equal(6, PlayerPrefs.GetFloat("bom"));
		Assert.Equal(8, PlayerPrefs.GetFloat("clock"));
		Assert.Equal("6", TextOf("TextBoom"));
		Assert.Equal("8", TextOf("TextClock"));
		Assert.Equal(4800 - 6 * 150 - 8 * 100, PlayerPrefs.GetFloat("coin"));
		Assert.Equal((4800 - 6 * 150 - 8 * 100).ToString(), TextOf("TextMoney"));
		Assert.NotNull(Find("Sold_1"));

		// With only 50 coins, Track_4 is refused: the coins stay at 50, the low-score sound plays
		// and ScreenCoin opens.
		PlayerPrefs.SetFloat("coin", 50);
		Host.Click("Track_4");
		Assert.Equal(50, PlayerPrefs.GetFloat("coin"));
		Assert.Null(Find("Sold_3"));
		Assert.True(Printed("sound: _soundLowScore"));
		Assert.NotNull(Find("ScreenCoin"));
		NoExceptions();
	}

	/// <summary>Waits game time until the condition holds, for ten seconds of real time at most.</summary>
	static void WaitFor(Func<bool> condition)
	{
		// The deadline uses the wall clock rather than game time, so a stalled scene still ends
		// the loop, and the final assert reports the timeout.
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!condition() && DateTime.Now < end) Host.Wait(1f / 30);
		Assert.True(condition());
	}

	[Fact]
	public void FreeCoinsNeedAConnection()
	{
		IWebProxy before = HttpClient.DefaultProxy;
		// Binding to port 0 gets a free port from the OS; the listener is stopped again, so a
		// request through this proxy cannot connect.
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		int port = ((IPEndPoint)closed.LocalEndpoint).Port;
		closed.Stop();
		try
		{
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
			ToShop();
			Host.Click("Track_8");
			Assert.NotNull(Find("ScreenLoading"));
			// The failed request replaces ScreenLoading with ScreenCheckInternet and leaves the
			// coins at 600.
			WaitFor(() => Find("ScreenCheckInternet") != null);
			Assert.Null(Find("ScreenLoading"));
			Assert.Equal("600", TextOf("TextMoney"));
			Host.Click("ButtonOK");
			Assert.Null(Find("ScreenCheckInternet"));
		}
		finally { HttpClient.DefaultProxy = before; }
	}

	[Fact]
	public void FreeCoinsComeAfterAnAdWithAConnection()
	{
		IWebProxy before = HttpClient.DefaultProxy;
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		// Serves one connection: reads until the blank line that ends the headers, then answers
		// 200 with a two-byte body and closes.
		Thread answering = new Thread(() =>
		{
			try
			{
				using TcpClient client = server.AcceptTcpClient();
				NetworkStream stream = client.GetStream();
				byte[] buffer = new byte[4096];
				string request = "";
				while (!request.Contains("\r\n\r\n")) request += Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
			}
			catch (SocketException) { }
		});
		answering.Start();
		try
		{
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
			ToShop();
			int ads = Ads.InterstitialsShown;
			Host.Click("Track_8");
			// Success shows as exactly one more interstitial ad.
			WaitFor(() => Ads.InterstitialsShown == ads + 1);
			// The coins still read 600 for 3.5 s after the ad; 0.6 s later 50 have been added,
			// making 650.
			Host.Wait(3.5f);
			Assert.Equal("600", TextOf("TextMoney"));
			Host.Wait(0.6f);
			Assert.Equal(650, PlayerPrefs.GetFloat("coin"));
			Assert.Equal("650", TextOf("TextMoney"));
			Assert.Null(Find("ScreenCheckInternet"));
			Assert.True(Printed("sound: _soundCoin"));
			NoExceptions();
		}
		finally
		{
			HttpClient.DefaultProxy = before;
			server.Stop();
			// Stopping the listener makes a still-waiting AcceptTcpClient throw a SocketException,
			// which ends the thread, so Join can return.
			answering.Join();
		}
	}

	[Fact]
	public void CoinPacksAndNoAdsGoThroughBilling()
	{
		ToShop();
		Assert.Null(Find("Frame"));
		Host.Click("ButtonCoin");
		Host.Click("ButtonCoin1");
		// Without a paid answer from billing, the pack fails with this message and the coins stay
		// at 600.
		Assert.Equal("Your request failed! Try again please! ", TextOf("TextNode"));
		Assert.Equal(600, PlayerPrefs.GetFloat("coin"));

		// Makes billing report a paid purchase; the finally block turns this off again so it does
		// not outlast this test.
		UM_InAppPurchaseManager.instance.AnswerPaidForTest(true);
		try
		{
			Host.Click("ButtonCoin1");
			// ButtonCoin1 adds 5000, so 600 becomes 5600.
			Assert.Equal(5600, PlayerPrefs.GetFloat("coin"));
			Assert.Equal("5600", TextOf("TextMoney"));
			GoogleAdmobMainCode._quangcaonum = 0;
			Host.Click("Track_1ads");
		}
		finally { UM_InAppPurchaseManager.instance.AnswerPaidForTest(false); }
		// Buying no-ads saves quangcao as 1 and shows the frame on both the free-coin and no-ads
		// tracks, and the frame is still there after leaving and reopening the shop.
		Assert.Equal(1, PlayerPrefs.GetInt("quangcao"));
		Assert.True(Find("Track_8").GetComponent<FrameBuyAds>()._frame.activeInHierarchy);
		Assert.True(Find("Track_1ads").GetComponent<FrameBuyAds>()._frame.activeInHierarchy);

		Host.Click("ButtonBack");
		Host.Click("ButtonShop");
		Assert.True(Find("Track_8").GetComponent<FrameBuyAds>()._frame.activeInHierarchy);
		NoExceptions();
	}

	[Fact]
	public void BuyCoinAddsAndResetStartsOver()
	{
		ToShop();
		// Function_BuyCoin adds its argument to the saved coins: 600 + 1000 = 1600.
		Code<SopMainCode>().Function_BuyCoin(1000);
		Assert.Equal(1600, PlayerPrefs.GetFloat("coin"));
		Assert.Equal("1600", TextOf("TextMoney"));
		GoogleAdmobMainCode._quangcaonum = 1;
		// Reset loads Slash, zeroes the coins and _quangcaonum, and leaves exactly one active
		// sound object.
		Host.Click("ButtonReset");
		Assert.Equal("Slash", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetFloat("coin"));
		Assert.Equal(0, GoogleAdmobMainCode._quangcaonum);
		Assert.Single(Engine.Active(), go => go.name == "Au_sound(Clone)");
		NoExceptions();
	}

	[Theory]
	[InlineData("ButtonNext", "Gameplay_1Player")]
	[InlineData("ButtonBack", "Menu")]
	public void NextAndBackOpenTheirScenes(string button, string scene)
	{
		ToShop();
		Host.Click(button);
		Assert.Equal(scene, Application.loadedLevelName);
	}
}
