using UnityEngine;

/// <summary>
/// The level's background picture.
/// </summary>
public class BgView : MonoBehaviour {
	public void updateBG(int n) {
		GetComponent<tk2dSprite>().SetSprite("bg_" + n);
	}
}
