/*
 * Lists advanced search results by adding one PlayerItem per player, in list order, under
 * elementsParent and tracking each in elementsList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdvancedSearchResultsTab : GenericListTab
{
    protected override void AddPlayers(List<Player> players)
    {
		foreach (Player player in players)
		{
            PlayerItem playerItem = UiUtilities.AddPlayerItem(game, player, elementsParent, false, false, false);
            elementsList.Add(playerItem);
		}
    }
}
