using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One recipe: the item IDs needed, one of each entry, and the product's item ID.
/// </summary>
[System.Serializable]
public class recipeUnit
{
	public List<int> neededItemsIDs = new List<int>();
	public int productID;
}

public class IS_CraftingController : MonoBehaviour {

	public List<recipeUnit> recipes;

	public IS_CraftingInfoController craftingInfoController;

	public IS_ItemsStorage playerStorage;

	public List<IS_ItemPlace_CraftingNeed> needPlaces;
	public IS_ItemPlace_CraftingProduct productPlace;

	public int currentRecipeID = -1;

	/// <summary>
	/// Shows the recipe's needs (the rest of the need slots empty) and its product, which can be
	/// picked only while the player's storage holds every needed item.
	/// </summary>
	public void GetNewRecipeInfo (int recipeID) {
		currentRecipeID = recipeID;
		recipeUnit recipe = recipes[recipeID];

		for (int i = 0; i < needPlaces.Count; i++)
		{
			if (i < recipe.neededItemsIDs.Count)
			{
				needPlaces[i].GetItem(recipe.neededItemsIDs[i]);
			}
			else
			{
				needPlaces[i].GetItem(-1);
			}
		}

		productPlace.GetItem(recipe.productID);

		CheckNeeds ();

		craftingInfoController.Open ();
	}

	// Update is called once per frame
	void Update () {
		// The needs are checked again each frame, so a need dropped since the recipe was chosen
		// takes the product away.
		if (currentRecipeID != -1)
		{
			CheckNeeds ();
		}
	}

	/// <summary>
	/// The product can be picked only while the player's storage holds every needed item.
	/// </summary>
	void CheckNeeds () {
		recipeUnit recipe = recipes[currentRecipeID];
		// Each need removes one matching item, so a need listed twice requires two items.
		List<int> held = new List<int>();
		for (int i = 0; i < playerStorage.itemPlaces.Count; i++)
		{
			held.Add(playerStorage.itemPlaces[i].itemID);
		}
		bool hasAll = true;
		for (int i = 0; i < recipe.neededItemsIDs.Count; i++)
		{
			if (!held.Remove(recipe.neededItemsIDs[i]))
			{
				hasAll = false;
				break;
			}
		}
		productPlace.canPick = hasAll;
	}

	/// <summary>
	/// Takes one of each needed item out of the player's storage, then shows the recipe again.
	/// </summary>
	public void ProductPicked () {
		List<int> needed = recipes[currentRecipeID].neededItemsIDs;

		for (int i = 0; i < needed.Count; i++)
		{
			for (int a = 0; a < playerStorage.itemPlaces.Count; a++)
			{
				if (playerStorage.itemPlaces[a].itemID == needed[i])
				{
					playerStorage.itemPlaces[a].GetItem(-1);
					break;
				}
			}
		}

		GetNewRecipeInfo (currentRecipeID);
	}
}
