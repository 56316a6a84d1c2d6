using UnityEngine;

/// <summary>
/// Character select audio: after the base applies the saved mute setting, the theme clip plays on
/// loop.
/// </summary>
public class CharselectAudio : AbstractAudio{
	
	public AudioClip theme;
	public AudioClip fameBlip;
	public AudioClip bossDash;
	public AudioClip shopSelect;
	public AudioClip menuSelect;
	public AudioClip coinPickup;
	
	protected override void onStart(){
		base.onStart();
		SoundManager.PlayLoopSound(theme);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
