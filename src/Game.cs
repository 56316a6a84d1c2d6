using UnityEngine;

/// <summary>
/// State of the current run, shared by every scene.
/// </summary>
public static class Game {
	// The screen is 10 units high at 16:9, so it spans 8.89 units to either side.
	public static float left = -8.89f;
	public static float right = 8.89f;
	/// <summary>
	/// Counter for unique object names.
	/// </summary>
	public static int weapon;
	public static string player = "knight";
	public static bool isBossRush;
	public static bool pause;
	public static bool showFinalText;

	public static PlayerControl playerControl() {
		return Object.FindObjectOfType<PlayerControl>();
	}
}
