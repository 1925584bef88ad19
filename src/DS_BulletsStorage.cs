using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Rounds in stock, indexed by DS_RangedWeapon.bulletType.
/// </summary>
public class DS_BulletsStorage : MonoBehaviour
{
	public List<int> bulletsLeft;
}
