using UnityEngine;

/// <summary>
/// One sound an enemy may play; weight is its share of the weighted pick.
/// </summary>
[System.Serializable]
public class PossibleSound
{
	public float weight;
	public AudioClip sound;
}
