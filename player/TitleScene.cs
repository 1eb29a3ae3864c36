// The Title scene: the title screen's controller, its texts and buttons, today's mascots, the
// loading slider, the top bar and the main camera.
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

static class TitleScene
{
	/// <summary>The master mixer asset: one for the whole run, made at start.</summary>
	internal static AudioMixer Mixer;

	public static void Build()
	{
		Kit.MainCamera();
		GameObject canvas = Kit.Canvas();
		var title = Kit.Obj("TitleSceneController").Add<TitleSceneController>();
		GameObject view = Kit.UI("todaysItemView", canvas);
		var items = new TitleTodaysItem[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject item = Kit.UI("todaysItem" + i, view);
			item.AddComponent<Image>();
			items[i] = item.Add<TitleTodaysItem>();
		}

		TopBar.Build(canvas, 0);

		GameObject buttonStart = StartButton("buttonStart", canvas, title, 0);
		GameObject buttonList = StartButton("buttonList", canvas, title, 1);
		GameObject slider = LoadingSlider(canvas);

		title.gameObject.Add<TitleSceneController>(
			"titleText", Kit.UI("titleText", canvas).Add<Image>().gameObject,
			"buttonStart", buttonStart,
			"buttonList", buttonList,
			"buttonPrivacy", Kit.Button("buttonPrivacy", canvas, title, "TappedPrivacy"),
			"btnGameCenter", Kit.Button("btnGameCenter", canvas, title, "OnGamecenterButtonTapped").Hidden(),
			"btnGameCenter2", Kit.Button("btnGameCenter2", canvas, title, "OnGamecenter2ButtonTapped").Hidden(),
			"mascotTitle", Kit.Text("mascotTitle", canvas),
			"mascotPrize", Kit.Text("mascotPrize", canvas),
			"mascotRandom", Kit.Text("mascotRandom", canvas),
			"sliderUI", slider,
			"mixer", Mixer,
			"todaysItemView", view.Add<TitleTodaysItemView>("todaysItems", items));
		Kit.Button("buttonTweet", canvas, title, "TappedTweet");
		Kit.Button("buttonClose", canvas, title, "tappedClose");
	}

	/// <summary>The loading bar, hidden until a start shows it.</summary>
	internal static GameObject LoadingSlider(GameObject canvas)
	{
		GameObject slider = Kit.UI("sliderUI", canvas).Hidden();
		slider.Add<LoadingUIController>("loadingSlider", Kit.UI("loadingSlider", slider).Add<Slider>());
		return slider;
	}

	/// <summary>Start and List: pointer down and up through TitleStartButtonController.</summary>
	static GameObject StartButton(string name, GameObject parent, TitleSceneController title, int type)
	{
		GameObject go = Kit.UI(name, parent);
		go.AddComponent<Image>();
		go.Add<TitleStartButtonController>("imgOff", Kit.Sprite("btn_off"), "imgOn", Kit.Sprite("btn_on"),
			"titleSceneController", title, "typeButton", type);
		Kit.Text("Text", go);
		return go;
	}
}
