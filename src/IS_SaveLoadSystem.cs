using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the list of storages only; nothing here saves or loads.
/// </summary>
public class IS_SaveLoadSystem : MonoBehaviour
{
	public List<IS_ItemsStorage> storages;

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
