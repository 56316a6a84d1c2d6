/*
 * Helpers through which the tests act on the running host as a player would. They find objects by
 * path, run command lines and spawn shots. They also read back sprite names, texts, renderer
 * visibility and played sounds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>What the tests do through the host, as a player would with its commands.</summary>
static class Play {
	public static GameObject find(string path) { return Host.find(path); }
	public static T get<T>(string path) where T : class { return Host.find(path).GetComponent<T>(); }
	public static void run(params string[] lines) { foreach (string line in lines) Host.run(line); }

	/// <summary>Spawns a shot at the player and runs its first frame.</summary>
	public static GameObject spawn(string prefab, params string[] fields) {
		GameObject shot = Host.spawn(prefab, null, fields);
		Host.step(1);
		return shot;
	}

	public static void at(GameObject g, float x, float y) { g.transform.position = new Vector3(x, y, 0); }
	public static int count<T>() where T : Object { return Object.FindObjectsOfType<T>().Length; }
	/// <summary>
	/// The sound object's first AudioSource is read as the music and its second as the list of
	/// one-shot effects.
	/// </summary>
	public static List<string> sounds() { return find("sound").GetComponents<AudioSource>()[1].shots; }
	public static AudioSource music() { return find("sound").GetComponents<AudioSource>()[0]; }
	public static string text(string path) { return get<tk2dTextMesh>(path).text; }
	public static string sprite(string path) { return get<tk2dSprite>(path).spriteName; }
	public static bool shown(string path) { return get<Renderer>(path).enabled; }
	/// <summary>
	/// Returns the last live object whose name starts with the prefix, in Engine.live() order. With
	/// no match, Last throws.
	/// </summary>
	public static GameObject named(string prefix) { return Engine.live().Last(g => g.name.StartsWith(prefix)); }
}
