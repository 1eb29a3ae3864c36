/*
 * Plays the Mission machine: capsules placed from the selected prize set, timed claw moves,
 * grading of a held capsule, and the trip home. StartMission closes the welcome, loads the scene
 * and waits through its intro. Grab taps start and times two presses, then waits for the claw to
 * rise. ArmAt checks the catcher object's world position. Grades are read from the screen dump,
 * the coin text, and the claw's message material and particle.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : PlayerTest
{
	/// <summary>
	/// Where the catcher stands before a try and where it returns to drop a capsule.
	/// </summary>
	static readonly Vector3 home = new Vector3(-1.1f, 2.17f, -1.64f);

	/// <summary>The first launch's welcome closed, then the Mission machine loaded and its intro played.</summary>
	void StartMission(float wait = 4)
	{
		Start();
		Run("wait 1", "tap okButton", "scene Mission", "wait " + wait);
	}

	/// <summary>The arm (the claw's centre) within a frame's travel of that point.</summary>
	static void ArmAt(Vector3 point)
	{
		Vector3 at = GameObject.Find("catcher").transform.position;
		// 0.02 allows for up to one frame of travel past the expected point.
		Assert.True(Vector3.Distance(point, at) < 0.02f, "arm at " + at);
	}

	/// <summary>Sideways (1.3 s reaches x 0, 2.48 s x 1), then forward for that long (1.39 s reaches z -0.5,
	/// 3.07 s z 0.881); shown once the claw has risen a little.</summary>
	string Grab(float forward, float sideways = 1.3f)
	{
		return Run("tap startButton", "press moveButton", "wait " + sideways, "release moveButton", "press moveButton", "wait " + forward, "release moveButton", "wait 7.3", "show");
	}

	[Fact]
	public void CapsulesShowTodaysSelectedSetAndTwoRepeats()
	{
		Start();
		// Set before the scene loads, so its capsules come from set 1.
		GameManager.instance.selectedPrizeNumber = 1;
		Run("wait 1", "tap okButton", "scene Mission", "wait 1");
		var ids = GameManager.instance.GamePrize().prizeIds;
		ItemCapsuleController[] capsules = GameObject.Find("items").GetComponentsInChildren<ItemCapsuleController>();
		// The first three capsules follow the set's ids in order, and exactly two of the later
		// ones repeat one of those ids.
		Assert.Equal(ids, capsules.Take(3).Select(c => c.myPrizeNumber));
		Assert.Equal(2, capsules.Skip(3).Count(c => ids.Contains(c.myPrizeNumber)));
		// Each capsule's material name carries its id in two digits; for example, 7 gives
		// mat_ibimage07.
		Assert.All(capsules, c => Assert.Equal("mat_ibimage" + c.myPrizeNumber.ToString("D2"), c.myImage.GetComponent<MeshRenderer>().material.name));
	}

	[Fact]
	public void IntroThenStartMovesTheClawSidewaysThenForwardAndLowersItToClose()
	{
		StartMission(2);
		// The start button appears only after the intro's fourth second.
		Assert.DoesNotContain("startButton", Run("show"));
		Assert.Contains("button startButton", Run("wait 2", "show"));
		Assert.Equal(9f, GameObject.Find("camSphere").transform.localScale.x, 3);

		Assert.Contains("button moveButton", Run("tap startButton", "show"));
		Run("press moveButton", "wait 1", "release moveButton");
		// One second of each press moves the arm about 0.85 in x (from -1.1 to -0.25) and 0.82 in
		// z (from -1.64 to -0.82).
		ArmAt(new Vector3(-0.25f, home.y, home.z));
		Run("press moveButton", "wait 1", "release moveButton");
		ArmAt(new Vector3(-0.25f, home.y, -0.82f));

		HingeJoint hand = GameObject.Find("lefthand").GetComponent<HingeJoint>();
		Run("wait 2.9");
		// About 2.9 s after the second release, the hand's lower limit is 60; 3 s later the arm is
		// 1.062 lower and the limit is 0.
		Assert.Equal(60f, hand.limits.min);
		Run("wait 3");
		ArmAt(new Vector3(-0.25f, home.y - 1.062f, -0.82f));
		Assert.Equal(0f, hand.limits.min);
	}

	[Fact]
	public void HeldCapsuleIsGradedByItsOffsetFromTheClawCentre()
	{
		StartMission();
		ParticleSystem particle = GameObject.Find("armParticle").GetComponent<ParticleSystem>();
		MeshRenderer message = GameObject.Find("claw").transform.Find("armMsgObj").GetComponent<MeshRenderer>();

		// A 1.39 s forward press stops over the capsule's centre: Perfect, +1000, and coins go
		// from 1000 to 2000.
		string perfect = Grab(1.39f);
		Assert.Contains("text perfectTextPrefav(Clone): Perfect!", perfect);
		Assert.Contains("text tokutenText: +1000", perfect);
		Assert.Contains("text coinText: 002000", perfect);
		Assert.Equal("msg_perfect", message.material.name);
		Assert.True(particle.isPlaying && message.gameObject.activeSelf);

		// The 7 s wait lets the previous try finish before the next Grab.
		string good = Run("wait 7") + Grab(1.42f, 2.48f);
		// Stopping further out (2.48 s sideways, 1.42 s forward) grades Good, +500.
		Assert.Contains("text perfectTextPrefav(Clone): Good!", good);
		Assert.Contains("text tokutenText: +500", good);
		Assert.Contains("text coinText: 002500", good);
		Assert.Equal("msg_good", message.material.name);

		string plain = Run("wait 7") + Grab(3.30f);
		// A grab at 3.30 s forward still pays +100 but shows no grade, and the particle stops.
		Assert.DoesNotContain("perfectTextPrefav", plain);
		Assert.Contains("text tokutenText: +100", plain);
		Assert.Contains("text coinText: 002600", plain);
		Assert.False(particle.isPlaying);
	}

	/// <summary>The claw carries the capsule home and drops it there; a capsule pushed out of the
	/// claw on the way ends the try as a drop (MissionArmCatchController.OnTriggerExit).</summary>
	[Fact]
	public void ClawRisesCarriesReturnsHomeDropsAndTheRoundEndsThenBackGoesToSelect()
	{
		StartMission();
		Grab(1.39f);
		// The held capsule is the first child of catchedFolder; after 4 s it is back under
		// "items", within 0.1 of home in x and z.
		Transform carried = GameObject.Find("catchedFolder").transform.GetChild(0);
		Run("wait 4");
		ArmAt(home);
		Assert.Equal("items", carried.parent.name);
		Assert.True(Vector3.Distance(new Vector3(home.x, carried.position.y, home.z), carried.position) < 0.1f);
		Assert.Contains("button startButton", Run("wait 2", "show"));

		Run("wait 5");
		Grab(1.39f, 2.48f);
		Transform slipping = GameObject.Find("catchedFolder").transform.GetChild(0);
		// Moved far out of the claw partway through the carry.
		slipping.position = new Vector3(0, 1, -0.5f);
		string slipped = Run("wait 0.1", "show");
		// The drop plays its sound, raises no exception, returns the capsule to "items" and stops
		// the particle.
		Assert.Contains("sound se_drop", slipped);
		Assert.DoesNotContain("Exception", slipped);
		Assert.Equal("items", slipping.parent.name);
		Assert.False(GameObject.Find("armParticle").GetComponent<ParticleSystem>().isPlaying);

		// From the Mission machine, buttonBack goes to Select.
		Run("wait 6", "tap buttonBack", "wait 1");
		Assert.Equal("Select", PlayerHost.ActiveScene);
	}
}
