using UnityEngine;

/// <summary>
/// The player's health. An enemy (tag "AI") entering the player's trigger takes its damage off it.
/// </summary>
public class DS_Player : MonoBehaviour {

	public float health = 100f;
	public float maxHealth = 100f;

	void OnTriggerEnter (Collider other) {
		if (other.tag == "AI")
		{
			health -= other.GetComponent<AI_Character>().damage;
			if (health <= 0)
			{
				IS_MouseLockController.PlayerDeath ();
			}
		}
	}
}
