/*
 * A titled list of players that shows at most maxPlayersDisplay entries from whatever list it is
 * given. Each Add method first lowers the cap to the list length, then creates one item per entry.
 * Transfers, rumours and plain players differ only in the flags passed to
 * UiUtilities.AddPlayerItem. AddFeaturedObjects also accepts clubs mixed in with players.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerListContainer : PlayerContainerBase
{
    /// <summary>
    /// Stays 0 unless the four-argument Init is used; with 0, every Add method adds nothing.
    /// </summary>
    int maxPlayersDisplay = 0;

    public void Init(Game game, string title, string icon, int maxPlayersDisplay)
    {
        Init(game, title, icon);

        this.maxPlayersDisplay = maxPlayersDisplay;
    }

    /// <summary>
    /// The field itself is lowered, so after a 3-item list the cap stays 3 for any later, longer
    /// list.
    /// </summary>
    private void CalculateMaxPlayersDisplay(List<Player> players)
    {
        if (maxPlayersDisplay > players.Count)
        {
            maxPlayersDisplay = players.Count;
        }
    }

    public override void AddPlayers(List<Player> players)
    {
        CalculateMaxPlayersDisplay(players);

        for (int i = 0; i < maxPlayersDisplay; i++)
        {
            Player player = players[i];

            // All three flags are false for a plain player list.
            UiUtilities.AddPlayerItem(game, player, playersParent, false, false, false);
        }
    }

    public override void AddPlayerTransfers(List<Player> playerTransfers)
    {
        CalculateMaxPlayersDisplay(playerTransfers);

        for (int i = 0; i < maxPlayersDisplay; i++)
        {
            Player player = playerTransfers[i];

            // Transfers pass true for the first flag only.
            UiUtilities.AddPlayerItem(game, player, playersParent, true, false, false);
        }
    }

    public override void AddPlayerRumours(List<Player> playerRumours)
    {
        CalculateMaxPlayersDisplay(playerRumours);

        for (int i = 0; i < maxPlayersDisplay; i++)
        {
            Player player = playerRumours[i];

            // Rumours pass true for the first two flags.
            UiUtilities.AddPlayerItem(game, player, playersParent, true, true, false);
        }
    }

    public void AddFeaturedObjects(List<ObjectBase> featuredData)
    {
        // Clamped the same way as CalculateMaxPlayersDisplay, which takes only player lists.
        if (maxPlayersDisplay > featuredData.Count)
        {
            maxPlayersDisplay = featuredData.Count;
        }

        for (int i = 0; i < maxPlayersDisplay; i++)
        {
            // Entries that are neither a Player nor a Club are skipped but still count toward the
            // cap.
            if (featuredData[i] is Player)
            {
                UiUtilities.AddPlayerItem(game, featuredData[i] as Player, playersParent, false, false, false);
            }
            else if (featuredData[i] is Club)
            {
                UiUtilities.AddClubItem(game, featuredData[i] as Club, playersParent);
            }
        }
    }
}
