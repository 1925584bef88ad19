/*
 * Manages the hotbar selection. The scroll wheel moves currentSelected across the highlight slots,
 * clamped rather than wrapping, and each move or storage needUpdate flag calls SelectionChanged.
 * That method looks up the selected slot's item and, by its item type, gives one of the building,
 * ranged, melee or consumable handlers the item's whichUnique as its ID and turns that handler on.
 * It then moves the highlight and swaps the held prefab through PlaceInHand.
 */
using UnityEngine;
using System.Collections.Generic;

public class IS_Inventory : MonoBehaviour {

	public IS_ItemsStorage storage;

	public Transform handItemPlace;
	public GameObject currentHandItem;
	public List<GameObject> highlights;

	public int currentSelected = 0;

	public BS_BuildingController buildingController;
	public DS_RangedHandler rangedHandler;
	public DS_MeleeHandler meleeHandler;
	public DS_ConsumablesHandler consumablesHandler;

	public int lastHandItemType = -1;

	public bool justConsumed = false;

	// Use this for initialization
	void Start () {
		FixSelected();
		SelectionChanged();
	}
	
	// Update is called once per frame
	void Update () {
		if (CFInput.GetAxis("Mouse ScrollWheel") < 0)
		{
			// Scrolling is ignored only while building with EditBuildableRotation held, so the
			// wheel can be used for that instead.
			if (!buildingController.isBuilding || !CFInput.GetButton("EditBuildableRotation"))
			{
				currentSelected++;
				FixSelected();
				if (storage.itemPlaces[currentSelected].itemID != -1)
				{
					lastHandItemType = storage.database.items[storage.itemPlaces[currentSelected].itemID].itemType;
				}
				SelectionChanged();
			}
		}
		else if (CFInput.GetAxis("Mouse ScrollWheel") > 0)
		{
			if (!buildingController.isBuilding || !CFInput.GetButton("EditBuildableRotation"))
			{
				currentSelected--;
				FixSelected();
				if (storage.itemPlaces[currentSelected].itemID != -1)
				{
					lastHandItemType = storage.database.items[storage.itemPlaces[currentSelected].itemID].itemType;
				}
				SelectionChanged();
			}
		}
		// The storage raises needUpdate when its slots change, and the flag is cleared here after
		// one refresh.
		if (storage.needUpdate)
		{
			if (storage.itemPlaces[currentSelected].itemID != -1)
			{
				lastHandItemType = storage.database.items[storage.itemPlaces[currentSelected].itemID].itemType;
			}
			SelectionChanged();
			storage.needUpdate = false;
		}
		// justConsumed is cleared in the Update that first sees it, so it only affects hand
		// changes made before then.
		if (justConsumed)
		{
			justConsumed = false;
		}
	}

	public void FixSelected()
	{
		// This keeps the index in 0 to highlights.Count - 1, so the number of highlights sets the
		// hotbar size. With 5 highlights, scrolling down from 4 gives 5, which is clamped back to
		// 4.
		if (currentSelected > highlights.Count -1)
		{
			currentSelected = highlights.Count -1;
		}
		if (currentSelected < 0)
		{
			currentSelected = 0;
		}
	}

	public void SelectionChanged()
	{
		if (storage.itemPlaces[currentSelected].itemID >= 0)
		{
			buildingController.isBuilding = false;
			rangedHandler.inUsing = false;
			meleeHandler.inUsing = false;
			consumablesHandler.inUsing = false;
			// Types 0 to 3 select building, ranged, melee and consumable. Other types leave every
			// handler off. For ranged, the ID is set before WeaponChanged, which reads it, and
			// inUsing is set last.
			if (storage.database.items[storage.itemPlaces[currentSelected].itemID].itemType == 0)
			{
				buildingController.currentID = storage.database.items[storage.itemPlaces[currentSelected].itemID].whichUnique;
				buildingController.isBuilding = true;
			}
			else if (storage.database.items[storage.itemPlaces[currentSelected].itemID].itemType == 1)
			{
				rangedHandler.currentWeaponID = storage.database.items[storage.itemPlaces[currentSelected].itemID].whichUnique;
				rangedHandler.WeaponChanged();
				rangedHandler.inUsing = true;
			}
			else if (storage.database.items[storage.itemPlaces[currentSelected].itemID].itemType == 2)
			{
				meleeHandler.currentWeaponID = storage.database.items[storage.itemPlaces[currentSelected].itemID].whichUnique;
				meleeHandler.inUsing = true;
			}
			else if (storage.database.items[storage.itemPlaces[currentSelected].itemID].itemType == 3)
			{
				consumablesHandler.currentConsumableID = storage.database.items[storage.itemPlaces[currentSelected].itemID].whichUnique;
				consumablesHandler.inUsing = true;
			}
		}
		else if (storage.itemPlaces[currentSelected].itemID == -1)
		{
			// With an empty slot, melee stays in use with weapon ID -1. IDs below -1 change no
			// handler.
			buildingController.isBuilding = false;
			meleeHandler.currentWeaponID = -1;
			rangedHandler.inUsing = false;
			meleeHandler.inUsing = true;
			consumablesHandler.inUsing = false;
		}
		for (int i = 0; i < highlights.Count; i++)
		{
			highlights[i].gameObject.SetActive(false);
		}
		highlights[currentSelected].gameObject.SetActive(true);
		PlaceInHand();
	}

	public void PlaceInHand()
	{
		// A consumable that was just used is removed after 0.5 s; otherwise the old held object is
		// destroyed at once, before the new one is created.
		if (lastHandItemType == 3 && justConsumed)
		{
			Destroy(currentHandItem,0.5f);
		}
		else
		{
			DestroyImmediate(currentHandItem);
		}
		if (storage.itemPlaces[currentSelected].itemID >= 0)
		{
			currentHandItem = Instantiate(storage.database.items[storage.itemPlaces[currentSelected].itemID].itemHoldPrefab, handItemPlace.position,handItemPlace.rotation) as GameObject;
			currentHandItem.transform.parent = handItemPlace;
		}
	}
}
