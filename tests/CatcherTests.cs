/*
 * Plays the Catcher machine by passing scripted input commands to Run. It then checks the screen
 * dump that "show" returns, the counts saved through PrefsManager and TextFileCommon, and the
 * boxes left under "items". Each test opens with StartRound, which closes the first-launch welcome
 * and taps start. Grab then times two held presses of the move button, so how long each press
 * lasts decides where the claw goes. The waits passed to Run decide which phase of the round each
 * check sees.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CatcherTests : PlayerTest
{
	/// <summary>The first launch's welcome closed, then a round started in the Catcher machine.</summary>
	void StartRound()
	{
		Start();
		Run("wait 1", "tap okButton", "scene Catcher", "wait 5", "tap startButton");
	}

	/// <summary>
	/// Looked up again on every call, so the count reflects boxes already removed or refilled at
	/// that moment.
	/// </summary>
	static ItemBoxController[] Boxes() => GameObject.Find("items").GetComponentsInChildren<ItemBoxController>();

	/// <summary>Sideways, then forward, while the move button is held; the second release drops the claw.</summary>
	string Grab(float sideways, float forward, float after = 14)
	{
		// The trailing wait ("after", 14 s unless given) runs before "show", so the returned dump
		// shows the screen once the drop has played out.
		return Run("press moveButton", "wait " + sideways, "release moveButton", "press moveButton", "wait " + forward, "release moveButton", "wait " + after, "show");
	}

	[Fact]
	public void BoxCarriedHomeIsWonSavedRevealedAndEndsTheRound()
	{
		StartRound();
		// Checked right after the start tap, so the energy the round began from is known before
		// the grab.
		Assert.Equal(10, PrefsManager.Instance.EnergyPoint());
		// Picks the box nearest the point the timed Grab below aims at, so its id can be matched
		// to the reveal.
		ItemBoxController box = Boxes().OrderBy(b => Vector3.Distance(b.transform.position, new Vector3(0, 0.33f, -0.5f))).First();
		int id = box.myDollNumber;

		string reveal = Grab(1.3f, 1.39f, 18);
		// The expected name takes two lookups: the prize item with this id gives its type, and
		// that type's entry gives the English description the reveal shows.
		Assert.Contains("text uiPrizeInfoName: " + GameManager.instance.typeDataList.prizetypes.Find(t => t.type == GameManager.instance.dollDataList.prizeitems.Find(p => p.id == id).type).descEn, reveal);
		Assert.Contains("text uiPrizeInfoCount: 1", reveal);
		Assert.Contains("text imageNew: NEW", reveal);
		Assert.DoesNotContain("startButton", reveal);
		// A single win is saved for this id, and the five boxes seen after an empty grab drop to
		// four.
		Assert.Equal(1, TextFileCommon.PrizeCountList().Single(c => c.id == id).count);
		Assert.Equal(4, Boxes().Length);

		// The reveal stays up until nextButton is tapped; only then does the start button return.
		string after = Run("tap nextButton", "wait 3", "show");
		Assert.Contains("button startButton", after);
		Assert.DoesNotContain("uiPrizeInfoName", after);
	}

	[Fact]
	public void AWinCountsForTheMachineItWasWonIn()
	{
		StartRound();
		Grab(1.3f, 1.39f, 18);
		string select = Run("tap nextButton", "wait 3", "scene Select", "wait 0.1", "show");
		// The "1" must come right before Machine1Title's title line, so the win is tied to that
		// machine while another still reads 0.
		Assert.Contains("text countText: 1" + Text("MachineCount") + "\ntext Title: " + Text("Machine1Title"), select);
		Assert.Contains("text countText: 0" + Text("MachineCount"), select);
	}

	[Fact]
	public void EmptyGrabEndsTheRound()
	{
		StartRound();
		string screen = Grab(0.1f, 0.1f);
		Assert.Contains("button startButton", screen);
		Assert.DoesNotContain("uiPrizeInfoName", screen);
		Assert.Equal(5, Boxes().Length);
		Assert.Empty(TextFileCommon.PrizeCountList());
	}

	[Fact]
	public void TwoBoxesInOneCatchCountADoubleGet()
	{
		StartRound();
		// This grab moves further sideways than the single-box grab; each prize of the catch gets
		// its own reveal, so nextButton is tapped twice.
		Grab(1.89f, 1.39f, 16);
		Assert.Contains("uiPrizeInfoName", Run("tap nextButton", "wait 8", "show"));
		Run("tap nextButton", "wait 3");
		// Both prizes are saved, two pieces in all, and the catch counts once as a double.
		Assert.Equal(2, TextFileCommon.PrizeCountList().Sum(c => c.count));
		Assert.Equal(1, PrefsManager.Instance.DoubleCount());
	}

	[Fact]
	public void JewelInTheHolePaysCoinsSavedAtRoundEnd()
	{
		StartRound();
		// Moving the jewel clone straight to (0, -1, -2.2) puts it in the hole without a grab; the
		// score and coin text show +100 at once.
		string screen = Run("move jewelRed(Clone) 0 -1 -2.2", "show");
		Assert.Contains("text tokutenText: +100", screen);
		Assert.Contains("text coinText: 001100", screen);
		// The save still holds 1000 until a round ends; the empty grab below ends it and 1100 is
		// saved.
		Assert.Equal(1000, PrefsManager.Instance.CoinCount());
		Grab(0.1f, 0.1f);
		Assert.Equal(1100, PrefsManager.Instance.CoinCount());
	}

	[Fact]
	public void ACollectedJewelComesBackAtItsSlotAndPaysOnlyInTheHole()
	{
		StartRound();
		var create = GameObject.Find("itemCreate").GetComponent<ItemCreateController>();
		ItemJewelController jewel = create.GetComponentInChildren<ItemJewelController>();
		Run("move " + jewel.name + " 0 -1 -2.2", "wait 0.1");
		while (!jewel.gameObject.activeSelf) create.CreateItem();
		Assert.Contains("text coinText: 001100", Run("wait 0.1", "show"));
		// The slot maps to x = -1.3 + 2.6 * itemX / 4 and z = -0.5 + 1.5 * itemZ / 2; for example,
		// itemX 2 and itemZ 1 give x 0 and z 0.25.
		Assert.Equal(-1.3f + 2.6f * jewel.myStatus.itemX / 4f, jewel.transform.localPosition.x, 3);
		Assert.Equal(-0.5f + 1.5f * jewel.myStatus.itemZ / 2f, jewel.transform.localPosition.z, 3);
		// The same jewel pays again once it is back in the hole, taking the coins from 1100 to
		// 1200.
		Assert.Contains("text coinText: 001200", Run("move " + jewel.name + " 0 -1 -2.2", "show"));
	}

	[Fact]
	public void EmptyMachineCollectsJewelsAndRefills()
	{
		StartRound();
		// With every box destroyed, the grab that follows ends in the refresh dialog and the coins
		// are saved at 1100.
		foreach (ItemBoxController box in Boxes()) Object.Destroy(box.gameObject);
		string dialog = Grab(0.1f, 0.1f, 15);
		Assert.Contains("text messageLabel: " + Text("S_Refresh_msg"), dialog);
		Assert.Equal(1100, PrefsManager.Instance.CoinCount());

		// Closing the dialog refills the machine with five boxes and brings back the start button.
		Run("tap okButton", "wait 5");
		Assert.Equal(5, Boxes().Length);
		Assert.Contains("button startButton", Run("show"));
	}

	[Fact]
	public void BackButtonAndEscapeOnAndroidGoToTitle()
	{
		Start();
		// On the default platform, escape leaves the Catcher scene in place; only buttonBack goes
		// to Title.
		Run("wait 1", "tap okButton", "scene Catcher", "wait 5", "key escape", "wait 1");
		Assert.Equal("Catcher", PlayerHost.ActiveScene);
		Run("tap buttonBack", "wait 1");
		Assert.Equal("Title", PlayerHost.ActiveScene);

		// Once the platform is Android, escape alone returns to Title.
		PlayerHost.Platform = RuntimePlatform.Android;
		Run("scene Catcher", "wait 5", "key escape", "wait 1");
		Assert.Equal("Title", PlayerHost.ActiveScene);
	}
}
