/*
 * Turns each app action into a backend URL and hands it to WebServicesHelper: reads through
 * PerformWebServiceQuery, the advanced search as a POST, and preferences and search sources
 * through NotifyAction, which is given no callback. SetAppUrl has to run with the router's reply
 * before most requests can work, because Query starts from appUrl and KeyedUrl from AppShortUrl
 * and appKey, and all three stay empty until then. Many request methods first clear a "received"
 * flag or set a counter on Game or GameHandler. Tab suffixes, redirect suffixes and the search
 * source travel with the request, so the reply can be routed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds every request to the backend and sends it through WebServicesHelper, with
/// GameHandler.ReceiveQueryResponse as the callback. Each URL carries the device id, the
/// subscription token and the client version. Data requests go to the URL the router hands out;
/// the advanced search, nations list and API link paths go on its short form with its key.
/// </summary>
public class GameRequester : MonoBehaviour
{
    /// <summary>
    /// Set by Init. Every request method reaches through it, so Init must run before any of them.
    /// </summary>
    private Game game;

    // Full data server URL as the router gives it (with "?code=KEY"), and that key
    private string appUrl = string.Empty;
    private string appKey = string.Empty;

    /// <summary>
    /// Scheme, host and port of the app URL, without path or query. Init sets it to empty, and
    /// SetAppUrl replaces it.
    /// </summary>
    public string AppShortUrl
    {
        get; private set;
    }

    public void Init(Game game)
    {
        this.game = game;
        AppShortUrl = string.Empty;
    }

    public void SetAppUrl(string url)
    {
        Uri uri;
        if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
        {
            Debug.LogError("Invalid app URL: " + url);
            return;
        }

        appUrl = url;
        AppShortUrl = uri.GetLeftPart(UriPartial.Authority);

        // IndexOf finds the first "code=" anywhere in the URL, and the + 5 skips those five
        // characters.
        int keyStart = url.IndexOf("code=");
        appKey = string.Empty;
        if (keyStart >= 0)
        {
            appKey = url.Substring(keyStart + 5);
            int keyEnd = appKey.IndexOf('&');
            if (keyEnd >= 0)
            {
                appKey = appKey.Substring(0, keyEnd);
            }
        }
    }

    // Start-up
    public void RequestUrlAndVersion()
    {
        // Cleared before sending, so a true left over from an earlier reply is not taken for this
        // one. This request goes to the router's fixed URL, because appUrl is not known yet.
        game.GameHandler.UrlAndVersionReceived = false;
        Send(GameConstants.SELTADEX_ROUTER_APP_URL + CommonParams(), WebServicesHelper.QUERY_MODE.GET_URL_AND_VERSION);
    }

    public void RequestUserData()
    {
        Query(GameConstants.URL_PARAM_QUERY + "userdata", WebServicesHelper.QUERY_MODE.USER_DATA);
    }

    public void SavePreferences()
    {
        // Reads the static Game.userData. The enum settings are sent as their integer values, and
        // only the language string is escaped.
        UserPreferencesData preferences = Game.userData.preferencesData;
        string parameters = GameConstants.URL_PARAM_QUERY + "prefs" +
            GameConstants.URL_PARAM_LANGUAGE + Escape(preferences.language) +
            GameConstants.URL_PARAM_CURRENCY + preferences.currencyId +
            GameConstants.URL_PARAM_UNIT + (int)preferences.units +
            GameConstants.URL_PARAM_WAGE + (int)preferences.wage +
            GameConstants.URL_PARAM_NOTIFICATIONS + (int)preferences.notifications;
        // Sent through NotifyAction with no callback, so no flag is cleared and no reply is routed
        // back.
        game.WebServicesHelper.NotifyAction(appUrl + CommonParams() + parameters);
    }

    public void RequestUserFavouriteClubs(int tabSuffix, int redirectTabSuffix)
    {
        game.GameHandler.UserFavouriteClubsReceived = false;
        Query(ListParam(GameConstants.USER_FAVOURITE_CLUBS_LIST_NAME), WebServicesHelper.QUERY_MODE.USER_FAVOURITE_CLUBS, tabSuffix, redirectTabSuffix);
    }

    public void RequestUserFavouritePlayers(int tabSuffix, int redirectTabSuffix)
    {
        game.GameHandler.UserFavouritePlayersReceived = false;
        Query(ListParam(GameConstants.USER_FAVOURITE_PLAYERS_LIST_NAME), WebServicesHelper.QUERY_MODE.USER_FAVOURITE_PLAYERS_GET, tabSuffix, redirectTabSuffix);
    }

    /// <summary>
    /// Adds each locally saved favourite player on the server; the counters end Game's wait once
    /// every reply is in.
    /// </summary>
    public void SaveLocalFavouritePlayersToServer()
    {
        // Copies the list, or an empty one when it is null, so the loop runs over a snapshot. The
        // counters are set before any request goes out, and with no favourites the count to
        // receive is 0.
        List<Player> favouritePlayers = new List<Player>(Game.userData.favouritePlayers ?? new List<Player>());

        game.GameHandler.UserFavouritePlayersToSave = false;
        game.GameHandler.UserFavouritePlayersToSaveReceived = 0;
        game.GameHandler.UserFavouritePlayersToSaveToReceive = favouritePlayers.Count;

        for (int i = 0; i < favouritePlayers.Count; i++)
        {
            RequestOperationFavouritePlayer(favouritePlayers[i].StaffID, 1, WebServicesHelper.QUERY_MODE.USER_FAVOURITE_PLAYERS_SAVE);
        }
    }

    public void RequestUserTokens()
    {
        // Asks for the balance by sending the balance key with price 0.
        RequestUserTokensOperation(GameConstants.USER_GET_TOKENS_BALANCE_STRING, 0);
    }

    public void RequestUserFreePlayers(int tabSuffix, int redirectTabSuffix)
    {
        game.GameHandler.UserFreePlayersReceived = false;
        Query(ListParam(GameConstants.USER_FREE_PLAYERS_LIST_NAME), WebServicesHelper.QUERY_MODE.USER_FREE_PLAYERS, tabSuffix, redirectTabSuffix);
    }

    public void RequestTrendingPlayers()
    {
        // This flag lives on Game itself, not on GameHandler.
        game.TrendingPlayersReceived = false;
        Query(GameConstants.URL_PARAM_QUERY + "trending", WebServicesHelper.QUERY_MODE.TRENDING_PLAYERS);
    }

    public void RequestCarouselData()
    {
        game.GameHandler.CarouselObjectsReceived = false;
        RequestDynamicList(GameConstants.CAROUSEL_LIST_NAME, WebServicesHelper.QUERY_MODE.CAROUSEL_DATA);
    }

    public void RequestPlayerTransfersData()
    {
        game.GameHandler.PlayerTransfersListReceived = false;
        RequestDynamicList(GameConstants.PLAYER_TRANSFERS_LIST_NAME, WebServicesHelper.QUERY_MODE.PLAYER_TRANSFERS);
    }

    public void RequestPlayerTopTransfersData()
    {
        game.GameHandler.PlayerTopTransfersListReceived = false;
        RequestDynamicList(GameConstants.PLAYER_TOP_TRANSFERS_LIST_NAME, WebServicesHelper.QUERY_MODE.PLAYER_TOP_TRANSFERS);
    }

    public void RequestPlayerRumoursData()
    {
        game.GameHandler.PlayerRumoursListReceived = false;
        RequestDynamicList(GameConstants.PLAYER_RUMOURS_LIST_NAME, WebServicesHelper.QUERY_MODE.PLAYER_RUMOURS);
    }

    /// <summary>
    /// The shared path for named lists. Callers without tabs get -1 for both suffixes.
    /// </summary>
    public void RequestDynamicList(string listName, WebServicesHelper.QUERY_MODE queryMode, int tabSuffix = -1, int redirectTabSuffix = -1)
    {
        Query(ListParam(listName), queryMode, tabSuffix, redirectTabSuffix);
    }

    /// <summary>
    /// Asks for players similar to each of the first favourite players; the handler leaves out the
    /// favourites themselves once the last reply is in. With no favourites the wait ends at once.
    /// </summary>
    public void RequestRecommendedPlayers()
    {
        // Resets before the new count is set, so replies from this round are counted from zero.
        game.ResetRecommendedPlayers();

        List<Player> favouritePlayers = Game.userData.favouritePlayers ?? new List<Player>();
        // Asks for at most the configured number of favourites, taken from the front of the list.
        // With two favourites and a larger limit, the count is 2; with none it is 0 and no request
        // is sent.
        int count = Math.Min(favouritePlayers.Count, GameConstants.NUMBER_OF_FAVOURITE_PLAYERS_FOR_RECOMMENDED_PLAYERS);
        game.RecomendedPlayersToReceive = count;

        for (int i = 0; i < count; i++)
        {
            PerformSearchForSimilarPlayers(favouritePlayers[i].StaffID, WebServicesHelper.QUERY_MODE.RECOMMENDED_SIMILAR_PLAYERS);
        }
    }

    public void RequestPlayerTodaysBirthdays()
    {
        game.GameHandler.PlayerTodaysBirthdaysReceived = false;
        // The date comes from the device's local clock as month and day, so 7 March gives "03-07".
        string url = KeyedUrl(GameConstants.SELTADEX_ADVANCED_SEARCH_URL) + GameConstants.URL_ADV_SEARCH_PARAM_BIRTHDAY + DateTime.Now.ToString("MM-dd");
        Send(url, WebServicesHelper.QUERY_MODE.PLAYER_BIRTHDAYS);
    }

    public void RequestNationNames()
    {
        game.GameHandler.NationNamesReceived = false;
        Send(KeyedUrl(GameConstants.SELTADEX_NATIONS_LIST_URL), WebServicesHelper.QUERY_MODE.NATION_NAMES);
    }

    public void RequestFtuePopularClubs()
    {
        // Each first-run request adds the FT parameter with the value 1.
        Query(ListParam(GameConstants.FTUE_POPULAR_CLUBS) + GameConstants.URL_PARAM_FT + "1", WebServicesHelper.QUERY_MODE.FTUE_POPULAR_CLUBS);
    }

    public void RequestFtuePopularPlayers()
    {
        Query(ListParam(GameConstants.FTUE_POPULAR_PLAYERS) + GameConstants.URL_PARAM_FT + "1", WebServicesHelper.QUERY_MODE.FTUE_POPULAR_PLAYERS);
    }

    public void GetFtueSuggestedClubsByNation(int nationId)
    {
        Query(GameConstants.URL_PARAM_NATION_ID + nationId + GameConstants.URL_PARAM_FT + "1", WebServicesHelper.QUERY_MODE.FTUE_SUGGESTED_CLUBS_BY_NATION);
    }

    public void GetFtueSuggestedPlayersByClub(int clubId)
    {
        Query(GameConstants.URL_PARAM_FAVOURITE_CLUB_ID + clubId + GameConstants.URL_PARAM_FT + "1", WebServicesHelper.QUERY_MODE.FTUE_SUGGESTED_PLAYERS_BY_CLUB);
    }

    // Searches
    public void PerformSearch(string searchString)
    {
        // A null means the words failed validation and the error is already shown, so nothing is
        // sent.
        string parameters = SearchParams(searchString);
        if (parameters != null)
        {
            Query(parameters, WebServicesHelper.QUERY_MODE.NORMAL_SEARCH);
        }
    }

    public void PerformPlayerComparisonChooseSearch(string searchString)
    {
        string parameters = SearchParams(searchString);
        if (parameters != null)
        {
            Query(parameters, WebServicesHelper.QUERY_MODE.PLAYER_COMPARISON_CHOOSE_SEARCH);
        }
    }

    public void PerformFtueChooseFavouriteSearch(string searchString, bool isClub)
    {
        string parameters = SearchParams(searchString);
        if (parameters != null)
        {
            // The same search URL goes out, and isClub only picks which query mode the reply is
            // handled under.
            Query(parameters + GameConstants.URL_PARAM_FT + "1", isClub ? WebServicesHelper.QUERY_MODE.FTUE_CHOOSE_FAVOURITE_CLUB : WebServicesHelper.QUERY_MODE.FTUE_CHOOSE_FAVOURITE_PLAYERS);
        }
    }

    /// <summary>
    /// Tab 1 opens the profile behind a loading dialog; other tabs fetch one tab's data for the
    /// open profile, and tab 9 the clubs rumoured for the player.
    /// </summary>
    public void PerformSearchForPlayerId(int playerId, int tabSuffix = 1, GameConstants.SEARCH_SOURCE SEARCH_SOURCE = GameConstants.SEARCH_SOURCE.NONE, int redirectTabSuffix = -1)
    {
        if (tabSuffix == 1)
        {
            game.UiManager.AddLoadingDialog();
        }
        // The club rumours tab uses its own query mode. The URL has the same shape as for any
        // other tab.
        WebServicesHelper.QUERY_MODE queryMode = (tabSuffix == GameConstants.PLAYER_PROFILE_CLUB_RUMOURS_SUFFIX) ? WebServicesHelper.QUERY_MODE.PLAYER_CLUB_RUMOURS : WebServicesHelper.QUERY_MODE.SPECIFIC_PLAYER;
        Query(GameConstants.URL_PARAM_PLAYER_ID + playerId + GameConstants.URL_PARAM_TAB + tabSuffix, queryMode, tabSuffix, redirectTabSuffix, SEARCH_SOURCE);
    }

    public void PerformSearchForClubId(int clubId, int tabSuffix = 1, GameConstants.SEARCH_SOURCE SEARCH_SOURCE = GameConstants.SEARCH_SOURCE.NONE, int redirectTabSuffix = -1)
    {
        if (tabSuffix == 1)
        {
            game.UiManager.AddLoadingDialog();
        }
        Query(GameConstants.URL_PARAM_CLUB_ID + clubId + GameConstants.URL_PARAM_TAB + tabSuffix, WebServicesHelper.QUERY_MODE.SPECIFIC_CLUB, tabSuffix, redirectTabSuffix, SEARCH_SOURCE);
    }

    public void PerformSearchForNationId(int nationId)
    {
        game.UiManager.AddLoadingDialog();
        // Unlike the player and club searches, a nation search always shows the loading dialog.
        Query(GameConstants.URL_PARAM_NATION_ID + nationId, WebServicesHelper.QUERY_MODE.SPECIFIC_NATION);
    }

    public void PerformSearchForSimilarPlayers(int playerId, WebServicesHelper.QUERY_MODE queryMode)
    {
        Query(GameConstants.URL_PARAM_QUERY + "similar" + GameConstants.URL_PARAM_PLAYER_ID + playerId, queryMode);
    }

    /// <summary>
    /// Four replies, overview and attributes for each player, as PlayerComparisonScreen counts.
    /// </summary>
    public void RequestPlayerComparisonAttributesData(int player1Id, int player2Id)
    {
        RequestPlayerComparisonData(player1Id, player2Id, GameConstants.PLAYER_PROFILE_OVERVIEW_TAB_SUFFIX, GameConstants.PLAYER_PROFILE_ATTRIBUTES_TAB_SUFFIX);
    }

    public void RequestPlayerComparisonProfileData(int player1Id, int player2Id)
    {
        RequestPlayerComparisonData(player1Id, player2Id, GameConstants.PLAYER_PROFILE_INFO_TAB_SUFFIX, GameConstants.PLAYER_PROFILE_HISTORY_TAB_SUFFIX);
    }

    /// <summary>
    /// Sends four queries in the order player 1 first tab, player 1 second tab, player 2 first tab,
    /// player 2 second tab. Each one passes its tab as tabSuffix, so the replies can be told apart.
    /// </summary>
    private void RequestPlayerComparisonData(int player1Id, int player2Id, int firstTab, int secondTab)
    {
        foreach (int playerId in new int[] { player1Id, player2Id })
        {
            foreach (int tab in new int[] { firstTab, secondTab })
            {
                Query(GameConstants.URL_PARAM_PLAYER_ID + playerId + GameConstants.URL_PARAM_TAB + tab, WebServicesHelper.QUERY_MODE.PLAYER_COMPARISON, tab);
            }
        }
    }

    public void PerformAdvancedSearchPost(string json)
    {
        // The JSON goes as the POST body to the keyed URL, with the same callback as the GET
        // requests.
        game.WebServicesHelper.PerformWebServicePost(KeyedUrl(GameConstants.SELTADEX_ADVANCED_SEARCH_URL), json, game.GameHandler.ReceiveQueryResponse, WebServicesHelper.QUERY_MODE.ADVANCED_SEARCH);
    }

    /// <summary>
    /// One word needs 3 to 25 characters. With more words the first word is the first parameter
    /// and the rest the second, each 2 to 25 characters a word.
    /// </summary>
    public static bool ValidateSearchString(string searchString, out string firstParameter, out string secondParameter, out string errorMessage)
    {
        firstParameter = string.Empty;
        secondParameter = string.Empty;
        errorMessage = string.Empty;

        // Spaces and tabs both split words, and empty entries are dropped, so a null, blank or
        // whitespace-only string gives zero words.
        string[] words = (searchString ?? string.Empty).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            errorMessage = "Please enter a name to search.";
            return false;
        }

        // The word count picks the minimum length. The first word that is too short or too long
        // stops the check with its message.
        int minCharacters = (words.Length == 1) ? GameConstants.MIN_CHARACTERS_PER_SEARCH_WORD : GameConstants.MIN_CHARACTERS_PER_SEARCH_WHEN_TWO_WORDS;
        foreach (string word in words)
        {
            if (word.Length < minCharacters)
            {
                errorMessage = string.Format("Please enter at least {0} characters per word.", minCharacters);
                return false;
            }
            if (word.Length > GameConstants.MAX_CHARACTERS_PER_SEARCH_WORD)
            {
                errorMessage = string.Format("Please enter no more than {0} characters per word.", GameConstants.MAX_CHARACTERS_PER_SEARCH_WORD);
                return false;
            }
        }

        firstParameter = words[0];
        // Several spaces between words collapse to one. "Kevin  De Bruyne" gives "Kevin" and "De
        // Bruyne". A single word gives an empty second parameter, which SearchParams leaves out.
        secondParameter = string.Join(" ", words, 1, words.Length - 1);
        return true;
    }

    public bool ShouldAddSearchSource(GameConstants.SEARCH_SOURCE searchSource, int playerId, int clubId)
    {
        // True only when there is a source and at least one positive id.
        return searchSource != GameConstants.SEARCH_SOURCE.NONE && (playerId > 0 || clubId > 0);
    }

    public void NotifySearchSourceForDirectMatch(GameConstants.SEARCH_SOURCE searchSource, int id, bool isPlayerSearch)
    {
        // isPlayerSearch picks the player or club id parameter. The notice goes through
        // NotifyAction on the full app URL.
        string idParam = (isPlayerSearch ? GameConstants.URL_PARAM_PLAYER_ID : GameConstants.URL_PARAM_CLUB_ID) + id;
        game.WebServicesHelper.NotifyAction(appUrl + CommonParams() + GameConstants.URL_PARAM_SOURCE + (int)searchSource + idParam);
    }

    // Operations (1 adds, 3 removes)
    public void RequestOperationFavouritePlayer(int playerId, int operation, WebServicesHelper.QUERY_MODE queryMode)
    {
        Query(ListOperationParams(GameConstants.USER_FAVOURITE_PLAYERS_LIST_NAME, playerId, operation), queryMode);
    }

    /// <summary>
    /// listName is the main clubs list or the other favourite clubs list; the reply is the whole
    /// favourite clubs list, main club marked with element_type 1.
    /// </summary>
    public void RequestOperationFavouriteClub(string listName, int clubId, int operation)
    {
        // Whichever list is changed, the reply is handled as the favourite clubs list.
        Query(ListOperationParams(listName, clubId, operation), WebServicesHelper.QUERY_MODE.USER_FAVOURITE_CLUBS);
    }

    public void RequestOperationFreePlayers(int playerId, int operation)
    {
        Query(ListOperationParams(GameConstants.USER_FREE_PLAYERS_LIST_NAME, playerId, operation), WebServicesHelper.QUERY_MODE.USER_FREE_PLAYERS);
    }

    /// <summary>
    /// operation is a key of the price list and price its value there (negative to spend).
    /// </summary>
    public void RequestUserTokensOperation(string operation, int price)
    {
        // Clears the tokens flag first. When the profile holds no tokens, an empty hash is sent.
        game.GameHandler.UserTokensReceived = false;
        string tokensHash = (Game.userData.profile.tokens != null) ? Game.userData.profile.tokens.Thsh : string.Empty;
        string parameters = GameConstants.URL_PARAM_QUERY + "tokens" +
            GameConstants.URL_PARAM_OPERATION + Escape(operation) +
            GameConstants.URL_PARAM_PRICE + price +
            GameConstants.URL_PARAM_TOKENS_HASH + Escape(tokensHash);
        Query(parameters, WebServicesHelper.QUERY_MODE.USER_TOKENS);
    }

    // API link
    public void ApiLinkFindPlayer(string playerName, string clubName)
    {
        // Find calls pass id 0, so no id parameter is added.
        ApiLink(GameConstants.API_LINK_TYPE_PLAYER, GameConstants.API_LINK_VERB_FIND, playerName, clubName, 0, WebServicesHelper.QUERY_MODE.API_LINK_PLAYER_FIND);
    }

    public void ApiLinkFindClub(string clubName)
    {
        ApiLink(GameConstants.API_LINK_TYPE_CLUB, GameConstants.API_LINK_VERB_FIND, null, clubName, 0, WebServicesHelper.QUERY_MODE.API_LINK_CLUB_FIND);
    }

    public void ApiLinkUpdatePlayer(string playerName, string clubName, int playerId)
    {
        ApiLink(GameConstants.API_LINK_TYPE_PLAYER, GameConstants.API_LINK_VERB_UPDATE, playerName, clubName, playerId, WebServicesHelper.QUERY_MODE.API_LINK_PLAYER_UPDATE);
    }

    public void ApiLinkUpdateClub(string clubName, int clubId)
    {
        ApiLink(GameConstants.API_LINK_TYPE_CLUB, GameConstants.API_LINK_VERB_UPDATE, null, clubName, clubId, WebServicesHelper.QUERY_MODE.API_LINK_CLUB_UPDATE);
    }

    private void ApiLink(string apiType, string apiVerb, string playerName, string clubName, int id, WebServicesHelper.QUERY_MODE queryMode)
    {
        // Every API link call shows a loading dialog before its request is sent.
        game.UiManager.AddLoadingDialog();

        // The player, club and id parts are appended only when present. Names are truncated before
        // they are escaped, so the length limit counts raw characters and not percent-escapes.
        string url = KeyedUrl(GameConstants.SELTADEX_API_LINK_URL) +
            GameConstants.URL_API_LINK_PARAM_API + GameConstants.API_LINK_API_APIFOOTBALL +
            GameConstants.URL_API_LINK_PARAM_API_TYPE + apiType +
            GameConstants.URL_API_LINK_PARAM_API_VERB + apiVerb;
        if (!string.IsNullOrEmpty(playerName))
        {
            url += GameConstants.URL_API_LINK_PARAM_API_PLAYER + Escape(Truncate(playerName));
        }
        if (!string.IsNullOrEmpty(clubName))
        {
            url += GameConstants.URL_API_LINK_PARAM_API_CLUB + Escape(Truncate(clubName));
        }
        if (id > 0)
        {
            url += GameConstants.URL_API_LINK_PARAM_API_ID + id;
        }
        Send(url, queryMode);
    }

    // Helpers
    private string CommonParams()
    {
        // Only the device id is escaped. The token and build number go in as they are.
        return GameConstants.URL_PARAM_UNIQUE_ID + Escape(GameConstants.GetDeviceUniqueIdentifier()) +
            GameConstants.URL_PARAM_FAKE_TOKEN + GameConstants.USER_SUBSCRIBED_FAKE_TOKEN +
            GameConstants.URL_PARAM_CLIENT_VERSION + GameConstants.BUILD_NUMBER;
    }

    // A relative path ending in "code=" on the data server, with its key and the common parameters
    private string KeyedUrl(string path)
    {
        // A plain concatenation: until SetAppUrl succeeds, the short URL and the key are both
        // empty.
        return AppShortUrl + path + appKey + CommonParams();
    }

    private static string ListParam(string listName)
    {
        return GameConstants.URL_PARAM_LIST_NAME + Escape(listName);
    }

    private static string ListOperationParams(string listName, int elementId, int operation)
    {
        // Always in the order list name, element id, operation.
        return ListParam(listName) + GameConstants.URL_PARAM_ELEMENT_ID + elementId + GameConstants.URL_PARAM_OPERATION + operation;
    }

    /// <summary>
    /// The search words as parameters, or null after showing the error on the searching screen.
    /// </summary>
    private string SearchParams(string searchString)
    {
        string firstParameter, secondParameter, errorMessage;
        if (!ValidateSearchString(searchString, out firstParameter, out secondParameter, out errorMessage))
        {
            ShowSearchError(errorMessage);
            return null;
        }

        // Each word part is escaped on its own. The second parameter is added only when validation
        // returned one.
        string parameters = GameConstants.URL_PARAM_SEARCH_1 + Escape(firstParameter);
        if (!string.IsNullOrEmpty(secondParameter))
        {
            parameters += GameConstants.URL_PARAM_SEARCH_2 + Escape(secondParameter);
        }
        return parameters;
    }

    private void ShowSearchError(string errorMessage)
    {
        // The error is shown only on these three screens. On any other screen nothing is shown,
        // though the search is still not sent.
        ScreenBase screen = game.UiManager.GetCurrentScreen();
        if (screen is SearchScreen)
        {
            (screen as SearchScreen).ChangeSearchBarMode(SearchBar.SEARCH_BAR_MODE.WRONG_SEARCH);
            (screen as SearchScreen).SetSearchingText(errorMessage);
        }
        else if (screen is PlayerComparisonChooseScreen)
        {
            (screen as PlayerComparisonChooseScreen).ChangeSearchBarMode(SearchBar.SEARCH_BAR_MODE.WRONG_SEARCH);
            (screen as PlayerComparisonChooseScreen).SetSearchingText(errorMessage);
        }
        else if (screen is FtueChooseFavouritesScreen)
        {
            (screen as FtueChooseFavouritesScreen).ChangeSearchBarMode(SearchBar.SEARCH_BAR_MODE.WRONG_SEARCH);
            (screen as FtueChooseFavouritesScreen).SetSearchingText(errorMessage);
        }
    }

    private void Query(string parameters, WebServicesHelper.QUERY_MODE queryMode, int tabSuffix = -1, int redirectTabSuffix = -1, GameConstants.SEARCH_SOURCE searchSource = GameConstants.SEARCH_SOURCE.NONE)
    {
        // Every data query starts from the full app URL, which already holds the key.
        Send(appUrl + CommonParams() + parameters, queryMode, tabSuffix, redirectTabSuffix, searchSource);
    }

    private void Send(string url, WebServicesHelper.QUERY_MODE queryMode, int tabSuffix = -1, int redirectTabSuffix = -1, GameConstants.SEARCH_SOURCE searchSource = GameConstants.SEARCH_SOURCE.NONE)
    {
        // All GET requests end here, with GameHandler.ReceiveQueryResponse as the callback and
        // Game's AzureAuthToken passed along.
        game.WebServicesHelper.PerformWebServiceQuery(url, game.GameHandler.ReceiveQueryResponse, queryMode, tabSuffix, redirectTabSuffix, game.AzureAuthToken, searchSource);
    }

    private static string Escape(string value)
    {
        // Null becomes empty. EscapeDataString percent-encodes reserved characters, so a space
        // becomes %20 and "&" becomes %26, and a value cannot split the query.
        return Uri.EscapeDataString(value ?? string.Empty);
    }

    private static string Truncate(string value)
    {
        // Keeps the first API_LINK_PARAM_MAX_CHARACTERS characters. ApiLink calls it only for
        // non-empty names.
        return value.Length > GameConstants.API_LINK_PARAM_MAX_CHARACTERS ? value.Substring(0, GameConstants.API_LINK_PARAM_MAX_CHARACTERS) : value;
    }
}
