using UnityEngine;
using System.Collections.Generic;

public class DS_RangedWeaponsDatabase : MonoBehaviour {

	public List<weaponUnit> rangedWeapons;

	// Use this for initialization
	void Start () {
		DS_MuzzlePositions mp = FindObjectOfType<DS_MuzzlePositions>().GetComponent<DS_MuzzlePositions>();
		// Matched by index, so muzzlePositions needs at least as many entries as rangedWeapons.
		for (int i = 0; i < rangedWeapons.Count; i++)
		{
			rangedWeapons[i].weapon.muzzlePosition = mp.muzzlePositions[i].transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
