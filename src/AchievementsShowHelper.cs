/*
 * Shows or hides one lock overlay per achievement from the unlocked flags in AchievementsHandler,
 * and returns to the start menu on Back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AchievementsShowHelper : MonoBehaviour
{


    public List<GameObject> locked_GameObjects;
    public AchievementsHandler handler;
    public GameObject startMenu;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetLockedUnlocked()
    {
        // Walks the overlay list and indexes achievements by the same i, so handler.achievements
        // needs at least as many entries as locked_GameObjects. An unlocked achievement hides its
        // overlay.
        for (int i = 0; i < locked_GameObjects.Count; i++)
        {
            if (handler.achievements[i].unlocked)
            {
                locked_GameObjects[i].SetActive(false);
            }
            else locked_GameObjects[i].SetActive(true);
            
        }

    }

    public void Click_Back(){


            startMenu.SetActive(true);  
            gameObject.SetActive(false);

    }


}
