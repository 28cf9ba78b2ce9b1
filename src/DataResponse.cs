using System.Collections.Generic;

/// <summary>
/// Data container for full response from server
/// </summary>
[System.Serializable]
public class DataResponse
{
    //
    // Response types
    //

    /// <summary>
    /// Types of responses
    /// </summary>
    public DataResponseTypes ResponseTypes;

    //
    // Responses
    //

    /// <summary>
    /// Players return from server
    /// </summary>
    public List<Player> Players;

    /// <summary>
    /// Clubs return from server
    /// </summary>
    public List<Club> Clubs;

    /// <summary>
    /// Nations return from server
    /// </summary>
    public List<Nation> Nations;

    /// <summary>
    /// UserData return from server
    /// </summary>
    public UserData UserData;

    /// <summary>
    /// PlayerExpiryDates return from server
    /// </summary>
    public List<ExpiryDate> PlayerExpiryDates;

    /// <summary>
    /// UserTokens return from server
    /// </summary>
    public UserTokens UserTokens;

    /// <summary>
    /// User price list return from server
    /// </summary>
    public List<TokenRule> PriceList;

    /// <summary>
    /// Lists return from server
    /// </summary>
    public List<DynamicList> Lists;

    /// <summary>
    /// Rules return from server
    /// </summary>
    public List<Rule> Rules;

    /// <summary>
    /// The flat int fields in DataResponseTypes hold values from the enums declared just above each
    /// of them.
    /// </summary>
    public int Api;

    public void InitPlayers()
    {
        // The second test never changes the result once the null check has passed.
        if (null != Players && !Players.Equals(null))
        {
            foreach (Player player in Players)
            {
                // Every player is prepared once the response has been parsed.
                player.Init();
            }
        }
        
    }
}

[System.Serializable]
public class DataResponseTypes
{
    /// <summary>
    /// Each enum's values are stored as plain ints in the field that follows it, because
    /// JsonUtility reads numbers from the server. Keep the enum order matching the server's codes.
    /// </summary>
    public enum PLAYERS_RESPONSE_TYPE
    {
        NONE,
        NORMAL,
        TOO_MANY_RESULTS,
        TOO_MANY_RESULTS_WITH_SUGGESTIONS,
        CAPTAINS
    }
    /// <summary>
    /// Response from player request
    /// </summary>
    public int Players;

    public enum CLUBS_RESPONSE_TYPE
    {
        NONE,
        NORMAL,
        TOO_MANY_RESULTS,
        TOO_MANY_RESULTS_WITH_SUGGESTIONS,
        RUMOURS
    }
    /// <summary>
    /// Response from clubs request
    /// </summary>
    public int Clubs;

    public enum NATIONS_RESPONSE_TYPE
    {
        NONE,
        NORMAL
    }
    /// <summary>
    /// Response from nations request
    /// </summary>
    public int Nations;

    public enum USER_DATA_RESPONSE_TYPE
    {
        NONE,
        NORMAL,
        NOT_FOUND
    }
    /// <summary>
    /// Response from userData request
    /// </summary>
    public int UserData;

    public enum ERROR_RESPONSE_TYPE
    {
        NONE,
        ACCESS_DENIED,
        FREE_PLAYER_EXPIRED
    }
    /// <summary>
    /// Response from any other normal request
    /// </summary>
    public int Errors;

    public enum PLAYER_EXPIRY_DATES_RESPONSE_TYPE
    {
        NONE,
        NORMAL
    }
    /// <summary>
    /// Response from player expiry dates request
    /// </summary>
    public int PlayerExpiryDates;

    public enum USER_TOKENS_RESPONSE_TYPE
    {
        NONE,
        NORMAL,
        ERROR,
        TOKENS_PRICE_MISMATCH
    }
    /// <summary>
    /// Response from userTokens request
    /// </summary>
    public int UserTokens;

    public enum LISTS_RESPONSE_TYPE
    {
        NONE,
        NORMAL
    }
    /// <summary>
    /// Response from lists request
    /// </summary>
    public int Lists;

    public enum RULES_RESPONSE_TYPE
    {
        NONE,
        NORMAL
    }
    /// <summary>
    /// Response from Rules request
    /// </summary>
    public int Rules;

    public enum SEARCH_RESPONSE_TYPE
    {
        NONE,
        NORMAL
    }
    /// <summary>
    /// Response from search request
    /// </summary>
    public int Search;
}
