/*
 * Marks an achievement slot as hovered through MousePointerEnter and MousePointerExit. While it is
 * hovered, it calls its hover and click hooks every frame. AchievementInfoShow reads mousePointing
 * and achievementID to decide which tooltip to show.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class AchievementPlace : MonoBehaviour
{

    public bool mousePointing = false;
    /// <summary>
    /// -1 means no achievement is assigned, and AchievementInfoShow shows no tooltip for it.
    /// </summary>
    public int achievementID = -1;

    // Use this for initialization
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {

        if (mousePointing)
        {
            OnMouseHover();
            if (Input.GetButtonDown("Fire1"))
            {
                OnMouseClickLeft();
            }
            if (Input.GetButtonDown("Fire2"))
            {
                OnMouseClickRight();
            }
        }
    }


    //POINTER ENTER
    public virtual void MousePointerEnter()
    {

        mousePointing = true;
    }

    public virtual void MousePointerExit()
    {
        mousePointing = false;
    }


    public void OnMouseClickLeft()
    {

    }

    public void OnMouseClickRight()
    {
    }

    public void OnMouseHover()
    {

    }
}
