using System;
using UnityEngine;

/// <summary>
/// Loads the signed-in player's friends and says when they have loaded.
/// </summary>
public class ServerManager : MonoBehaviour {
	public event Action onFriendsLoad;

	public void loadFriends() {
		Social.localUser.LoadFriends(success => {
			if (success && onFriendsLoad != null) onFriendsLoad();
		});
	}
}
