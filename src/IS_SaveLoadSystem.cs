using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists the storages whose slots a save holds; IS_MainMenu saves and restores them.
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
