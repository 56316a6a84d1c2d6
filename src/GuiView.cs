using UnityEngine;

/// <summary>
/// The game's menu; exitGame leaves the run for the character select.
/// </summary>
public class GuiView : MonoBehaviour {
	public void exitGame() {
		ScreenManager.loadScene("characterSelect");
	}
}
