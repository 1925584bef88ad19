/*
 * Refills the characters list on demand with the AI_Character of each active object tagged AI;
 * Start and Update do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class IS_AIsFinder : MonoBehaviour
{
    public List<AI_Character> characters;

    public void FindAll()
    {
        // Clearing first makes each call replace, not extend, the previous results.
        characters.Clear();
        GameObject[] alles = GameObject.FindGameObjectsWithTag("AI");
        foreach (GameObject g in alles)
        {
            if (g.GetComponent<AI_Character>() != null)
            {
                characters.Add(g.GetComponent<AI_Character>());
            }
        }
    }

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
