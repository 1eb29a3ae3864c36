/*
 * Checks the energy meter in the Catcher scene: its digit and fill sprites, the cost of a round,
 * refills over time, and the dialog shown when energy is too low to play. OpenCatcher saves the
 * energy before Start so the launched game loads it, then saves the coins and loads the Catcher
 * scene. Time is moved forward by shifting GameManager.lastRecoveryTick, or the saved last
 * recovery time between "pause" and "resume", by amounts in ticks.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnergyTests : PlayerTest
{
	/// <summary>
	/// Thirty minutes in 100 ns ticks: 30 × 60 × 10,000,000 = 18,000,000,000.
	/// </summary>
	const long HalfHour = 18000000000;

	void OpenCatcher(int energy, long coins = 1000, bool online = true)
	{
		// Set before the energy is saved and before Start, so the launched game loads that saved
		// value.
		PlayerHost.SaveFolder = save;
		PrefsManager.Instance.saveEnergyPoint(energy);
		Start();
		PlayerHost.NetworkReachable = online;
		Run("wait 1", "tap okButton");
		PrefsManager.Instance.saveCoinCount(coins);
		Run("scene Catcher", "wait 5");
	}

	/// <summary>
	/// Returns null when the Image has no sprite.
	/// </summary>
	static string Sprite(string name) => GameObject.Find(name).GetComponent<Image>().sprite?.name;

	static EneTimerUIController Meter() => GameObject.FindWithTag("EneBar").GetComponent<EneTimerUIController>();

	[Fact]
	public void MeterShowsDigitsFillAndTitlesInTheLanguage()
	{
		OpenCatcher(15);
		// With energy 15, the four digit images read 1, 5, then 3, 0, and the bar is half full (15
		// of 30).
		Assert.Equal(new[] { "mini_num_b1", "mini_num_b5", "mini_num_b3", "mini_num_b0" }, Enumerable.Range(0, 4).Select(i => Sprite("eneImage" + i)));
		Assert.Equal(0.5f, GameObject.Find("eneBar").GetComponent<Image>().fillAmount);
		Assert.Equal("mini_num_eneEn", Sprite("eneTitle"));

		// After saveLocalize(true), the reloaded scene uses the title sprite without the En
		// suffix.
		PrefsManager.Instance.saveLocalize(true);
		Run("scene Catcher", "wait 1");
		Assert.Equal("mini_num_ene", Sprite("eneTitle"));
	}

	[Fact]
	public void PlaySpendsFiveWhichComesBackEveryHalfHourUpToMax()
	{
		OpenCatcher(30);
		Assert.Contains("text Text: MAX !", Run("show"));
		Run("tap startButton");
		// A round costs 5, taking energy from 30 to 25 on both the meter and the save.
		Assert.Equal(25, Meter().currentEnergyPoint());
		Assert.Equal(25, PrefsManager.Instance.EnergyPoint());

		Run("wait 2");
		// Two seconds into the refill, the timer reads 29 minutes and a tens-of-seconds digit of
		// 5.
		Assert.Equal("mini_num_29", Sprite("timeImage1"));
		Assert.Equal("mini_num_5", Sprite("timeImage2"));
		// Moving the tick back by half an hour less the 2 s (2 × 10,000,000 ticks) already spent
		// makes a full half hour due; the next second adds 5, back to 30.
		GameManager.instance.lastRecoveryTick -= HalfHour - 2 * 10000000;
		Run("wait 1");
		Assert.Equal(30, PrefsManager.Instance.EnergyPoint());
		Assert.Contains("text Text: MAX !", Run("show"));
	}

	[Fact]
	public void TimeAwayAddsFivePerWholeHalfHourUpToMax()
	{
		OpenCatcher(10);
		Run("pause");
		// Two whole half hours plus 5 minutes (HalfHour / 6) add 10, giving 20.
		PrefsManager.Instance.saveLastRecoveryTime(DateTime.Now.Ticks - 2 * HalfHour - HalfHour / 6);
		Run("resume");
		Assert.Equal(20, Meter().currentEnergyPoint());

		Run("pause"); // the 5 minutes left over count toward the next refill
		// A further 27 minutes plus the 5 left over pass a half hour: +5, giving 25.
		PrefsManager.Instance.saveLastRecoveryTime(PrefsManager.Instance.LastRecoveryTime() - HalfHour * 9 / 10);
		Run("resume");
		Assert.Equal(25, Meter().currentEnergyPoint());

		Run("pause");
		// Ten half hours would add 50, but energy stops at 30.
		PrefsManager.Instance.saveLastRecoveryTime(DateTime.Now.Ticks - 10 * HalfHour);
		Run("resume");
		Assert.Equal(30, PrefsManager.Instance.EnergyPoint());
	}

	[Fact]
	public void TooLittleEnergyOpensDialogThatCancelCloses()
	{
		OpenCatcher(4);
		// With 4 of the 5 needed, start opens the dialog, hides buttonBack, and spends nothing.
		string dialog = Run("tap startButton", "show");
		Assert.Contains("text titleLabel: " + Text("GE_title"), dialog);
		Assert.DoesNotContain("buttonBack", dialog);
		Assert.Equal(4, PrefsManager.Instance.EnergyPoint());

		string after = Run("tap cancelButton", "show");
		Assert.DoesNotContain("titleLabel", after);
		Assert.Contains("button buttonBack", after);
	}

	[Fact]
	public void CoinsBuyEnergyAfterConfirmation()
	{
		OpenCatcher(4, 550);
		string dialog = Run("tap startButton", "show");
		Assert.Contains("text pointEneLabel: 5", dialog);
		// Up leaves the amount at 5, since two downs then buy 3: energy goes from 4 to 7 and coins
		// from 550 to 250, which is 100 per point.
		Run("tap eneUpButton", "tap eneDownButton", "tap eneDownButton", "tap pointButton");
		Assert.Equal(550, PrefsManager.Instance.CoinCount());

		string bought = Run("tap okButton", "wait 1", "show");
		Assert.Equal(250, PrefsManager.Instance.CoinCount());
		Assert.Equal(7, PrefsManager.Instance.EnergyPoint());
		Assert.Contains("text coinText: 000250", bought);
		// Afterwards the dialog offers 2, the most that 250 coins buy.
		Assert.Contains("text pointEneLabel: 2", bought);
		Assert.Contains("text upgradeWindowText: " + Text("GE_up_head") + "3", bought);

		PrefsManager.Instance.saveCoinCount(100);
		// With 100 coins the buy is refused with the need-coins message, and energy stays 7.
		Assert.Contains("text messageLabel: " + Text("GE_NeedP"), Run("tap pointButton", "show"));
		Assert.Equal(7, PrefsManager.Instance.EnergyPoint());
	}

	[Fact]
	public void DialogShownWithoutOptionsStillSellsAndRewards()
	{
		OpenCatcher(4, 550);
		// Opened directly with only the meter; buying the default 5 for 500 leaves 50 coins.
		NeedEnergyDialog.Show(Meter());
		Assert.Contains("text upgradeWindowText: " + Text("GE_up_head") + "5", Run("tap pointButton", "tap okButton", "wait 1", "show"));
		Assert.Equal(50, PrefsManager.Instance.CoinCount());
		// The reward popup goes away within 3 s; the ads button in the same dialog still grants a
		// reward.
		Assert.DoesNotContain("upgradeWindowText", Run("wait 3", "show"));
		Assert.Contains("text upgradeWindowText: " + Text("GE_up_head"), Run("tap adsButton", "wait 1", "show"));
	}

	[Fact]
	public void VideoRewardsTenToThirtyThenPopsUp()
	{
		OpenCatcher(0);
		Run("tap startButton", "tap adsButton");
		int energy = PrefsManager.Instance.EnergyPoint();
		// The video grants a random amount from 10 to 30.
		Assert.InRange(energy, 10, 30);
		// The popup with that amount appears only after a further second.
		Assert.DoesNotContain("upgradeWindowText", Run("show"));
		Assert.Contains("text upgradeWindowText: " + Text("GE_up_head") + energy, Run("wait 1", "show"));
	}

	[Fact]
	public void NoVideoLoadedShowsTheError()
	{
		// With the network unreachable, no video is ready, so the error shows and energy stays 0.
		OpenCatcher(0, online: false);
		Assert.Contains("text messageLabel: " + Text("RWD_Err"), Run("tap startButton", "tap adsButton", "show"));
		Assert.Equal(0, PrefsManager.Instance.EnergyPoint());
	}
}
