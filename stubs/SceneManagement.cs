// A plain stand-in for the Unity engine's scene loading: it records the scene asked for, and the
// host ends the running scene and says so.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string sceneToLoad;

		public static void LoadScene(string sceneName)
		{
			sceneToLoad = sceneName;
		}
	}
}
