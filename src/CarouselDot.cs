/*
 * Marks a carousel page dot: a selected dot turns fully white, and an unselected dot keeps its
 * colour at half alpha.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CarouselDot : WidgetBase 
{
    [SerializeField] private Image icon;
    
	public void UpdateIcon(bool selected)
	{
        if (selected) icon.color = Color.white;
        else
        {
            Color c = icon.color;
            c.a = 0.5f;
            icon.color = c;
        }
	}
}
