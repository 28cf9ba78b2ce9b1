/*
 * Fills the player search tab: for each player it creates a PlayerItem under elementsParent, sets
 * the item's search source and records it in elementsList.
 */
using System.Collections.Generic;

using UnityEngine;

public class SearchScreenPlayerTab : SearchScreenBaseTab 
{
    public override void Init ()
    {
        base.Init ();
    }

    protected override void AddPlayers(List<Player> players)
    {
        // The flag is read once from the owning SearchScreen; any other owner leaves it false, so
        // its items are tagged AFTER_SEARCH_REQUEST.
        bool isApiLinkFeedbackEnabled = false;
        if(ScreenOwner is SearchScreen) {
            isApiLinkFeedbackEnabled = (ScreenOwner as SearchScreen).ApiLinkFeedbackEnabled;
        }

        foreach(Player player in players) {
            PlayerItem item = UiUtilities.AddPlayerItem(game, player, elementsParent, false, false, false);

            if(isApiLinkFeedbackEnabled) {
                item.SearchSource = GameConstants.SEARCH_SOURCE.API_LINK_FEEDBACK;
            }
            else {
                item.SearchSource = GameConstants.SEARCH_SOURCE.AFTER_SEARCH_REQUEST;
            }

            elementsList.Add(item);
        }
    }
}
