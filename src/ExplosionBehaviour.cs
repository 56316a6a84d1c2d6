using UnityEngine;

/// <summary>
/// Plays its clip, damages the enemies it touches and is gone when the clip ends.
/// </summary>
public class ExplosionBehaviour : MonoBehaviour {
	public string clip;

	void Start() {
		tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
		anim.Play(clip);
		anim.AnimationCompleted = onClipComplete;
	}

	void OnTriggerEnter2D(Collider2D otherCollider) {
		EnemyBehaviour enemy = otherCollider.gameObject.GetComponent<EnemyBehaviour>();
		if (enemy != null) enemy.getDamage(transform);
	}

	private void onClipComplete(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2) {
		Destroy(gameObject);
	}
}
