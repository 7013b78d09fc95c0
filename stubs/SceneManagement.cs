// Stand-in of UnityEngine.SceneManagement: the active scene and loading by build index.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; }
		public int buildIndex { get; }
		public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => Host.ActiveScene;
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Host.RequestScene(sceneBuildIndex);
	}
}
