using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The three quest lines: one for each hero, a global one and a boss one. Each line's place is kept in
/// PlayerPrefs under the line's key; past its last quest a line shows the NONE quest.
/// </summary>
public class QuestManager {
	private const string GLOBAL = "quest_line_global";
	private const string BOSS = "quest_line_boss";
	public const string ARROWS = "arrows";

	private static readonly Dictionary<string, Quest[]> LINES = new Dictionary<string, Quest[]> {
		{ "quest_line_knight", new[] { new Quest(1, "quest_kill", "kills", 50, 1, 100, "quest_line_knight"), new Quest(2, "quest_kill", "kills", 200, 2, 300, "quest_line_knight") } },
		{ "quest_line_knave", new[] { new Quest(11, "quest_kill", "kills", 50, 1, 100, "quest_line_knave") } },
		{ "quest_line_wizard", new[] { new Quest(21, "quest_kill", "kills", 50, 1, 100, "quest_line_wizard") } },
		{ "quest_line_archer", new[] { new Quest(31, "quest_arrows", ARROWS, 20, 1, 100, "quest_line_archer"), new Quest(32, "quest_arrows", ARROWS, 100, 2, 300, "quest_line_archer") } },
		{ "quest_line_tamer", new[] { new Quest(41, "quest_ride", "rides", 5, 1, 100, "quest_line_tamer") } },
		{ "quest_line_ninja", new[] { new Quest(51, "quest_kill", "kills", 50, 1, 100, "quest_line_ninja") } },
		{ GLOBAL, new[] { new Quest(101, "quest_gold", "gold", 1000, 1, 200, GLOBAL), new Quest(102, "quest_gold", "gold", 5000, 3, 500, GLOBAL) } },
		{ BOSS, new[] { new Quest(201, "quest_boss", "bosses", 1, 2, 300, BOSS) } },
	};

	private Quest getQuest(string line) {
		Quest[] quests = LINES[line];
		int place = PlayerPrefs.GetInt(line);
		return place < quests.Length ? quests[place] : new Quest(Quest.NONE, "quest_none", string.Empty, 1, 0, 0, line);
	}

	private void nextQuest(string line) {
		PlayerPrefs.SetInt(line, PlayerPrefs.GetInt(line) + 1);
	}

	public Quest getCharQuest(string hero) {
		return getQuest("quest_line_" + hero);
	}

	public Quest getGlobalQuest() {
		return getQuest(GLOBAL);
	}

	public Quest getBossQuest() {
		return getQuest(BOSS);
	}

	/// <summary>
	/// 1 is the chosen hero's quest, 2 the global quest and 3 the boss quest.
	/// </summary>
	public Quest getQuestByPos(int pos) {
		if (pos == 1) return getCharQuest(Game.player);
		return pos == 2 ? getGlobalQuest() : getBossQuest();
	}

	public void completeCharQuest(string hero) {
		nextQuest("quest_line_" + hero);
	}

	public void completeGlobalQuest() {
		nextQuest(GLOBAL);
	}

	public void completeBossQuest() {
		nextQuest(BOSS);
	}

	/// <summary>
	/// An arrow that ended in flight counts for the arrow quests that stand.
	/// </summary>
	public void handleArrow() {
		for (int pos = 1; pos <= 3; pos++) {
			Quest quest = getQuestByPos(pos);
			if (quest.kind == ARROWS) quest.progress++;
		}
	}
}
