using UnityEngine;

/// <summary>
/// The character select screen; selectedCharacter is the hero chosen there.
/// </summary>
public class CharacterView : MonoBehaviour {
	public string selectedCharacter;

	void Awake() {
		selectedCharacter = Game.player;
	}
}
