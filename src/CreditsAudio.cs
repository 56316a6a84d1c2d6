using UnityEngine;


/// <summary>
/// Credits screen audio: after the base applies the saved mute preference, the theme clip loops;
/// the other clips are only held as assignable fields.
/// </summary>
public class CreditsAudio : AbstractAudio{
	
	public AudioClip theme;
	public AudioClip enemyHurt;
	public AudioClip metalCrash;
	public AudioClip puddleSplash;
	public AudioClip nightmareAttack;
	public AudioClip nightmareGallop;
	public AudioClip coinPickup;
	public AudioClip flame;
	public AudioClip playerDie;

	
	protected override void onStart(){
		base.onStart();
		SoundManager.PlayLoopSound(theme);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
