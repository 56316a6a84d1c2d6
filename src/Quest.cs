using UnityEngine;

/// <summary>
/// One quest of a quest line. Its progress and the place of its line are kept in PlayerPrefs.
/// </summary>
public class Quest {
	/// <summary>
	/// The id of the quest that stands when a line has no quest left.
	/// </summary>
	public const int NONE = 999;

	public int id;
	public string key;
	public string kind;
	public int goal;
	public int rank;
	public int reward;
	/// <summary>
	/// The PlayerPrefs key of this quest's line.
	/// </summary>
	public string line;

	public Quest(int id, string key, string kind, int goal, int rank, int reward, string line) {
		this.id = id;
		this.key = key;
		this.kind = kind;
		this.goal = goal;
		this.rank = rank;
		this.reward = reward;
		this.line = line;
	}

	public int progress {
		get { return PlayerPrefs.GetInt("quest_progress_" + id); }
		set { PlayerPrefs.SetInt("quest_progress_" + id, value); }
	}

	public string getText() {
		return new Locale().textByKey(key).Replace("{0}", goal.ToString());
	}

	public int getRank() {
		return rank;
	}

	public float percent() {
		return id == NONE ? 0f : Mathf.Clamp((float)progress / goal, 0f, 1f);
	}

	public bool isCompleteInGame() {
		return id != NONE && progress >= goal;
	}

	/// <summary>
	/// Ends the quest: its fame reward is paid and its line moves on to the next quest.
	/// </summary>
	public void saveQuest() {
		GameModel.GetInstance().player.fp += reward;
		PlayerPrefs.SetInt(line, PlayerPrefs.GetInt(line) + 1);
	}
}
