/*
 * Lets the player pick one of five save slots and view that save's achievements. PrepareSavedGames
 * loads all five slots through IS_SaveLoad and labels each with its saved player name. A
 * Click_slot handler copies that slot's unlocked flags into the shared AchievementsHandler list,
 * shows the achievements menu, has AchievementsShowHelper refresh the lock overlays and hides this
 * panel. The handlers read the static savedGame fields that the load calls fill.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AchievementsShowHandler : MonoBehaviour
{
 
    public AchievementsHandler handler;
    public IS_MainMenu mainMenu;
      public AchievementsShowHelper achievementsShowHelper;
    public GameObject achievementsMenu;
     public Text text_loadSlot_01;
    public Text text_loadSlot_02;
    public Text text_loadSlot_03;
    public Text text_loadSlot_04;
    public Text text_loadSlot_05;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Click_slot_01()
    {
        // A slot counts as empty when its save is null or has no player name. Clicking it then
        // does nothing and this panel stays open.
        if (IS_SaveLoad.savedGame_01 == null || IS_SaveLoad.savedGame_01.gameStatistics.playerName == null) return;
         // Copies by index, so the save's unlocked flags need at least as many entries as
         // handler.achievements, and entry i must describe achievement i.
         for(int i = 0; i < handler.achievements.Count;i++){
         handler.achievements[i].unlocked = IS_SaveLoad.savedGame_01.achievements.unlocked[i];
        }
        achievementsMenu.SetActive(true);
        // Flags are copied before this call so the overlays reflect the chosen save.
        achievementsShowHelper.SetLockedUnlocked();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Same sequence as Click_slot_01, reading savedGame_02.
    /// </summary>
    public void Click_slot_02()
    {
        if (IS_SaveLoad.savedGame_02 == null || IS_SaveLoad.savedGame_02.gameStatistics.playerName == null) return;
        for(int i = 0; i < handler.achievements.Count;i++){
         handler.achievements[i].unlocked = IS_SaveLoad.savedGame_02.achievements.unlocked[i];
        }
        achievementsMenu.SetActive(true);
        achievementsShowHelper.SetLockedUnlocked();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Same sequence as Click_slot_01, reading savedGame_03.
    /// </summary>
    public void Click_slot_03()
    {
        if (IS_SaveLoad.savedGame_03 == null || IS_SaveLoad.savedGame_03.gameStatistics.playerName == null) return;
         for(int i = 0; i < handler.achievements.Count;i++){
         handler.achievements[i].unlocked = IS_SaveLoad.savedGame_03.achievements.unlocked[i];
        }
        achievementsMenu.SetActive(true);
          achievementsShowHelper.SetLockedUnlocked();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Same sequence as Click_slot_01, reading savedGame_04.
    /// </summary>
    public void Click_slot_04()
    {
        if (IS_SaveLoad.savedGame_04 == null || IS_SaveLoad.savedGame_04.gameStatistics.playerName == null) return;
         for(int i = 0; i < handler.achievements.Count;i++){
         handler.achievements[i].unlocked = IS_SaveLoad.savedGame_04.achievements.unlocked[i];
        }
        achievementsMenu.SetActive(true);
          achievementsShowHelper.SetLockedUnlocked();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Same sequence as Click_slot_01, reading savedGame_05.
    /// </summary>
    public void Click_slot_05()
    {
        if (IS_SaveLoad.savedGame_05 == null || IS_SaveLoad.savedGame_05.gameStatistics.playerName == null) return;
         for(int i = 0; i < handler.achievements.Count;i++){
         handler.achievements[i].unlocked = IS_SaveLoad.savedGame_05.achievements.unlocked[i];
        }
        achievementsMenu.SetActive(true);
          achievementsShowHelper.SetLockedUnlocked();
        gameObject.SetActive(false);
    }

     public void PrepareSavedGames(){
 // Without mainMenu nothing is loaded or relabelled, and the labels keep their previous text.
 if (mainMenu != null) {
                        // All five slots are reloaded on every call, so the labels and the later
                        // click handlers see the current saves.
                        IS_SaveLoad.Load_Slot_01();
                        IS_SaveLoad.Load_Slot_02();
                        IS_SaveLoad.Load_Slot_03();
                        IS_SaveLoad.Load_Slot_04();
                        IS_SaveLoad.Load_Slot_05();
                        // A label shows the saved player name, or "not saved yet" for a null save
                        // or one without a name.
                        if (IS_SaveLoad.savedGame_01 != null && IS_SaveLoad.savedGame_01.gameStatistics.playerName != null) {
                                text_loadSlot_01.text = IS_SaveLoad.savedGame_01.gameStatistics.playerName;
                        } else text_loadSlot_01.text = "not saved yet";
                        if (IS_SaveLoad.savedGame_02 != null && IS_SaveLoad.savedGame_02.gameStatistics.playerName != null) {
                                text_loadSlot_02.text = IS_SaveLoad.savedGame_02.gameStatistics.playerName;
                        } else text_loadSlot_02.text = "not saved yet";
                        if (IS_SaveLoad.savedGame_03 != null && IS_SaveLoad.savedGame_03.gameStatistics.playerName != null) {
                                text_loadSlot_03.text = IS_SaveLoad.savedGame_03.gameStatistics.playerName;
                        } else text_loadSlot_03.text = "not saved yet";
                        if (IS_SaveLoad.savedGame_04 != null && IS_SaveLoad.savedGame_04.gameStatistics.playerName != null) {
                                text_loadSlot_04.text = IS_SaveLoad.savedGame_04.gameStatistics.playerName;
                        } else text_loadSlot_04.text = "not saved yet";
                        if (IS_SaveLoad.savedGame_05 != null && IS_SaveLoad.savedGame_05.gameStatistics.playerName != null) {
                                text_loadSlot_05.text = IS_SaveLoad.savedGame_05.gameStatistics.playerName;
                        } else text_loadSlot_05.text = "not saved yet";
                       }
     }
}
