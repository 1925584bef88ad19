/*
 * Slot for a crafting ingredient; a left click on it does nothing.
 */
using UnityEngine;

public class IS_ItemPlace_CraftingNeed : IS_ItemPlace {

	public override void OnMouseClickLeftIndividualDeeper () {

	}
}
