// The dialog prefabs under Prefab/Window/ that the scripts load by path.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The field and method names below are plain strings, so renaming a field or handler in a
/// controller is not caught at compile time and must be changed here too.
/// </summary>
static class Dialogs
{
	public static void Register()
	{
		// Each path must match the scripts' load path exactly, including the space before Canvas
		// or Dialog and the Message, Sonota and License names.
		PlayerHost.RegisterPrefab("Prefab/Window/SelectDialog Canvas", SelectDialog);
		PlayerHost.RegisterPrefab("Prefab/Window/SimpleDialog Canvas", SimpleDialog);
		PlayerHost.RegisterPrefab("Prefab/Window/Message Canvas", MessageDialog);
		PlayerHost.RegisterPrefab("Prefab/Window/Sonota Canvas", Sonota);
		PlayerHost.RegisterPrefab("Prefab/Window/License Canvas", License);
		PlayerHost.RegisterPrefab("Prefab/Window/NeedEnergy Dialog", NeedEnergy);
	}

	/// <summary>
	/// The controller goes on the root object, so every button wired to c calls a method on that
	/// same object.
	/// </summary>
	static GameObject Canvas<T>(string name, out T c) where T : Component
	{
		GameObject root = Kit.Canvas(name);
		c = root.AddComponent<T>();
		return root;
	}

	/// <summary>Sets each field to a text of its name.</summary>
	static void Texts(Component c, GameObject root, params string[] fields)
	{
		// Sets the text's GameObject, not the Text. Use this only for fields of type GameObject,
		// since the other dialogs pass Kit.Text itself for Text fields.
		foreach (string f in fields) Kit.Set(c, f, Kit.Text(f, root).gameObject);
	}

	/// <summary>Sets each field to a button of its name, wired to the method after it.</summary>
	static void Buttons(Component c, GameObject root, params string[] fieldsAndMethods)
	{
		// Names come in field, method pairs, so four names give two buttons. An odd last name is
		// skipped. The button's GameObject is set, not its Button component.
		for (int i = 0; i + 1 < fieldsAndMethods.Length; i += 2)
			Kit.Set(c, fieldsAndMethods[i], Kit.Button(fieldsAndMethods[i], root, c, fieldsAndMethods[i + 1]));
	}

	static GameObject MessageDialog()
	{
		GameObject root = Canvas("Message Canvas", out MessageCanvasController c);
		Kit.Set(c, "titleLabel", Kit.Text("titleLabel", root));
		Kit.Set(c, "messageLabel", Kit.Text("messageLabel", root));
		Kit.Set(c, "okButton", Kit.Button("okButton", root, c, "OnPressOKButton").GetComponent<Button>());
		return root;
	}

	static GameObject Sonota()
	{
		GameObject root = Canvas("Sonota Canvas", out SonotaCanvasController c);
		Texts(c, root, "txtTitle", "txtGameCenter", "txtSound", "txtLocalizeTitle");
		Buttons(c, root, "btnClose", "ReturnGame", "btnThisApp", "TappedThisApp", "btnJapanese", "tappedJapanese", "btnEnglish", "tappedEnglish");
		// Kept apart from Buttons because its child text also fills lblGameCenter and is renamed
		// so it can be found by that name.
		GameObject gamecenter = Kit.Button("gamecenterObj", root, c, "TappedGameCenter");
		Kit.Set(c, "gamecenterObj", gamecenter);
		GameObject label = gamecenter.GetComponentInChildren<Text>().gameObject;
		label.name = "lblGameCenter";
		Kit.Set(c, "lblGameCenter", label);
		// Across the screen's middle from x 120 to 520: a drag to x 120 gives 0, to x 520 gives 1.
		Kit.Set(c, "bgmSlider", Kit.UI("bgmSlider", root).At(320, 568, 0).Add<RectTransform>("sizeDelta", new Vector2(400, 40)).gameObject.Add<Slider>());
		// Wired to TapQueryChan, while License wires TappedQueryChan; each name must match its own
		// controller's method. No field keeps this button.
		Kit.Button("btnQueryChan", root, c, "TapQueryChan");
		return root;
	}

