// The Catcher scene: the crane machine. The claw's home (x -1.1, z -1.64, the ends its moves start
// from) is over the chute's trigger; the five prize boxes stand on the floor (y 0.33), low enough
// that the claw's trigger reaches them only when lowered; jewels float above them.
using UnityEngine;
using UnityEngine.UI;

static class CatcherScene
{
	public static void Build()
	{
		GameObject canvas = Kit.Canvas();
		TopBarController topbar = TopBar.Build(canvas, 2);
		EneBar.Build(canvas);
		Kit.Obj("UICamera", null, "UICamera").Add<Camera>();

		GameObject camSphere = Kit.Obj("camSphere", null, "CatcherGestureControll");
		camSphere.Add<CameraMoveInputGesture>();
		Camera cam = Kit.MainCamera(camSphere).At(0, 1, -6).GetComponent<Camera>();

		// The prize boxes and the claw.
		GameObject items = Kit.Obj("items");
		var itemsInit = items.Add<ItemsInitController>("itemboxPrefab", PlayerHost.Asset(ItemBox));
		GameObject catcher = Kit.Obj("catcher").At(-1.1f, 1.5f, -1.64f);
		Claw<ArmCatchController, ArmMoveController, YuruArmController>(catcher, items);

		// The chute over which the claw returns, and the jewel hole at the front.
		GameObject getItems = Kit.Obj("getItemsFolder");
		Kit.Obj("chute").At(-1.1f, 1.2f, -1.64f).Add<BoxCollider>("isTrigger", true, "size", new Vector3(0.6f, 1.2f, 0.6f))
			.gameObject.Add<GettingItemController>("getItemsFolder", getItems);
		GameObject points = Kit.UI("armTokutenCanvas", canvas);
		var tokuten = points.Add<ArmTokutenCanvasController>("tokutenText", Kit.Text("tokutenText", points));
		GameObject jewels = Kit.Obj("itemCreate");
		var create = jewels.Add<ItemCreateController>("itemPrefav", new[] { PlayerHost.Asset(() => Jewel("jewelRed", 100)), PlayerHost.Asset(() => Jewel("jewelBlue", 300)) },
			"armTokutenCanvas", tokuten, "particlePut", Kit.Obj("particlePut", jewels).Add<ParticleSystem>().gameObject);
		Kit.Obj("jewelHole").At(0, -1, -2.2f).Add<BoxCollider>("isTrigger", true, "size", new Vector3(3, 0.5f, 0.5f))
			.gameObject.Add<ItemGetTriggerController>("jewelCreate", create);

		GameObject getEvent = Reveal(canvas, getItems);

		GameObject[] buttons = Buttons<StartButtonController, MoveButtonController>(canvas, catcher);

		Kit.Obj("CatcherManager").Add<CatcherManager>("canvasStartBtn", buttons[0], "canvasCatchBtn", buttons[1],
			"itemGetEvent", getEvent, "itemCreate", create, "cam", cam, "camSphere", camSphere, "itemsInitController", itemsInit);
		Kit.Obj("CatcherSceneController", null, "CatcherController").Add<CatcherSceneController>(
			"backButton", topbar.transform.Find("buttonBack").gameObject,
			"buttonStartTitle", Kit.Text("buttonStartTitle", buttons[2]), "buttonStartSubTitle", Kit.Text("buttonStartSubTitle", buttons[2]),
			"admobManager", PlayerHost.Asset(() => Kit.Obj("AdMobManager", null, "AdMobManager").Add<GoogleRewardAdController>().gameObject.Add<DontDestroyMe>().gameObject));
	}

	/// <summary>The claw under the arm: a trigger between two hands that open and close by their hinge
	/// joint's limit, the folder it takes its catch from and the one it carries it in.</summary>
	internal static TCatch Claw<TCatch, TMove, THand>(GameObject catcher, GameObject items) where TCatch : Component where TMove : Component where THand : Component
	{
		GameObject claw = Kit.Obj("claw", catcher);
		claw.Add<BoxCollider>("isTrigger", true, "size", new Vector3(0.6f, 0.6f, 0.6f));
		var armCatch = claw.Add<TCatch>("lefthand", Hand<THand>("lefthand", claw, true), "righthand", Hand<THand>("righthand", claw, false),
			"itemsFolder", items, "catchedFolder", Kit.Obj("catchedFolder", claw));
		catcher.Add<TMove>("catcher", catcher, "armController", armCatch);
		return armCatch;
	}

	static GameObject Hand<T>(string name, GameObject claw, bool jointMin) where T : Component
	{
		GameObject hand = Kit.Obj(name, claw);
		hand.Add<HingeJoint>();
		hand.Add<T>("parent", claw, "blJointMin", jointMin);
		return hand;
	}

