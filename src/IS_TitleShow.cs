/*
 * Tooltip for item slots. Each frame the tooltip follows the cursor while shown and looks for the
 * first slot that has mousePointing set; if that slot holds an item, its title and description
 * from the database are shown. In gameplay mode the tooltip is hidden and every slot's pointing
 * flag is cleared, so no hover state is left over when a menu opens again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class IS_TitleShow : MonoBehaviour
{
	public IS_ItemsDatabase database;
	public GameObject graphics;

	public RectTransform graphicsRectTransform;

	public Canvas myCanvas;

	public List<IS_ItemPlace> itemPlaces;

	public Text text_title;
	public Text text_desc;

	public float yLimit;
	public float xLimit;

	/// <summary>
	/// Index in itemPlaces of the slot whose text is shown; -1 before any is shown.
	/// </summary>
	public int visibleIndex = -1;

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (graphics.active) {
			FollowMouse ();
			FixPosition ();
		}

		CheckIfNeedToShow ();

		if (IS_MouseLockController.isInGame) {
			graphics.SetActive(false);
			SetAllNotActive();
		}
	}

	public void SetAllNotActive ()
	{
		for (int a=0; a<itemPlaces.Count; a++) {
			itemPlaces[a].mousePointing = false;
		}
	}

	public void CheckIfNeedToShow () 
	{
		for (int a=0; a<itemPlaces.Count; a++) {
			if (itemPlaces[a].mousePointing == true) {
				// Moving to another slot hides the tooltip before it is filled again.
				if (visibleIndex != a) {
					graphics.SetActive(false);
				}
				if (itemPlaces[a].itemID != -1) {
					text_title.text = database.items[itemPlaces[a].itemID].title;
					text_desc.text = database.items[itemPlaces[a].itemID].description;
					graphics.SetActive(true);
					visibleIndex = a;
				} else graphics.SetActive(false);
				
				// The first hovered slot ends the search even when empty, which hides the tooltip.
				return;
			}
		}
		
		graphics.SetActive(false);
	}

	public void FollowMouse ()
	{
		Vector2 relativeMousePosition;
		
		RectTransformUtility.ScreenPointToLocalPointInRectangle (myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out relativeMousePosition);
		
		transform.position = myCanvas.transform.TransformPoint(relativeMousePosition);
	}

	public void FixPosition ()
	{
		// With a 1920 by 1080 screen, xLimit is 960 - 256 = 704 and yLimit is 540 - 64 = 476.
		// Nothing sets anchoredPosition back here, so an offset stays until another branch
		// replaces it.
		yLimit = Screen.height / 2 - 64;
		xLimit = Screen.width / 2 - 256;
		
		if (transform.localPosition.x > xLimit) {
			graphicsRectTransform.anchoredPosition = new Vector3 (-32, graphicsRectTransform.anchoredPosition.y, 0);
		}
		
		if (transform.localPosition.y > yLimit) {
			graphicsRectTransform.anchoredPosition = new Vector3 (graphicsRectTransform.anchoredPosition.x, -8, 0);
		}
		
		if (transform.localPosition.x < -xLimit) {
			graphicsRectTransform.anchoredPosition = new Vector3 (32, graphicsRectTransform.anchoredPosition.y, 0);
		}
		
		if (transform.localPosition.y < -yLimit) {
			graphicsRectTransform.anchoredPosition = new Vector3 (graphicsRectTransform.anchoredPosition.x, 8, 0);
		}
	}

}
