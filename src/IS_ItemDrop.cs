using UnityEngine;

/// <summary>
/// Put on item prefabs lying in the world; itemID is the item picked up.
/// </summary>
public class IS_ItemDrop : MonoBehaviour
{
	public int itemID;
}
