/*
 * Labels a highlight entry by copying the given name into its text element when Init is called.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class HighlightElement : WidgetBase
{
    [SerializeField]
    TextMeshProUGUI nameText;

    [SerializeField]
    Image image;

    /// <summary>
    /// Initialize the highlight element
    /// </summary>
    public void Init(Game game, string name, bool isGood)
    {
        nameText.text = name;
    }

}
