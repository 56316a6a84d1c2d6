// Stand-in for Stan's Assets, an Android plug-in: its scene singleton and the immersive (full-screen)
// mode, which only records that it is on.
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new() {
	static T current;

	public static T instance {
		get {
			if (!current) current = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
			return current;
		}
	}
}

public class ImmersiveMode : SA_Singleton<ImmersiveMode> {
	public bool isImmersive;
	public void EnableImmersiveMode() { isImmersive = true; }
}
