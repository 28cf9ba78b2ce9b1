/*
 * Styles and wires a pair of compare buttons, one for each player on a comparison screen. For each
 * player, Init looks up that player's background and text colours and applies them to the button,
 * its outline and its icon. It then adds a click handler that reports which player was chosen.
 * OnDestroy removes those handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerComparisonCompareButtons : WidgetBase
{
    [SerializeField] Button player1CompareButton = null;
    [SerializeField] Image player1CompareOutline = null;
    [SerializeField] Image player1CompareIcon = null;
    [SerializeField] Button player2CompareButton = null;
    [SerializeField] Image player2CompareOutline = null;
    [SerializeField] Image player2CompareIcon = null;

    /// <summary>
    /// Handlers are added rather than replaced, so each call to Init adds another click handler to
    /// each button.
    /// </summary>
    public void Init(Game game, Player player1, Player player2)
    {
        Color backgroundColor;
        Color textColor;

        UiUtilities.GetBackgroundAndTextColours(player1, out backgroundColor, out textColor);
        UiUtilities.ChangeProfileButtonColours(backgroundColor, textColor, player1CompareButton, player1CompareOutline, player1CompareIcon);

        player1CompareButton.onClick.AddListener(delegate { PlayerUiUtilities.OnPlayerComparedClicked(game, player1); });

        // The same two colour variables are reused for player 2; they are overwritten by this call
        // before being applied.
        UiUtilities.GetBackgroundAndTextColours(player2, out backgroundColor, out textColor);
        UiUtilities.ChangeProfileButtonColours(backgroundColor, textColor, player2CompareButton, player2CompareOutline, player2CompareIcon);

        player2CompareButton.onClick.AddListener(delegate { PlayerUiUtilities.OnPlayerComparedClicked(game, player2); });
    }

    /// <summary>
    /// Clears every listener on both buttons, including any that were added from outside this
    /// class.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        player1CompareButton.onClick.RemoveAllListeners();
        player2CompareButton.onClick.RemoveAllListeners();
    }
}
