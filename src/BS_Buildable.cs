/*
 * Component on buildable objects, holding the public flag inBuilding.
 */
using UnityEngine;

public class BS_Buildable : MonoBehaviour
{
	public bool inBuilding;
}
