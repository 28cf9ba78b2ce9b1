/*
 * Builds a club row for search results, painting the club's colours onto a logo block. Clicking
 * the row searches for the club, tagged with the current SearchSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClubSearchElement : ClubElementBase
{
	[SerializeField]
	private Image logoBlock;

    public GameConstants.SEARCH_SOURCE SearchSource { get; set; }

    public override void Init(Game game, Club club, ClubElementCallback onClickCallback = null)
    {
		base.Init(game, club, onClickCallback);        
       
        // Init resets the source to NONE, so a caller that wants another source must set
        // SearchSource after calling Init.
        SearchSource = GameConstants.SEARCH_SOURCE.NONE;
		UiUtilities.AddClubColoursToClubLogoBlock (club, logoBlock);
	}    

    protected override void ClubClicked()
    {
        game.GameRequester.PerformSearchForClubId(club.ClubID, 1, SearchSource, -1);
    }
}
