using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts a scene through the example's host, as a player would, and reads it.
static class Play
{
	public static void start (string scene)
	{
		Time.timeScale = 1;
		UnityEngine.Random.seed = 1;
		Host.start (scene);
	}

	public static void run (params string[] lines)
	{
		foreach (string line in lines) {
			Assert.True (Host.command (line), line);
		}
	}

	public static Player player { get { return GameObject.Find ("Player").GetComponent<Player> (); } }
	public static PlayUIController ui { get { return GameObject.Find ("PlayUIController").GetComponent<PlayUIController> (); } }
	public static ScenePlay scene { get { return GameObject.Find ("Scene").GetComponent<ScenePlay> (); } }
	public static Platform platform { get { return GameObject.Find ("Scene").GetComponent<Platform> (); } }
	public static int count (string tag) { return GameObject.FindGameObjectsWithTag (tag).Length; }

	// A copy of the stage's enemy prefab, as the stage spawns them.
	public static Enemy spawn (int index, float x, float y, float z)
	{
		GameObject prefab = GameObject.Find ("Scene").GetComponent<ScenePlayStage> ()._prefabEnemys [index];
		return ((GameObject)Object.Instantiate (prefab, new Vector3 (x, y, z), Quaternion.identity)).GetComponent<Enemy> ();
	}
}
