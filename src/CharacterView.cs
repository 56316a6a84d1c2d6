using UnityEngine;

/// <summary>
/// The character select screen; selectedCharacter is the hero chosen there. It opens the scene's
/// quest panel when the scene starts.
/// </summary>
public class CharacterView : MonoBehaviour {
	public string selectedCharacter;

	void Awake() {
		selectedCharacter = Game.player;
	}

	void Start() {
		FindObjectOfType<QuestView>().showInCharSelect();
	}
}
