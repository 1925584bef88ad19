/*
 * Refills the buildables list on demand with the BS_Buildable of each active object tagged
 * Buildable, skipping any whose inBuilding flag is set; Start and Update are empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class IS_BuildablesFinder : MonoBehaviour
{
    public List<BS_Buildable> buildables;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void FindAll()
    {
        buildables.Clear();
        GameObject[] alles = GameObject.FindGameObjectsWithTag("Buildable");
        foreach (GameObject g in alles)
        {
            // Tagged objects that lack the component are also skipped.
            if (g.GetComponent<BS_Buildable>() != null && !g.GetComponent<BS_Buildable>().inBuilding)
            {
                buildables.Add(g.GetComponent<BS_Buildable>());
            }
        }
    }
}
