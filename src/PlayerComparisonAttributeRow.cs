/*
 * Extends the attribute row to set two players' values side by side, with arrows that mark which
 * value is higher or lower.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerComparisonAttributeRow : PlayerAttributeRow
{
    [Header("Player Comparison Attribute Row")]
    [SerializeField] Image attribute2ImageValue = null;
    [SerializeField] TextMeshProUGUI attribute2TextValue = null;
    [SerializeField] Image player1Arrow = null;
    [SerializeField] Image player2Arrow = null;
    public void Init(Game game, string name, byte value1, byte value2)
    {
        // The base Init fills the name and the first player's side; only the second player's
        // value, colour and arrows are set here.
        Init(game, name, value1);

        attribute2TextValue.text = (value2 == 0) ? "?" : string.Format("{0}", value2);
        attribute2ImageValue.color = GetAttributeColour(value2);

        // The two raw byte values are passed to the helper, which chooses and sets both arrow
        // images.
        PlayerUiUtilities.PlayerComparisonPopulateArrows(game.SpritePool, value1, value2, player1Arrow, player2Arrow);
    }
}
