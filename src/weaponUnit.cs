/*
 * Serializable record tying one DS_RangedWeapon to its muzzle, hit and miss effect GameObjects.
 */
using UnityEngine;

[System.Serializable]
public class weaponUnit
{
	public DS_RangedWeapon weapon;
	public GameObject muzzleEffect;
	public GameObject hitEffect;
	public GameObject missEffect;
}
