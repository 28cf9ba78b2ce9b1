/*
 * Adds one player item per player under the list's parent and tracks each item in elementsList.
 */
using System.Collections.Generic;
using UnityEngine;

public class BirthdaysTab : GenericListTab
{
    protected override void AddPlayers(List<Player> players)
    {
        foreach (Player player in players)
        {
            PlayerItem playerItem = UiUtilities.AddPlayerItem(game, player, elementsParent, false, false, true);
            elementsList.Add(playerItem);
        }
    }
}
