using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One muzzle position per ranged weapon, matched to DS_RangedWeaponsDatabase.rangedWeapons by
/// index.
/// </summary>
public class DS_MuzzlePositions : MonoBehaviour
{
	public List<GameObject> muzzlePositions;
}
