// The CatcherBall scene: the ball machine. The claw (catcher) starts at y 1.5, in front of three
// prize boxes on the floor (y 0.33) that its trigger reaches only when lowered; the joystick steers
// it at constant speed, the catch button lowers it and closes its three hands.
using UnityEngine;
using UnityEngine.UI;

static class CatcherBallScene
{
	public static void Build()
	{
		GameObject canvas = Kit.Canvas();
		GameObject camSphere = Kit.Obj("camSphere", null, "CatcherGestureControll");
		camSphere.Add<CameraMoveInputGesture>();
		Camera cam = Kit.MainCamera(camSphere).At(0, 1, -6).GetComponent<Camera>();

		GameObject items = Kit.Obj("items");
		items.Add<ItemsBallInitController>();
		for (int i = 0; i < 3; i++) CatcherScene.ItemBox().At(i - 1, 0.33f, 0).transform.SetParent(items.transform, false);

		// The claw, its three hands a third of a turn apart, each opening on its own X axis.
		GameObject catcher = Kit.Obj("catcher").At(0, 1.5f, -1.5f);
		catcher.Add<BoxCollider>("isTrigger", true, "size", new Vector3(0.6f, 0.6f, 0.6f));
		var hands = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			hands[i] = Kit.Obj("hand" + (i + 1), catcher);
			hands[i].transform.localRotation = Quaternion.Euler(0, 120 * i, 0);
			hands[i].Add<BallArmHandController>("parent", hands[i]);
		}
		catcher.Add<BallArmCatchController>("hand1", hands[0], "hand2", hands[1], "hand3", hands[2],
			"itemsFolder", items, "catchedFolder", Kit.Obj("catchedFolder", catcher));

		var manager = Kit.Obj("CatcherBallManager").Add<CatcherBallManager>();
		GameObject startCanvas = Kit.UI("canvasStartBtn", canvas);
		Kit.Button("startButton", startCanvas, manager, "TappedStart");
		GameObject catchCanvas = Kit.UI("canvasCatchBtn", canvas);
		GameObject stick = Kit.UI("joystick", catchCanvas).At(160, 160, 0);
		catcher.Add<BallArmMoveController>("catcher", catcher, "moveTarget", catcher, "joystick",
			stick.Add<FixedJoystick>("background", stick.GetComponent<RectTransform>(), "handle", Kit.UI("handle", stick).GetComponent<RectTransform>()));
		GameObject button = Kit.UI("catchButton", catchCanvas);
		button.AddComponent<Image>();
		button.Add<BallMoveButtonController>("imgOff", Kit.Sprite("catch_off"), "imgOn", Kit.Sprite("catch_on"),
			"buttonCursor", Kit.UI("buttonCursor", button), "catcher", catcher);

		manager.gameObject.Add<CatcherBallManager>("canvasStartBtn", startCanvas, "canvasCatchBtn", catchCanvas,
			"itemGetEvent", CatcherScene.Reveal(canvas, Kit.Obj("getItemsFolder")), "cam", cam, "camSphere", camSphere);
		Kit.Button("buttonBack", canvas, manager, "TappedBack");
	}
}
