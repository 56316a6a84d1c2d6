/*
 * The arrow bounces once: the first grass contact relaunches it at the start angle with lower
 * speed, and the second lands it normally.
 */
using UnityEngine;

public class BounceArrowBehaviour: ArrowShotBehaviour{
	private bool bounce;
	public override void onStart(){
		base.onStart();
		lifespan=77;
	}
	
	protected override void onGrass(){
		if (!bounce){
			bounce=true;
			transform.rotation=Quaternion.identity;
			transform.Rotate(new Vector3(0, 0, 1), 90-45*playerscale);
			speed.x=3*playerscale/50;
			speed.y=0.12f;
		}else{
			base.onGrass();
		}
	}
}
