/*
 * Looks up display texts by key in a fixed static table, and separately reports whether the
 * language saved in PlayerPrefs needs a small font. The lookup never reads that setting. Both
 * tables are static, so instances hold no state and callers such as Item and Quest can make a new
 * Locale for each lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts by key, in English; an unknown key comes back as itself. The language is kept in
/// PlayerPrefs.
/// </summary>
public class Locale {
	/// <summary>
	/// Matched exactly against the saved code, so a regional code such as "zh-TW" does not count.
	/// </summary>
	private static readonly string[] SMALL_FONT = { "ru", "ja", "ko", "zh" };

	/// <summary>
	/// Placeholders like {0} stay in the text for callers to fill, as Quest.getText does with its
	/// goal. A duplicate key here would throw when the type is first used.
	/// </summary>
	private static readonly Dictionary<string, string> TEXTS = new Dictionary<string, string> {
		{ "shop_cant_afford", "You can't afford that!" },
		{ "quest_skip", "Skip this quest for 500 fame points?" },
		{ "warning_no_fp", "Not enough fame points." },
		{ "buy_more", "Buy more" },
		{ "not_now", "Not now" },
		{ "grave_warn", "Buy this part in the tavern first." },
		{ "quest_kill", "Defeat {0} enemies" },
		{ "quest_arrows", "Shoot {0} arrows" },
		{ "quest_ride", "Ride {0} monsters" },
		{ "quest_gold", "Collect {0} gold" },
		{ "quest_boss", "Defeat {0} boss" },
		{ "quest_none", "No quests left" },
		{ "final_1", "The dragon is defeated." },
		{ "final_2", "The kingdom is safe once more." },
		{ "final_3", "But the night is still long." },
		{ "final_4", "Thanks for playing!" },
		{ "item_sword", "Sword" }, { "item_sword_desc", "Strikes harder" },
		{ "item_shield", "Shield" }, { "item_shield_desc", "Blocks a blow" },
		{ "item_lance", "Lance" }, { "item_lance_desc", "Reaches further" },
		{ "item_dagger", "Dagger" }, { "item_dagger_desc", "Strikes faster" },
		{ "item_trap", "Trap" }, { "item_trap_desc", "Explodes under enemies" },
		{ "item_smoke", "Smoke" }, { "item_smoke_desc", "Hides the knave" },
		{ "item_fire", "Fire" }, { "item_fire_desc", "Burns on landing" },
		{ "item_ice", "Ice" }, { "item_ice_desc", "Slows enemies" },
		{ "item_tornado", "Tornado" }, { "item_tornado_desc", "Sweeps the screen" },
		{ "item_arrow31", "Sturdy arrow" }, { "item_arrow31_desc", "Lasts longer" },
		{ "item_arrow32", "Feather arrow" }, { "item_arrow32_desc", "Flies faster and further" },
		{ "item_arrow33", "Cluster arrow" }, { "item_arrow33_desc", "Arrows in a spread" },
		{ "item_arrow34", "Bounce arrow" }, { "item_arrow34_desc", "Bounces once" },
		{ "item_arrow35", "Light arrow" }, { "item_arrow35_desc", "A column of light where it lands" },
		{ "item_arrow36", "Flame arrow" }, { "item_arrow36_desc", "Leaves fire and explodes" },
		{ "item_arrow37", "Trap arrow" }, { "item_arrow37_desc", "Sticks, then explodes" },
		{ "item_arrow38", "Wave arrow" }, { "item_arrow38_desc", "Flies in waves" },
		{ "item_whip", "Whip" }, { "item_whip_desc", "Stuns monsters" },
		{ "item_lasso", "Lasso" }, { "item_lasso_desc", "Slows down as it flies" },
		{ "item_boomerang", "Boomerang" }, { "item_boomerang_desc", "Flies in an arc" },
		{ "item_scroll", "Scroll" }, { "item_scroll_desc", "A fire scroll" },
		{ "item_bomb", "Bomb" }, { "item_bomb_desc", "Explodes after a while" },
		{ "item_kunai", "Kunai storm" }, { "item_kunai_desc", "Kunai rain down" },
		{ "item_armor1", "Leather armor" }, { "item_armor1_desc", "Armor level 1" },
		{ "item_armor2", "Chain armor" }, { "item_armor2_desc", "Armor level 2" },
		{ "item_armor3", "Plate armor" }, { "item_armor3_desc", "Armor level 3" },
		{ "item_food", "Food" }, { "item_food_desc", "Restores health" },
		{ "item_exit", "Exit" }, { "item_exit_desc", "Leave the shop" },
		{ "item_sold", "Sold out" }, { "item_sold_desc", string.Empty },
	};

	public string textByKey(string key) {
		string text;
		// A missing key returns the key itself rather than throwing. For example, "item_sold_desc"
		// gives an empty string, while "item_unknown" gives back "item_unknown".
		return TEXTS.TryGetValue(key, out text) ? text : key;
	}

	public bool isSmallFont() {
		// An unset language defaults to "en", which is not listed, so this is false until a listed
		// code is saved.
		return Array.IndexOf(SMALL_FONT, PlayerPrefs.GetString("language", "en")) != -1;
	}
}
