/*
 * Slot holding a crafted product: when picking is enabled, a left click swaps the product with the
 * mouse item and then tells the crafting controller it was taken.
 */
using UnityEngine;

public class IS_ItemPlace_CraftingProduct : IS_ItemPlace {

	public IS_CraftingController craftingController;

	public bool canPick = false;

	public override void OnMouseClickLeftIndividualDeeper () {

		if(canPick && !clickOnlyOneTime && CanIPlace(storage.database.mouseItem.itemID)) {
			clickOnlyOneTime = true;
			int placeholder = 0;
			placeholder = itemID;
			// The slot takes the mouse's item and the mouse takes the product saved in
			// placeholder.
			GetItem(storage.database.mouseItem.itemID);
			storage.database.mouseItem.GetItem(placeholder);
			craftingController.ProductPicked ();
			if(!usedForInventory) {
				storageTypesHandler.UpdatePhysicalStorage ();
			}
		}
	}

}
