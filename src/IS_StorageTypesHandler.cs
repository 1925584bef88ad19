using UnityEngine;
using System.Collections.Generic;

/* Script to be place on StorageTypesHandler Gameobject.
 * There are heart of the storing system.
 * Also getting all communication with other storages.
 * 
 * Contains every type of storage that can be used by Player.
 * Run methods to perform opening and closing storages.
 * Transfer methods to perform transfers from storage to storage.
 */

public class IS_StorageTypesHandler : MonoBehaviour
{
	public IS_ItemsStorage playerItemsStorage;
	public IS_FullInventory fullInventory;

	public List <IS_ItemsStorage> storages;
	public IS_ItemsStoragePhysical physicalStorage;

	public bool isOpened = false;

	public GameObject playerInventoryItemPlaces;

	/// <summary>
	/// False in the frame a chest opens, so the key that opened it does not close it in the same
	/// Update.
	/// </summary>
	bool canClose = false;
	public bool canOpenPhysicalStorageAgain = false;

	private bool needUpdate = false;

	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Deferred write-back: TransferItemToPlayerInventory sets this so the chest copy is
		// rebuilt from the UI slots in the next frame.
		if (needUpdate) {
			UpdatePhysicalStorage ();
			needUpdate = false;
		}

		//Open or close storages with buttons only if closed/opened, also not if player in game menu
		if (CFInput.GetButtonDown("OpenInventory") || CFInput.GetButtonDown("OpenChest")) {
			if (!InGameMenuHandler.inPause && physicalStorage != null && isOpened == true && canClose == true) {
				CloseStorage ();
			}
		}

		//After two frames allow to close storages again
		canClose = true;
	}

	public void CloseStorage ()
	{
		playerInventoryItemPlaces.SetActive (false);
		canOpenPhysicalStorageAgain = false;
		// Only storageType 1, the nine-slot chest, has a UI storage; other types only clear state.
		if (physicalStorage.storageType == 1) {
			storages[0].gameObject.SetActive(false);
		}
		physicalStorage.CloseStorage ();
		physicalStorage = null;
		isOpened = false;
		canClose = true;
		//Tell inventory that the storage state changed
		fullInventory.CloseStorage ();
	}

	public void OpenStorage (IS_ItemsStoragePhysical whatStorage)
	{
		if (isOpened == false) {
			playerInventoryItemPlaces.SetActive(true);
			canOpenPhysicalStorageAgain = false;
			physicalStorage = whatStorage;		

			RetrieveInformationFromPhysical ();
			

			isOpened = true;
			canClose = false;
			//Tell inventory that the storage state changed
			fullInventory.OpenStorage ();
		}
	}

	/// <summary>
	/// Copies chest contents into the UI slots; itemsIDs must have at least nine entries.
	/// </summary>
	public void RetrieveInformationFromPhysical ()
	{
		if (physicalStorage.storageType == 1) {
			storages[0].gameObject.SetActive(true);
			for (int a=0;a<9;a++) {			
				storages[0].itemPlaces[a].GetItem(physicalStorage.itemsIDs[a]);	
			}
		}
	}

	/// <summary>
	/// Reverse of RetrieveInformationFromPhysical; physicalStorage must not be null here.
	/// </summary>
	public void UpdatePhysicalStorage ()
	{
		if (physicalStorage.storageType == 1) {
			for (int a=0;a<9;a++) {			
				physicalStorage.itemsIDs[a] = storages[0].itemPlaces[a].itemID;	
			}
		}
	}

	/// <summary>
	/// Fills the first -1 entry of the chest and refreshes the UI; returns false when no chest is
	/// open or it is full.
	/// </summary>
	public bool TransferItemToWorldStorage (int itemID)
	{
		if (physicalStorage != null) {
			for (int a=0;a<physicalStorage.itemsIDs.Count;a++) {
				if (physicalStorage.itemsIDs[a] == -1) {
					physicalStorage.itemsIDs[a] = itemID;	
					RetrieveInformationFromPhysical ();
					return true;
				}
			}
		}
		return false;
	}

	public bool TransferItemToPlayerInventory (int itemID)
	{
		bool success = playerItemsStorage.GetItem (itemID);
		needUpdate = true;
		return success;
	}
}
