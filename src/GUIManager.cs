using UnityEngine;

/// <summary>
/// The game's screens over the level; the shop is one of them.
/// </summary>
public class GUIManager : MonoBehaviour {
	public static bool isStoreOpened;
	/// <summary>
	/// Frames before the Back button acts again.
	/// </summary>
	public static int backBtnCd;
	public Transform store;

	public void closeStore() {
		store.gameObject.SetActive(false);
	}
}
