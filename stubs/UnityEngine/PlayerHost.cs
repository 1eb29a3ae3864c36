// The host surface of the engine stand-in: what the player (player/) and the tests use to drive
// it, as the Unity player would: register scenes and prefabs, step frames, send pause and resume,
// press keys, send pointer events, set the screen size, and read what OpenURL opened.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class PlayerHost
	{
		public const float FrameTime = 1f / 60f;

		/// <summary>Where PlayerPrefs and Application.persistentDataPath keep their files.</summary>
		public static string SaveFolder { set { Application.persistentDataPath = value; } }

		/// <summary>The device the game believes it runs on (Application.platform).</summary>
		public static RuntimePlatform Platform { set { Application.platform = value; } }

		/// <summary>Whether the device reaches the network (Application.internetReachability).</summary>
		public static bool NetworkReachable
		{
			set { Application.internetReachability = value ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}
		/// <summary>The device's screen size in pixels (Screen.width, Screen.height).</summary>
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { Resources.prefabBuilders[path] = build; }

		/// <summary>Builds a prefab that a scene's field holds: its objects are not live.</summary>
		public static GameObject Asset(Func<GameObject> build) => Engine.BuildAsset(build);

		/// <summary>Builds objects as a scene load does: Awake runs once the build has set their fields.</summary>
		public static T Build<T>(Func<T> build) => Engine.WithDeferredAwake(build);

		/// <summary>Adds a persistent call, as a scene wires a button or a slider to a method.</summary>
		public static void Wire(UnityEventBase ev, Object target, string method, params object[] args)
		{
			ev.persistent.Add(new UnityEventBase.PersistentCall { target = target, method = method, args = args.Length > 0 ? args : null });
		}

		public static void Step() { Engine.Step(FrameTime); }

		/// <summary>Runs frames at 60 a second for that many seconds.</summary>
		public static void Wait(float seconds)
		{
			int frames = (int)Math.Round(seconds * 60);
			for (int i = 0; i < frames && !Application.quitRequested; i++) Step();
		}

		public static string ActiveScene => Engine.activeScene;
		public static bool QuitRequested => Application.quitRequested;
		public static IReadOnlyList<string> OpenedUrls => Application.openedUrls;
		public static IReadOnlyList<string> SocialReports => Social.reported;

		public static void Pause(bool paused) { Engine.Broadcast("OnApplicationPause", paused); }

		/// <summary>The key goes down in the next frame and up in the one after.</summary>
		public static bool PressKey(string name)
		{
			KeyCode key = Input.KeyByName(name);
			if (key == KeyCode.None) return false;
			Input.down.Add(key);
			Input.held.Add(key);
			return true;
		}

		/// <summary>Every live object, for finding one by name and listing the screen.</summary>
		public static IEnumerable<GameObject> Objects => Engine.LiveObjects();

		/// <summary>A click: a Button's onClick, a Toggle's switch, or pointer down then up.</summary>
		public static void Click(GameObject go)
		{
			var button = go.GetComponent<UI.Button>();
			if (button != null) { if (button.interactable && button.enabled) button.onClick.Invoke(); return; }
			var toggle = go.GetComponent<UI.Toggle>();
			if (toggle != null) { if (toggle.interactable) toggle.isOn = !toggle.isOn; return; }
			PointerDown(go);
			PointerUp(go);
		}

		public static void PointerDown(GameObject go) { Send<IPointerDownHandler>(go, h => h.OnPointerDown(PointerAt(go))); }
		public static void PointerUp(GameObject go) { Send<IPointerUpHandler>(go, h => h.OnPointerUp(PointerAt(go))); }
		public static void Drag(GameObject go, Vector2 screenPoint)
		{
			Send<IDragHandler>(go, h => h.OnDrag(new PointerEventData { position = screenPoint }));
		}

		static PointerEventData PointerAt(GameObject go) => new PointerEventData { position = go.transform.position };

		/// <summary>To the handlers on the object, or on its nearest parent that has one.</summary>
		static void Send<T>(GameObject go, Action<T> call)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				T[] handlers = t.gameObject.GetComponents<T>();
				if (handlers.Length == 0) continue;
				foreach (T h in handlers) call(h);
				return;
			}
		}

		/// <summary>Ends everything for a fresh start: all objects, time, keys, URLs and reports.</summary>
		public static void Reset()
		{
			Engine.Reset();
			Application.openedUrls.Clear();
			Application.quitRequested = false;
			Social.reported.Clear();
			Time.timeScale = 1f;
			Application.platform = RuntimePlatform.IPhonePlayer;
			NetworkReachable = true;
			Social.SignOut();
			GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
		}
	}
}
