/*
 * Carries optional values for a screen: ids, search settings, match and table data, advanced
 * search results and two players; unset fields keep their defaults.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class NavigationParameters
{
    #region Properties
    public int playerId;
    public int clubId;
    public int nationId;
    public int tabSuffix;
    /// <summary>
    /// Starts empty rather than null, unlike the other reference fields.
    /// </summary>
    public string searchString = string.Empty;
    public bool uniqueSearchResult;
    public DynamicList dynamicList;
    public FootballDataMatch footballDataMatch;
    public FootballDataTableInfo[] footballDataTableInfoArray;
    public int footballDataCountryId;
    public bool apiLinkSearchScreenEnabled;
    public bool apiLinkSearchScreenIsPlayer;
    public AdvancedSearchData advancedSearchData;
    public DataResponseTypes.PLAYERS_RESPONSE_TYPE advancedSearchResponseType;
    public List<Player> advancedSearchPlayers;
    public Player player1;
    public Player player2;

    #endregion
}
