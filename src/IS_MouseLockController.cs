/*
 * Static switch between gameplay and menus. EnterGame locks and hides the cursor and restores look
 * sensitivity. EnterInventory frees the cursor and sets the sensitivity to zero so the camera
 * stops turning. The total-pause pair adds a time scale of 0 or 1 on top of these, and isInGame
 * lets other scripts check the mode.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class IS_MouseLockController : MonoBehaviour
{
	public static bool isInGame = true;

	public static FirstPersonController playerController;

	public static float originalXsensitivity = 2.0f;
	public static float originalYsensitivity = 2.0f;
	private static float originalTimeScale;


	// Use this for initialization
	void Start ()
	{
		// Until this runs, playerController is null and the static methods change only the cursor
		// and the flag.
		playerController = GameObject.FindGameObjectWithTag ("Player").GetComponent<FirstPersonController> ();
		originalTimeScale = 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public static void EnterGame ()
	{
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
		if (playerController != null) {
			playerController.m_MouseLook.XSensitivity = originalXsensitivity;
			playerController.m_MouseLook.YSensitivity = originalYsensitivity;
		}
		isInGame = true;
	}
	
	public static void EnterInventory ()
	{
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
		if (playerController != null) {
			playerController.m_MouseLook.XSensitivity = 0;
			playerController.m_MouseLook.YSensitivity = 0;
		}
		isInGame = false;
	}

	public static void EnterTotalPause ()
	{
		EnterInventory ();
		// The scale that was in effect before pausing is stored.
		originalTimeScale = Time.timeScale;
		Time.timeScale = 0;
	}

	public static void ExitTotalPause ()
	{
		EnterGame ();
		Time.timeScale = 1;
	}

	public static void PlayerDeath ()
	{
		// The death menu is shown before the pause, so its canvas is up while time is frozen.
		GameObject.Find ("Canvas_PlayerDeath").GetComponent<PlayerDeathMenu>().graphics.SetActive(true);

		EnterTotalPause();
	}
}
