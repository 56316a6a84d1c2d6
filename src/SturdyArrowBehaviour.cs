using UnityEngine;

/// <summary>
/// Base arrow with its lifespan raised to 130 frames.
/// </summary>
public class SturdyArrowBehaviour: ArrowShotBehaviour{
	public override void onStart(){
		base.onStart();
		lifespan=130;
	}
}
