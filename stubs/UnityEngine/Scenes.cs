// Stand-in for Unity's scene loading (UnityEngine.SceneManagement, AsyncOperation): scenes are built by the host's registered builders.
namespace UnityEngine
{
	/// <summary>A scene load: progress rises to 0.9 while allowSceneActivation is false; the scene loads the frame after it is true.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>At the end of the frame: destroys what DontDestroyOnLoad does not keep, builds the scene, wakes it.</summary>
		public static void LoadScene(string sceneName) { Runtime.pendingScene = sceneName; }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation op = new AsyncOperation { scene = sceneName };
			Runtime.loads.Add(op);
			return op;
		}

		public static Scene GetActiveScene() { return new Scene { name = Runtime.activeScene }; }
	}
}
