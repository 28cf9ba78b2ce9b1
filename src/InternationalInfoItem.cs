/*
 * Fills one row of a player's international record. The flag is looked up from the nation ID, the
 * name is shown as given, and apps and goals appear as plain integers.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InternationalInfoItem : WidgetBase
{
    [SerializeField]
    Image nationFlag;

    [SerializeField]
    TextMeshProUGUI nationNameText;

    [SerializeField]
    TextMeshProUGUI appsText;

    [SerializeField]
    TextMeshProUGUI goalsText;

    public void Init(Game game, int nationId, string nationName, int apps, int goals)
    {
        nationFlag.sprite = game.SpritePool.GetFlagSprite(nationId);
        nationNameText.text = nationName;
        appsText.text = string.Format("{0}", apps);
        goalsText.text = string.Format("{0}", goals);
    }
}
