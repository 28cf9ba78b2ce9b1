/*
 * A player item for a player on a free timed unlock. While the unlock runs, it shows the time
 * remaining each frame. When the countdown turns negative, the item marks the player as expired
 * and sends a request with the player's id.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerUnlockedItem : PlayerItemBase
{
    [Header("Player Unlocked Item")]
    [SerializeField] TextMeshProUGUI unlockedTimeText = null;
    [SerializeField] Image unlockedTimeImage = null;

    public override void Init(Game game, Player player)
    {
        base.Init(game, player);
    }

    /// <summary>
    /// Checked every frame, so the remaining time stays current with no separate timer.
    /// </summary>
    protected void Update()
    {
        if (game.IsFreePlayer(player.StaffID))
        {
            UpdateFreePlayer();
        }
    }

    private void UpdateFreePlayer()
    {
        TimeSpan countdown = game.GetFreePlayerCountdown(player.StaffID);

        // A countdown of exactly zero ticks falls through both branches, so that frame does
        // nothing.
        if (countdown.Ticks > 0)
        {
            PlayerUiUtilities.UpdateUnlockedTimeRemaining(countdown, unlockedTimeText, unlockedTimeImage);
        }
        else if (countdown.Ticks < 0)
        {
            // Expiry is recorded locally first, then the request is sent with operation code 3.
            game.FreePlayerExpired(player.StaffID);
            game.GameRequester.RequestOperationFreePlayers(player.StaffID, 3);
        }
    }

    /// <summary>
    /// Floors the total hours: 30 minutes gives 0 and the bad colour, 1 hour 30 minutes gives 1 and
    /// the normal colour, and 2 hours or more gives the good colour.
    /// </summary>
    private void UpdateTimeRemainingBackground(TimeSpan countdown)
    {
        int hours = (int)Math.Floor(countdown.TotalHours);

        if (hours < 1)
        {
            unlockedTimeImage.color = GameConstants.PLAYER_BAD_ATTRIBUTE_COLOUR;
        }
        else if (hours >= 2)
        {
            unlockedTimeImage.color = GameConstants.PLAYER_GOOD_ATTRIBUTE_COLOUR;
        }
        else
        {
            unlockedTimeImage.color = GameConstants.PLAYER_NORMAL_ATTRIBUTE_COLOUR;
        }
    }
}
