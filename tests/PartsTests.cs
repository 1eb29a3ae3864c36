/*
 * Builds single components outside any scene with PlayerHost.Build and the Kit helpers, whose Add
 * sets fields from name and value pairs. Each test then drives the result with Run commands. It
 * covers GuiController popups, TextAddScoreController's spring and rise, SpringBone tips against a
 * collider, the two Joystick kinds moving PlayerExample, GameManager's scene changes and fade
 * coroutines, its date and device checks, the ImagesCommon and ResourcePath lookups, and
 * DontDestroyMe with CanvasGoldTrail. A marker object made after Start shows whether a scene load
 * happened, since a load destroys it.
 */
using System;
using System.Linq;
using TalmeMex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The parts no scene of the player holds: each test builds the few objects it needs, as a scene would.</summary>
public class PartsTests : PlayerTest
{
	static GameObject PopupText(string name) => Kit.Text(name, null).gameObject;

	[Fact]
	public void PopupsShowAtTheTargetAndGoAndScoreTextSpringsRisesAndHides()
	{
		Start();
		GuiController gui = PlayerHost.Build(() =>
		{
			GameObject canvas = Kit.UI("mainCanvas", null);
			canvas.AddComponent<Canvas>();
			// Each name is followed by the value for that field: the canvas, a textsPlace child,
			// and the two popup prefabs.
			return Kit.Obj("GuiController").Add<GuiController>("mainCanvas", canvas, "textsPlace", Kit.UI("textsPlace", canvas),
				"uiText", PlayerHost.Asset(() => PopupText("uiText")), "uiTextMessage", PlayerHost.Asset(() => PopupText("uiTextMessage")));
		});
		Vector3 target = new Vector3(1, 0, 5);
		// The screen point of an offset from the target, seen through the main camera.
		Vector2 ScreenAt(float x, float y) => Camera.main.WorldToScreenPoint(target + new Vector3(x, y, 0));

		gui.AddTextPopup(target, "+100");
		gui.AddTarinaiMessage(target);
		PrefsManager.Instance.saveLocalize(true);
		// The second message popup is added after the language switch, so both language texts are
		// on screen together.
		gui.AddTarinaiMessage(target);
		string shown = Run("wait 1.9", "show");
		Assert.Contains("text uiText(Clone): +100", shown);
		Assert.Contains("text uiTextMessage(Clone): Not enough.", shown);
		Assert.Contains("text uiTextMessage(Clone): 足りないデス。。", shown);
		Vector3 at = GameObject.Find("uiText(Clone)").transform.localPosition;
		// The score popup lands somewhere between 0.3 left and 0.3 right of the target and 0.3 to
		// 0.7 above it; the message sits exactly 0.7 above.
		Vector2 low = ScreenAt(-0.3f, 0.3f), high = ScreenAt(0.3f, 0.7f);
		Assert.InRange(at.x, low.x, high.x);
		Assert.InRange(at.y, low.y, high.y);
		Assert.Equal(ScreenAt(0, 0.7f), (Vector2)GameObject.Find("uiTextMessage(Clone)").transform.localPosition);
		// By 2.1 s every popup clone is gone.
		Assert.DoesNotContain("(Clone)", Run("wait 0.2", "show"));

		Transform score = PlayerHost.Build(() =>
		{
			GameObject go = PopupText("scoreText").At(0, 100, 0);
			go.Add<CanvasGroup>();
			return go.Add<TextAddScoreController>().transform;
		});
		// The score is at normal scale at 0.9 s and squashed wider than tall at 1.1 s.
		Run("wait 0.9");
		Assert.Equal(Vector3.one, score.localScale);
		Run("wait 0.2");
		Assert.InRange(score.localScale.x, 1.01f, 2);
		Assert.InRange(score.localScale.y, 0, 0.99f);
		Run("wait 0.5");
		// At 1.6 s the scale is back to normal, and the score is still shown at 3.4 s.
		Assert.Equal(Vector3.one, score.localScale);
		Assert.Contains("text scoreText", Run("wait 1.8", "show"));
		Run("wait 0.2");
		// By 3.6 s it is hidden, having risen 30 (from 100 to 130) and faded to alpha 0.
		Assert.False(score.gameObject.activeSelf);
		Assert.Equal(130, score.localPosition.y, 3);
		Assert.Equal(0, score.GetComponent<CanvasGroup>().alpha);
	}

