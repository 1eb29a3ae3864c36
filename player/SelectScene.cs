// The Select scene: the machines (Machine0, the crane, and Machine1, the ball machine) side by side
// in a view one row wide that scrolls sideways, the prize sets of the machine in view as five toggle
// cells, the left, right and start buttons, the loading slider and the top bar.
using UnityEngine;
using UnityEngine.UI;

static class SelectScene
{
	public static void Build()
	{
		GameObject canvas = Kit.Canvas();
		TopBar.Build(canvas, 1);

		// Each machine is one row (220) wide.
		GameObject view = Kit.UI("machineScrollController", canvas).At(320, 700, 0);
		view.Add<RectTransform>("sizeDelta", new Vector2(220, 300));
		GameObject content = Kit.UI("scrollContent", view);
		content.Add<RectTransform>("sizeDelta", new Vector2(440, 300));
		for (int i = 0; i < 2; i++)
		{
			GameObject machine = Kit.UI("Machine" + i, content).At(220 * i, 0, 0);
			foreach (string text in new[] { "Title", "Lv", "countTitle", "countText" }) Kit.Text(text, machine);
		}
		var machines = view.Add<SelectMachineScrollController>();
		PlayerHost.Wire(view.Add<ScrollRect>("content", content.GetComponent<RectTransform>()).onValueChanged, machines, "MachineScrolled");

		GameObject prizes = Kit.UI("prizeScrollController", canvas);
		GameObject list = Kit.UI("prizeScrollContent", prizes);
		var group = list.Add<ToggleGroup>();
		var cells = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			cells[i] = Kit.UI("cell" + i, list);
			Kit.Text("Text", cells[i]);
			for (int j = 0; j < 3; j++) Kit.UI("Image" + j, cells[i]).Add<Image>();
			PlayerHost.Wire(cells[i].Add<Toggle>("group", group).onValueChanged, machines, "PrizeCellSelected", i);
		}

		view.Add<SelectMachineScrollController>("scrollContent", content, "prizeScrollContent", list, "prizeScrollParent", prizes,
			"prizeChangeParticle", Kit.Obj("prizeChangeParticle", canvas).Add<ParticleSystem>(), "sliderUI", TitleScene.LoadingSlider(canvas));
		Kit.Button("btnLeft", canvas, machines, "TappedLeft");
		Kit.Button("btnRight", canvas, machines, "TappedRight");
		Kit.Obj("SelectSceneController", null, "SelectSceneController").Add<SelectSceneController>("machineScrollController", machines,
			"prizeScrollController", prizes.Add<SelectPrizeScrollController>("scroolContent", list, "cells", cells),
			"btnStart", Kit.Button("btnStart", canvas, machines, "TapStart"));
	}
}
