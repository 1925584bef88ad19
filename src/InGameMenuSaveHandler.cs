/*
 * Five slot buttons for saving. Each Save_0N passes its slot number to mainMenu.SaveGame, then
 * relabels every slot. Relabelling reloads all five slots from their JSON files through
 * IS_SaveLoad, which also refreshes the shared static savedGame_01 to savedGame_05. It then writes
 * each slot's player name, or "not saved yet", into that slot's Text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Twin of InGameMenuLoadHandler: saves the game being played into a slot and labels the slots.
/// </summary>
public class InGameMenuSaveHandler : MonoBehaviour
{
	public IS_MainMenu mainMenu;

	public Text text_saveSlot_01;
	public Text text_saveSlot_02;
	public Text text_saveSlot_03;
	public Text text_saveSlot_04;
	public Text text_saveSlot_05;

	public void Save_01 ()
	{
		mainMenu.SaveGame (1);
		PrepareSavedGames ();
	}

	public void Save_02 ()
	{
		mainMenu.SaveGame (2);
		PrepareSavedGames ();
	}

	public void Save_03 ()
	{
		mainMenu.SaveGame (3);
		PrepareSavedGames ();
	}

	public void Save_04 ()
	{
		mainMenu.SaveGame (4);
		PrepareSavedGames ();
	}

	public void Save_05 ()
	{
		mainMenu.SaveGame (5);
		PrepareSavedGames ();
	}

	public void PrepareSavedGames ()
	{
		// With no main menu set, no slot is reloaded and every label keeps its current text.
		if (mainMenu != null) {
			IS_SaveLoad.Load_Slot_01 ();
			IS_SaveLoad.Load_Slot_02 ();
			IS_SaveLoad.Load_Slot_03 ();
			IS_SaveLoad.Load_Slot_04 ();
			IS_SaveLoad.Load_Slot_05 ();

			LabelSlot (text_saveSlot_01, IS_SaveLoad.savedGame_01);
			LabelSlot (text_saveSlot_02, IS_SaveLoad.savedGame_02);
			LabelSlot (text_saveSlot_03, IS_SaveLoad.savedGame_03);
			LabelSlot (text_saveSlot_04, IS_SaveLoad.savedGame_04);
			LabelSlot (text_saveSlot_05, IS_SaveLoad.savedGame_05);
		}
	}

	void LabelSlot (Text text, SavedGame game)
	{
		// A slot with no file loads as a new SavedGame whose playerName is null, so it shows "not
		// saved yet". A null game takes the same branch.
		if (game != null && game.gameStatistics.playerName != null) {
			text.text = game.gameStatistics.playerName;
		} else {
			text.text = "not saved yet";
		}
	}
}
