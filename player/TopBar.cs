// The top bar that each scene holds: coins and the share, settings and back buttons.
using UnityEngine;

static class TopBar
{
	public static TopBarController Build(GameObject canvas, int sceneTag)
	{
		GameObject bar = Kit.UI("TopBar", canvas);
		bar.tag = "TopBar";
		var c = bar.Add<TopBarController>();
		return bar.Add<TopBarController>(
			"buttonShare", Kit.Button("buttonShare", bar, c, "tappedShareButton"),
			"buttonSettings", Kit.Button("buttonSettings", bar, c, "tappedSettnigButton"),
			"buttonBack", Kit.Button("buttonBack", bar, c, "tappedBackButton"),
			"coinText", Kit.Text("coinText", bar, "000000"),
			"sceneTag", sceneTag);
	}
}
