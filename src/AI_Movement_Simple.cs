/*
 * Sets up a simple chasing enemy. On Start it fills in any missing Animator and movement
 * controller from the same GameObject and switches the animator to running. It also copies the
 * inspector walk and run speeds into the controller.
 */
using UnityEngine;

public class AI_Movement_Simple : MonoBehaviour
{
    public float walkingSpeed;
    public float runningSpeed;
    float timePassed;

    public Animator animator;
    public Transform lookAtTransform;

     public UnityStandardAssets.Characters.FirstPerson.AI_MovementController controller;




    // Use this for initialization
    void Start()
    {
        if (animator == null)
        animator = GetComponent<Animator>();

        if (controller == null)
         controller = GetComponent<UnityStandardAssets.Characters.FirstPerson.AI_MovementController>();

        StartChasingTarget();

        controller.m_WalkSpeed = walkingSpeed;
        controller.m_RunSpeed = runningSpeed;

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Clearing walking while setting running keeps both animator flags from being true at once.
    /// </summary>
    public void StartChasingTarget()
    {
        animator.SetBool("walking", false);
        animator.SetBool("running", true);
    }
}
