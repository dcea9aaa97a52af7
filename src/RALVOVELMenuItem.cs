/*
 * Fades this object's colour to colorHightLight when the mouse enters and back to colorNormal when
 * it leaves, over colorTime seconds through iTween. MouseEnable can switch the hover response off.
 */
using UnityEngine;

public class RALVOVELMenuItem : MonoBehaviour {

    public Color colorNormal;
    public Color colorHightLight;

    private GameObject myObject;
    public float colorTime = 0.2f;

    private bool mouseEnabel = true;

    void Start()
    {
        myObject = gameObject;
    }

    void OnMouseEnter()
    {
        if (!mouseEnabel) return;
        iTween.ColorTo(myObject, colorHightLight, colorTime);
    }
    void OnMouseExit()
    {
        if (!mouseEnabel) return;
        iTween.ColorTo(myObject, colorNormal, colorTime);
    }

    public void MouseEnable(bool enable)
    {
        mouseEnabel = enable;
    }

    /// <summary>
    /// Sets the colour at once with no tween. It works whether or not hover is enabled.
    /// </summary>
    public void ResetItemColor()
    {
        renderer.material.color = colorNormal;
    }
}
