/*
 * Marks a first-time tutorial step as selected or not by swapping a dot's colour. Init records the
 * prefab's colour so that Unselected can restore it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FtueFeatureDot : WidgetBase
{
    [SerializeField]
    private Image dotImage;
    private Color defaultColor;
    /// <summary>
    /// Call this before Unselected. Otherwise defaultColor is still the default Color, which is
    /// fully transparent.
    /// </summary>
    public void Init()
    {
        defaultColor = dotImage.color;
    }
    public void Selected()
    {
        dotImage.color = GameConstants.MAIN_BLACK_UI_COLOUR;

    }
    public void Unselected()
    {
        dotImage.color = defaultColor;
    }
}
