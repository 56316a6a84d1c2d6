/*
 * Loops the theme clip through SoundManager after the base start setup.
 */
using UnityEngine;

public class GraveAudio : AbstractAudio {
	public AudioClip theme;
	public AudioClip coinPickup;

	protected override void onStart() {
		base.onStart();
		SoundManager.PlayLoopSound(theme);
	}
}
