using UnityEngine;

/// <summary>
/// UI form of IS_Interactable: MousePointerEnter and MousePointerExit must be hooked to pointer
/// events.
/// </summary>
public class IS_InteractableMouse : IS_Interactable
{
	public virtual void MousePointerEnter ()
	{
		mousePointing = true;
	}

	public virtual void MousePointerExit ()
	{
		mousePointing = false;
	}
}
