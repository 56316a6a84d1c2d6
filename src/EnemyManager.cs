using UnityEngine;

/// <summary>
/// Spawns the enemy prefab at the right edge every interval frames unless paused; resetSpawn starts
/// the spawning again from its beginning.
/// </summary>
public class EnemyManager : MonoBehaviour {
	public static EnemyManager Instance;
	public Transform enemy;
	public int interval = 300;
	public bool pauseSpawn;
	private int timer;
	private int spawned;

	void Awake() {
		Instance = this;
		resetSpawn();
	}

	public void resetSpawn() {
		timer = interval;
		spawned = 0;
	}

	void Update() {
		if (pauseSpawn || --timer > 0) return;
		timer = interval;
		Transform e = Instantiate(enemy, new Vector3(Game.right - 0.5f, enemy.position.y, 0), Quaternion.identity) as Transform;
		e.name = "spawned" + ++spawned;
	}
}
