/*
 * Hand-thrown ninja projectiles, each overriding onStart to set animation, speed and ground level,
 * and onUpdate to react on reaching bottom while falling. The firefox scroll turns into a
 * horizontal runner in the player's facing, and the flame scroll explodes into fire. Kunai storm
 * and protection scroll stop on the ground and later spawn a spell effect of type 17. The shuriken
 * stops and vanishes, while bomb and log sit still and explode on contact or timeout. All but the
 * bomb damage enemies without the base's self-destruction.
 */
using UnityEngine;

public class FirefoxScrollBehaviour: NinjaShotBehaviour{
	public override void onStart(){
		base.onStart();
		anim.Play("flame_scroll");
		speed=new Vector2(0.1f, 0.1f);
		bottom=-0f;
	}
	
	public override void onUpdate(){
		base.onUpdate();
		// direction.y below zero means descending; setting it to 0 makes the switch happen once.
		if (transform.position.y <= bottom && direction.y < 0){
			direction.y=0;
			float scale = Game.playerControl().gameObject.transform.localScale.x;
			direction.x=scale;
			anim.Play("firefox_scroll");
			setScaleX(scale);
		}
	}
	protected override void onEnemy(EnemyBehaviour enemy){
		enemy.getDamage(transform);
	}
}


public class FlameScrollBehaviour: NinjaShotBehaviour{
	public override void onStart(){
		base.onStart();
		anim.Play("flame_scroll");
		speed=new Vector2(0.1f, 0.1f);
		bottom=0f;
	}
	
	private void explode(){
		Vector3 v1=transform.position;
		v1.y=0.64f;
		Transform explosion = Instantiate(EffectsContainer.Instance.explosion, v1, Quaternion.identity) as Transform;
		explosion.transform.parent= transform.parent;
		explosion.gameObject.GetComponent<ExplosionBehaviour>().clip="fire_explode";
		Destroy(gameObject);
	}
	
	public override void onUpdate(){
		base.onUpdate();
		if (transform.position.y <= bottom && direction.y < 0){
			explode();
		}
	}
	
	protected override void onEnemy(EnemyBehaviour enemy){
		enemy.getDamage(transform);
	}
}

public class KunaiStormBehaviour: NinjaShotBehaviour{
	private Transform effect;
	public override void onStart(){
		base.onStart();
		anim.Play("shuriken2");
		speed=new Vector2(0.12f, 0.09f);
		// Ground level is 0.16, above the base default of 0.2 minus nothing else here.
		bottom=0.3f-0.14f;
		effect = EffectsContainer.Instance.spell;
		anim.Pause();
		setScaleX(direction.x);
		lifeTimer=39;
	}
	
	private void explode(){
		Vector3 v1=transform.position;
		v1.y=0.32f;
		Transform explosion = Instantiate(effect, v1, Quaternion.identity) as Transform;
		explosion.transform.parent= transform.parent;
		SpellShotBehaviour es = explosion.gameObject.GetComponent<SpellShotBehaviour>();
		es.type=17;
		explosion.transform.parent= transform.parent;
		es.direction.x=0; es.direction.y=0;
		// The spell effect's x speed carries the kunai's facing sign.
		es.speed=new Vector2(transform.localScale.x, 0);
		Destroy(gameObject);
		SoundManager.PlaySound(SoundManager.GameAudio.shurikenHit);
	}
	
	public override void onUpdate(){
		base.onUpdate();
		Vector3 pos = transform.position;
		if (pos.y <= bottom && direction.y < 0){
			direction.y=0;
			direction.x=0;
		}
		if (--lifeTimer==8)
			anim.Resume();
		
		if (direction.y==0 && lifeTimer == 0){
			explode();
		}
	}
	
	protected override void onEnemy(EnemyBehaviour enemy){
		enemy.getDamage(transform);
	}
}

public class NinjaBombBehaviour: NinjaShotBehaviour{
	public bool isLog;
	public override void onStart(){
		base.onStart();
		if (isLog) name="ninjalog"+Game.weapon++;
		anim.Play((isLog)? "ninja_log" : "ninja_bomb");
		direction=Vector2.zero;
		// A log lasts 240 frames and a bomb 120 before exploding on its own.
		lifeTimer=(isLog)? 240 : 120;
	}
		
	private void explode(){
		Vector3 v1=transform.position;
		v1.y=0.64f;
		Transform explosion = Instantiate(EffectsContainer.Instance.explosion, v1, Quaternion.identity) as Transform;
		explosion.transform.parent= transform.parent;
		explosion.gameObject.GetComponent<ExplosionBehaviour>().clip="fire_explode";
		// The explosion takes the bomb's or log's name.
		explosion.name=name;
		Destroy(gameObject);
	}
	public override void onUpdate(){
		base.onUpdate();
		if (--lifeTimer==0)
			explode();
	}
	
	protected override void onEnemy(EnemyBehaviour enemy){
		enemy.getDamage(transform);
		explode();
	}
}

public class ProtectionScrollBehaviour: NinjaShotBehaviour{
	
	private Transform effect;
	public override void onStart(){
		base.onStart();
		anim.Play("shuriken2");
		speed=new Vector2(0.12f, 0.09f);
		bottom=0.1f;
		effect = EffectsContainer.Instance.spell;
		anim.Pause();
		setScaleX(direction.x);
	}
	private void explode(){
		Vector3 v1=transform.position;
		v1.y=0.32f;
		Transform explosion = Instantiate(effect, v1, Quaternion.identity) as Transform;
		explosion.transform.parent= transform.parent;
		SpellShotBehaviour es = explosion.gameObject.GetComponent<SpellShotBehaviour>();
		es.type=17;
		explosion.transform.parent= transform.parent;
		es.direction.x=0; es.direction.y=0;
		es.speed=new Vector2(transform.localScale.x, 0);
		Destroy(gameObject);
	}
	
	public override void onUpdate(){
		base.onUpdate();
		Vector3 pos = transform.position;
		if (pos.y <= bottom && direction.y < 0){
			// The same update's decrement brings this to 19, so the explosion comes 20 decrements
			// after landing.
			lifeTimer=20;
			direction.y=0;
			direction.x=0;
			anim.Pause();
			SoundManager.PlaySound(SoundManager.GameAudio.shurikenHit);
		}
		if (direction.y==0)
			if (--lifeTimer == 0){
				explode();
			}
	}
	
	protected override void onEnemy(EnemyBehaviour enemy){
		enemy.getDamage(transform);
	}
}

public class ShuricenShotBehaviour: NinjaShotBehaviour{
	
	private int t;
	
	public override void onStart(){
		base.onStart();
		anim.Play("shuriken1");
		speed=new Vector2(0.07f*0.7f, 0.07f*0.7f);
		bottom=0;
		// A purely horizontal throw uses a faster x speed than the 0.049 diagonal one.
		if (direction.y==0) speed.x=0.0876f;
	}
	
	public override void onUpdate(){
		base.onUpdate();
		Vector3 pos = transform.position;
		if (pos.y <= bottom && direction.y < 0){
			// Set to 1 so the decrement below reaches zero and destroys the shuriken on the
			// landing update.
			lifeTimer=1;
			direction.y=0;
			direction.x=0;
			anim.Pause();
		}
		t++;
		if (direction.y==0)
			if (--lifeTimer == 0) Destroy(gameObject);
	}
	
	protected override void onEnemy(EnemyBehaviour enemy){
		enemy.getDamage(transform);
	}
}
