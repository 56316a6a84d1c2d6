/*
 * Start and Update only forward to the virtual onStart and onUpdate, so subclasses change
 * behaviour by overriding those hooks. The setters change one coordinate, or only the x scale, and
 * leave the other values as they were.
 */
using UnityEngine;

/// <summary>
/// Moves by direction times speed on each axis every frame, except while the game is paused.
/// </summary>
public class AbstractMoveEntity : MonoBehaviour {
	public Vector2 direction;
	public Vector2 speed;
	public float top;

	void Start() {
		onStart();
	}

	void Update() {
		onUpdate();
	}

	public virtual void onStart() {
	}

	public virtual void onUpdate() {
		if (Game.pause) return;
		Vector3 position = transform.position;
		position.x += direction.x * speed.x;
		position.y += direction.y * speed.y;
		transform.position = position;
	}

	/// <summary>
	/// True once y reaches top. With top left at its default of 0, any position at or above y 0
	/// counts.
	/// </summary>
	public bool reachTop() {
		return transform.position.y >= top;
	}

	protected void setX(float x) {
		Vector3 position = transform.position;
		position.x = x;
		transform.position = position;
	}

	protected void setY(float y) {
		Vector3 position = transform.position;
		position.y = y;
		transform.position = position;
	}

	protected void setScaleX(float x) {
		Vector3 localScale = transform.localScale;
		localScale.x = x;
		transform.localScale = localScale;
	}
}
