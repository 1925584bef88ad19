using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class statisticsUnit
{
	public string playerName;
	public int zombiesKilled;
	public int shotsShooted;
	public int itemsPicked;
	public int itemsDropped;
}

/// <summary>
/// Unlock flags in the order of AchievementsHandler.achievements.
/// </summary>
[System.Serializable]
public class achievementsUnit
{
	public List<bool> unlocked = new List<bool>();
}

/// <summary>
/// One save slot. itemsIDs holds the item ID of every slot of IS_SaveLoadSystem.storages, in
/// order; an empty list (a new game) leaves the start items.
/// </summary>
[System.Serializable]
public class SavedGame
{
	public string worldName;
	public statisticsUnit gameStatistics = new statisticsUnit();
	public achievementsUnit achievements = new achievementsUnit();
	public List<int> itemsIDs = new List<int>();
}
