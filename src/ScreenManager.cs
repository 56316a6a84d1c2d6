/*
 * Loads scenes while remembering the one being left for loadPrevScene. Places transforms against
 * the screen's edges in world units, using Game.left and Game.right horizontally and TOP
 * vertically.
 */
using UnityEngine;

/// <summary>
/// Scene changes, remembering the scene left, and placing objects at the screen's corners.
/// </summary>
public static class ScreenManager {
	public const string INTRO = "intro";
	public const string OPTIONS = "options";
	private const float TOP = 5f;
	private const float MARGIN = 0.04f;
	private static string prevScene = string.Empty;

	public static void loadScene(string name) {
		// Saved before loading, so two loadPrevScene calls in a row swap back and forth between
		// the same two scenes.
		prevScene = Application.loadedLevelName;
		Application.LoadLevel(name);
	}

	public static string getPrevScene() {
		return prevScene;
	}

	public static void loadPrevScene() {
		loadScene(prevScene);
	}

	public static void alignTopLeft(Transform t) {
		place(t, Game.left + MARGIN, TOP - MARGIN);
	}

	public static void alignBottomLeft(Transform t, float x, float y) {
		place(t, Game.left + x, -TOP + y);
	}

	public static void alignBottomRight(Transform t, float x, float y) {
		place(t, Game.right - x, -TOP + y);
	}

	private static void place(Transform t, float x, float y) {
		t.position = new Vector3(x, y, t.position.z);
	}
}
