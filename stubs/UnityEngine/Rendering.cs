// Stand-ins for UnityEngine's rendering, animation and sound components, plainly: nothing is drawn
// or heard. Camera keeps its rect and aspect, Renderer its material, ParticleSystem and AudioSource
// whether they play, Animator the state last played, AudioMixer its exposed values; Gizmos draw
// nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum DepthTextureMode { None = 0 }
	public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1 }

	public class Camera : Behaviour
	{
		Rect rectField = new Rect(0, 0, 1, 1);
		float? aspectField;
		public float depth;
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;
		public int cullingMask = -1;
		public DepthTextureMode depthTextureMode;
		public Color backgroundColor;
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public bool useOcclusionCulling = true;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.LiveObjects())
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Rect rect { get { return rectField; } set { rectField = value; } }

		/// <summary>Width over height of the camera's part of the screen, unless set.</summary>
		public float aspect
		{
			get { return aspectField ?? (rectField.width * Screen.width) / (rectField.height * Screen.height); }
			set { aspectField = value; }
		}
		public void ResetAspect() { aspectField = null; }

		/// <summary>A perspective projection onto the camera's viewport, in pixels.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float z = v.z == 0 ? 1e-5f : v.z;
			float nx = v.x / (z * h * aspect), ny = v.y / (z * h);
			float px = (rectField.x + rectField.width * (nx + 1) / 2) * Screen.width;
			float py = (rectField.y + rectField.height * (ny + 1) / 2) * Screen.height;
			return new Vector3(px, py, v.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public float time;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		/// <summary>The state last played, for the host to read.</summary>
		public string playing { get; private set; }
		public void Play(string stateName) { playing = stateName; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public float time;
		public bool isPlaying { get; private set; }

		/// <summary>From the beginning, even if it was playing.</summary>
		public void Play() { isPlaying = true; time = 0; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();
		public bool SetFloat(string name, float value) { values[name] = value; return true; }
		public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
	}
}

