/*
 * Holds the current melee weapon ID and whether it's in use.
 */
using UnityEngine;

public class DS_MeleeHandler : MonoBehaviour
{
	public int currentWeaponID;
	public bool inUsing;
}
