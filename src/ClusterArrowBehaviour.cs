using UnityEngine;

/// <summary>
/// Arrow living 45 frames. When 20 frames remain, orders 0 and 1 switch to x speeds of 2 or 6
/// (scaled by facing) with single piercing.
/// </summary>
public class ClusterArrowBehaviour: ArrowShotBehaviour{
	public int order;
	
	public override void onStart(){
		base.onStart();
		lifespan=45;
	}
	public override void onUpdate(){
		base.onUpdate();
		if (lifespan==20 && order<2){
			speed.x=(2+order*4)*playerscale/50;
			piercing=1;
		}
	}
	
}
