/*
 * Keeps a static list of DS_Player components taken from the active GameObjects tagged Player. The
 * list is rebuilt from scratch on Start and whenever FindAll is called, as AI_Vision_Simple does.
 */
using System.Collections.Generic;
using UnityEngine;

public class AI_SharedPlayers : MonoBehaviour
{
    public static List<DS_Player> players;



    // Use this for initialization
    void Start()
    {
        FindAll();





    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void FindAll()
    {
        players = new List<DS_Player>();

        GameObject[] tempArray = GameObject.FindGameObjectsWithTag("Player");

        foreach (GameObject g in tempArray)
        {
            players.Add(g.GetComponent<DS_Player>());
        }
    }
}
