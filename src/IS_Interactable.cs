/*
 * Base class for interactive 2D objects. Each frame it passes hover, left and right clicks and the
 * Interact key to virtual *Individual hooks that subclasses override. Hover comes from testing the
 * mouse's world position against mousePointingCollider's bounds, and nearness comes from 2D
 * trigger enter and exit with objects tagged "Player". CheckMousePointing runs after the dispatch,
 * so events use the hover state from the previous frame.
 */
using UnityEngine;

public class IS_Interactable : MonoBehaviour {

	public Camera whatCamera;

	public bool mousePointing;
	public bool playerIsNear;

	public Collider2D mousePointingCollider;

	// Use this for initialization
	void Start () {
		// The hook runs before the camera fallback, so a subclass sees whatCamera as set in the
		// Inspector, which may be null.
		StartIndividual();
		if (whatCamera == null)
		{
			whatCamera = Camera.main;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (mousePointing)
		{
			OnMouseHover();
			if (Input.GetButtonDown("Fire1"))
			{
				Debug.Log("ctest");
				OnMouseClickLeft();
			}
			if (Input.GetButtonDown("Fire2"))
			{
				OnMouseClickRight();
			}
		}
		if (playerIsNear)
		{
			if (Input.GetButtonDown("Interact"))
			{
				OnInteractionButtonClick();
			}
		}
		UpdateIndividual();
		// Without a collider, mousePointing is never updated here and keeps any value set
		// elsewhere.
		if (mousePointingCollider != null)
		{
			CheckMousePointing();
		}
	}

	public virtual void CheckMousePointing()
	{
		Vector3 mPos = whatCamera.ScreenToWorldPoint(Input.mousePosition);
		// The z is replaced with the collider's own z so that only x and y decide the bounds test.
		mPos.z = mousePointingCollider.transform.position.z;
		if (mousePointingCollider.bounds.Contains(mPos))
		{
			mousePointing = true;
		}
		else
		{
			mousePointing = false;
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Player")
		{
			playerIsNear = true;
		}
	}
	void OnTriggerExit2D(Collider2D other) {
		if (other.tag == "Player")
		{
			playerIsNear = false;
		}
	}

	public void OnMouseClickLeft()
	{
		OnMouseClickLeftIndividual();
	}

	public void OnMouseClickRight()
	{
		OnMouseClickRightIndividual();
	}

	public void OnMouseHover()
	{
		OnMouseHoverIndividual();
	}

	public void OnInteractionButtonClick()
	{
		OnInteractionButtonClickIndividual();
	}

	public virtual void StartIndividual()
	{
		
	}
	public virtual void UpdateIndividual()
	{
		
	}
	public virtual void OnMouseClickLeftIndividual()
	{
		
	}
	public virtual void OnMouseClickRightIndividual()
	{
		
	}
	public virtual void OnMouseHoverIndividual()
	{
		
	}
	public virtual void OnInteractionButtonClickIndividual()
	{
		
	}
}
