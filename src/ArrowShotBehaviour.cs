/*
 * Drives an arrow frame by frame. onStart chooses the sprite frame, name and speed from the item
 * or the golden flag. onUpdate applies gravity and spin until the arrow lands on grass, and the
 * trigger callbacks send grass and enemy contacts to onGrass and onEnemy. Removal goes through
 * destroyArrow, which decrements piercing and destroys the arrow only at zero or below. Both
 * lifespan and destroyTimer count down each update to call it. Subclasses change lifespan, speed
 * and landing through the virtual hooks.
 */
using UnityEngine;

public class ArrowShotBehaviour: ShotBehaviour{
	public Item item;
	public bool isGolden;
	public int piercing;
	protected Vector2 vel;
	protected int life;
	private bool isOnGrass;
	protected float playerscale;
	protected int lifespan=50;
	private int goldentrailTimer=3;
	private int destroyTimer=-1;
	private Transform hitbox;
	
	public override void onStart(){
		base.onStart();
		direction = new Vector2(1,1);
		bottom = 0;
		playerscale = Game.playerControl().transform.localScale.x;
		if (isGolden){
			anim.SetFrame(9);
			name="arrowgolden"+Game.weapon++;
			SoundManager.PlaySound(SoundManager.GameAudio.menuSelect);
			piercing=4;
		}else{
			anim.SetFrame(item.id-31);
			name="arrow"+Game.weapon++;
		}
		setSpeed();
		// playerscale is the player's x scale, so a value of 1 tilts the arrow 90-45=45 degrees
		// and -1 tilts it 135.
		transform.Rotate(new Vector3(0, 0, 1), 90-45*playerscale);
		hitbox =transform.FindChild("hitbox");
	}
	
	protected virtual void setSpeed(){
		speed.x=4*playerscale/50;
		speed.y=0.15f;
	}
	
	public override void onUpdate(){
		if (!isOnGrass){
			base.onUpdate();
			// Item id 38 skips gravity and spin, so it keeps its launch path.
			if (!(item.id==38)){
				speed.y-= 0.5f/50*0.8f;
				transform.Rotate(new Vector3(0, 0, 1), -3*playerscale);
				// The hitbox is kept upright and its box is resized to the rotated sprite's
				// bounds.
				hitbox.rotation = Quaternion.identity;
				BoxCollider2D collider = hitbox.GetComponent<BoxCollider2D>();
				Bounds boundbox = renderer.bounds;
				collider.size = boundbox.size;
			}
		}
		if (transform.position.x <= left || transform.position.x >= right)
			Destroy(gameObject);
		// destroyTimer starts at -1 and only reaches zero after onEnemy sets it to 1.
		if (--destroyTimer==0) destroyArrow();
		// Forcing piercing to 0 makes destroyArrow remove the arrow however many pierces remained.
		if (--lifespan == 0){
			piercing=0;
			destroyArrow();
		}
			
		if (isGolden&&!isOnGrass)
			if (--goldentrailTimer==0){
				goldentrailTimer=3;
				Transform part = StarManager.Instance.getSparkleFromQueue();
				part.position=transform.position;
				part.transform.parent= transform.parent;
				part.GetComponent<SparkleBehaviour>().initArrow();
			}
	}
	
	protected virtual void onGrass(){
		isOnGrass=true;
		setY(0.12f);
		transform.rotation=Quaternion.Euler(new Vector3(0, 0, 270+3*playerscale));
	}
	
	protected virtual void onEnemy(EnemyBehaviour enemy){
		if (enemy.isAlive()){
			enemy.affectedSpell=item.id;
			enemy.getDamage(transform);
			if (enemy is Boss5Behaviour)
				Destroy(gameObject);
			else
				destroyTimer=1;
			
		}
	}
	
	private void destroyArrow(){
		if (!isOnGrass){
			GameModel.GetInstance().quest.handleArrow();
		}
		if(--piercing<=0)
			Destroy(gameObject);
	}
	
	protected virtual void onTrigger(Collider2D otherCollider){
		if (!isOnGrass && otherCollider.gameObject.name=="Background-grass")
			onGrass();
		else{
		EnemyBehaviour enemy = otherCollider.gameObject.GetComponent<EnemyBehaviour>();
		if (enemy != null) onEnemy(enemy);
		}
	}
	
	void OnTriggerEnter2D(Collider2D otherCollider){
		onTrigger(otherCollider);
	}
	
	protected override void onPlayerCollision(PlayerControl pc){
	}
}