	static Transform Bone(string name, GameObject parent, Vector3 at, float angle, params SpringCollider[] colliders)
	{
		GameObject bone = Kit.Obj(name, parent).At(at.x, at.y, at.z);
		bone.transform.localRotation = Quaternion.Euler(0, 0, angle);
		// The tip sits one unit up the bone's local y, so each SpringBone has length 1 and swings
		// toward its tip.
		GameObject tip = Kit.Obj(name + "Tip", bone).At(0, 1, 0);
		bone.Add<SpringBone>("child", tip.transform, "colliders", colliders);
		return tip.transform;
	}

	[Fact]
	public void SpringBonesSwingToTheirTipsAndCollidersPushTipsOut()
	{
		Start();
		Transform[] tips = PlayerHost.Build(() =>
		{
			GameObject body = Kit.Obj("body");
			var collider = Kit.Obj("collider").At(3.6f, 1, 0).Add<SpringCollider>();
			// "sag" is turned -90 so it lies along x; "pushed" stands upright at x 3 with the
			// collider at (3.6, 1, 0).
			Transform[] t = { Bone("sag", body, Vector3.zero, -90), Bone("pushed", body, new Vector3(3, 0, 0), 0, collider) };
			body.Add<SpringManager>("springBones", t.Select(x => x.parent.GetComponent<SpringBone>()).ToArray());
			return t;
		});
		Run("wait 1");
		// Stiffness 0.2 along the bone against the 0.05 fall: the lying bone sags to that slope.
		Assert.InRange(Vector3.Distance(new Vector3(0.2f, -0.05f, 0).normalized, tips[0].position), 0, 0.01f);
		// The pushed tip has moved left of x 2.9, lies on the collider at about 1 from its centre,
		// and keeps its bone length of 1.
		Assert.InRange(tips[1].position.x, 2, 2.9f);
		Assert.InRange(Vector3.Distance(tips[1].position, new Vector3(3.6f, 1, 0)), 0.99f, 1);
		Assert.Equal(1, Vector3.Distance(tips[1].position, tips[1].parent.position), 3);
	}

	static T Stick<T>(string name, GameObject canvas, float x, float y) where T : Joystick
	{
		GameObject stick = Kit.UI(name, canvas).At(x, y, 0);
		GameObject background = Kit.UI("background", stick);
		// The handle starts 5 right of the background's centre.
		return stick.Add<T>("background", background.transform, "handle", Kit.UI("handle", background).At(5, 0, 0).transform);
	}

	[Fact]
	public void JoysticksGiveClampedInputThatMovesThePlayerAndSpaceClonesTheBall()
	{
		Start();
		Joystick[] sticks = PlayerHost.Build(() =>
		{
			GameObject canvas = Kit.UI("Canvas", null);
			canvas.AddComponent<Canvas>();
			var fixedStick = Stick<FixedJoystick>("joystick", canvas, 100, 100);
			// The fixed stick moves the player at speed 3.
			Kit.Obj("player").Add<PlayerExample>("moveSpeed", 3f, "joystick", fixedStick);
			Kit.Obj("BallInitTest").Add<BallInitTest>("ball", Kit.Obj("ball").Hidden());
			return new Joystick[] { fixedStick, Stick<FloatingJoystick>("floating", canvas, 320, 300) };
		});
		Transform player = GameObject.Find("player").transform;
		Run("wait 0.1", "drag joystick 125 100");
		// A drag 25 right of the stick's centre gives 0.5, so the handle's range is 50; a drag far
		// below clamps to -1 with the handle at -50.
		Assert.Equal(new Vector2(0.5f, 0), sticks[0].inputVector);
		Run("drag joystick 100 -200");
		Assert.Equal(new Vector2(0, -1), sticks[0].inputVector);
		Assert.Equal(new Vector2(0, -50), sticks[0].handle.anchoredPosition);
		Vector3 from = player.position;
		Run("wait 1", "release joystick");
		Assert.Equal(Vector2.zero, sticks[0].inputVector);
		Assert.Equal(new Vector2(5, 0), sticks[0].handle.anchoredPosition);
		// One second held at -1 moves the player 3 back in z; on release the input is zero and the
		// handle returns to (5, 0).
		Assert.Equal(from + new Vector3(0, 0, -3), player.position);

		RectTransform background = sticks[1].background;
		// The floating stick's background stays hidden until pressed, then appears at the press
		// point; a drag 25 up gives 0.5.
		Assert.False(background.gameObject.activeSelf);
		Run("press floating");
		Assert.True(background.gameObject.activeSelf);
		Assert.Equal(new Vector3(320, 300, 0), background.position);
		Run("drag floating 320 325");
		Assert.Equal(new Vector2(0, 0.5f), sticks[1].inputVector);
		Run("release floating");
		Assert.False(background.gameObject.activeSelf);
		Assert.Equal(Vector2.zero, sticks[1].inputVector);

		Run("key space", "key space");
		// Each space press clones the hidden ball as an active copy.
		Assert.Equal(2, PlayerHost.Objects.Count(o => o.name == "ball(Clone)" && o.activeSelf));
	}

