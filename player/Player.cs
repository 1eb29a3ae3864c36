// The Unity player's part: registers the scenes and prefabs, builds the first scene's managers,
// loads Title, and runs the typed commands (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	/// <summary>Starts the game afresh with its saves in that folder.</summary>
	public static void Start(string saveFolder)
	{
		// Cleared first because Start may run again for a new game in the same process.
		PlayerHost.Reset();
		PlayerHost.SaveFolder = saveFolder;
		// A new mixer on each Start, so volume set in an earlier game is not kept.
		TitleScene.Mixer = new UnityEngine.Audio.AudioMixer { name = "MasterMixer" };
		PlayerHost.RegisterScene("Title", TitleScene.Build);
		PlayerHost.RegisterScene("Select", SelectScene.Build);
		PlayerHost.RegisterScene("Catcher", CatcherScene.Build);
		PlayerHost.RegisterScene("MascotPrizeList", MascotPrizeListScene.Build);
		PlayerHost.RegisterScene("Prize", PrizeScene.Build);
		PlayerHost.RegisterScene("Mission", MissionScene.Build);
		PlayerHost.RegisterScene("CatcherBall", CatcherBallScene.Build);
		// GameOver is registered with a builder that makes nothing.
		PlayerHost.RegisterScene("GameOver", () => { });
		Dialogs.Register();
		PlayerHost.Build(() => { Managers.Build(); return 0; });
		SceneManager.LoadScene("Title");
		PlayerHost.Step();
		PlayerHost.Step();
	}

	/// <summary>Runs one command line; false once the game has quit.</summary>
	public static bool Run(string line)
	{
		// Splitting drops empty entries, so extra spaces are ignored. A multi-word name is
		// rejoined with single spaces: "tap Message Canvas" gives arg "Message Canvas", but a name
		// with two spaces in a row can never match.
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		// With no argument, arg is null. A bare "tap" then reports no object and runs no frame.
		string arg = w.Length > 1 ? string.Join(" ", w.Skip(1)) : null;
		switch (w[0])
		{
			case "tap": return OnObject(arg, PlayerHost.Click);
			case "press": return OnObject(arg, PlayerHost.PointerDown);
			case "release": return OnObject(arg, PlayerHost.PointerUp);
			case "drag":
				// Exactly a name and two numbers, so the name cannot contain a space. Any other
				// count falls through to unknown command.
				if (w.Length == 4) return OnObject(w[1], go => PlayerHost.Drag(go, new Vector2(Number(w[2]), Number(w[3]))));
				break;
			case "move":
				if (w.Length == 5) return OnObject(w[1], go => go.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])));
				break;
			case "key":
				// An unknown key is reported and runs no frame.
				if (arg != null && PlayerHost.PressKey(arg)) { PlayerHost.Step(); return Frame(); }
				Console.WriteLine("unknown key: " + arg);
				return true;
			case "wait":
				// Wait checks for quit itself, so no extra frame is stepped.
				if (arg != null) { PlayerHost.Wait(Number(arg)); return !PlayerHost.QuitRequested; }
				break;
			case "pause": PlayerHost.Pause(true); return Frame();
			case "resume": PlayerHost.Pause(false); return Frame();
			case "scene":
				if (arg != null) { SceneManager.LoadScene(arg); return Frame(); }
				break;
			case "show": Show(); return true;
			case "quit": return false;
		}
		Console.WriteLine("unknown command: " + line.Trim());
		return true;
	}

	/// <summary>
	/// Invariant culture, so "1.5" parses the same on every locale. Text that is not a number
	/// throws FormatException out of Run.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static bool Frame()
	{
		PlayerHost.Step();
		return !PlayerHost.QuitRequested;
	}

	/// <summary>The active object of that name that was made last (the one on top), then a frame.</summary>
	static bool OnObject(string name, Action<GameObject> act)
	{
		// Relies on Objects being in creation order. With two open dialogs that both have an
		// okButton, the later one's is taken.
		GameObject go = PlayerHost.Objects.LastOrDefault(o => o.name == name && o.activeInHierarchy);
		if (go == null)
		{
			// A missing object runs no frame, so the game does not advance.
			Console.WriteLine("no active object named " + name);
			return true;
		}
		act(go);
		return Frame();
	}

	/// <summary>
	/// Anything handling pointer-up counts as a button, even without a Button component.
	/// </summary>
	static bool IsButton(GameObject go) => go.GetComponent<Button>() != null || go.GetComponent<UnityEngine.EventSystems.IPointerUpHandler>() != null;

	/// <summary>The scene, each active text (TextMesh Pro too), button, toggle, slider and camera (its viewport), the mixer's volume, and the sounds playing.</summary>
	static void Show()
	{
		Console.WriteLine("scene: " + PlayerHost.ActiveScene);
		foreach (GameObject go in PlayerHost.Objects.Where(o => o.activeInHierarchy))
		{
			string text = go.GetComponent<Text>()?.text ?? go.GetComponent<TMPro.TextMeshPro>()?.text;
			// A text whose parent is a button is skipped, because the button's own line already
			// prints it.
			if (text != null && !(go.transform.parent != null && IsButton(go.transform.parent.gameObject)))
				Console.WriteLine("text " + go.name + ": " + text.Replace("\n", "\\n"));
			if (IsButton(go))
				Console.WriteLine("button " + go.name + (go.GetComponentInChildren<Text>() is Text t && t.text.Length > 0 ? ": " + t.text : ""));
			if (go.GetComponent<Toggle>() is Toggle toggle)
				Console.WriteLine("toggle " + go.name + ": " + (toggle.isOn ? "on" : "off"));
			if (go.GetComponent<Slider>() is Slider slider)
				Console.WriteLine("slider " + go.name + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
			if (go.GetComponent<Camera>() is Camera cam && cam.enabled)
				Console.WriteLine("camera " + go.name + ": (" + string.Join(", ", new[] { cam.rect.x, cam.rect.y, cam.rect.width, cam.rect.height }.Select(v => v.ToString("0.00", CultureInfo.InvariantCulture))) + ")");
		}
		if (TitleScene.Mixer.GetFloat("MasterVolume", out float volume))
			Console.WriteLine("mixer " + TitleScene.Mixer.name + " MasterVolume: " + volume.ToString("+0.0;-0.0;0.0", CultureInfo.InvariantCulture) + " dB");
		// Unlike the loop above, this loop also covers inactive objects.
		foreach (GameObject go in PlayerHost.Objects)
		{
			if (go.GetComponent<AudioSource>() is AudioSource s && s.isPlaying)
				Console.WriteLine("sound " + go.name + ": volume " + s.volume.ToString("0.00", CultureInfo.InvariantCulture));
		}
	}
}
