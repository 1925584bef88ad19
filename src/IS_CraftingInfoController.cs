using UnityEngine;

/// <summary>
/// Shows and hides the recipe info panel.
/// </summary>
public class IS_CraftingInfoController : MonoBehaviour {

	public GameObject graphics;

	public void Open () {
		graphics.SetActive(true);
	}

	public void CloseImmediately () {
		graphics.SetActive(false);
	}
}
