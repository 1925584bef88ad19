using UnityEngine;

/// <summary>
/// Puts the player at spawnPoint with full health, at once or after delay seconds.
/// </summary>
public class PlayerSpawner : MonoBehaviour {

	public DS_Player player;
	public Transform spawnPoint;
	public float delay;

	public void Spawn () {
		player.transform.position = spawnPoint.position;
		player.transform.rotation = spawnPoint.rotation;
		player.health = player.maxHealth;
	}

	public void SpawnWithDelay () {
		Invoke ("Spawn", delay);
	}
}
