using UnityEngine;

/// <summary>
/// Arrow that lives 100 frames and launches faster horizontally than the base arrow.
/// </summary>
public class FeatherArrowBehaviour: ArrowShotBehaviour{
		public override void onStart(){
			base.onStart();
			lifespan=100;
		}
		
		protected override void setSpeed(){
			speed.x=5*playerscale/50;
			speed.y=0.15f;
		}
}
