/*
 * Fills the club search tab: for each club it creates a ClubItem under elementsParent, sets the
 * item's search source and records it in elementsList.
 */
using System.Collections.Generic;

using UnityEngine;

public class SearchScreenClubTab : SearchScreenBaseTab 
{
    public override void Init ()
    {
        base.Init ();
    }

    protected override void AddClubs(List<Club> clubs)
    {
        // An owner other than SearchScreen leaves this false, so its items are tagged
        // AFTER_SEARCH_REQUEST rather than API_LINK_FEEDBACK.
        bool isApiLinkFeedbackEnabled = false;
        if(ScreenOwner is SearchScreen) {
            isApiLinkFeedbackEnabled = (ScreenOwner as SearchScreen).ApiLinkFeedbackEnabled;
        }

        foreach(Club club in clubs) {
            ClubItem item = UiUtilities.AddClubItem(game, club, elementsParent);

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
