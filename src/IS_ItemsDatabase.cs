/*
 * Item definitions that the other scripts look up by item ID, where -1 stands for an empty slot.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class itemUnit
{
	public string title;
	public string description;
	public Sprite texture;
	public GameObject itemPrefab;
	public GameObject itemHoldPrefab;
	/// <summary>
	/// The unique case is picked with whichUnique.
	/// </summary>
	public int itemType; //0 - blocks, 1 - tools, 2 - food, 3 - prefabs, 4 - landmark, 5 - unique
	public int whichUnique; //0 - gun, 1 - chest
}

public class IS_ItemsDatabase : MonoBehaviour
{
	public List <itemUnit> items;

	public IS_MouseItem mouseItem;

	public Sprite emptyTexture;

}
