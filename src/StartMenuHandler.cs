/*
 * Drives the main menu's panels. Each Click_ method switches which panels are active, and most
 * also request interstitial ads from Chartboost and AppLovin. Update copies the name field into
 * enteredName while the name panel is open, and the world buttons pass that name with 0 and a
 * world-specific string to IS_MainMenu to save and then load a new game. Load Game fills five slot
 * labels from IS_SaveLoad, and Achievements hands off to AchievementsShowHandler.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;


public class StartMenuHandler : MonoBehaviour
{
    public GameObject startMenu;
    public GameObject newGameEnterName;
    public GameObject newGameChooseWorld;
    public GameObject loadGame;
    public GameObject achievements;
    public IS_MainMenu mainMenuForLoading;

    public Text text_newGameEnterName;
    public string enteredName;
    public Text text_loadSlot_01;
    public Text text_loadSlot_02;
    public Text text_loadSlot_03;
    public Text text_loadSlot_04;
    public Text text_loadSlot_05;

    public AchievementsShowHandler achievementsShowHandler;



    // Use this for initialization
    void Start()
    {

        // The SDK is initialized before the first interstitial preload is requested.
        AppLovin.InitializeSdk();

   
        AppLovin.PreloadInterstitial();

       

        Chartboost.showMoreApps(CBLocation.Default);

        Chartboost.showInterstitial(CBLocation.HomeScreen);

        // Restores normal speed in case a previous scene left time paused or slowed.
        Time.timeScale = 1f;


    }

    // Update is called once per frame
    void Update()
    {
        // enteredName is refreshed only while the name panel is visible, so it keeps the last
        // typed value after the panel closes. The world buttons read that value.
        if (newGameEnterName.activeSelf)
        {
            enteredName = text_newGameEnterName.text;
        }




    }

    public void Click_NewGame()
    {
        Chartboost.showInterstitial(CBLocation.HomeScreen);
        AppLovin.ShowInterstitial();

        startMenu.SetActive(false);
        newGameEnterName.SetActive(true);
    }

    public void Click_EnteredName()
    {
        Chartboost.showInterstitial(CBLocation.HomeScreen);
        // An empty name keeps the player on the name panel. Chartboost's interstitial is requested
        // either way, but AppLovin's only when a name was entered.
        if (enteredName.Length > 0)
        {
                AppLovin.ShowInterstitial();
            newGameEnterName.SetActive(false);
            startMenu.SetActive(false);
            newGameChooseWorld.SetActive(true);
        }
    }

    public void Click_LoadGame()
    {
        AppLovin.ShowInterstitial();
        Chartboost.showInterstitial(CBLocation.HomeScreen);

        startMenu.SetActive(false);
        loadGame.SetActive(true);

        // The load panel is shown in every case, but slot labels are refreshed only when
        // mainMenuForLoading is assigned.
        if (mainMenuForLoading != null)
        {
            IS_SaveLoad.Load_Slot_01();
            IS_SaveLoad.Load_Slot_02();
            IS_SaveLoad.Load_Slot_03();
            IS_SaveLoad.Load_Slot_04();
            IS_SaveLoad.Load_Slot_05();
            // Same labelling rule as AchievementsShowHandler.PrepareSavedGames: the player name,
            // or "not saved yet" for a null save or one without a name.
            if (IS_SaveLoad.savedGame_01 != null && IS_SaveLoad.savedGame_01.gameStatistics.playerName != null)
            {
                text_loadSlot_01.text = IS_SaveLoad.savedGame_01.gameStatistics.playerName;
            }
            else text_loadSlot_01.text = "not saved yet";
            if (IS_SaveLoad.savedGame_02 != null && IS_SaveLoad.savedGame_02.gameStatistics.playerName != null)
            {
                text_loadSlot_02.text = IS_SaveLoad.savedGame_02.gameStatistics.playerName;
            }
            else text_loadSlot_02.text = "not saved yet";
            if (IS_SaveLoad.savedGame_03 != null && IS_SaveLoad.savedGame_03.gameStatistics.playerName != null)
            {
                text_loadSlot_03.text = IS_SaveLoad.savedGame_03.gameStatistics.playerName;
            }
            else text_loadSlot_03.text = "not saved yet";
            if (IS_SaveLoad.savedGame_04 != null && IS_SaveLoad.savedGame_04.gameStatistics.playerName != null)
            {
                text_loadSlot_04.text = IS_SaveLoad.savedGame_04.gameStatistics.playerName;
            }
            else text_loadSlot_04.text = "not saved yet";
            if (IS_SaveLoad.savedGame_05 != null && IS_SaveLoad.savedGame_05.gameStatistics.playerName != null)
            {
                text_loadSlot_05.text = IS_SaveLoad.savedGame_05.gameStatistics.playerName;
            }
            else text_loadSlot_05.text = "not saved yet";



        }

    }

    public void StartNewGame_ForestWorld()
    {
        AppLovin.ShowInterstitial();
        // enteredName holds whatever Update last copied from the name field.
        mainMenuForLoading.SaveGameOnNewGame(0, enteredName, "Forest_NewGame");
        mainMenuForLoading.LoadGameOnNewGame(0);
    }

    public void StartNewGame_AlwaysWinterLand()
    {
        AppLovin.ShowInterstitial();
        mainMenuForLoading.SaveGameOnNewGame(0, enteredName, "AlwaysWinterLand_NewGame");
        mainMenuForLoading.LoadGameOnNewGame(0);
    }

    public void StartNewGame_CartoonLowPolyForest()
    {
        AppLovin.ShowInterstitial();
        mainMenuForLoading.SaveGameOnNewGame(0, enteredName, "CartoonLowPolyForest_NewGame");
        mainMenuForLoading.LoadGameOnNewGame(0);
    }


    public void Click_Achievements()
    {
        Chartboost.showInterstitial(CBLocation.HomeScreen);
        startMenu.SetActive(false);
        achievements.SetActive(true);
        // The achievements panel is activated first. PrepareSavedGames then fills its slot labels
        // from freshly loaded saves when its mainMenu is set.
        achievementsShowHandler.PrepareSavedGames();

    }


    public void Click_Quit()
    {
        AppLovin.ShowInterstitial();
        Chartboost.showInterstitial(CBLocation.HomeScreen);
        // Application.Quit is ignored in the editor, so only the ad requests take effect there.
        Application.Quit();
    }

    /// <summary>
    /// Returns to the start menu from any sub-panel by hiding all four of them, whichever one was
    /// open.
    /// </summary>
    public void Click_Back()
    {
        AppLovin.ShowInterstitial();
        startMenu.SetActive(true);
        newGameEnterName.SetActive(false);
        newGameChooseWorld.SetActive(false);
        loadGame.SetActive(false);
        achievements.SetActive(false);
    }

}
