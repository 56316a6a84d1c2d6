using UnityEngine;

/// <summary>
/// Thrown tamer weapon whose behaviour follows the id of the player's current item. Id 43 arcs up,
/// falls and is removed on grass. Id 42 slows by 0.001 per frame down to zero and expires after 90
/// frames. An enemy that cannot be stunned takes damage. A stunnable one is readied for mounting
/// and gets either a stun effect child or the shared jump arrow marker, depending on whether its
/// tag is untamable, and then the weapon is removed.
/// </summary>
public class TamerWeaponBehaviour: ShotBehaviour{
	private int type;
	private float deltaSpd;
	private float deltaSpdX;
	/// <summary>
	/// At -1 the per-update decrement never reaches zero, so only id 42, which sets 90, expires by
	/// time.
	/// </summary>
	private int lifespan=-1;
	
	public override void onStart(){
		base.onStart();
		name="tamer"+Game.weapon++;
		type=Game.playerControl().getItem().id;
		// An empty item slot plays no animation.
		if (type!=StoreModel.EMPTY) anim.Play("weapon"+type);
		GetComponent<BoxCollider2D>().size=new Vector2(0.3f,0.11f);
		if (type==43) {
			direction.y=1;
			deltaSpd=0.006f;
			speed.y=0.12f;
		}
		if (type==42) {
			lifespan=90;
			deltaSpdX=0.001f;
		}
		setScaleX(direction.x);
	}
	
	public override void onUpdate(){
		base.onUpdate();
		if (type==43)
			speed.y-=deltaSpd;
		else if (type==42){
			speed.x=Mathf.Clamp(speed.x-deltaSpdX,0,100);
		}
		
		if (--lifespan==0) Destroy(gameObject);
	}
	
	protected override void onPlayerCollision(PlayerControl pc){
	}
	
	protected virtual void onEnemy(EnemyBehaviour enemy){
		if(!enemy.canStuned)
			enemy.getDamage(transform);
		else{
			 enemy.readyForMount();
			if (!EnemyStatic.isUntamable(enemy.tag)){
				Vector3 v1=enemy.transform.position;
				v1.y+=0.24f;
				Transform stun = Instantiate(EffectsContainer.Instance.tamer_stun, v1, Quaternion.identity) as Transform;
				stun.transform.parent=enemy.transform;
				stun.name="nimb";
			
			}
			else{
				// The jump arrow is one shared transform that is activated and moved, not
				// instantiated.
				Transform arrow=EffectsContainer.Instance.jump_arrow;
				arrow.gameObject.SetActive(true);
				Vector3 pos = enemy.transform.position;
				pos.y+=0.64f;
				arrow.transform.position=pos;
			}
			Destroy(gameObject);
		}
	}
	
	protected virtual void onTrigger(Collider2D otherCollider){
		EnemyBehaviour enemy = otherCollider.gameObject.GetComponent<EnemyBehaviour>();
		if (enemy != null){ onEnemy(enemy); }
		if (otherCollider.name == "Background-grass" && type==43) {
			direction.y=0;
			deltaSpd=0;
			speed = Vector2.zero;
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter2D(Collider2D otherCollider){
		onTrigger(otherCollider);
	}

}
