using UnityEngine;

/// <summary>
/// Game-wide settings and the scene changes.
/// </summary>
public class GameMain
{
		public static StoreType _store;

		/// <summary>
		/// Loads the play scene of the stage, 0 or 1.
		/// </summary>
		public static void scenePlay (int stage)
		{
				ScenePlay._stage = stage;
				Application.LoadLevel ("ScenePlay" + stage);
		}

		public static void sceneHome ()
		{
				Application.LoadLevel ("SceneHome");
		}
}
