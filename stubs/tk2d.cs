// Stand-in for 2D Toolkit (tk2d), a paid Unity plug-in: sprites, text meshes, the sprite animator and
// UI items. There is no art: every clip is a blank placeholder of CLIP_FRAMES frames, so clips end.
using System;
using UnityEngine;

public class tk2dSpriteAnimationClip {
	public string name;
}

public class tk2dSpriteAnimator : MonoBehaviour {
	/// <summary>Host side: the length of every blank clip, in game frames (six sprite frames of five).</summary>
	public const int CLIP_FRAMES = 30;
	/// <summary>The clip that Play() starts when none has played yet.</summary>
	public string defaultClip = "idle";
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	tk2dSpriteAnimationClip clip;
	int ticks, frame;
	bool playing, paused;

	public tk2dSpriteAnimationClip CurrentClip { get { return clip; } }
	public int CurrentFrame { get { return frame; } }
	public bool Playing { get { return playing && !paused; } }

	public void Play(string name) {
		clip = new tk2dSpriteAnimationClip { name = name };
		ticks = frame = 0;
		playing = true;
		paused = false;
	}

	public void Play() { Play(clip != null ? clip.name : defaultClip); }
	public void Pause() { paused = true; }
	public void Resume() { paused = false; }
	public void SetFrame(int f) { frame = f; ticks = f * 5; }

	void Update() {
		if (!Playing) return;
		frame = ++ticks / 5;
		if (ticks >= CLIP_FRAMES) {
			playing = false;
			if (AnimationCompleted != null) AnimationCompleted(this, clip);
		}
	}
}

public class tk2dSprite : MonoBehaviour {
	public Vector3 scale = Vector3.one;
	/// <summary>Host side: the name of the sprite shown.</summary>
	public string spriteName = string.Empty;
	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dSlicedSprite : tk2dSprite {
	public Color color = Color.white;
}

public class tk2dTextMesh : MonoBehaviour {
	public string text = string.Empty;
	public Vector3 scale = Vector3.one;
}

public class tk2dUIItem : MonoBehaviour {
	public event Action<tk2dUIItem> OnClickUIItem;
	/// <summary>The message sent on a click, with the item, to the target object.</summary>
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName = string.Empty;

	/// <summary>A click, as a touch on the item would make it; only while the item is enabled and active.</summary>
	public void SimulateClick() {
		if (!enabled || !gameObject.activeInHierarchy) return;
		if (OnClickUIItem != null) OnClickUIItem(this);
		if (sendMessageTarget && SendMessageOnClickMethodName != string.Empty) sendMessageTarget.SendMessage(SendMessageOnClickMethodName, this);
	}
}
