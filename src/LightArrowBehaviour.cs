using UnityEngine;

/// <summary>
/// Arrow whose flight is the base arrow's; on grass it spawns the light column effect at height
/// 1.262 under the arrow's parent and destroys itself.
/// </summary>
public class LightArrowBehaviour: ArrowShotBehaviour{
	
	private Transform light_effect;
	
	public override void onStart(){
		base.onStart();
		light_effect = EffectsContainer.Instance.lightColumn;
	}
	
	public override void onUpdate(){
		base.onUpdate();
	}
	
	protected override void onGrass(){
		base.onGrass();
		Vector3 v1=transform.position;
		v1.y=1.262f;
		Transform explosion = Instantiate(light_effect, v1, Quaternion.identity) as Transform;
		explosion.transform.parent= transform.parent;
		Destroy(gameObject);
	}

}
