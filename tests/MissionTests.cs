using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : PlayerTest
{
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
		Assert.True(Vector3.Distance(point, at) < 0.02f, "arm at " + at);
	}

	/// <summary>Over the capsule at (0, 1, -0.5) sideways, then forward for that long; shown once the claw has risen a little.</summary>
	string Grab(float forward)
	{
		return Run("tap startButton", "press moveButton", "wait 1.3", "release moveButton", "press moveButton", "wait " + forward, "release moveButton", "wait 7.3", "show");
	}

	[Fact]
	public void CapsulesShowTodaysSelectedSetAndTwoRepeats()
	{
		Start();
		GameManager.instance.selectedPrizeNumber = 1;
		Run("wait 1", "tap okButton", "scene Mission", "wait 1");
		var ids = GameManager.instance.GamePrize().prizeIds;
		ItemCapsuleController[] capsules = GameObject.Find("items").GetComponentsInChildren<ItemCapsuleController>();
		Assert.Equal(ids, capsules.Take(3).Select(c => c.myPrizeNumber));
		Assert.Equal(2, capsules.Skip(3).Count(c => ids.Contains(c.myPrizeNumber)));
		Assert.All(capsules, c => Assert.Equal("mat_ibimage" + c.myPrizeNumber.ToString("D2"), c.myImage.GetComponent<MeshRenderer>().material.name));
	}

	[Fact]
	public void IntroThenStartMovesTheClawSidewaysThenForwardAndLowersItToClose()
	{
		StartMission(2);
		Assert.DoesNotContain("startButton", Run("show"));
		Assert.Contains("button startButton", Run("wait 2", "show"));
		Assert.Equal(9f, GameObject.Find("camSphere").transform.localScale.x, 3);

		Assert.Contains("button moveButton", Run("tap startButton", "show"));
		Run("press moveButton", "wait 1", "release moveButton");
		ArmAt(new Vector3(-0.25f, home.y, home.z));
		Run("press moveButton", "wait 1", "release moveButton");
		ArmAt(new Vector3(-0.25f, home.y, -0.82f));

		HingeJoint hand = GameObject.Find("lefthand").GetComponent<HingeJoint>();
		Run("wait 2.9");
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

		string perfect = Grab(1.39f);
		Assert.Contains("text perfectTextPrefav(Clone): Perfect!", perfect);
		Assert.Contains("text tokutenText: +1000", perfect);
		Assert.Contains("text coinText: 002000", perfect);
		Assert.Equal("msg_perfect", message.material.name);
		Assert.True(particle.isPlaying && message.gameObject.activeSelf);

		string good = Run("wait 7") + Grab(1.42f);
		Assert.Contains("text perfectTextPrefav(Clone): Good!", good);
		Assert.Contains("text tokutenText: +500", good);
		Assert.Contains("text coinText: 002500", good);
		Assert.Equal("msg_good", message.material.name);

		string plain = Run("wait 7") + Grab(1.6f);
		Assert.DoesNotContain("perfectTextPrefav", plain);
		Assert.Contains("text tokutenText: +100", plain);
		Assert.Contains("text coinText: 002600", plain);
		Assert.False(particle.isPlaying);
	}

	/// <summary>Nothing holds a capsule as the claw rises here (no physics): it slips out, which ends the
	/// try as a drop, and the claw goes home empty.</summary>
	[Fact]
	public void ClawRisesReturnsHomeDropsAndTheRoundEndsThenBackGoesToSelect()
	{
		StartMission();
		Grab(1.39f);
		string slipped = Run("wait 1", "show");
		Assert.Contains("sound se_drop", slipped);
		Assert.DoesNotContain("Exception", slipped);
		Assert.False(GameObject.Find("armParticle").GetComponent<ParticleSystem>().isPlaying);

		Assert.Contains("button startButton", Run("wait 6", "show"));
		ArmAt(home);
		Assert.True(GameObject.Find("lefthand").GetComponent<HingeJoint>().limits.min > 0);

		PlayerHost.RegisterScene("Select", () => { });
		Run("tap buttonBack", "wait 1");
		Assert.Equal("Select", PlayerHost.ActiveScene);
	}
}
