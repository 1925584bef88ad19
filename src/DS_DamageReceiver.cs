using UnityEngine;

/// <summary>
/// A hittable part of an enemy; type is the hit type passed to the damage modifier.
/// </summary>
public class DS_DamageReceiver : MonoBehaviour
{
	public int type;
	public AI_Character character;

	public void ChacterTakeDamage (float damage)
	{
		character.health -= damage;
	}
}
