using UnityEngine;

/// <summary>
/// A spell effect: plays the clip of its type facing by speed.x, damages the enemies it touches and
/// is gone when the clip ends.
/// </summary>
public class SpellShotBehaviour : ShotBehaviour {
	public int type;

	public override void onStart() {
		base.onStart();
		anim.Play("spell" + type);
		anim.AnimationCompleted = onClipComplete;
		setScaleX(speed.x < 0 ? -1 : 1);
	}

	void OnTriggerEnter2D(Collider2D otherCollider) {
		EnemyBehaviour enemy = otherCollider.gameObject.GetComponent<EnemyBehaviour>();
		if (enemy != null) enemy.getDamage(transform);
	}

	protected override void onPlayerCollision(PlayerControl pc) {
	}

	private void onClipComplete(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2) {
		Destroy(gameObject);
	}
}
