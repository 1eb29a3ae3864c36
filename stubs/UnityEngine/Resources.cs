// Stand-in for UnityEngine.Resources and the asset types it gives: prefabs the host registers by
// path, then files under the Resources folder (text as TextAsset, a ScriptableObject from a JSON
// file of its fields, and a blank Sprite, Material, AudioClip or empty prefab from a placeholder
// file); null when absent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		internal static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly string[] textExtensions = { ".txt", ".csv", ".json", ".bytes" };

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		public static Object Load(string path, Type type)
		{
			string key = type.FullName + ":" + path;
			if (cache.TryGetValue(key, out Object cached)) return cached;
			Object result = LoadUncached(path, type);
			if (result != null) cache[key] = result;
			return result;
		}

		static Object LoadUncached(string path, Type type)
		{
			if (prefabBuilders.TryGetValue(path, out Func<GameObject> build))
			{
				return type.IsAssignableFrom(typeof(GameObject)) ? Engine.BuildAsset(build) : null;
			}
			string dir = Path.Combine(folder, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			string file = null;
			foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) { file = f; break; }
			}
			if (file == null) return null;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			string name = Path.GetFileName(path);
			Object asset;
			if (typeof(ScriptableObject).IsAssignableFrom(type))
			{
				// Unity loads a ScriptableObject from its asset file; this stub deserializes the
				// file as JSON of the type's public fields and properties, so a file that is not
				// such JSON throws here instead.
				asset = (Object)JsonSerializer.Deserialize(File.ReadAllText(file), type, new JsonSerializerOptions { IncludeFields = true });
			}
			else if (type == typeof(TextAsset) || (type == typeof(Object) && Array.IndexOf(textExtensions, ext) >= 0))
			{
				asset = new TextAsset { text = File.ReadAllText(file) };
			}
			else if (type == typeof(Sprite) || (type == typeof(Object) && (ext == ".png" || ext == ".jpg"))) asset = new Sprite();
			else if (type == typeof(Material) || (type == typeof(Object) && ext == ".mat")) asset = new Material();
			else if (type == typeof(AudioClip) || (type == typeof(Object) && (ext == ".mp3" || ext == ".wav" || ext == ".ogg"))) asset = new AudioClip();
			else if (type == typeof(GameObject) || type == typeof(Object)) asset = Engine.BuildAsset(() => new GameObject(name));
			else return null;
			asset.name = name;
			return asset;
		}
	}
}
