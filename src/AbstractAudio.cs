using UnityEngine;

/// <summary>
/// Base for scene audio; applies the saved sound setting when the scene starts.
/// </summary>
public class AbstractAudio : MonoBehaviour {
	protected virtual void onStart(){
		SoundManager.setMute(PrefsManager.getSound());
	}

	// Use this for initialization
	void Start () {
		onStart();
	}
}
