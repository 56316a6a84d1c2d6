using UnityEngine;

/// <summary>
/// An enemy's health. affectedSpell is the item id of the last arrow that hit it.
/// </summary>
public class EnemyBehaviour : MonoBehaviour {
	public int health = 3;
	public int affectedSpell;
	public bool canStuned;
	/// <summary>
	/// Stunned by the tamer and ready to be ridden.
	/// </summary>
	public bool stunned;

	public void getDamage(Transform shot) {
		if (--health <= 0) Destroy(gameObject);
	}

	public bool isAlive() {
		return health > 0;
	}

	public void readyForMount() {
		stunned = true;
	}
}
