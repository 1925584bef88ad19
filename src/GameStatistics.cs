using UnityEngine;

/// <summary>
/// Counters of the game being played; IS_MainMenu copies them from and into the save.
/// </summary>
public class GameStatistics : MonoBehaviour
{
	public string playerName;
	public int zombiesKilled;
	public int shotsShooted;
	public int itemsPicked;
	public int itemsDropped;
}
