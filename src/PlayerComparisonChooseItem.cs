/*
 * A list entry that offers a second player to compare against an already chosen first player. Its
 * base item holds the second player, so the inherited `player` field is that candidate. A locked
 * candidate opens a paywall instead of the comparison.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerComparisonChooseItem : PlayerItemBase
{
    [Header("Player Comparison Choose Item")]
    [SerializeField] GameObject lockedIconObject;

    private Player player1;
    private bool isPlayer2Locked;

    /// <summary>
    /// The parameter order is player2 then player1, and only player2 is passed to the base, which
    /// also wires the click handler.
    /// </summary>
    public void Init(Game game, Player player2, Player player1, bool isPlayer2Locked)
    {
        base.Init(game, player2);

        this.player1 = player1;
        this.isPlayer2Locked = isPlayer2Locked;

        if (isPlayer2Locked)
        {
            lockedIconObject.SetActive(true);
        }
        else
        {
            lockedIconObject.SetActive(false);
        }
    }

    /// <summary>
    /// Replaces the base click, so no player search or click event is raised from this item.
    /// </summary>
    protected override void OnPlayerClicked()
    {
        if (isPlayer2Locked)
        {
            // A locked candidate opens the paywall dialog for that candidate's id, not for
            // player1.
            game.UiManager.ShowPaywallDialog(player.StaffID);
        }
        else
        {
            // Opens the comparison with the first player on the left and the clicked candidate on
            // the right.
            game.UiManager.ShowPlayerComparisonScreen(player1, player, -1);
        }
    }
}
