/*
 * Shows a nation name with its flag, falling back to "-" when the name is null or empty. It hides
 * the flag when there is no positive nation id or the caller turns the flag off.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FlagAndText : WidgetBase
{
    [SerializeField]
    private TextMeshProUGUI text;
    [SerializeField]
    private Image flag;

    public void Init(Game game, string nationName, int nationId, bool showFlag = true)
    {
        text.text = !string.IsNullOrEmpty(nationName) ? nationName : "-";

        if (nationId > 0 && showFlag)
        {
            flag.sprite = game.SpritePool.GetFlagSprite(nationId);
        }
        else
        {
            flag.gameObject.SetActive(false);
        }
    }
}