	static GameObject License()
	{
		GameObject root = Canvas("License Canvas", out LicenseCanvasController c);
		Texts(c, root, "txtTitle", "txtLicense", "txtTitleOthers", "txtChristmass", "txtDev", "txtBrivotia");
		Buttons(c, root, "btnClose", "ReturnGame", "btnReview", "TappedReview", "btnChristmass", "TappedChristmass");
		Kit.Button("btnQueryChan", root, c, "TappedQueryChan");
		return root;
	}

	static GameObject SelectDialog()
	{
		GameObject root = Canvas("SelectDialog Canvas", out SelectDialogController c);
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
		GameObject root = Canvas("SimpleDialog Canvas", out SimpleDialogCanvasController c);
		Kit.Set(c, "titleImage", Kit.UI("titleImage", root).Add<Image>());
		Kit.Set(c, "messageLabel", Kit.Text("messageLabel", root));
		// Both buttons sit under one buttons object, and each label field is that button's own
		// child text.
		GameObject buttons = Kit.UI("buttons", root);
		GameObject cancel = Kit.Button("cancelButton", buttons, c, "OnPressCancelButton");
		GameObject ok = Kit.Button("okButton", buttons, c, "OnPressOKButton");
		Kit.Set(c, "cancelButton", cancel.GetComponent<Button>());
		Kit.Set(c, "cancelButtonLabel", cancel.GetComponentInChildren<Text>());
		Kit.Set(c, "okButton", ok.GetComponent<Button>());
		Kit.Set(c, "okButtonLabel", ok.GetComponentInChildren<Text>());
		return root;
	}

	/// <summary>Buying energy with coins or by a rewarded video, and the popup that shows what came back.</summary>
	static GameObject NeedEnergy()
	{
		GameObject root = Canvas("NeedEnergy Dialog", out NeedEnergyDialog c);
		foreach (string f in new[] { "titleLabel", "titleDesc", "pointTitleLabel", "pointDesc", "pointEneLabel", "pointUseLabel",
			"adsTitleLabel", "adsDesc", "adsDescOnryo", "adsUseLabel", "unityAdsUseLabel" })
			Kit.Set(c, f, Kit.Text(f, root));
		foreach (string f in new[] { "pointImage", "adsImage" }) Kit.Set(c, f, Kit.UI(f, root).Add<Image>());
		Label(c, "pointButton", Kit.Button("pointButton", root, c, "OnPressPointButton"), "pointButtonLabel");
		GameObject ads = Kit.Button("adsButton", root, c, "OnPressAdsButton");
		Label(c, "adsButton", ads, "adsButtonLabel");
		Kit.Set(c, "adsButtonLabel2", Kit.Text("adsButtonLabel2", ads));
		// The only button here given no controller and no method.
		Label(c, "unityAdsButton", Kit.Button("unityAdsButton", root, null, null), "unityAdsButtonLabel");
		Kit.Set(c, "eneUpButton", Kit.Button("eneUpButton", root, c, "tappedEneUpButton").GetComponent<Button>());
		Kit.Set(c, "eneDownButton", Kit.Button("eneDownButton", root, c, "tappedEneDownButton").GetComponent<Button>());
		// Wired to a handler but not stored in a field.
		Kit.Button("cancelButton", root, c, "OnPressCancelButton");
		Kit.Set(c, "parGetPoint", Kit.Obj("parGetPoint", root).Add<ParticleSystem>());
		GameObject popup = Kit.UI("upgradeWindow", root);
		// A CanvasGroup's alpha covers the popup and all its children at once.
		popup.Add<CanvasGroup>();
		Kit.Set(c, "upgradeWindow", popup);
		Kit.Set(c, "upgradeWindowText", Kit.Text("upgradeWindowText", popup));
		return root;
	}

	/// <summary>Sets a button field, and its label field to the button's text.</summary>
	static void Label(Component c, string field, GameObject button, string labelField)
	{
		Kit.Set(c, field, button.GetComponent<Button>());
		Kit.Set(c, labelField, Kit.Label(button, labelField));
	}
}
