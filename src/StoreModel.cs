using System.Collections.Generic;

/// <summary>
/// The shop's goods for the run. Items are kept, so a sold item stays sold.
/// </summary>
public class StoreModel {
	public const int EMPTY = -4;
	public const int EXIT = -1;
	public const int FOOD = 106;
	/// <summary>
	/// Armor items are ARMOR + the armor level they give, up to MAX_ARMOR.
	/// </summary>
	public const int ARMOR = 100;
	public const int MAX_ARMOR = 3;

	private static readonly Dictionary<string, int[]> GOODS = new Dictionary<string, int[]> {
		{ "knight", new[] { 21, 22, 23 } },
		{ "knave", new[] { 24, 25, 26 } },
		{ "wizard", new[] { 27, 28, 29 } },
		{ "archer", new[] { 33, 36, 37 } },
		{ "ninja", new[] { 51, 52, 53 } },
	};
	private static readonly int[] TAMER_GOODS = { 41, 42, 43 };

	private Dictionary<int, Item> items = new Dictionary<int, Item>();

	public StoreModel() {
		add(21, "item_sword", 60, 0); add(22, "item_shield", 80, 1); add(23, "item_lance", 120, 2);
		add(24, "item_dagger", 60, 0); add(25, "item_trap", 90, 1); add(26, "item_smoke", 120, 2);
		add(27, "item_fire", 70, 0); add(28, "item_ice", 90, 1); add(29, "item_tornado", 130, 2);
		for (int id = 31; id <= 38; id++) add(id, "item_arrow" + id, 50 + (id - 31) * 10, id / 34);
		add(41, "item_whip", 60, 0); add(42, "item_lasso", 90, 1); add(43, "item_boomerang", 120, 2);
		add(51, "item_scroll", 60, 0); add(52, "item_bomb", 90, 1); add(53, "item_kunai", 120, 2);
		for (int level = 1; level <= MAX_ARMOR; level++) add(ARMOR + level, "item_armor" + level, 100 * level, level - 1);
		add(FOOD, "item_food", 20, 0);
		add(EXIT, "item_exit", 0, 0);
	}

	private void add(int id, string name, int cost, int cost_orb) {
		items[id] = new Item(id, name, "icon_" + name, cost, cost_orb);
	}

	public Item getEmtyItem() {
		return new Item(EMPTY, string.Empty, string.Empty, 0, 0);
	}

	public Item getItemById(int id) {
		Item item;
		return items.TryGetValue(id, out item) ? item : getEmtyItem();
	}

	public int[] getTamerItems() {
		return TAMER_GOODS;
	}

	/// <summary>
	/// Slot 1-3 of the hero's goods; a sold good gives way to the sold-out item.
	/// </summary>
	public Item getItemForStore(int slot) {
		Item item = getItemById(GOODS[Game.player][slot - 1]);
		return item.sold ? getSoldItem() : item;
	}

	/// <summary>
	/// The armor that raises the given level by one; at the top level, the last armor.
	/// </summary>
	public Item getArmorItem(int level) {
		return getItemById(ARMOR + System.Math.Min(level + 1, MAX_ARMOR));
	}

	public Item getFoodItem() {
		return getItemById(FOOD);
	}

	public Item getExitItem() {
		return getItemById(EXIT);
	}

	public Item getSoldItem() {
		return new Item(EMPTY, "item_sold", string.Empty, 0, 0);
	}
}
