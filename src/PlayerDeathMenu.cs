/*
 * On start, shows an interstitial at the home-screen location and asks the spawner for a delayed
 * spawn. The buttons respawn at once, load the main menu scene or quit.
 */
using UnityEngine;

public class PlayerDeathMenu : MonoBehaviour {

	public GameObject graphics;

	public PlayerSpawner playerSpawner;

	public string mainMenuSceneName;

	// Use this for initialization
	void Start () {
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen); 

		playerSpawner.SpawnWithDelay();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Click_Respawn()
	{
		// The total pause ends before the menu hides and the player spawns.
		IS_MouseLockController.ExitTotalPause();
		graphics.SetActive(false);
		playerSpawner.Spawn();
	}

	public void Click_MainMenu()
	{
		Application.LoadLevel(mainMenuSceneName);
	}
	public void Click_Quit()
	{
		Application.Quit();
	}
}
