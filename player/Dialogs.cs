// The dialog prefabs under Prefab/Window/ that the scripts load by path.
using UnityEngine;
using UnityEngine.UI;

static class Dialogs
{
	public static void Register()
	{
		PlayerHost.RegisterPrefab("Prefab/Window/SelectDialog Canvas", SelectDialog);
		PlayerHost.RegisterPrefab("Prefab/Window/SimpleDialog Canvas", SimpleDialog);
	}

	static GameObject SelectDialog()
	{
		GameObject root = Kit.UI("SelectDialog Canvas", null);
		root.AddComponent<Canvas>();
		var c = root.AddComponent<SelectDialogController>();
		Kit.Set(c, "titleLabel", Kit.Text("titleLabel", root));
		Kit.Set(c, "titleImage", Kit.UI("titleImage", root).Add<Image>());
		Kit.Set(c, "messageLabel", Kit.Text("messageLabel", root));
		Kit.Set(c, "subMessageLabel", Kit.Text("subMessageLabel", root));
		Kit.Set(c, "cancelButton", Kit.Button("cancelButton", root, c, "OnPressCancelButton").GetComponent<Button>());
		Kit.Set(c, "okButton", Kit.Button("okButton", root, c, "OnPressOKButton").GetComponent<Button>());
		return root;
	}

	static GameObject SimpleDialog()
	{
		GameObject root = Kit.UI("SimpleDialog Canvas", null);
		root.AddComponent<Canvas>();
		var c = root.AddComponent<SimpleDialogCanvasController>();
		Kit.Set(c, "titleImage", Kit.UI("titleImage", root).Add<Image>());
		Kit.Set(c, "messageLabel", Kit.Text("messageLabel", root));
		GameObject buttons = Kit.UI("buttons", root);
		GameObject cancel = Kit.Button("cancelButton", buttons, c, "OnPressCancelButton");
		GameObject ok = Kit.Button("okButton", buttons, c, "OnPressOKButton");
		Kit.Set(c, "cancelButton", cancel.GetComponent<Button>());
		Kit.Set(c, "cancelButtonLabel", cancel.GetComponentInChildren<Text>());
		Kit.Set(c, "okButton", ok.GetComponent<Button>());
		Kit.Set(c, "okButtonLabel", ok.GetComponentInChildren<Text>());
		return root;
	}
}
