/*
 * Holds the fixed request pieces and numeric ids for a football data web API. The base address, an
 * action parameter and the key parameter are joined into ready request URLs. Callers then append
 * the '&'-prefixed filter parameters with their values. Country and competition ids are grouped as
 * sets for membership tests and as one ordered list, and two strings give the card-type values.
 */
using System.Collections.Generic;

public static class FootballDataConstants
{
    public const string FOOTBALL_DATA_URL = "https://apifootball.com/api/";
    public const string FOOTBALL_DATA_API_KEY = "&APIkey=YOUR_API_KEY";

    public const string FOOTBALL_DATA_GET_EVENTS_PARAM = "?action=get_events";
    /// <summary>
    /// Const strings joined with + are folded at compile time, giving base, then the single
    /// '?action=get_events', then the key parameter. Because the query already holds its '?', every
    /// parameter appended later must begin with '&amp;', as all the *_PARAM constants below do.
    /// </summary>
    public const string FOOTBALL_DATA_GET_EVENTS_URL = FOOTBALL_DATA_URL + FOOTBALL_DATA_GET_EVENTS_PARAM + FOOTBALL_DATA_API_KEY;

    public const string FOOTBALL_DATA_GET_STANDINGS_PARAM = "?action=get_standings";
    public const string FOOTBALL_DATA_GET_STANDINGS_URL = FOOTBALL_DATA_URL + FOOTBALL_DATA_GET_STANDINGS_PARAM + FOOTBALL_DATA_API_KEY;

    public const string FOOTBALL_DATA_COUNTRY_ID_PARAM = "&country_id=";
    public const string FOOTBALL_DATA_LEAGUE_ID_PARAM = "&league_id=";
    public const string FOOTBALL_DATA_MATCH_ID_PARAM = "&match_id=";

    public const string FOOTBALL_DATA_FROM_PARAM = "&from=";
    public const string FOOTBALL_DATA_TO_PARAM = "&to=";

    public const int FOOTBALL_DATA_ENGLAND_ID = 169;
    public const int FOOTBALL_DATA_ITALY_ID = 170;
    public const int FOOTBALL_DATA_SPAIN_ID = 171;
    public const int FOOTBALL_DATA_FRANCE_ID = 173;
    public const int FOOTBALL_DATA_GERMANY_ID = 172;
    public const int FOOTBALL_DATA_NETHERLANDS_ID = 174;

 
    public const int FOOTBALL_DATA_CHAMPIONS_LEAGUE_ID = 163;
    public const int FOOTBALL_DATA_EUROPA_LEAGUE_ID = 164;

    /// <summary>
    /// Static readonly rather than const because a collection instance cannot be a constant. The
    /// set itself is still mutable, so any Add or Remove is seen by every user. It holds eight ids:
    /// the six country ids plus the CHAMPIONS_LEAGUE and EUROPA_LEAGUE ids.
    /// </summary>
    public static readonly HashSet<int> FOOTBALL_DATA_COUNTRIES = new HashSet<int>
    {
        FOOTBALL_DATA_ENGLAND_ID
        , FOOTBALL_DATA_ITALY_ID
        , FOOTBALL_DATA_SPAIN_ID
        , FOOTBALL_DATA_FRANCE_ID
        , FOOTBALL_DATA_GERMANY_ID
        , FOOTBALL_DATA_NETHERLANDS_ID
        , FOOTBALL_DATA_CHAMPIONS_LEAGUE_ID
        , FOOTBALL_DATA_EUROPA_LEAGUE_ID
    };

    public const int FOOTBALL_DATA_ENGLAND_PREMIER_LEAGUE_ID = 62;
    public const int FOOTBALL_DATA_ENGLAND_CHAMPIONSHIP_ID = 63;
    public const int FOOTBALL_DATA_ENGLAND_LEAGUE_1_ID = 64;
    public const int FOOTBALL_DATA_ENGLAND_LEAGUE_2_ID = 65;
    public const int FOOTBALL_DATA_ENGLAND_FA_CUP_ID = 69;
    public const int FOOTBALL_DATA_ENGLAND_CAPITAL_ONE_CUP_ID = 70;

    public const int FOOTBALL_DATA_SPAIN_FIRST_DIVISION_ID = 109;
    public const int FOOTBALL_DATA_SPAIN_SECOND_DIVISION_ID = 110;
    public const int FOOTBALL_DATA_SPAIN_COPA_DEL_REY_ID = 115;

