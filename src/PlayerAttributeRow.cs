/*
 * Shows one player attribute as a label, a number and a colour band, where a value of 0 means the
 * attribute is unknown. Init writes the name and the value text, then asks GetAttributeColour for
 * the band colour. Subclasses reuse GetAttributeColour to colour extra values in the same way.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerAttributeRow : WidgetBase
{
    [Header("Player Attribute Row")]
    [SerializeField] protected TextMeshProUGUI attributeName = null;
    [SerializeField] protected Image attributeImageValue = null;
    [SerializeField] protected TextMeshProUGUI attributeTextValue = null;
    
    protected Game game;

    public void Init(Game game, string name, byte value)
    {
        this.game = game;

        attributeName.text = name;
        // A zero value shows "?" instead of a number, to match the no-attribute colour below.
        attributeTextValue.text = (value == 0) ? "?" : string.Format("{0}", value);
        attributeImageValue.color = GetAttributeColour(value);
    }

    /// <summary>
    /// Checks the thresholds from top to normal and returns the colour of the first one the value
    /// reaches; values below all of them get the bad colour.
    /// </summary>
    protected Color GetAttributeColour(byte value)
    {
        Color colour = new Color(0f, 0f, 0f);

        // Zero returns early, so an unknown attribute never falls through to the bad band.
        if (value == 0)
        {
            colour = GameConstants.PLAYER_NO_ATTRIBUTE_COLOUR;
            return colour;
        }

        if (value >= GameConstants.PLAYER_TOP_ATTRIBUTE)
        {
            colour = GameConstants.PLAYER_TOP_ATTRIBUTE_COLOUR;
        }
        else if (value >= GameConstants.PLAYER_GOOD_ATTRIBUTE)
        {
            colour = GameConstants.PLAYER_GOOD_ATTRIBUTE_COLOUR;
        }
        else if (value >= GameConstants.PLAYER_NORMAL_ATTRIBUTE)
        {
            colour = GameConstants.PLAYER_NORMAL_ATTRIBUTE_COLOUR;
        }
        else
        {
            colour = GameConstants.PLAYER_BAD_ATTRIBUTE_COLOUR;
        }

        return colour;
    }
}
