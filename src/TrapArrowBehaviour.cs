using UnityEngine;

/// <summary>
/// Trap arrow with no lifespan limit. A normal one sticks to the first non-boss, destructible enemy
/// it hits and stops updating; a golden one explodes on that enemy at once. On grass it lies flat,
/// and a golden arrow turns into a normal trap. The public explode method acts only once the arrow
/// is stuck on an enemy or grass, choosing the explosion clip by which.
/// </summary>
public class TrapArrowBehaviour: ArrowShotBehaviour{
		private Transform explosion;
		/// <summary>
		/// This field hides the base class's own private flag; base.onGrass sets that one, and
		/// onGrass here sets this one.
		/// </summary>
		private bool isOnGrass;
		private bool isOnEnemy;

		public override void onStart(){
			base.onStart();
			explosion = EffectsContainer.Instance.explosion;
			lifespan=-1;
			if (!isGolden) anim.Play("arrow_trap");
		}
		
		public override void onUpdate(){
			// A stuck arrow skips the base update, so it follows its parent enemy with no gravity,
			// bounds check or timers.
			if (!isOnEnemy) base.onUpdate();
		}
		
		public void explode(){
			if (isOnEnemy || isOnGrass){
				Vector3 v1=transform.position;
				if (!isOnEnemy)
				v1.y=0.64f;
				Transform newexp = Instantiate(explosion, v1, Quaternion.identity) as Transform;
				newexp.transform.parent=transform.parent;
				newexp.name="explosion"+Game.weapon++;
				newexp.gameObject.GetComponent<ExplosionBehaviour>().clip=(isOnEnemy)?"trap_explode":"fire_explode";
				Destroy(gameObject);
			}
		}
		
		protected override void onGrass(){
			base.onGrass();
			isOnGrass=true;
			transform.localRotation=Quaternion.Euler(0,0,-90);
			if (isGolden){
				isGolden=false;
				anim.Play("arrow_trap");
			}
		}
		
		protected override void onEnemy(EnemyBehaviour enemy){
			if (!isOnEnemy && !isOnGrass){
				bool isBoss = (enemy is AbstractBossBehaviour);
				if (isBoss || EnemyStatic.isUndestroable(enemy.tag))
					return;
				if (isGolden){
					isOnEnemy=true;
					explode();
				} else {
					if (!isOnGrass){
						direction=Vector2.zero;
						speed=Vector2.zero;
						transform.parent=enemy.transform;
						Vector3 v1=enemy.transform.position;
						v1.z-=0.01f;
						transform.position=v1;
						transform.localRotation=Quaternion.Euler(0,0,-90);
						transform.localScale = new Vector3(1, 1, 1);
						isOnEnemy=true;
					}
				}
			}
		}
}
