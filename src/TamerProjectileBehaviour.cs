using UnityEngine;

/// <summary>
/// Projectile whose behaviour is picked by substring matches on its type string. Couatl types arc
/// up and fall, zombie types slow down, reverse and flip once, and ghost types fly slowly with a
/// paused animation that later resumes. Each update subtracts deltaSpd from vertical speed when
/// moving vertically, otherwise from horizontal speed, and destroys the object when lifetimer
/// reaches zero. Touching grass stops it at ground height, and the light couatl variant also spawns
/// a spell effect of type 17.
/// </summary>
public class TamerProjectileBehaviour: ShotBehaviour{
	public string type;
	private float deltaSpd;
	private int lifetimer;
	private bool changeDirection; 
	private bool isLight; 
	public override void onStart(){
		base.onStart();
		name = type + "_" + Game.weapon++;
		direction.y=0;
		speed.y=0;
		if (type.IndexOf("e_couatl")!=-1){
			direction.y=1;
			deltaSpd=0.008f;
			speed.y=0.11f;
			speed.x=0.08f;
			lifetimer=40;
			
			// A "2" anywhere in a couatl type marks the light variant; dropping the last character
			// leaves the base animation name, e.g. "e_couatl2" becomes "e_couatl".
			if (type.IndexOf("2")!=-1) {
				lifetimer=45; 
				speed.y=0.14f;
				isLight=true;
				type=type.Substring(0,type.Length-1);
			}

			setX(transform.position.x+0.48f*direction.x);
		}
		else if (type.IndexOf("e_zombie")!=-1){
			deltaSpd=0.005f;
			speed.x=0.24f;
			
			setX(transform.position.x+0.48f*direction.x);
			// With -1 the decrement never reaches zero, so a zombie projectile is bounded only by
			// its tripled left and right limits.
			lifetimer=-1;
			left*=3;
			right*=3;
		}
		else if (type.IndexOf("e_ghost")!= -1){
			speed.x=0.08f;
			
			setX(transform.position.x+0.72f*direction.x);
			lifetimer=30;
		}
		anim.Play(type);
		if (type.IndexOf("e_ghost")!=-1) {
			anim.Pause();
		}
		setScaleX(direction.x);
	}

	public override void onUpdate(){
		base.onUpdate();
		
		if (direction.y!=0) speed.y-=deltaSpd;
		else speed.x-=deltaSpd;

		// Starting from 30, this check sees 23 after seven decrements, so the ghost animation
		// resumes there.
		if (type.IndexOf("e_ghost")!=-1 && lifetimer==23){
			anim.Resume();
		}
		
		// Speed 0.24 losing 0.005 per update turns negative after about 48 updates; the flag
		// limits the sprite flip to once.
		if (type.IndexOf("e_zombie")!=-1 && speed.x<0 && !changeDirection){
			Vector3 sc = transform.localScale;
			setScaleX(sc.x*-1);
			changeDirection=true;
		}

		if (--lifetimer==0) Destroy(gameObject);
	}
	
	protected override void onPlayerCollision(PlayerControl pc){
		// Only a returning projectile, with negative x speed, is removed on touching the player;
		// onTrigger passes null because pc is not read.
		if (speed.x < 0) Destroy(gameObject);
	}
	
	protected virtual void onEnemy(EnemyBehaviour enemy){
		enemy.getDamage(transform);
	}
	
	protected virtual void onTrigger(Collider2D otherCollider){
		EnemyBehaviour enemy = otherCollider.gameObject.GetComponent<EnemyBehaviour>();
		if (enemy != null){ onEnemy(enemy); }
		if (otherCollider.name == "Background-grass") {
			if (isLight) {
				Vector3 v1=transform.position;
				v1.y=0.32f;
				Transform explosion = Instantiate(EffectsContainer.Instance.spell, v1, Quaternion.identity) as Transform;
				SpellShotBehaviour es = explosion.gameObject.GetComponent<SpellShotBehaviour>();
				es.type=17;
				explosion.transform.parent= transform.parent;
				es.direction.x=0; es.direction.y=0;
			}
			direction=Vector2.zero;
			setY(convertY(120));
		}
		if (otherCollider.name=="player")
			onPlayerCollision(null);
	}
	
	void OnTriggerEnter2D(Collider2D otherCollider){
		onTrigger(otherCollider);
	}

}
