using UnityEngine;

/// <summary>
/// Gold and orbs of the current run, and the fame points kept in PlayerPrefs.
/// </summary>
public class PlayerModel {
	public int gold;
	public int orbs;

	public int fp {
		get { return PlayerPrefs.GetInt("fp"); }
		set { PlayerPrefs.SetInt("fp", value); }
	}

	/// <summary>
	/// Pays the item's gold and orbs; false, and nothing paid, when either is short.
	/// </summary>
	public bool creditGoldAndOrb(Item item) {
		if (gold < item.cost || orbs < item.cost_orb) return false;
		gold -= item.cost;
		orbs -= item.cost_orb;
		return true;
	}

	public bool creditFM(int amount) {
		if (fp < amount) return false;
		fp -= amount;
		return true;
	}
}
