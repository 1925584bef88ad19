/*
 * Turns the AI controller to face the first player in AI_SharedPlayers. It picks that player on
 * Start, again on the first Update and once more a second later through Invoke. After that it
 * rotates toward the target every frame while one is set.
 */
using UnityEngine;

public class AI_Vision_Simple : MonoBehaviour
{
	public Transform target;

	public Transform ai_controller;
	bool isFirstUpdate = true;

    // Use this for initialization
    void Start()
    {
		PickClosest();
		isFirstUpdate = true;
    }

    // Update is called once per frame
    void Update()
    {
			if ( isFirstUpdate ) {
			PickClosest();
			Invoke("PickClosest", 1f);
				isFirstUpdate = false;

			}

        if (target != null)
        {
            LookAtTarget();
        }
     
    }

    public void PickClosest()
    {
        AI_SharedPlayers.FindAll();

        if (AI_SharedPlayers.players.Count > 0)
        {
            target = AI_SharedPlayers.players[0].transform;
		}
    }

    public void LookAtTarget()
    {
        ai_controller.transform.LookAt(target);

        Quaternion tempRotation = ai_controller.transform.rotation;
        // Zeroing the x angle that LookAt produced keeps the body upright when the target is above
        // or below it.
        tempRotation.eulerAngles = new Vector3(0f, ai_controller.transform.eulerAngles.y, ai_controller.transform.eulerAngles.z);
        ai_controller.transform.rotation = tempRotation;
    }

}
