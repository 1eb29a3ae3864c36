/*
 * Checks how Title starts up: the language picked from the culture, the screen layout and camera
 * boxing, and the coin bonuses and daily mascot draw kept in prefs. Some tests call Start several
 * times to relaunch on the same save folder, changing the date or version between launches. The
 * fixed random seed keeps the draws repeatable.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using Layout = GameManager.MY_SCREEN_LAYOUT;

public class TitleTests : PlayerTest
{
	[Theory]
	[InlineData("en-US", false)]
	[InlineData("ja-JP", true)]
	public void StartLoadsStringsPicksLayoutAndLanguage(string culture, bool japanese)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		// The culture is put back even if Start throws, so later tests don't start with this row's
		// culture.
		try { Start(); }
		finally { CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture; }

		Assert.Equal(GameManager.MY_SCREEN_LAYOUT.heightBigCenter, GameManager.instance.myLayout);
		Assert.Equal(japanese, PrefsManager.Instance.Localize());
		Assert.Contains("text mascotTitle: " + Text("MascotTitle"), Run("show"));
	}

	/// <summary>
	/// Each row gives the screen size, the expected layout, the game height in 640-wide units and
	/// the camera rect. For 640x800, the game ratio 640/960 = 0.667 against the screen's 0.8 gives
	/// a width of 0.83 and an x of 0.08. For 640x1280, the screen's 0.5 against 640/1136 = 0.563
	/// gives a height of 0.89 and a y of 0.06.
	/// </summary>
	[Theory]
	[InlineData(640, 800, Layout.wideCenter, 960, "(0.08, 0.00, 0.83, 1.00)")]
	[InlineData(640, 1024, Layout.heightCenter, 960, "(0.00, 0.03, 1.00, 0.94)")]
	[InlineData(640, 1280, Layout.heightBigCenter, 1136, "(0.00, 0.06, 1.00, 0.89)")]
	[InlineData(600, 796, Layout.IPAD, 1024 * 640 / 768f, "(0.00, 0.00, 1.00, 1.00)")]
	public void MainCameraIsBoxedToTheGameRatioInEachLayoutAndScene(int width, int height, Layout layout, float gameHeight, string rect)
	{
		PlayerHost.SetScreen(width, height);
		try
		{
			Start();
			Assert.Equal(layout, GameManager.instance.myLayout);
			void Fits()
			{
				Rect r = Camera.main.rect;
				// The viewport's pixel aspect must equal 640 / gameHeight, and the rect must stay
				// centered on both axes.
				Assert.Equal(640 / gameHeight, r.width * Screen.width / (r.height * Screen.height), 3);
				Assert.Equal(0.5f, r.x + r.width / 2, 3);
				Assert.Equal(0.5f, r.y + r.height / 2, 3);
			}
			Assert.Contains("camera Main Camera: " + rect, Run("wait 0.1", "show"));
			Fits();
			PlayerHost.SetScreen(width, height + 100);
			Run("wait 0.1");
			Fits();

			GameObject background = GameObject.Find("Background Color Camera");
			Run("scene Catcher", "wait 0.1");
			Fits();
			Assert.Equal(1, PlayerHost.Objects.Count(o => o.name == "Background Color Camera"));
			// Unity's != null is false for a destroyed object, so together with the count this
			// shows the Title background camera survived the scene change and was not duplicated.
			Assert.True(background != null);
		}
		finally { PlayerHost.SetScreen(640, 1136); }
	}

	[Fact]
	public void FirstLaunchWelcomesPaysAndDrawsMascots()
	{
		Start();
		string screen = Run("wait 1", "show");

		Assert.Contains("text titleLabel: " + Text("FIRST_Msg_Title"), screen);
		Assert.Contains("text coinText: 001000", screen);
		Assert.Equal(1000, PrefsManager.Instance.CoinCount());
		string[] ids = PrefsManager.Instance.MascotTodaysItems().Take(3).ToArray();
		Assert.Equal(3, ids.Distinct().Count());
		Assert.Equal(ids.Select(id => "ib1image" + int.Parse(id).ToString("D2")),
			new[] { 0, 1, 2 }.Select(i => GameObject.Find("todaysItem" + i).GetComponent<UnityEngine.UI.Image>().sprite.name));
	}

	[Fact]
	public void NextDayPaysDailyBonusOnceAndRedrawsMascots()
	{
		Start();
		Run("wait 1");
		string[] first = PrefsManager.Instance.MascotTodaysItems();
		// Dating the last run yesterday makes the next Start a new day: it pays a 100-coin bonus
		// (1000 to 1100), sets the day count to 2 and makes a new draw. A third Start on the same
		// day pays nothing.
		PlayerPrefs.SetString("RunDay", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));

		Start();
		string nextDay = Run("wait 1", "show");
		Assert.Contains("text titleLabel: " + Text("DAY_Msg_Title"), nextDay);
		Assert.Equal(1100, PrefsManager.Instance.CoinCount());
		Assert.Equal(2, PrefsManager.Instance.RunDayCount());
		string[] drawn = PrefsManager.Instance.MascotTodaysItems();
		Assert.NotEqual(first, drawn);

		Start();
		string sameDay = Run("wait 1", "show");
		Assert.DoesNotContain("titleLabel", sameDay);
		Assert.Equal(1100, PrefsManager.Instance.CoinCount());
		Assert.Equal(drawn, PrefsManager.Instance.MascotTodaysItems());
		Assert.Equal(drawn.Take(3).Select(int.Parse), GameManager.instance.MascotGamePrize().Select(p => p.id));
	}

	[Fact]
	public void NewVersionPaysUpdateBonus()
	{
		Start();
		Run("wait 1");
		// An older saved version makes the next Start pay 500 coins and save the current version.
		PrefsManager.Instance.saveGameVersion("0.9");

		Start();
		string screen = Run("wait 1", "show");
		Assert.Contains("text titleLabel: " + Text("BONUS_Upd_Title"), screen);
		Assert.Equal(1500, PrefsManager.Instance.CoinCount());
		Assert.Equal(Application.version, PrefsManager.Instance.GameVersion());
	}

	[Fact]
	public void TopBarShowsSavedCoinsStartLoadsCatcherAndListTheCollection()
	{
		PlayerHost.SaveFolder = save;
		PrefsManager.Instance.saveGameCenterChecked();
		PrefsManager.Instance.saveCoinCount(4321);
		Start();
		Assert.Contains("text coinText: 004321", Run("show"));
		Run("wait 1", "tap okButton");

		string started = Run("tap buttonStart", "show");
		Assert.Contains("slider loadingSlider: 0.00", started);
		Run("wait 1");
		Assert.Equal("Catcher", PlayerHost.ActiveScene);

		Start();
		Run("wait 1", "tap buttonList", "wait 1");
		Assert.Equal("MascotPrizeList", PlayerHost.ActiveScene);
	}
}
