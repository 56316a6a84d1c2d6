using UnityEngine;

/// <summary>
/// The tavern's goods. Type "2" holds the grave parts 1-18; a part is sold once bought in the tavern,
/// which keeps that in PlayerPrefs.
/// </summary>
public class TavernModel {
	public const string GRAVE = "2";
	private const int GRAVE_PARTS = 18;

	public Item getItemById(int id, string type) {
		if (type != GRAVE || id < 1 || id > GRAVE_PARTS) return null;
		Item item = new Item(id, "grave_part", "grave_icon_" + id, 200, 0);
		item.sold = PlayerPrefs.GetInt("tavern_" + type + "_" + id) == 1;
		return item;
	}
}
