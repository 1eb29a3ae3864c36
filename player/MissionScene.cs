// The Mission scene: the mission machine, built as the Catcher machine is. The claw moves over the
// same ranges from the same corner (x -1.1, z -1.64); the capsules stay where they are made (y 1:
// nothing drops them), so the claw's home stands as high over them as the Catcher's over its boxes
// and its trigger reaches them only when lowered.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

static class MissionScene
{
	public static void Build()
	{
		GameObject canvas = Kit.Canvas();
		// The top bar has no back target for this scene: its back button calls the scene's controller,
		// and settings is not placed.
		Transform bar = TopBar.Build(canvas, 3).transform;
		bar.Find("buttonSettings").gameObject.SetActive(false);
		PlayerHost.Wire(bar.Find("buttonBack").GetComponent<Button>().onClick, Kit.Obj("MissionSceneController").Add<MissionSceneController>(), "TappedBack");

		GameObject camSphere = Kit.Obj("camSphere");
		Camera cam = Kit.MainCamera(camSphere).At(0, 1, -6).GetComponent<Camera>();

		GameObject items = Kit.Obj("items");
		items.Add<ItemCapsuleInitController>("itemPrefab", PlayerHost.Asset(Capsule));
		GameObject catcher = Kit.Obj("catcher").At(-1.1f, 2.17f, -1.64f);
		GameObject claw = CatcherScene.Claw<MissionArmCatchController, MissionArmMoveController, MissionArmHandController>(catcher, items).gameObject;
		GameObject points = Kit.UI("armTokutenCanvas", canvas);
		claw.Add<MissionArmCatchController>("XZbaseObject", Kit.Obj("XZbaseObject", claw),
			"armMsgObj", Kit.Obj("armMsgObj", claw).At(0, 0.5f, 0).Hidden().Add<MeshRenderer>().gameObject,
			"armMsgMaterials", new[] { new Material { name = "msg_good" }, new Material { name = "msg_perfect" } },
			"armParticle", Kit.Obj("armParticle", claw).Add<ParticleSystem>(),
			"armTokutenCanvas", points.Add<ArmTokutenCanvasController>("tokutenText", Kit.Text("tokutenText", points)),
			"perfectTextPrefav", PlayerHost.Asset(() => Kit.Obj("perfectTextPrefav").Add<MeshRenderer>().gameObject.Add<TextMeshPro>().gameObject).GetComponent<TextMeshPro>());

		GameObject[] buttons = CatcherScene.Buttons<MissionButtonController, MissionMoveButtonController>(canvas, catcher);
		Kit.Obj("MissionCatcherManager").Add<MissionCatcherManager>("canvasStartBtn", buttons[0], "canvasCatchBtn", buttons[1],
			"itemGetEvent", CatcherScene.Reveal(canvas, Kit.Obj("getItemsFolder")), "cam", cam, "camSphere", camSphere);
	}

	/// <summary>A capsule: its round body and the image of the prize inside.</summary>
	static GameObject Capsule()
	{
		GameObject capsule = Kit.Obj("ItemCapsule", null, "Item");
		capsule.Add<SphereCollider>("radius", 0.25f);
		capsule.Add<ItemCapsuleController>("myImage", Kit.Obj("myImage", capsule).Add<MeshRenderer>().gameObject);
		return capsule;
	}
}
