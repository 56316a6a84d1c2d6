/// <summary>
/// A shop or tavern good. name is the locale key of its name; an empty icon shows as sold out.
/// </summary>
public class Item {
	public int id;
	public string name;
	public string icon;
	public int cost;
	public int cost_orb;
	public bool sold;

	public Item(int id, string name, string icon, int cost, int cost_orb) {
		this.id = id;
		this.name = name;
		this.icon = icon;
		this.cost = cost;
		this.cost_orb = cost_orb;
	}

	/// <summary>
	/// Grave parts: ids 1-6 are bases, 7-12 tops and 13-18 bottoms.
	/// </summary>
	public string graveType() {
		if (id >= 1 && id <= 6) return GraveyardBehaviour.BASE;
		if (id >= 7 && id <= 12) return GraveyardBehaviour.TOP;
		if (id >= 13 && id <= 18) return GraveyardBehaviour.BOTTOM;
		return string.Empty;
	}

	public string localizedName() {
		return new Locale().textByKey(name);
	}

	public string localizedDescription() {
		return new Locale().textByKey(name + "_desc");
	}
}
