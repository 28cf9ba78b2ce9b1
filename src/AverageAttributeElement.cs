/*
 * Shows one attribute group's name and average score, and tints the image by band: below 35 bad,
 * 35–64 normal, 65–89 good, 90 and up top.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AverageAttributeElement : WidgetBase
{
    [SerializeField] private TextMeshProUGUI title;
    [SerializeField] private TextMeshProUGUI averageText;
    [SerializeField] private Image averageImage;

    public void Init(string name, int average)
    {
        title.text = name;

        averageText.text = string.Format("{0}", average);
        // The bands are checked low to high, so 64 gets the normal colour and 65 gets the good
        // colour.
        if (average < 35) averageImage.color = GameConstants.PLAYER_BAD_ATTRIBUTE_COLOUR;
        else if (average >= 65 && average < 90) averageImage.color = GameConstants.PLAYER_GOOD_ATTRIBUTE_COLOUR;
        else if (average >= 90) averageImage.color = GameConstants.PLAYER_TOP_ATTRIBUTE_COLOUR;
        else averageImage.color = GameConstants.PLAYER_NORMAL_ATTRIBUTE_COLOUR;
    }
}
