/*
 * Shows a tooltip for the AchievementPlace under the mouse. Each frame CheckIfNeedToShow scans the
 * places for mousePointing, fills the title and description from AchievementsHandler through that
 * place's achievementID, and toggles the graphics object. While the tooltip is shown it follows
 * the mouse on the canvas, and FixPosition shifts the graphics inward near screen edges.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AchievementInfoShow : MonoBehaviour
{

    public AchievementsHandler database;

    public List<AchievementPlace> achievementsPlaces;
    public Text text_title;
    public Text text_desc;
    public GameObject graphics;

    public RectTransform graphicsRectTransform;

    public Canvas myCanvas;



    /// <summary>
    /// -1 means nothing has been shown yet. After the pointer leaves, the field keeps the last
    /// shown index.
    /// </summary>
    public int visibleIndex = -1;
    public float yLimit;
    public float xLimit;

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // Runs before CheckIfNeedToShow, so positioning uses the visibility left by the previous
        // frame.
        if (graphics.active)
        {
            FollowMouse();
            FixPosition();
            if (visibleIndex != -1)
            {
                text_title.text = database.achievements[achievementsPlaces[visibleIndex].achievementID].title;
                text_desc.text = database.achievements[achievementsPlaces[visibleIndex].achievementID].description;
            }
        }

        CheckIfNeedToShow();


    }

    public void SetAllNotActive()
    {
        for (int i = 0; i < achievementsPlaces.Count; i++)
        {
            achievementsPlaces[i].mousePointing = false;
        }
    }

    public void CheckIfNeedToShow()
    {
        for (int i = 0; i < achievementsPlaces.Count; i++)
        {
            if (achievementsPlaces[i].mousePointing)
            {
                if (visibleIndex != i)
                {
                    graphics.SetActive(false);
                }
                // A hovered place with achievementID -1 leaves the tooltip hidden but still ends
                // the scan through the return below.
                if (achievementsPlaces[i].achievementID != -1)
                {

                    visibleIndex = i;
                    text_title.text = database.achievements[achievementsPlaces[visibleIndex].achievementID].title;
                    text_desc.text = database.achievements[achievementsPlaces[visibleIndex].achievementID].description;

                    graphics.SetActive(true);
                }


                return;
            }
        }

        graphics.SetActive(false);


    }

    public void FollowMouse()
    {
        Vector2 movePos;

        // Converts the mouse's screen position into the canvas's local space through the canvas
        // camera, then back to world space for transform.position.
        RectTransformUtility.ScreenPointToLocalPointInRectangle
        (
            myCanvas.transform as RectTransform,
            Input.mousePosition, myCanvas.worldCamera,
            out movePos
        );
        transform.position = myCanvas.transform.TransformPoint(movePos);
    }

    public void FixPosition()
    {
        // Integer division runs before the float assignment. At 1920x1080 this gives xLimit 704
        // and yLimit 476.
        yLimit = Screen.height / 2 - 64;
        xLimit = Screen.width / 2 - 256;

        // Each check moves the graphics offset on one axis only, and nothing here resets an offset
        // when the pointer returns toward the centre.
        if (transform.localPosition.x > xLimit)
        {
            graphicsRectTransform.anchoredPosition = new Vector3(-32f, graphicsRectTransform.anchoredPosition.y, 0f);
        }
        if (transform.localPosition.y > yLimit)
        {
            graphicsRectTransform.anchoredPosition = new Vector3(graphicsRectTransform.anchoredPosition.x, -8f, 0f);
        }
        if (transform.localPosition.x < -xLimit)
        {
            graphicsRectTransform.anchoredPosition = new Vector3(32f, graphicsRectTransform.anchoredPosition.y, 0f);
        }
        if (transform.localPosition.y < -yLimit)
        {
            graphicsRectTransform.anchoredPosition = new Vector3(graphicsRectTransform.anchoredPosition.x, 8f, 0f);
        }
    }
}
