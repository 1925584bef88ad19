/*
 * Toggles the inventory and crafting panels on the OpenInventory button while the game isn't
 * paused, and switches the mouse lock between game and inventory modes. Storage mode, set by
 * OpenStorage, blocks both Open and Close until CloseStorage clears it. Start calls Close so the
 * panels begin hidden.
 */
using UnityEngine;

public class IS_FullInventory : MonoBehaviour {

	public GameObject craftingPart;
	public GameObject fullInventoryPart;
	public IS_CraftingController craftingController;
	public IS_Inventory playerInventory;
	public IS_MouseItem mouseItem;
	public bool isOpened;
	public bool storageIsOpened;

	// Use this for initialization
	void Start () {
		Close();
	}
	
	// Update is called once per frame
	void Update () {
		if (CFInput.GetButtonDown("OpenInventory"))
		{
			if (!InGameMenuHandler.inPause)
			{
				if (isOpened)
				{
					Close();
				}
				else
				{
					Open();
				}
			}
		}
	}

	public void Close()
	{
		if (!storageIsOpened)
		{
			IS_MouseLockController.EnterGame();
			craftingController.craftingInfoController.CloseImmediately();
			craftingPart.SetActive(false);
			fullInventoryPart.SetActive(false);
			isOpened = false;
			// If the storage's GetItem call returns true for the item held on the mouse, the mouse
			// slot is cleared with -1; otherwise the held item is dropped.
			if (playerInventory.storage.GetItem(mouseItem.itemID))
			{
				mouseItem.GetItem(-1);
			}
			else
			{
				mouseItem.DropItem();
			}
		}
	}

	public void CloseStorage()
	{
		IS_MouseLockController.EnterGame();
		isOpened = false;
		storageIsOpened = false;
	}

	public void Open()
	{
		if (!storageIsOpened)
		{
			IS_MouseLockController.EnterInventory();
			craftingPart.SetActive(true);
			fullInventoryPart.SetActive(true);
			isOpened = true;
		}
	}

	public void OpenStorage()
	{
		IS_MouseLockController.EnterInventory();
		isOpened = true;
		storageIsOpened = true;
	}
}
