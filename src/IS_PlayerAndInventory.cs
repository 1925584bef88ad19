/*
 * Holds references to the player object and its inventory storage.
 */
using UnityEngine;

public class IS_PlayerAndInventory : MonoBehaviour
{
	public IS_ItemsStorage inventoryStorage;

	public GameObject player;


	void Start ()
	{
	
	}
	
	
	void Update ()
	{
	
	}
}
