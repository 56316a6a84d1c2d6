using UnityEngine;

/// <summary>
/// Base of the screens. locale, game and quests are ready before any Start; a view with its own Start
/// or Update replaces onStart or onUpdate.
/// </summary>
public class AbstractView : MonoBehaviour {
	protected Locale locale;
	protected GameModel game;
	protected QuestManager quests;

	void Awake() {
		locale = new Locale();
		game = GameModel.GetInstance();
		quests = game.quest;
	}

	void Start() {
		onStart();
	}

	void Update() {
		onUpdate();
	}

	public virtual void onStart() {
	}

	public virtual void onUpdate() {
	}

	protected void updateText(string child, string text) {
		updateTextForTransform(transform, child, text);
	}

	protected void updateTextForTransform(Transform t, string child, string text) {
		t.FindChild(child).GetComponent<tk2dTextMesh>().text = text;
	}

	protected void updateImage(string child, string sprite) {
		updateImageForTransform(transform, child, sprite);
	}

	protected void updateImageForTransform(Transform t, string child, string sprite) {
		t.FindChild(child).GetComponent<tk2dSprite>().SetSprite(sprite);
	}

	protected void visible(string child, bool b) {
		transform.FindChild(child).gameObject.SetActive(b);
	}
}
