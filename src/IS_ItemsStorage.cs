/*
 * A set of item slots that shares one database and can place an item into its first free slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class IS_ItemsStorage : MonoBehaviour
{
	public IS_ItemsDatabase database;

	public List<IS_ItemPlace> itemPlaces;

	public bool isInventory;

	public bool needUpdate = false;

	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public Sprite GetTexture (int x)
	{
		// The ID -1 means an empty slot and is drawn with the database's empty texture.
		if(x == -1) {
			return database.emptyTexture;
		}

		return database.items[x].texture;
	}

	/// <summary>
	/// Returns true after filling the first slot that is empty and accepts the item, or false when
	/// no slot qualifies.
	/// </summary>
	public bool GetItem (int itemID)
	{
		for (int a = 0; a < itemPlaces.Count; a++) {
			if (itemPlaces[a].itemID == -1 && itemPlaces[a].CanIPlace(itemID)) {
				itemPlaces[a].GetItem(itemID);
				return true;
			}
		}

		return false;
	}

	public void UpdateStorage () 
	{
		// Only raises the flag and does no work of its own.
		needUpdate = true;
	}
}
