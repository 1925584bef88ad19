using UnityEngine;

/// <summary>
/// One possible death drop of an enemy; weight is its share of the weighted pick.
/// </summary>
[System.Serializable]
public class UnitDrop
{
	public float weight;
	public GameObject drop;
}
