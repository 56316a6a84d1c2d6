using UnityEngine;

public static class SpriteUtil {
	/// <summary>
	/// Turns every UI item of the scene on or off.
	/// </summary>
	public static void enableUI(bool b) {
		foreach (tk2dUIItem item in Object.FindObjectsOfType<tk2dUIItem>()) {
			item.enabled = b;
		}
	}
}
