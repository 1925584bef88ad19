/*
 * In-game pause menu: a button toggles between play and a total pause with the main panel shown.
 * The Save and Load buttons hand over to their handlers, and Back returns to the main panel. The
 * static inPause flag is also read by the storage handler, which stops a storage from closing
 * while the menu is open.
 */
using UnityEngine;

public class InGameMenuHandler : MonoBehaviour
{
	public GameObject inGameMenu_Main;
	public InGameMenuLoadHandler inGameMenu_Load;
	public InGameMenuSaveHandler inGameMenu_Save;

	public string mainMenuSceneName;

	public static bool inPause = false;


	void Start ()
	{
		// Makes each scene start unpaused with a locked cursor and a time scale of 1, and hides
		// every panel.
		IS_MouseLockController.ExitTotalPause ();
		inPause = false;
		if (inGameMenu_Load != null) {
			inGameMenu_Load.gameObject.SetActive (false);
		}
		if (inGameMenu_Save != null) {
			inGameMenu_Save.gameObject.SetActive (false);
		}
		if (inGameMenu_Main != null) {
			inGameMenu_Main.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (CFInput.GetButtonDown("Open_Close_InGameMenu")) {
			Clicked_Open_Close_InGameMenu_Button();
		}
	}

	public void Clicked_Open_Close_InGameMenu_Button () 
	{
		if (inPause == false) {
			// The full inventory is closed before the pause so its cursor state does not linger
			// behind the menu.
			FindObjectOfType<IS_FullInventory>().GetComponent<IS_FullInventory>().Close();
			IS_MouseLockController.EnterTotalPause ();
			inPause = true;
			inGameMenu_Main.SetActive (true);
		} else {
			IS_MouseLockController.ExitTotalPause ();
			inPause = false;
			if (inGameMenu_Load != null) {
				inGameMenu_Load.gameObject.SetActive (false);
			}
			if (inGameMenu_Save != null) {
				inGameMenu_Save.gameObject.SetActive (false);
			}
			if (inGameMenu_Main != null) {
				inGameMenu_Main.SetActive (false);
			}
		}
	}

	public void Click_Save () 
	{
		inGameMenu_Main.SetActive (false);
		inGameMenu_Save.gameObject.SetActive (true);

		// The panel is shown first and then filled with the saved slots.
		inGameMenu_Save.PrepareSavedGames ();
	}

	public void Click_Load () 
	{
		inGameMenu_Main.SetActive (false);
		inGameMenu_Load.gameObject.SetActive (true);

		inGameMenu_Load.PrepareLoadGames ();
	}

	public void Click_Back () 
	{
		inGameMenu_Load.gameObject.SetActive (false);
		inGameMenu_Save.gameObject.SetActive (false);
		inGameMenu_Main.SetActive (true);
	}

	public void Click_MainMenu () 
	{
		Application.LoadLevel (mainMenuSceneName);
	}

	public void Click_Exit ()
	{
		Application.Quit ();
	}
}
