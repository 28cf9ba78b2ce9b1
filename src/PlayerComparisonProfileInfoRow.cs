/*
 * Fills one row of a profile comparison: a label plus one text value for each player. One Init
 * overload draws up or down arrows from numeric comparison values. The other shows nation flags
 * for each player and hides the arrows. Both overloads write the label and the values through the
 * same helper.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerComparisonProfileInfoRow : WidgetBase
{
    [Header("Player Comparison Profile Info Row")]
    [SerializeField] TextMeshProUGUI infoNameText = null;
    [SerializeField] TextMeshProUGUI player1ValueText = null;
    [SerializeField] TextMeshProUGUI player2ValueText = null;
    [SerializeField] Image player1Arrow = null;
    [SerializeField] Image player2Arrow = null;
    [SerializeField] Image player1NationFlag = null;
    [SerializeField] Image player2NationFlag = null;

    /// <summary>
    /// The displayed strings and the compared numbers are separate, so formatted text such as a
    /// height with units can still be ranked. If both compare values are left at 0, the arrow
    /// helper gets equal inputs.
    /// </summary>
    public void Init(Game game, string name, string value1, string value2, double value1Compare = 0, double value2Compare = 0)
    {
        PopulateNameAndValues(name, value1, value2);

        // This overload never touches the flag images, so they keep whatever active state they
        // already have.
        PlayerUiUtilities.PlayerComparisonPopulateArrows(game.SpritePool, value1Compare, value2Compare, player1Arrow, player2Arrow);
    }

    /// <summary>
    /// Used for the nationality row, where there is no ordering to show.
    /// </summary>
    public void Init(Game game, string name, int nation1, int nation2, string value1, string value2)
    {
        PopulateNameAndValues(name, value1, value2);

        player1NationFlag.gameObject.SetActive(true);
        player1NationFlag.sprite = game.SpritePool.GetFlagSprite(nation1);

        player2NationFlag.gameObject.SetActive(true);
        player2NationFlag.sprite = game.SpritePool.GetFlagSprite(nation2);

        // The arrows are hidden here because nations are not ranked against each other.
        player1Arrow.gameObject.SetActive(false);
        player2Arrow.gameObject.SetActive(false);
    }

    private void PopulateNameAndValues(string name, string value1, string value2)
    {
        infoNameText.text = name;
        player1ValueText.text = value1;
        player2ValueText.text = value2;
    }
}
