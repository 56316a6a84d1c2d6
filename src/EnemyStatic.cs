/*
 * Checks a tag against two fixed lists with Array.IndexOf. A tag matches only when it is exactly
 * equal, case included, and null matches neither list.
 */
using System;

/// <summary>
/// Enemy kinds by tag.
/// </summary>
public static class EnemyStatic {
	private static readonly string[] UNDESTROYABLE = { "e_spikes", "e_fire_pillar" };
	private static readonly string[] UNTAMABLE = { "e_harpy", "e_bat" };

	public static bool isUndestroable(string tag) {
		return Array.IndexOf(UNDESTROYABLE, tag) != -1;
	}

	public static bool isUntamable(string tag) {
		return Array.IndexOf(UNTAMABLE, tag) != -1;
	}
}
