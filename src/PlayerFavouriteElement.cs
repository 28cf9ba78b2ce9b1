/*
 * A favourites-list row whose body opens the player's profile through a search. Its star button
 * starts removal of the player from favourites after a confirmation dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerFavouriteElement : PlayerElementBase
{
    [SerializeField] Button favouriteButton = null;

    public void Init(Game game, Player player)
    {
        // Passes PlayerClicked as the row's click action to the base Init.
        Init(game, player, PlayerClicked);
        favouriteButton.onClick.AddListener(OnFavouriteClicked);
    }

    private void PlayerClicked()
    {
        // The search is made with SEARCH_SOURCE.NONE, so this click carries no source for
        // tracking.
        game.GameRequester.PerformSearchForPlayerId(player.StaffID, 1, GameConstants.SEARCH_SOURCE.NONE, -1);
    }

    /// <summary>
    /// The button only handles removal: if the player is not in the stored favourites, the click
    /// does nothing.
    /// </summary>
    private void OnFavouriteClicked()
    {
        if (IOHelper.IsPlayerInFavouritePlayersList(Game.userData, player.StaffID))
        {
            UiUtilities.ShowFavouritePlayerConfirmationDialog(player, game.UiManager, LocalisationManager.Instance.GetFavouritesString("RemovePlayerConfirmation"),
                delegate
                {
                    // Removal happens only when the dialog is confirmed; this row passes false
                    // where PlayerFavouriteItem passes true.
                    game.RemoveFavouritePlayer(player.StaffID, false);
                });
        }
    }

    protected override void OnDestroy()
    {
        favouriteButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
