using UnityEngine;

/// <summary>
/// Base for ninja projectiles. It names each instance with a running counter, sets default speed
/// and ground level, moves the object to layer 0 and ignores the player. Any enemy trigger, whether
/// entering or staying, goes to onEnemy, which damages the enemy and destroys the projectile unless
/// a subclass overrides it.
/// </summary>
public class NinjaShotBehaviour: ShotBehaviour{
	protected int lifeTimer;
	[SerializeField] public Item item;
	
	public override void onStart(){
		base.onStart();
		name="ninjaspell"+Game.weapon++;
		speed=new Vector2(0.2f, 0.2f);
		bottom=-0.1f+0.3f;
		gameObject.layer=0;
	}
	
	public override void onUpdate(){
		base.onUpdate();
	}
	
	protected override void onPlayerCollision(PlayerControl pc){
	}
	
	protected virtual void onEnemy(EnemyBehaviour enemy){
		enemy.getDamage(transform);
		Destroy(gameObject);
	}
	
	protected virtual void onTrigger(Collider2D otherCollider){
		EnemyBehaviour enemy = otherCollider.gameObject.GetComponent<EnemyBehaviour>();
		if (enemy != null){ onEnemy(enemy); }
	}
	
	void OnTriggerEnter2D(Collider2D otherCollider){
		onTrigger(otherCollider);
	}
	
	/// <summary>
	/// Calling onTrigger on stay makes overrides that don't self-destroy damage repeatedly while
	/// overlapping.
	/// </summary>
	void OnTriggerStay2D(Collider2D otherCollider){
		onTrigger(otherCollider);
	}
}
