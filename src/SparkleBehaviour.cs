using UnityEngine;

/// <summary>
/// A sparkle of StarManager's pool; as an arrow's trail it lives a few frames, then goes back.
/// </summary>
public class SparkleBehaviour : MonoBehaviour {
	public int trailFrames = 15;
	private int life = -1;

	public void initArrow() {
		life = trailFrames;
	}

	void Update() {
		if (--life == 0) StarManager.Instance.putSparkleToQueue(transform);
	}
}
