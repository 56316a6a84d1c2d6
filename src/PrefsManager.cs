using UnityEngine;

/// <summary>
/// The settings and results kept in PlayerPrefs.
/// </summary>
public static class PrefsManager {
	/// <summary>
	/// True when the sound is off.
	/// </summary>
	public static bool getSound() {
		return PlayerPrefs.GetInt("sound_off") == 1;
	}

	/// <summary>
	/// Saves a grave part in its slot; the empty item names its slot: "0" base, "1" top, "2" bottom.
	/// </summary>
	public static void saveGraveItem(Item item) {
		string type = item.graveType();
		if (item.id == StoreModel.EMPTY) type = item.name == "0" ? GraveyardBehaviour.BASE : item.name == "1" ? GraveyardBehaviour.TOP : GraveyardBehaviour.BOTTOM;
		PlayerPrefs.SetInt("grave_" + type, item.id);
	}

	public static int getGraveItem(string type) {
		return PlayerPrefs.GetInt("grave_" + type, StoreModel.EMPTY);
	}

	public static int getScore() {
		return PlayerPrefs.GetInt("score");
	}

	public static int getLevel() {
		return PlayerPrefs.GetInt("level");
	}

	/// <summary>
	/// The hero who made the score.
	/// </summary>
	public static string getScorePlayer() {
		return PlayerPrefs.GetString("score_player", "knight");
	}
}
