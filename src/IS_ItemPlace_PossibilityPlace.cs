/*
 * Slot for one recipe: a left or a right click asks the crafting controller to show that recipe's
 * information.
 */
using UnityEngine;

public class IS_ItemPlace_PossibilityPlace : IS_ItemPlace {

	public IS_CraftingController craftingController;

	public bool canPick = false;

	public int recipeID;

	public override void OnMouseClickLeftIndividualDeeper () {
		craftingController.GetNewRecipeInfo (recipeID);
	}

	public override void OnMouseClickRightIndividualDeeper () {
		craftingController.GetNewRecipeInfo (recipeID);
	}

}