	/// <summary>A Title scene object that a scene load destroys.</summary>
	GameObject StartWithMarker()
	{
		Start();
		return new GameObject("marker");
	}

	[Theory]
	[InlineData(GameManager.GAME_SCENE.TITLE, "Title")]
	[InlineData(GameManager.GAME_SCENE.PRIZE, "MascotPrizeList")]
	[InlineData(GameManager.GAME_SCENE.SELECT, "Select")]
	[InlineData(GameManager.GAME_SCENE.CATCH, "Catcher")]
	[InlineData(GameManager.GAME_SCENE.CLEAR, null)]
	[InlineData(GameManager.GAME_SCENE.ENDING, null)]
	public void ChangeSceneLoadsItsScene(GameManager.GAME_SCENE scene, string name)
	{
		GameObject marker = StartWithMarker();
		GameManager.instance.ChangeScene(scene);
		Run("wait 0.1");
		// CLEAR and ENDING load no scene: Title stays and the marker survives.
		Assert.Equal(name ?? "Title", PlayerHost.ActiveScene);
		Assert.Equal(name == null, marker != null);
	}

	[Fact]
	public void GameOverSlowsTimeLoadsGameOverAndItRestoresFullSpeed()
	{
		Start();
		GameManager.instance.ChangeScene(GameManager.GAME_SCENE.GAMEOVER);
		Run("wait 7.5");
		Assert.Equal("Title", PlayerHost.ActiveScene);
		// For the game over, time runs at 0.03 until GameOver loads; after the load it is 1 again.
		Assert.Equal(0.03f, Time.timeScale);
		Run("wait 0.3");
		Assert.Equal("GameOver", PlayerHost.ActiveScene);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData("StartTitle", "Title", 0.5f)]
	[InlineData("StartPrize", "Prize", 0.5f)]
	[InlineData("StartMachineSelect", "Select", 0.5f)]
	[InlineData("StartCatch", "Catcher", 1f)]
	public void StartCoroutinesFadeOutLoadAndFadeIn(string method, string scene, float time)
	{
		GameObject marker = StartWithMarker();
		GameManager.instance.StartCoroutine(method);
		Image overlay = GameObject.Find("FadeCanvas").GetComponent<Image>();
		// Halfway through the fade out, the marker still exists and a partly opaque white overlay
		// is showing.
		Run("wait " + time / 2);
		Assert.True(marker != null);
		Assert.InRange(overlay.color.a, 0.1f, 0.99f);
		Assert.Equal(Color.white.r, overlay.color.r);
		Run("wait " + time);
		// After a further full time the scene has loaded and the overlay is fading in; after
		// another it is disabled at alpha 0.
		Assert.True(marker == null);
		Assert.Equal(scene, PlayerHost.ActiveScene);
		Assert.True(overlay.enabled);
		Assert.InRange(overlay.color.a, 0.01f, 0.9f);
		Run("wait " + time);
		Assert.False(overlay.enabled);
		Assert.Equal(0, overlay.color.a);
	}

