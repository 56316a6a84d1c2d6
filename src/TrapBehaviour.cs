using UnityEngine;

/// <summary>
/// Placed trap that damages each enemy entering its trigger. The first contact enlarges the
/// collider to the blast area, plays the explosion animation and destroys the trap when that clip
/// completes. Later contacts during the blast still deal damage.
/// </summary>
public class TrapBehaviour: ShotBehaviour{
	
		private bool exploded;
		
		public override void onStart(){
			base.onStart();
			name="weapon"+Game.weapon++;
		}
		
		void OnTriggerEnter2D(Collider2D otherCollider){
			EnemyBehaviour enemy = otherCollider.gameObject.GetComponent<EnemyBehaviour>();
			if (enemy != null){
				enemy.getDamage(transform);
				if (!exploded){
					GetComponent<BoxCollider2D>().size=new Vector2(2.38f, 2.25f);
					GetComponent<BoxCollider2D>().center=new Vector2(0f, 1.11f);
					anim.Play("knave_trap_explode");
					anim.AnimationCompleted = onExplodeComplete;
					exploded=true;
				}
			}
		}
		
		protected override void onPlayerCollision(PlayerControl pc){
		}
		
		private void onExplodeComplete(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){
			Destroy(gameObject);
		}

}
