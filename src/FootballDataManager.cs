/*
 * Keeps the names the user last picked for linking and fetches match events through the game's web
 * services helper; Init must run before GetMatchData because the request goes through the stored
 * game.
 */
using UnityEngine;

public sealed class FootballDataManager
{
    private Game game;

    #region Getters/Setters

    public string LastPlayerNameLinked { get; set; }

    public string LastPlayerLinkedClubName { get; set; }

    public string LastClubNameLinked { get; set; }

    #endregion

    public void Init(Game game)
    {
        this.game = game;
    }
    public delegate void MatchesCallback( FootballDataMatch[] matches );

    public void GetMatchData( int match_id, MatchesCallback callback ) {

        // For match_id 123 this appends '&match_id=123' after the key parameter.
        var apiEventsUrl = FootballDataConstants.FOOTBALL_DATA_GET_EVENTS_URL + "&match_id=" + match_id;

        Debug.Log("{FOOTBALL DATA} URL: " + apiEventsUrl);

        game.WebServicesHelper.GetFootballData(apiEventsUrl, callback);
    }

    public FootballDataManager()
    {
    }
}
