using UnityEngine;

public class FeatherArrowBehaviour: ArrowShotBehaviour{
		public override void onStart(){
			base.onStart();
			lifespan=100;
		}
		
		protected override void setSpeed(){
			speed.x=(float)5*playerscale/(float)50;
			speed.y=(float)0.15;
		}
}
