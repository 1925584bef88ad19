/*
 * Draws the item that is held on the mouse and keeps it under the cursor. GetItem sets the held
 * ID, and GetTexture then shows or hides the graphics. While an item is held, Update moves the
 * object to the cursor and then shifts the picture inward near a screen edge. DropItem spawns the
 * held item's prefab at the object named ItemDropPosition, clears the mouse and counts the drop in
 * GameStatistics.
 */
using UnityEngine;
using UnityEngine.UI;

//Writes and updates picture for item placed on mouse

public class IS_MouseItem : MonoBehaviour
{
	//To set and get picture for item
	public Image image;

	//Reference for items names to IDs
	public IS_ItemsDatabase database;

	public RectTransform rectTransform;

	public Canvas myCanvas;

	public GameObject graphics;

	public Transform graphicsTransform;

	public float yLimit;

	public float xLimit;

	public int itemID = -1;

	void Start ()
	{
		GetTexture ();
		graphics.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The cursor is tracked only while an item is held, since the graphics are hidden when the
		// mouse holds nothing.
		if (itemID != -1) {
			FollowMouse ();
			FixPosition ();
		}
	}

	public void GetItem (int local_itemID) 
	{
		itemID = local_itemID;
		GetTexture ();
	}

	public void GetTexture ()
	{
		if (itemID == -1) {
			image.sprite = database.emptyTexture;
			graphics.SetActive (false);
		} else {
			graphics.SetActive (true);
			image.sprite = database.items[itemID].texture;
		}
	}

	public void FollowMouse ()
	{
		Vector2 relativeMousePosition;

		// Turns the screen cursor into a point local to the canvas, so this also works on canvases
		// with a camera, and then back into a world position.
		RectTransformUtility.ScreenPointToLocalPointInRectangle (myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out relativeMousePosition);

		transform.position = myCanvas.transform.TransformPoint(relativeMousePosition);
	}

	public void FixPosition ()
	{
		// The limits use integer division: with a height of 1080, yLimit is 540 - 48 = 492. Each
		// check keeps the offset on the other axis, so in a corner both shifts apply, and the
		// reset to zero undoes them once the cursor moves away.
		yLimit = Screen.height/2 - 48;
		xLimit = Screen.width/2 - 48;
		graphicsTransform.localPosition = Vector3.zero;
		
		if (transform.localPosition.x > xLimit) {
			graphicsTransform.localPosition = new Vector3 (-16, graphicsTransform.localPosition.y, 0);
		}
		
		if (transform.localPosition.y > yLimit) {
			graphicsTransform.localPosition = new Vector3 (graphicsTransform.localPosition.x, -16, 0);
		}
		
		if (transform.localPosition.x < -xLimit) {
			graphicsTransform.localPosition = new Vector3 (16, graphicsTransform.localPosition.y, 0);
		}
		
		if (transform.localPosition.y < -yLimit) {
			graphicsTransform.localPosition = new Vector3 (graphicsTransform.localPosition.x, 16, 0);
		}
	}
	
	public void DropItem ()
	{
		Transform itemDropPlace = GameObject.Find ("ItemDropPosition").transform;
		if (itemID != -1) {
			GameObject currentItem = Instantiate (database.items[itemID].itemPrefab, itemDropPlace.position, itemDropPlace.rotation) as GameObject;
		}

		// The mouse is cleared after the spawn whether or not it held an item.
		GetItem (-1);

		FindObjectOfType<GameStatistics> ().itemsDropped++;
	}
}
