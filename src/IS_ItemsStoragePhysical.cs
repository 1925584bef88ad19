using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A chest in the world; itemsIDs holds its contents while the UI storage only mirrors them.
/// </summary>
public class IS_ItemsStoragePhysical : MonoBehaviour
{
	public List<int> itemsIDs;

	public IS_StorageTypesHandler storageTypesHandler;

	//1 - 9 block toolbelt storage that is drawn:
	public int storageType = -1;

	public int storageLookType = 1;

	void Start ()
	{
		// Requires a scene object named exactly "StorageTypesHandler".
		storageTypesHandler = GameObject.Find ("StorageTypesHandler").GetComponent<IS_StorageTypesHandler>();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void CloseStorage () 
	{

	}
}
