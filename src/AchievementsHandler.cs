using System.Collections.Generic;
using UnityEngine;

public class AchievementsHandler : MonoBehaviour 
{

	/// <summary>
	/// Ordered list. Save-slot unlock arrays and lock overlays are matched to it by index.
	/// </summary>
	public List<unit> achievements;




	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
