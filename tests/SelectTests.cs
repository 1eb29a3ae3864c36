/*
 * Drives the machine select screen through text commands and checks what it shows and stores. Each
 * test gets there the same way: start, wait, dismiss the first-launch dialog with okButton, then
 * switch to Select. The machine scroll controller is looked up by name on each use, so the checks
 * read its fields as they stand after the commands ran.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectTests : PlayerTest
{
	static SelectMachineScrollController Machines() => GameObject.Find("machineScrollController").GetComponent<SelectMachineScrollController>();

	void StartOnSelect()
	{
		Start();
		// okButton closes the dialog that Title shows on first launch, and the short wait after
		// the scene switch lets Select build its cells before a test looks them up.
		Run("wait 1", "tap okButton", "scene Select", "wait 0.1");
	}

	[Fact]
	public void MachinesShowNameLevelCountAndTodaysSetsWrapAtTheEnd()
	{
		// The save folder is set first so that the prefs written next land in this test's folder,
		// where Start reads them.
		PlayerHost.SaveFolder = save;
		PlayerPrefs.SetInt("RunDayCount", 4);
		PlayerPrefs.SetInt("MachinePrizeCount1", 3);
		StartOnSelect();
		string screen = Run("show");
		Assert.Contains("text Title: " + Text("Machine1Title"), screen);
		Assert.Contains("text Lv: " + Text("Machine1Lv"), screen);
		Assert.Contains("text countText: 3" + Text("MachineCount"), screen);

		GameObject[] cells = GameObject.Find("prizeScrollController").GetComponent<SelectPrizeScrollController>().cells;
		// With RunDayCount 4 the first cell reads Set 04, and the cells after it wrap round to Set
		// 01 and Set 02.
		Assert.Equal(new[] { "Set 04", "Set 01", "Set 02" }, cells.Take(3).Select(c => c.transform.Find("Text").GetComponent<Text>().text));
		Assert.Equal(new[] { "ib1image01", "ib1image03", "ib1image05" }, new[] { 0, 1, 2 }.Select(i => cells[0].transform.Find("Image" + i).GetComponent<Image>().sprite.name));
		Assert.False(cells[3].activeSelf);
	}

	[Fact]
	public void LeftRightClampDragSnapsAndAChangeRefillsWithTheFirstSet()
	{
		StartOnSelect();
		Transform content = GameObject.Find("scrollContent").transform;
		var particle = GameObject.Find("prizeChangeParticle").GetComponent<ParticleSystem>();
		Run("tap btnLeft", "tap cell2");
		Assert.Equal(0f, content.localPosition.x);
		Assert.Equal(2, Machines().currentPrizeCell);

		particle.Stop();
		string changed = Run("tap btnRight", "tap btnRight", "show");
		Assert.Equal(-220f, content.localPosition.x);
		Assert.Equal(1, Machines().currentMachine);
		Assert.True(particle.isPlaying);
		Assert.Contains("toggle cell0: on", changed);
		Assert.Contains("toggle cell2: off", changed);
		Assert.Equal(0, Machines().currentPrizeCell);

		// After 0.2 s the drag has moved the content to -90; given another 0.5 s it settles back
		// at 0 on machine 0.
		Run("drag machineScrollController 450 700", "wait 0.2");
		Assert.Equal(-90f, content.localPosition.x, 3);
		Run("wait 0.5");
		Assert.Equal(0f, content.localPosition.x, 3);
		Assert.Equal(0, Machines().currentMachine);
	}

	[Fact]
	public void StartStoresTheChoiceAndLoadsItsMachineAndBackGoesToTitle()
	{
		StartOnSelect();
		Assert.Contains("slider loadingSlider: 0.00", Run("tap btnRight", "tap cell1", "tap btnStart", "show"));
		Run("wait 1");
		Assert.Equal("CatcherBall", PlayerHost.ActiveScene);
		Assert.Equal(1, GameManager.instance.selectedMachineID);
		Assert.Equal(1, GameManager.instance.selectedPrizeNumber);
		Assert.Equal(GameManager.instance.TodaysPrize(1)[1].prizeIds, CatcherBallManager.instance.currentPrizeDic.Keys);

		Run("scene Select", "wait 0.1", "tap btnStart", "wait 1");
		Assert.Equal("Catcher", PlayerHost.ActiveScene);
		Run("scene Select", "tap buttonBack", "wait 0.1");
		Assert.Equal("Title", PlayerHost.ActiveScene);
	}
}
