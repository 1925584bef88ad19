/*
 * Holds building state: whether building is on, and currentID.
 */
using UnityEngine;

public class BS_BuildingController : MonoBehaviour
{
	public bool isBuilding;
	public int currentID;
}
