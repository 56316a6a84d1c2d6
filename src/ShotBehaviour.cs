using UnityEngine;

/// <summary>
/// Base of every shot: held at its bottom, removed past the screen's left or right edge.
/// </summary>
public abstract class ShotBehaviour : AbstractMoveEntity {
	protected tk2dSpriteAnimator anim;
	protected float left;
	protected float right;
	protected float bottom;

	public override void onStart() {
		base.onStart();
		anim = GetComponent<tk2dSpriteAnimator>();
		left = Game.left;
		right = Game.right;
	}

	public override void onUpdate() {
		base.onUpdate();
		if (transform.position.y < bottom) setY(bottom);
		if (transform.position.x < left || transform.position.x > right) Destroy(gameObject);
	}

	/// <summary>
	/// The art's pixel row to world height: row 120 is the grass at 0.12.
	/// </summary>
	protected float convertY(int y) {
		return y / 1000f;
	}

	protected abstract void onPlayerCollision(PlayerControl pc);
}
