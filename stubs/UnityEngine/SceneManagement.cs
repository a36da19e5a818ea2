// Stand-in for Unity's scene management (not Unity's code): scenes come from the build list that
// the host boots Player with, and a load takes effect at the end of the frame.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name => Player.scenes[buildIndex].name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			int index = Array.FindIndex(Player.scenes, s => s.name == sceneName);
			if (index < 0) Debug.Log($"Scene '{sceneName}' is not in the build list");
			else Player.pending = index;
		}

		public static Scene GetActiveScene() => new Scene { buildIndex = Player.scene };
	}
}
