using UnityEngine;

/// <summary>
/// Starts, loads and saves games. In a game scene (gameStatistics set) it restores the game being
/// played: its statistics, and its item IDs into every slot of saveLoadSystem.storages in order.
/// </summary>
public class IS_MainMenu : MonoBehaviour {

	public AchievementsHandler achievementsHandler;
	public GameStatistics gameStatistics;
	public IS_SaveLoadSystem saveLoadSystem;

	// Use this for initialization
	void Start () {
		if (gameStatistics != null && IS_SaveLoad.currentGame != null)
		{
			statisticsUnit s = IS_SaveLoad.currentGame.gameStatistics;
			gameStatistics.playerName = s.playerName;
			gameStatistics.zombiesKilled = s.zombiesKilled;
			gameStatistics.shotsShooted = s.shotsShooted;
			gameStatistics.itemsPicked = s.itemsPicked;
			gameStatistics.itemsDropped = s.itemsDropped;

			// A new game's empty list leaves the start items.
			if (IS_SaveLoad.currentGame.itemsIDs.Count > 0)
			{
				int index = 0;
				for (int i = 0; i < saveLoadSystem.storages.Count; i++)
				{
					for (int a = 0; a < saveLoadSystem.storages[i].itemPlaces.Count; a++)
					{
						saveLoadSystem.storages[i].itemPlaces[a].GetItem(IS_SaveLoad.currentGame.itemsIDs[index]);
						index++;
					}
				}
			}
		}
	}

	public void SaveGameOnNewGame (int slot, string playerName, string worldName)
	{
		SavedGame game = new SavedGame ();
		game.worldName = worldName;
		game.gameStatistics.playerName = playerName;
		for (int i = 0; i < achievementsHandler.achievements.Count; i++)
		{
			game.achievements.unlocked.Add(false);
		}
		IS_SaveLoad.Save (slot, game);
	}

	public void LoadGameOnNewGame (int slot)
	{
		LoadGame (slot);
	}

	public void LoadGame (int slot)
	{
		IS_SaveLoad.currentGame = IS_SaveLoad.Load (slot);
		Application.LoadLevel (IS_SaveLoad.currentGame.worldName);
	}

	/// <summary>
	/// Writes the game being played, with the scene's current statistics and storage items, to the
	/// slot.
	/// </summary>
	public void SaveGame (int slot)
	{
		SavedGame game = IS_SaveLoad.currentGame;

		game.gameStatistics.playerName = gameStatistics.playerName;
		game.gameStatistics.zombiesKilled = gameStatistics.zombiesKilled;
		game.gameStatistics.shotsShooted = gameStatistics.shotsShooted;
		game.gameStatistics.itemsPicked = gameStatistics.itemsPicked;
		game.gameStatistics.itemsDropped = gameStatistics.itemsDropped;

		game.itemsIDs.Clear();
		for (int i = 0; i < saveLoadSystem.storages.Count; i++)
		{
			for (int a = 0; a < saveLoadSystem.storages[i].itemPlaces.Count; a++)
			{
				game.itemsIDs.Add(saveLoadSystem.storages[i].itemPlaces[a].itemID);
			}
		}

		IS_SaveLoad.Save (slot, game);
	}
}
