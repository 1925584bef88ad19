using UnityEngine;

/// <summary>
/// One achievement.
/// </summary>
[System.Serializable]
public class unit
{
	public string title;
	public string description;
	public bool unlocked;
}
