/*
 * One label/value line of personal details. A null or empty label disables the label text. A
 * positive nation ID shows a flag, while zero or less hides the flag's parent object. The
 * separator can be hidden or inset.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PersonalInfoItem : WidgetBase
{
    [SerializeField]
    TextMeshProUGUI labelText;

    [SerializeField]
    Image flagImage;

    [SerializeField]
    TextMeshProUGUI valueText;

    [SerializeField]
    GameObject separator;

    public void Init(Game game, string label, string value, int nationId = 0, bool hideSeparator = false, float separatorMargin = 0)
    {
        if (!string.IsNullOrEmpty(label))
        {
            labelText.text = label;
        }
        else
        {
            labelText.enabled = false;
        }

        if (nationId > 0)
        {
            flagImage.sprite = game.SpritePool.GetFlagSprite(nationId);
        }
        else
        {
            flagImage.transform.parent.gameObject.SetActive(false);
        }

        valueText.text = value;

        if (hideSeparator)
        {
            separator.SetActive(false);
        }

        if (separatorMargin > 0)
        {
            var separatorRect = separator.transform as RectTransform;
            // The margin insets both ends horizontally and keeps the vertical offsets. For
            // example, a margin of 12 gives an offsetMin.x of 12 and an offsetMax.x of -12.
            separatorRect.offsetMin = new Vector2(separatorMargin, separatorRect.offsetMin.y);
            separatorRect.offsetMax = new Vector2(-separatorMargin, separatorRect.offsetMax.y);
        }
    }
}
