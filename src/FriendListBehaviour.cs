using UnityEngine;

/// <summary>
/// The friends' graves; showLocal goes back to the player's own.
/// </summary>
public class FriendListBehaviour : MonoBehaviour {
	public void showLocal() {
		FindObjectOfType<GraveyardBehaviour>().updateGraveStone();
	}
}
