using UnityEngine;

/// <summary>
/// The game scene's clips; it is SoundManager.GameAudio while the scene runs.
/// </summary>
public class GameAudio : AbstractAudio {
	public AudioClip menuSelect;
	public AudioClip finalBossDefeated;
	public AudioClip gameShop;
	public AudioClip shopExit;
	public AudioClip bgSound;
	public AudioClip shopBuy;
	public AudioClip enemyHurtShort;
	public AudioClip shopSelect;
	public AudioClip shurikenHit;
	public AudioClip levelUp;
	public AudioClip fameBlip;
	public AudioClip harpyDive;

	void Awake() {
		SoundManager.GameAudio = this;
	}

	protected override void onStart() {
		base.onStart();
		playBG();
	}

	public void playBG() {
		SoundManager.PlayLoopSound(bgSound);
	}
}
