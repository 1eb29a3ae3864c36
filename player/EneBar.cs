// The energy meter tagged EneBar: four digit images for current and maximum energy, the countdown's
// time digits, the fill bar, and the "ene" and "ato" title images.
using UnityEngine;
using UnityEngine.UI;

static class EneBar
{
	public static EneTimerUIController Build(GameObject canvas)
	{
		GameObject bar = Kit.UI("EneBar", canvas);
		bar.tag = "EneBar";
		GameObject timeView = Kit.UI("eneTimeView", bar);
		GameObject textView = Kit.UI("eneTextView", bar);
		Kit.Text("Text", textView);
		return bar.Add<EneTimerUIController>(
			"eneImage", Digits("eneImage", bar),
			"timeImage", Digits("timeImage", timeView),
			"eneBar", Kit.UI("eneBar", bar).Add<Image>(),
			"eneTimeView", timeView,
			"eneTextView", textView,
			"eneTitle", Kit.UI("eneTitle", bar).Add<Image>(),
			"atoTitle", Kit.UI("atoTitle", timeView).Add<Image>());
	}

	static GameObject[] Digits(string name, GameObject parent)
	{
		var digits = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			digits[i] = Kit.UI(name + i, parent);
			digits[i].AddComponent<Image>();
		}
		return digits;
	}
}
