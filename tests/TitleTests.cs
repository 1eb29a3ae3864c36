using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : PlayerTest
{
	[Theory]
	[InlineData("en-US", false)]
	[InlineData("ja-JP", true)]
	public void StartLoadsStringsPicksLayoutAndLanguage(string culture, bool japanese)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		try { Start(); }
		finally { CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture; }

		Assert.Equal(GameManager.MY_SCREEN_LAYOUT.heightBigCenter, GameManager.instance.myLayout);
		Assert.Equal(japanese, PrefsManager.Instance.Localize());
		Assert.Contains("text mascotTitle: " + Text("MascotTitle"), Run("show"));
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
