/*
 * Plays the catcher ball scene through the host's text commands and checks what the screen listing
 * and the scene objects show. Each test starts with the base class's Start, waits a second, taps
 * okButton and switches to the CatcherBall scene, then taps, drags, presses keys and waits in game
 * seconds. The claw test follows one full round of steering, lowering, grabbing, rising and
 * releasing, then a second round that catches nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BallTests : PlayerTest
{
	void StartOnBall()
	{
		Start();
		Run("wait 1", "tap okButton", "scene CatcherBall");
	}

	[Fact]
	public void IntroThenStartButtonStartsARound()
	{
		StartOnBall();
		// The start button is absent 3.5 seconds into the scene and present 0.2 seconds later, so
		// it appears between those two times.
		Assert.DoesNotContain("startButton", Run("wait 3.5", "show"));
		Assert.Contains("button startButton", Run("wait 0.2", "show"));

		string round = Run("tap startButton", "show");
		Assert.Contains("button catchButton", round);
		Assert.Contains("button joystick", round);
		Assert.Contains("sound se_insertcoin", round);
		Assert.DoesNotContain("startButton", round);
		Assert.Equal(CatcherBallManager.CATCHER_BALL_SCENE.CatchingWait, CatcherBallManager.instance._stateCatcherManager);
	}

	[Fact]
	public void ClawSteersLowersGrabsRisesWithTheBoxAndReleaseEndsTheRound()
	{
		StartOnBall();
		Run("wait 4", "tap startButton", "wait 0.1");
		Transform claw = GameObject.Find("catcher").transform;
		Transform box = GameObject.Find("items").transform.GetChild(2);
		Transform[] hands = new[] { 1, 2, 3 }.Select(i => claw.Find("hand" + i)).ToArray();

		Run("drag joystick 260 160", "wait 1", "drag joystick 190 160", "wait 1", "drag joystick 160 260", "wait 3", "release joystick");
		// At 0.5 a second, full or part tilt alike: 61 frames right twice (each drag runs a frame), then 181 forward.
		Assert.Equal(0.5f * 122 / 60, claw.position.x, 3);
		Assert.Equal(-1.5f + 0.5f * 181 / 60, claw.position.z, 3);

		Run("tap catchButton", "wait 1.5");
		Assert.All(hands, h => Assert.Equal(60f, h.localEulerAngles.x, 1));
		Run("wait 6.6");
		Assert.Equal("catchedFolder", box.parent.name);
		Assert.Equal(1.5f, claw.position.y, 3);
		Assert.Equal(0.33f + 1.097f, box.position.y, 3);
		Assert.All(hands, h => Assert.Equal(0f, h.localEulerAngles.x, 1));

		string released = Run("key space", "wait 2", "show");
		Assert.All(hands, h => Assert.Equal(60f, h.localEulerAngles.x, 1));
		Assert.Contains("button startButton", released);
		Assert.DoesNotContain("catchButton", released);
		Assert.Equal("items", box.parent.name);

		Vector3 left = box.position;
		// The second round is not steered, so its grab leaves catchedFolder empty and the box
		// exactly where the first release left it.
		Run("tap startButton", "wait 0.1", "tap catchButton", "wait 8");
		Assert.Equal(0, GameObject.Find("catchedFolder").transform.childCount);
		Assert.Equal(left, box.position);
	}

	[Fact]
	public void BackGoesToSelect()
	{
		StartOnBall();
		Run("tap buttonBack", "wait 0.1");
		Assert.Equal("Select", PlayerHost.ActiveScene);
	}
}
