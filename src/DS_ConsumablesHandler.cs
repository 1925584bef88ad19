using UnityEngine;

/// <summary>
/// While a consumable is in hand, "Shoot" eats it: its hotbar slot is emptied and the inventory's
/// justConsumed is set.
/// </summary>
public class DS_ConsumablesHandler : MonoBehaviour {

	public int currentConsumableID;
	public bool inUsing;
	public IS_Inventory inventory;

	// Update is called once per frame
	void Update () {
		if (inUsing && IS_MouseLockController.isInGame && CFInput.GetButtonDown("Shoot"))
		{
			inventory.storage.itemPlaces[inventory.currentSelected].GetItem(-1);
			inventory.justConsumed = true;
		}
	}
}