	/// <summary>The start button on its canvas, then on another the move button with its two 3D catch
	/// buttons: the two canvases and the start button's texts.</summary>
	internal static GameObject[] Buttons<TStart, TMove>(GameObject canvas, GameObject catcher) where TStart : Component where TMove : Component
	{
		GameObject startCanvas = Kit.UI("canvasStartBtn", canvas);
		GameObject start = Kit.UI("startButton", startCanvas);
		start.AddComponent<Image>();
		GameObject texts = Kit.UI("texts", start);
		start.Add<TStart>("imgOff", Kit.Sprite("start_off"), "imgOn", Kit.Sprite("start_on"), "texts", texts);
		GameObject catchCanvas = Kit.UI("canvasCatchBtn", canvas);
		GameObject move = Kit.UI("moveButton", catchCanvas);
		move.AddComponent<Image>();
		GameObject cursor = Kit.UI("buttonCursor", move);
		cursor.AddComponent<Image>();
		move.Add<TMove>("imgOff", Kit.Sprite("move_off"), "imgOn", Kit.Sprite("move_on"), "buttonCursor", cursor,
			"imgCursorYoko", Kit.Sprite("cursor_yoko"), "imgCursorTate", Kit.Sprite("cursor_tate"),
			"catchBtn", new[] { Kit.Obj("catchBtnSide").At(-0.3f, -0.06f, -2.5f), Kit.Obj("catchBtnForward").At(0.3f, -0.06f, -2.5f) },
			"catcher", catcher);
		return new[] { startCanvas, catchCanvas, texts };
	}

	/// <summary>A prize box: its body and the image of the prize inside.</summary>
	internal static GameObject ItemBox()
	{
		GameObject box = Kit.Obj("ItemBox", null, "Item");
		box.Add<BoxCollider>("size", new Vector3(0.5f, 0.5f, 0.5f));
		box.Add<ItemKind>("itemKind", 0);
		BoxBody(box);
		return box;
	}

	/// <summary>A box's ItemBoxController with its body and the prize image inside.</summary>
	static void BoxBody(GameObject box)
	{
		box.Add<ItemBoxController>("matBodys", new[] { new Material { name = "box_body" } },
			"myBody", Kit.Obj("myBody", box).Add<MeshRenderer>().gameObject, "myImage", Kit.Obj("myImage", box).Add<MeshRenderer>().gameObject);
	}

	static GameObject Jewel(string name, int point)
	{
		GameObject jewel = Kit.Obj(name, null, "Jewel");
		jewel.Add<SphereCollider>("radius", 0.15f);
		jewel.Add<ItemJewelController>("point", point);
		return jewel;
	}

	/// <summary>The prize reveal: its camera, the event box that opens, and the prize's info panel.</summary>
	internal static GameObject Reveal(GameObject canvas, GameObject getItems)
	{
		GameObject root = Kit.Obj("itemGetEvent");
		var reveal = root.Add<ItemGetEventController>();
		GameObject eventBox = Kit.Obj("eventBox", root).At(-0.02f, 2f, 0.27f);
		eventBox.Add<Animator>();
		BoxBody(eventBox);
		GameObject imageGet = Kit.UI("imageGet", canvas).Hidden();
		imageGet.Add<Image>();
		imageGet.Add<CanvasGroup>();
		GameObject info = Kit.UI("uiPrizeInfo", canvas);
		GameObject waku = Kit.UI("uiPrizeInfoWaku", info).At(0, -400, 0);
		Text nextText = Kit.Label(Kit.Button("nextButton", info, reveal, "TapNextPrize"), "nextText");
		Kit.Button("shareButton", info, reveal, "sharePrize");
		return root.Add<ItemGetEventController>("getItemsFolder", getItems,
			"myCameraObj", Kit.Obj("eventCamera", root).Add<Camera>().gameObject,
			"eventTargetItems", new[] { eventBox },
			"parGet", Kit.Obj("parGet", root).Add<ParticleSystem>(),
			"imageGet", imageGet,
			"imageYatta", new[] { Kit.UI("imageYatta0", canvas).Hidden(), Kit.UI("imageYatta1", canvas).Hidden() },
			"uiPrizeInfo", info,
			"uiPrizeInfoBg", Kit.UI("uiPrizeInfoBg", info).Add<CanvasGroup>("alpha", 0f),
			"uiPrizeInfoWaku", waku,
			"uiPrizeInfoName", Kit.Text("uiPrizeInfoName", waku),
			"uiPrizeInfoCount", Kit.Text("uiPrizeInfoCount", waku),
			"uiPrizeInfoCount2", Kit.Text("uiPrizeInfoCount2", waku),
			"imageNew", Kit.Text("imageNew", waku, "NEW").gameObject.Hidden(),
			"nextText", nextText).gameObject;
	}
}
