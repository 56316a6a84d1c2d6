using System;
using UnityEngine;

/// <summary>
/// Signs in to the platform and shows its achievements or leaderboard; the ServerManager then loads
/// the friends.
/// </summary>
public class AchievementManager {
	public void openAchievements(Action<bool> cb) {
		open(Social.ShowAchievementsUI, cb);
	}

	public void openLeaderboard(Action<bool> cb) {
		open(Social.ShowLeaderboardUI, cb);
	}

	private void open(Action show, Action<bool> cb) {
		Social.localUser.Authenticate(success => {
			if (success) {
				show();
				ServerManager server = UnityEngine.Object.FindObjectOfType<ServerManager>();
				if (server) server.loadFriends();
			}
			if (cb != null) cb(success);
		});
	}
}
