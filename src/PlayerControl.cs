using UnityEngine;

/// <summary>
/// The hero. It faces by transform.localScale.x; the weapon item is the empty item until one is
/// bought.
/// </summary>
public class PlayerControl : MonoBehaviour {
	public int health = 3;
	public int maxHealth = 3;
	private int armorLevel;
	private Item item;

	public Item getItem() {
		if (item == null) item = GameModel.GetInstance().store.getEmtyItem();
		return item;
	}

	public int getArmorLevel() {
		return armorLevel;
	}

	/// <summary>
	/// Armor raises the armor level, food restores health and any other good becomes the weapon.
	/// </summary>
	public void buy(Item bought) {
		if (bought.id == StoreModel.FOOD) health = maxHealth;
		else if (bought.id > StoreModel.ARMOR && bought.id <= StoreModel.ARMOR + StoreModel.MAX_ARMOR) armorLevel = bought.id - StoreModel.ARMOR;
		else item = bought;
	}
}
