using UnityEngine;

/// <summary>
/// Arrow moving horizontally at constant speed along a sine path. Each update y is set from
/// sinAngle around 1.2 and the angle advances 8 degrees scaled by facing. It has no lifespan limit
/// and ignores grass.
/// </summary>
public class WaveArrowBehaviour: ArrowShotBehaviour{
	private float sinAngle;
	public override void onStart(){
		base.onStart();
		setScaleX(playerscale);
		transform.rotation = Quaternion.identity;
		lifespan=-1;
		sinAngle=135*playerscale;
	}
	
	protected override void setSpeed(){
		speed.x=5*playerscale/50;
		speed.y=0;
	}
	
	public override void onUpdate(){
		base.onUpdate();
		setY(Mathf.Sin(Mathf.Deg2Rad*sinAngle)*-46*playerscale/50+1.2f);
		sinAngle+=8*playerscale;
	}
	
	protected override void onGrass(){
	}
}