    public const int FOOTBALL_DATA_ITALY_SERIE_A_ID = 79;
    public const int FOOTBALL_DATA_ITALY_SERIE_B_ID = 81;
    public const int FOOTBALL_DATA_ITALY_COPPA_ITALIA = 104;

    public const int FOOTBALL_DATA_FRANCE_LIGUE_1_ID = 127;
    public const int FOOTBALL_DATA_FRANCE_LIGUE_2_ID = 128;

    public const int FOOTBALL_DATA_GERMANY_BUNDESLIGA_ID = 117;
    public const int FOOTBALL_DATA_GERMANY_2ND_BUNDESLIGA_ID = 118;

    public const int FOOTBALL_DATA_NETHERLANDS_EREDIVISE_ID = 137;


    /// <summary>
    /// Seventeen competition ids kept only for Contains-style checks; a HashSet keeps no order, and
    /// a repeated id would collapse into one entry.
    /// </summary>
    public static readonly HashSet<int> FOOTBALL_DATA_COMPETITIONS_LIST = new HashSet<int>
    {
        FOOTBALL_DATA_ENGLAND_PREMIER_LEAGUE_ID
        , FOOTBALL_DATA_ENGLAND_CHAMPIONSHIP_ID
        , FOOTBALL_DATA_ENGLAND_LEAGUE_1_ID
        , FOOTBALL_DATA_ENGLAND_LEAGUE_2_ID
        , FOOTBALL_DATA_ENGLAND_FA_CUP_ID
        , FOOTBALL_DATA_ENGLAND_CAPITAL_ONE_CUP_ID
        , FOOTBALL_DATA_SPAIN_FIRST_DIVISION_ID
        , FOOTBALL_DATA_SPAIN_SECOND_DIVISION_ID
        , FOOTBALL_DATA_SPAIN_COPA_DEL_REY_ID
        , FOOTBALL_DATA_ITALY_SERIE_A_ID
        , FOOTBALL_DATA_ITALY_SERIE_B_ID
        , FOOTBALL_DATA_ITALY_COPPA_ITALIA
        , FOOTBALL_DATA_FRANCE_LIGUE_1_ID
        , FOOTBALL_DATA_FRANCE_LIGUE_2_ID
        , FOOTBALL_DATA_GERMANY_BUNDESLIGA_ID
        , FOOTBALL_DATA_GERMANY_2ND_BUNDESLIGA_ID
        , FOOTBALL_DATA_NETHERLANDS_EREDIVISE_ID
    };

    /// <summary>
    /// Twelve of the seventeen ids, kept in a List so their order is preserved. Index 0 is the
    /// Premier League id (62) and the last is the Spain second division id (110). League 1, League
    /// 2, Serie B, Ligue 2 and the 2nd Bundesliga ids appear only in the set above.
    /// </summary>
    public static readonly List<int> FOOTBALL_DATA_COMPETITIONS_PRIORITY_LIST = new List<int>
    {
        FOOTBALL_DATA_ENGLAND_PREMIER_LEAGUE_ID
        , FOOTBALL_DATA_SPAIN_FIRST_DIVISION_ID
        , FOOTBALL_DATA_ITALY_SERIE_A_ID
        , FOOTBALL_DATA_ENGLAND_CHAMPIONSHIP_ID
        , FOOTBALL_DATA_ENGLAND_FA_CUP_ID
        , FOOTBALL_DATA_ENGLAND_CAPITAL_ONE_CUP_ID
        , FOOTBALL_DATA_SPAIN_COPA_DEL_REY_ID
        , FOOTBALL_DATA_ITALY_COPPA_ITALIA
        , FOOTBALL_DATA_GERMANY_BUNDESLIGA_ID
        , FOOTBALL_DATA_FRANCE_LIGUE_1_ID
        , FOOTBALL_DATA_NETHERLANDS_EREDIVISE_ID
        ,FOOTBALL_DATA_SPAIN_SECOND_DIVISION_ID
    };

    /// <summary>
    /// C# string == is ordinal and case-sensitive, so these match only these exact lowercase
    /// spellings.
    /// </summary>
    public const string FOOTBALL_DATA_YELLOW_CARD = "yellowcard";
    public const string FOOTBALL_DATA_RED_CARD = "redcard";
}