	[Fact]
	public void GameManagerTellsSaturdayBirthdayAndIPadByTodayAndTheDevice()
	{
		Start();
		DateTime now = DateTime.Now;
		// Each answer is compared with today's date or this device, so the test holds on any day.
		Assert.Equal(now.DayOfWeek == DayOfWeek.Saturday, GameManager.instance.isSaturday());
		Assert.Equal(now.Month == 8 && now.Day == 20, GameManager.instance.isBirthday());
		Assert.Equal(SystemInfo.deviceModel.Contains("iPad"), GameManager.isIPad);
	}

	[Fact]
	public void BeamIconsAndResourcePathsGiveEachListedKindAndFallBackForTheRest()
	{
		Start();
		// Kinds 0 to 13 each give an icon, with 0 and 13 both giving syoki; -1 falls back to
		// syoki.
		Assert.Equal("syoki star hart piyo sonic beam wa face mekara crystal tama fantasy burst syoki".Split().Select(n => "beamico_" + n),
			Enumerable.Range(0, 14).Select(k => ImagesCommon.BeamIconImage(k).name));
		Assert.Equal("beamico_syoki", ImagesCommon.BeamIconImage(-1).name);
		Assert.Equal("Images/itemimage1/tex/ib1image07", ResourcePath.ItemImagePath(1, 7));
		Assert.Equal("Images/itemimage1/mat/mat_ibimage123", ResourcePath.ItemMaterialPath(1, 123));
		// Only kinds 0 to 2 of set 0 have an upgrade icon path; the rest give an empty string.
		Assert.Equal(new[] { "Images/upgradeicons/powerupArm", "Images/upgradeicons/powerupSlow", "Images/upgradeicons/powerupQ", "", "" },
			new[] { (0, 0), (0, 1), (0, 2), (0, 3), (1, 0) }.Select(p => ResourcePath.UpgradeIconPath(p.Item1, p.Item2)));
		// Numbers 130 and 202 give null, as they have no model.
		Assert.Equal(new[] { "0_Query/SD_QUERY_05", "0_UsaP/SD_USAP_01", "0_Liz/SD_LIZ_01", "0_UsaJiro/SD_USAJIRO_01", "1_Pronama/TalmeMex00", "16_Seika/Seika00", null, null }
			.Select(p => p == null ? null : "Prefab/Items/Doll/" + p), new[] { 5, 109, 110, 129, 200, 350, 130, 202 }.Select(n => ResourcePath.ItemModelPath(0, n)));
		// The 23 numbers listed from 200 up each have their own model; the rest between have none.
		Assert.Equal(23, Enumerable.Range(130, 240).Select(n => ResourcePath.ItemModelPath(0, n)).Where(p => p != null).Distinct().Count());
		// Only series 0 has a folder path.
		Assert.Equal(new[] { "Images/series/querychan/", "" }, new[] { 0, 1 }.Select(ResourcePath.SeriesPath));
	}

	[Fact]
	public void DontDestroyMeKeepsItsObjectAndGoldTrailLogsItsTarget()
	{
		Start();
		GameObject[] built = PlayerHost.Build(() =>
		{
			GameObject canvas = Kit.UI("Canvas", null).At(100, 50, 0);
			GameObject target = Kit.UI("targetState", canvas).At(10, 20, 0);
			canvas.Add<CanvasGoldTrail>("targetState", target.transform, "img", canvas.AddComponent<Image>());
			return new[] { canvas, Kit.Obj("kept").Add<DontDestroyMe>().gameObject };
		});
		// The trail logs three positions in turn: the target's world position (canvas 100, 50 plus
		// 10, 20), its local 10, 20, then 0, 0.
		Assert.Contains(string.Join(Environment.NewLine, "State x: 110y: 70", "State x: 10y: 20", "State x: 0y: 0"), Run("wait 0.1"));
		Run("scene Title");
		// Loading Title destroys the built canvas but keeps the DontDestroyMe object.
		Assert.True(built[0] == null);
		Assert.True(built[1] != null);
	}
}
