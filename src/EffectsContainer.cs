using UnityEngine;

/// <summary>
/// The effects the shots make; jump_arrow is one object of the scene, the others are prefabs.
/// </summary>
public class EffectsContainer : MonoBehaviour {
	public static EffectsContainer Instance;
	public Transform lightColumn;
	public Transform fire_arrow;
	public Transform explosion;
	public Transform tamer_stun;
	public Transform spell;
	public Transform jump_arrow;

	void Awake() {
		Instance = this;
	}
}
