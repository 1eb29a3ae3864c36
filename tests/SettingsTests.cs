/*
 * Checks the Title screen's settings window, license page, external links, social reporting and
 * the shared dialog classes. Every test starts on Title with the first-launch dialog already
 * closed, and links and social reports are read from the lists PlayerHost collects. Settings
 * choices are checked twice: on screen right away, and again after Title is reloaded, which shows
 * they were saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsTests : PlayerTest
{
	void StartOnTitle()
	{
		Start();
		Run("wait 1", "tap okButton");
	}

	[Fact]
	public void SettingsSavesVolumeTogglesGameCenterAndSwitchesLanguage()
	{
		StartOnTitle();
		string opened = Run("tap buttonSettings", "tap gamecenterObj", "tap btnJapanese", "show");
		Assert.True(GameManager.instance.isOverlayWindow);
		Assert.Contains("slider bgmSlider: 0.50", opened);
		Assert.Contains("button gamecenterObj: ON", opened);
		Assert.Contains("text txtTitle: 設定", opened);
		Assert.Contains("button buttonStart: Start", opened);

		// The slider starts at 0.50, dragging it to x 220 gives 0.25, and dragging it to x 900
		// gives 1.00, which reads back as +10.0 dB on the master mixer once Title is reloaded.
		Assert.Contains("slider bgmSlider: 0.25", Run("drag bgmSlider 220 568", "show"));
		string closed = Run("drag bgmSlider 900 568", "tap btnClose", "show");
		Assert.False(GameManager.instance.isOverlayWindow);
		Assert.Contains("button buttonStart: スタート", closed);
		Assert.Contains("button btnGameCenter", closed);
		Assert.DoesNotContain("txtTitle", closed);

		Assert.Contains("mixer MasterMixer MasterVolume: +10.0 dB", Run("scene Title", "wait 1", "show"));
		Assert.Contains("slider bgmSlider: 1.00", Run("tap buttonSettings", "show"));
	}

	[Fact]
	public void ThisAppOpensLicenseWhoseQueryLinkAsks()
	{
		StartOnTitle();
		string license = Run("tap buttonSettings", "tap btnJapanese", "tap btnThisApp", "show");
		Assert.Contains("text txtTitle: ライセンス", license);
		Assert.DoesNotContain("btnThisApp", license);

		Assert.Contains("button okButton: はい！", Run("tap btnQueryChan", "show"));
		// Cancelling the confirmation and tapping the review and Christmas buttons open no URL;
		// only confirming the query link opens one.
		Run("tap cancelButton", "tap btnReview", "tap btnChristmass");
		Assert.Empty(PlayerHost.OpenedUrls);
		Run("tap btnQueryChan", "tap okButton");
		Assert.Equal(new[] { "https://mascot-apps-contest.azurewebsites.net" }, PlayerHost.OpenedUrls);
		Assert.DoesNotContain("txtLicense", Run("tap btnClose", "show"));
	}

	[Fact]
	public void PrivacyAsksAndTweetAndShareOpenEscapedLinks()
	{
		StartOnTitle();
		Assert.Contains("button cancelButton: Cancel", Run("tap buttonPrivacy", "show"));
		Run("tap cancelButton", "tap buttonPrivacy", "tap okButton", "tap buttonTweet");
		const string tweet = "http://twitter.com/intent/tweet?text=Playing+Mascot+Catcher%21+%23CatcherGame+http%3A%2F%2Fapplinks.example%2Fapplinks%2Fmascot2018.html";
		Assert.Equal(new[] { "http://policy.example/ios/mascot2018/policy-jp.html", tweet }, PlayerHost.OpenedUrls);

		// Share opens nothing within the same step, and its link shows up as a third URL only
		// after a short wait.
		Run("tap buttonShare");
		Assert.Equal(2, PlayerHost.OpenedUrls.Count);
		Run("wait 0.02");
		Assert.Equal(tweet, PlayerHost.OpenedUrls[2]);
	}

	/// <summary>
	/// Wins every prize in the data list once, then adds 999000 coins and saves them, so that both
	/// the prize and the coin achievements get a chance to report.
	/// </summary>
	static void WinEachPrizeAndSaveMillionCoins()
	{
		foreach (PrizeItem item in GameManager.instance.dollDataList.prizeitems) GameManager.instance.UpdatePrizeCount(item.seriesNo, item.type, item.id);
		var topbar = GameObject.FindWithTag("TopBar").GetComponent<TopBarController>();
		topbar.AddCoin(999000);
		topbar.SaveCoinCount();
	}

	[Fact]
	public void GameCenterOnShowsBoardsAndReportsAchievements()
	{
		StartOnTitle();
		string shown = Run("tap buttonSettings", "tap gamecenterObj", "tap btnClose", "tap btnGameCenter", "tap btnGameCenter2");
		Assert.Contains("Social: leaderboard shown", shown);
		Assert.Contains("Social: achievements shown", shown);

		WinEachPrizeAndSaveMillionCoins();
		Assert.Equal(new[] { "achievement catcher.first 100", "score catcher.prizes 1" }, PlayerHost.SocialReports.Take(2));
		// The first prize reports the first achievement and a score of 1. The tail left after
		// skipping ten reports holds the last prize's reports with the complete achievement and a
		// score of 6, followed by the two savings achievements.
		Assert.Equal(new[] { "achievement catcher.first 100", "achievement catcher.complete 100", "score catcher.prizes 6",
			"achievement catcher.savings 100", "achievement catcher.savingsking 100" }, PlayerHost.SocialReports.Skip(10));
	}

	[Fact]
	public void GameCenterTurnedOffReportsNothing()
	{
		StartOnTitle();
		// Tapping gamecenterObj twice turns the setting on and then off again, which hides
		// btnGameCenter and leaves no social reports.
		string screen = Run("tap buttonSettings", "tap gamecenterObj", "tap btnClose",
			"tap buttonSettings", "tap gamecenterObj", "tap btnClose", "tap btnGameCenter", "show");
		Assert.Contains("no active object named btnGameCenter", screen);
		WinEachPrizeAndSaveMillionCoins();
		Assert.Empty(PlayerHost.SocialReports);
	}

	[Fact]
	public void DialogsShowTheGivenButtonsRunTheCallbackAndClose()
	{
		StartOnTitle();
		int ran = 0;
		SimpleDialogCanvasController.Show(null, "simple");
		string simple = Run("show");
		Assert.Contains("button okButton: OK", simple);
		Assert.DoesNotContain("cancelButton", simple);
		Run("tap okButton");

		// ran counts delegate calls: the cancel delegate adds 1 and the message dialog's ok
		// delegate adds 10, so a total of 11 proves each one ran once.
		SimpleDialogCanvasController.Show(null, "cancel only", new SimpleDialogCanvasOptions { cancelButtonTitle = "Back", cancelButtonDelegate = () => ran++ });
		string cancelOnly = Run("show");
		Assert.Contains("button cancelButton: Back", cancelOnly);
		Assert.DoesNotContain("okButton", cancelOnly);
		Run("tap cancelButton");

		// With default options the select dialog shows only an ok button, titled Close.
		SelectDialogController.Show("t", null, "select", "", new SelectDialogOptions());
		string select = Run("show");
		Assert.Contains("button okButton: Close", select);
		Assert.DoesNotContain("cancelButton", select);
		Run("tap okButton");

		MessageCanvasController.Show("Hello", "message", new MessageCanvasOptions { okButtonDelegate = () => ran += 10 });
		string message = Run("show");
		Assert.Contains("text titleLabel: Hello", message);
		Assert.Contains("text messageLabel: message", message);
		string closed = Run("tap okButton", "show");
		Assert.Equal(11, ran);
		Assert.DoesNotContain("Label", closed);
	}
}
