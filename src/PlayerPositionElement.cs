/*
 * Shows one playing position as its localised label on a background in that position's colour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerPositionElement : WidgetBase
{
    [SerializeField] TextMeshProUGUI positionText = null;
    [SerializeField] Image background = null;

    public void Init(PlayerPosition playerPosition)
    {
        positionText.text = playerPosition.LocalisedString;
        background.color = playerPosition.Colour;
    }
}
