// Stand-in for UnityEngine.SceneManagement: scenes that the host registers by name; a load takes
// effect at the end of the frame and destroys all but the DontDestroyOnLoad objects.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
		public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.RequestScene(sceneName);
		public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
	}
}
