/*
 * Load screen for five save slots. PrepareLoadGames reads every slot through IS_SaveLoad and
 * labels each button with the slot's player name, or "not saved yet". A Load_0N button checks its
 * slot, unpauses and raises a flag. Update then calls mainMenu.LoadGame with that slot number on
 * the next frame, and then lowers the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameMenuLoadHandler : MonoBehaviour
{
	public IS_MainMenu mainMenu;

	/// <summary>
	/// Flags for slots 1 to 5, set by the button methods and used up in Update.
	/// </summary>
	bool load_01 = false;
	bool load_02 = false;
	bool load_03 = false;
	bool load_04 = false;
	bool load_05 = false;

	public Text text_loadSlot_01;
	public Text text_loadSlot_02;
	public Text text_loadSlot_03;
	public Text text_loadSlot_04;
	public Text text_loadSlot_05;

	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Only one slot can be chosen per click, but each flag is checked and cleared on its own.
		if (load_01) {
			Load_01_now();
			load_01 = false;
		}
		if (load_02) {
			Load_02_now();
			load_02 = false;
		}
		if (load_03) {
			Load_03_now();
			load_03 = false;
		}
		if (load_04) {
			Load_04_now();
			load_04 = false;
		}
		if (load_05) {
			Load_05_now();
			load_05 = false;
		}
	}

	public void Load_01 () 
	{
		// A slot counts as saved only when its player name is set; a null savedGame_01 is ignored.
		if (IS_SaveLoad.savedGame_01 != null && IS_SaveLoad.savedGame_01.gameStatistics.playerName != null) {
			// Unpausing first restores the time scale and cursor lock before the load runs.
			IS_MouseLockController.ExitTotalPause();
			load_01 = true;
		}
	}
	
	public void Load_01_now () 
	{
		// The slot number passed matches the suffix of the method and the flag.
		mainMenu.LoadGame (1);	
	}
	
	public void Load_02 () 
	{
		if (IS_SaveLoad.savedGame_02 != null && IS_SaveLoad.savedGame_02.gameStatistics.playerName != null) {
			IS_MouseLockController.ExitTotalPause();
			load_02 = true;
		}
	}
	
	public void Load_02_now () 
	{
		mainMenu.LoadGame (2);	
	}
	
	public void Load_03 () 
	{
		if (IS_SaveLoad.savedGame_03 != null && IS_SaveLoad.savedGame_03.gameStatistics.playerName != null) {
			IS_MouseLockController.ExitTotalPause();
			load_03 = true;
		}
	}
	
	public void Load_03_now () 
	{
		mainMenu.LoadGame (3);	
	}
	
	public void Load_04 () 
	{
		if (IS_SaveLoad.savedGame_04 != null && IS_SaveLoad.savedGame_04.gameStatistics.playerName != null) {
			IS_MouseLockController.ExitTotalPause();
			load_04 = true;
		}
	}
	
	public void Load_04_now () 
	{
		mainMenu.LoadGame (4);	
	}
	
	public void Load_05 () 
	{
		if (IS_SaveLoad.savedGame_05 != null && IS_SaveLoad.savedGame_05.gameStatistics.playerName != null) {
			IS_MouseLockController.ExitTotalPause();
			load_05 = true;
		}
	}
	
	public void Load_05_now () 
	{
		mainMenu.LoadGame (5);	
	}

	public void PrepareLoadGames ()
	{
		// Without mainMenu, the slots are neither read nor labelled and keep their current text.
		if (mainMenu != null) {
			// All five slots are read again each time the screen opens, so the labels show what is
			// stored now.
			IS_SaveLoad.Load_Slot_01 ();
			IS_SaveLoad.Load_Slot_02 ();
			IS_SaveLoad.Load_Slot_03 ();
			IS_SaveLoad.Load_Slot_04 ();
			IS_SaveLoad.Load_Slot_05 ();
			
			// The same test as in Load_01 decides the label, so a slot has a name shown exactly
			// when it can be loaded.
			if (IS_SaveLoad.savedGame_01 != null && IS_SaveLoad.savedGame_01.gameStatistics.playerName != null) {
				text_loadSlot_01.text = IS_SaveLoad.savedGame_01.gameStatistics.playerName;
			} else {
				text_loadSlot_01.text = "not saved yet";
			}
			
			if (IS_SaveLoad.savedGame_02 != null && IS_SaveLoad.savedGame_02.gameStatistics.playerName != null) {
				text_loadSlot_02.text = IS_SaveLoad.savedGame_02.gameStatistics.playerName;
			} else {
				text_loadSlot_02.text = "not saved yet";
			}
			
			if (IS_SaveLoad.savedGame_03 != null && IS_SaveLoad.savedGame_03.gameStatistics.playerName != null) {
				text_loadSlot_03.text = IS_SaveLoad.savedGame_03.gameStatistics.playerName;
			} else {
				text_loadSlot_03.text = "not saved yet";
			}
			
			if (IS_SaveLoad.savedGame_04 != null && IS_SaveLoad.savedGame_04.gameStatistics.playerName != null) {
				text_loadSlot_04.text = IS_SaveLoad.savedGame_04.gameStatistics.playerName;
			} else {
				text_loadSlot_04.text = "not saved yet";
			}
			
			if (IS_SaveLoad.savedGame_05 != null && IS_SaveLoad.savedGame_05.gameStatistics.playerName != null) {
				text_loadSlot_05.text = IS_SaveLoad.savedGame_05.gameStatistics.playerName;
			} else {
				text_loadSlot_05.text = "not saved yet";
			}
		}
	}
}
