using UnityEngine;
using System.IO;

/// <summary>
/// Save slots as JSON files under Application.persistentDataPath. A slot without a file loads as
/// an empty save (playerName null). currentGame is the game being played, kept across scene loads.
/// </summary>
public static class IS_SaveLoad
{
	public static SavedGame savedGame_01;
	public static SavedGame savedGame_02;
	public static SavedGame savedGame_03;
	public static SavedGame savedGame_04;
	public static SavedGame savedGame_05;

	public static SavedGame currentGame;

	static string SlotPath (int slot)
	{
		return Application.persistentDataPath + "/save_" + slot + ".json";
	}

	public static void Save (int slot, SavedGame game)
	{
		File.WriteAllText(SlotPath(slot), JsonUtility.ToJson(game));
	}

	public static SavedGame Load (int slot)
	{
		string path = SlotPath(slot);
		if (!File.Exists(path))
		{
			return new SavedGame ();
		}
		return JsonUtility.FromJson<SavedGame>(File.ReadAllText(path));
	}

	public static void Load_Slot_01 ()
	{
		savedGame_01 = Load (1);
	}

	public static void Load_Slot_02 ()
	{
		savedGame_02 = Load (2);
	}

	public static void Load_Slot_03 ()
	{
		savedGame_03 = Load (3);
	}

	public static void Load_Slot_04 ()
	{
		savedGame_04 = Load (4);
	}

	public static void Load_Slot_05 ()
	{
		savedGame_05 = Load (5);
	}
}
