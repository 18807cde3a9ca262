// Stands in for UnityEngine.SceneManagement: SceneManager.LoadScene and the active scene's name.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// Loads at the end of the current frame (as Unity does), destroying the objects not kept by DontDestroyOnLoad.
		public static void LoadScene(string sceneName) { Engine.QueueLoad(sceneName, false); }

		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
	}
}
