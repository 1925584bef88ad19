/*
 * On the OpenChest button, casts a ray forward from this object and opens any physical storage it
 * hits.
 */
using UnityEngine;

public class IS_PlayerRaycasts : MonoBehaviour
{
	public LayerMask layerMask;
	public IS_StorageTypesHandler storageTypesHandler;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetButtonDown("OpenChest") && IS_MouseLockController.isInGame && storageTypesHandler.canOpenPhysicalStorageAgain) {
			RaycastStorageOpen(); 
		}
		// The handler clears this flag when it opens or closes a storage. It is set again here
		// after that frame, so the key press that closed a chest cannot open it again at once.
		if (!storageTypesHandler.canOpenPhysicalStorageAgain) {
			storageTypesHandler.canOpenPhysicalStorageAgain = true;
		}
	}
	
	public void RaycastStorageOpen ()
	{
		Vector3 dir = transform.TransformDirection (Vector3.forward);
		RaycastHit rch;
		// The ray is 100 units long and hits only the layers in layerMask.
		if (Physics.Raycast (transform.position, dir, out rch, 100, layerMask)) {
			IS_ItemsStoragePhysical openable = rch.transform.GetComponent<IS_ItemsStoragePhysical> ();
			if (openable != null) {
				storageTypesHandler.OpenStorage ( openable );
			}
		}
	}

}
