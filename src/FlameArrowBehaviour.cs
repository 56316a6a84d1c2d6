using UnityEngine;

/// <summary>
/// Flame arrow with a 45-frame lifespan. A non-golden one leaves a fire effect under the arrow's
/// parent every 8 frames, the first after 10. Landing on grass spawns a fire explosion at ground
/// height and removes the arrow without going through destroyArrow.
/// </summary>
public class FlameArrowBehaviour: ArrowShotBehaviour{

	private Transform fire_effect;
	private int firetrailTimer;
	public override void onStart(){
		base.onStart();
		fire_effect = EffectsContainer.Instance.fire_arrow;
		firetrailTimer = 10;
		lifespan=45;
		// Replaces the golden piercing of 4 set by the base, so a golden flame arrow effectively
		// passes through every enemy until lifespan runs out.
		if (isGolden) piercing=999;
	}
	
	public override void onUpdate(){
		base.onUpdate();
		if (--firetrailTimer == 0 && !isGolden) {
			Transform effect = Instantiate(fire_effect, transform.position, Quaternion.identity) as Transform;
			effect.transform.parent= transform.parent;
			firetrailTimer = 8;
		}
	}
	
	protected override void onGrass(){
		base.onGrass();
		Vector3 v1=transform.position;
		v1.y=0.64f;
		Transform explosion = Instantiate(EffectsContainer.Instance.explosion, v1, Quaternion.identity) as Transform;
		explosion.transform.parent= transform.parent;
		explosion.gameObject.GetComponent<ExplosionBehaviour>().clip="fire_explode";
		Destroy(gameObject);
	}

}
