/// <summary>
/// Collects the app's settings in one static class: feature flags, backend paths and query-string
/// fragments, token and list limits, rating bands, UI colours, prefab paths, sprite names and tab
/// suffix numbers. Apart from one method, every member is a const, a nested enum or a public static
/// field that other code reads directly, so the class has no flow of its own. The one method asks
/// Unity for the device identifier each time it is called. Run-time shared state lives only in the
/// static non-const fields, the fake-token int and the Color values, which any code can reassign.
/// Static initializers run in declaration order, which one pitch colour relies on.
/// </summary>
public static class GameConstants
{
	/// <summary>
	/// PRODUCTION_BUILD and the flags below are const, so each value is copied into every place
	/// that reads it at build time. Changing one takes a rebuild of all code using it, and a branch
	/// guarded by a flag set to false is never taken.
	/// </summary>
	public const bool PRODUCTION_BUILD = true;

	public const bool ENCRYPTION_ENABLED = true; 				// Set encryption flag to true/false

	public const bool ADS_ENABLED = true; 						// Set ads flag to true/false
	/// <summary>
	/// The interstitial flag is its own constant beside ADS_ENABLED; nothing in this class links
	/// the two, so code that needs both on has to test both.
	/// </summary>
	public const bool INTERSTITIAL_ADS_ENABLED = true; 			// Set interstitial ads flag to true/false

	public const bool SOCIAL_MEDIA_ENABLED = false; 			// Set social media flag to true/false

	public const bool TOKENS_SYSTEM_ENABLED = true; 			// Set tokens system flag to true/false

	public const bool PLAYER_RUMOURS_ENABLED = true; 			// Set player rumours flag to true/false

	public const bool FTUE_ENABLED = true; 						// Set FTUE flag to true/false

	public const bool TRENDING_PLAYERS_UNLOCKED = false; 		// Set unlocked trending players flag to true/false

	public const bool ADVANCED_SEARCH_ENABLED = true; 			// Set advanced search flag to true/false

	public const bool FOOTBALL_DATA_ENABLED = false; 			// Set football data flag to true/false
	/// <summary>
	/// The link-training flag is true while FOOTBALL_DATA_ENABLED is false; they are independent
	/// consts, so switching football data off here leaves this one as it is.
	/// </summary>
	public const bool FOOTBALL_DATA_API_LINK_TRAINING_ENABLED = true; // Set football data API link training flag to true/false

	// For quick debug logs in subscription
	public const bool SUBSCRIPTION_SELTADEX_DEBUG_LOGS_ENABLED = false;

	// SeltaDex Router app URL constants
	public const string SELTADEX_ROUTER_APP_SHORT_URL = "https://router.example";
	/// <summary>
	/// The full router URL already carries its own code= query with a key, while the short URL has
	/// no path or query at all. The paths below start with a slash and end in an open code=
	/// parameter, so they fit after the short URL and wait for a key value.
	/// </summary>
	public const string SELTADEX_ROUTER_APP_URL = "https://router.example/api/Router?code=YOUR_ROUTER_FUNCTION_KEY";
	/// <summary>
	/// Because each path already holds the ? of its query, the &amp;-prefixed parameter fragments
	/// further down can follow the key value directly, with no extra separator.
	/// </summary>
	public const string SELTADEX_API_LINK_URL = "/api/apilink?code=";
	public const string SELTADEX_ADVANCED_SEARCH_URL = "/api/advsearch?code=";
	public const string SELTADEX_NATIONS_LIST_URL = "/api/nationslist?code=";

	public const string APP_NAME = "SeltaDex"; 
	public const int BUILD_NUMBER = 1087425; //Criteria: (1000000)2.3.7.15, 2nd dot = 100 in String, 3rd one = 10000, 4th one = 1000000 

	public const string APPLE_APP_ID = "YOUR_APPLE_APP_ID";

	public const string ANDROID_BUNDLE_ID = "com.example.footballdatabase";

	/// <summary>
	/// Both counts are 10 player visits, one for the first interstitial and one for each after it;
	/// being separate constants, changing the first leaves the later gap unchanged.
	/// </summary>
	public const int INITIAL_NUMBER_OF_PLAYERS_VISITED_FOR_INTERSTITIAL_AD = 10;
	public const int NUMBER_OF_PLAYERS_VISITED_FOR_INTERSTITIAL_AD = 10;

	public const string FEEDBACK_EMAIL = "feedback@publisher.example";

	// URL Parameters
	public const string URL_PARAM_UNIQUE_ID = "&uniqueid=";
	/// <summary>
	/// Every fragment starts with &amp; and ends with =, so a query can be built by appending
	/// fragment then value after a path and key. For example, the advanced search path, a key, then
	/// URL_PARAM_SEARCH_1 and a term give /api/advsearch?code=&lt;key&gt;&amp;search1=&lt;term&gt;.
	/// </summary>
	public const string URL_PARAM_SEARCH_1 = "&search1=";
	public const string URL_PARAM_SEARCH_2 = "&search2=";
	public const string URL_PARAM_PLAYER_ID = "&playerid=";
	public const string URL_PARAM_CLUB_ID = "&clubid=";
	public const string URL_PARAM_FAVOURITE_CLUB_ID = "&favclubid=";
	public const string URL_PARAM_NATION_ID = "&nationid=";
	public const string URL_PARAM_COMPETITION_ID = "&clubcompid=";
	public const string URL_PARAM_DYNAMIC_LIST_ID = "&dynlid=";
	public const string URL_PARAM_LANGUAGE = "&favlanguage=";
	public const string URL_PARAM_CURRENCY = "&favcurrency=";
	public const string URL_PARAM_UNIT = "&favunit=";
	public const string URL_PARAM_WAGE = "&favwage=";
	public const string URL_PARAM_NOTIFICATIONS = "&favnotif=";
	public const string URL_PARAM_FAKE_TOKEN = "&fake_token=";
	public const string URL_PARAM_FT = "&ft=";
	public const string URL_PARAM_LIST_NAME = "&listname=";
	public const string URL_PARAM_SOURCE = "&source=";
	public const string URL_PARAM_ELEMENT_ID = "&elid=";
	public const string URL_PARAM_TOKENS_HASH = "&thsh=";
	/// <summary>
	/// CLIENT_TYPE_DEVELOPMENT below is already a string, so it can follow this client-type
	/// fragment without conversion.
	/// </summary>
	public const string URL_PARAM_CLIENT_VERSION = "&clVer=";
	public const string URL_PARAM_CLIENT_TYPE = "&clType=";
	public const string URL_PARAM_QUERY = "&q=";
	public const string URL_PARAM_TAB = "&tab=";
	public const string URL_PARAM_OPERATION = "&op=";
	public const string URL_PARAM_PRICE = "&price=";

	/// <summary>
	/// These link parameters use the same "&amp;name=" form and go on the SELTADEX_API_LINK_URL query.
	/// </summary>
	public const string URL_API_LINK_PARAM_API = "&api=";
	/// <summary>
	/// The type and verb codes further down are strings, so they can follow these api-link
	/// fragments as they are; the summary above already ties these fragments to the api-link path.
	/// </summary>
	public const string URL_API_LINK_PARAM_API_TYPE = "&apitype=";
	public const string URL_API_LINK_PARAM_API_VERB = "&apiverb=";
	public const string URL_API_LINK_PARAM_API_ID = "&apiid=";
	public const string URL_API_LINK_PARAM_API_PLAYER = "&apiplayer=";
	public const string URL_API_LINK_PARAM_API_CLUB = "&apiclub=";

	public const string URL_ADV_SEARCH_PARAM_BIRTHDAY = "&bday=";

	/// <summary>
	/// Reads Unity's SystemInfo.deviceUniqueIdentifier anew on each call and keeps no copy, so
	/// every caller gets whatever Unity reports at that moment.
	/// </summary>
	public static string GetDeviceUniqueIdentifier()
	{
		return UnityEngine.SystemInfo.deviceUniqueIdentifier;
	}

	// Encryption Hashes
	public static int USER_SUBSCRIBED_FAKE_TOKEN = -1;
	/// <summary>
	/// USER_SUBSCRIBED_FAKE_TOKEN above is a mutable static int shared by all code in the process.
	/// It starts at -1, the same as this default, and 42 and 17 below are the other two named
	/// values it can be compared with or set to.
	/// </summary>
	public const int USER_SUBSCRIBED_FAKE_TOKEN_DEFAULT = -1;
	public const int USER_SUBSCRIBED_FAKE_TOKEN_SUBSCRIBED = 42;
	public const int USER_SUBSCRIBED_FAKE_TOKEN_TRENDING_PLAYER = 17;
	public const string USER_GET_TOKENS_BALANCE_STRING = "GETBLNCE";
	public const string USER_ADD_REWARDED_VIDEO_TOKENS_STRING = "ADDREWARDEDVIDEO";
	public const string USER_SUBTRACT_UNLOCK_PLAYER_TOKENS_STRING = "SUBUNLOCKPLAYER";
	public const string USER_SUBTRACT_ADVANCED_SEARCH_TOKENS_STRING = "SUBADVSEARCH";
	/// <summary>
	/// Both limits are 50, one for tokens and one for videos per day; they are separate constants,
	/// so raising one leaves the other unchanged.
	/// </summary>
	public const int USER_MAX_TOKENS_AMOUNT = 50;
	public const int USER_MAX_VIDEOS_WATCH_PER_DAY = 50;

	// Dynamic Lists
	public const string CAROUSEL_LIST_NAME = "Carousel";
	/// <summary>
	/// The four usr9 list names share one prefix and the four fmdb names another. Only the full
	/// string tells them apart, so every name must stay unique.
	/// </summary>
	public const string PLAYER_TRANSFERS_LIST_NAME = "fmdbtransfers";
	public const string PLAYER_RUMOURS_LIST_NAME = "fmdbrumours";
	public const string PLAYER_TOP_TRANSFERS_LIST_NAME = "fmdbtoptransfers";
	public const string USER_MAIN_FAVOURITE_CLUBS_LIST_NAME = "usr9mainclubs";
	public const string USER_FAVOURITE_CLUBS_LIST_NAME = "usr9favclubs";
	public const string USER_FAVOURITE_PLAYERS_LIST_NAME = "usr9players";
	public const string USER_FREE_PLAYERS_LIST_NAME = "usr9freeplayers";
	public const string SELTADEX_LIST_NAME = "fmdblist";
	public const string FTUE_POPULAR_CLUBS = "FtuePopularClubs";

	public const string FTUE_POPULAR_PLAYERS = "FtuePopularPlayers";

	/// <summary>
	/// Values are set explicitly and NONE is 0, so a default-initialised field reads as NONE.
	/// Casting an int outside 0 to 2 gives an unnamed value rather than an error.
	/// </summary>
	public enum ELEMENT_CATEGORY_ID
	{
		NONE = 0,
		TRANSFER = 1,
		RUMOUR = 2
	}

	// Client types for backend
	public  const string CLIENT_TYPE_DEVELOPMENT = "2";

	// API Link Constants
	public const string API_LINK_API_APIFOOTBALL = "apifootball";
	/// <summary>
	/// Type and verb codes are strings, so they append to a query without conversion. Both groups
	/// use "1" and "2", so a value alone does not say which group it came from.
	/// </summary>
	public const string API_LINK_TYPE_PLAYER = "1";
	public const string API_LINK_TYPE_CLUB = "2";
	public const string API_LINK_VERB_FIND = "1";
	public const string API_LINK_VERB_UPDATE = "2";

	// Server timeout for front end requests that we need to wait for (subscription, advanced search, carousel, etc.)
	public const int INITIAL_SERVER_TIMEOUT_SECONDS = 20;
	/// <summary>
	/// INITIAL_SERVER_TIMEOUT_SECONDS above and this one are both 20 seconds. As separate
	/// constants, changing the request wait leaves the loading dialog wait unchanged.
	/// </summary>
	public const int LOADING_DIALOG_TIMEOUT_SECONDS = 20;

	public const int AUTO_REFRESH_TRENDING_PLAYERS_SECONDS = 300; // 300 seconds = 5 minutes
	public const int AUTO_REFRESH_SELTADEX_LISTS_SECONDS = 300; // 300 seconds = 5 minutes
	public const int AUTO_REFRESH_TRANSFER_RUMOURS_SECONDS = 180; // 180 seconds = 3 minutes

	/// <summary>
	/// Position ratings are out of 20. By the noted ranges, each constant is the lowest rating of
	/// its band, and the band ends one below the next constant up. For example, 16 is at least 15
	/// but below 18, so it is Accomplished. Ratings from 0 to 4 fall in no band listed here.
	/// </summary>
	public const int PLAYER_MAX_POSITION = 20; // 20/20 rating
	public const int PLAYER_NATURAL_POSITION = 18; // 18-20/20 = Natural
	public const int PLAYER_ACCOMPLISHED_POSITION = 15; // 15-17/20 = Accomplished
	public const int PLAYER_COMPETENT_POSITION = 12; // 12-14/20 = Competent
	public const int PLAYER_UNCONVINCING_POSITION = 9; // 9-11/20 = Unconvincing
	public const int PLAYER_AWKWARD_POSITION = 5; // 5-8/20 = Awkward

	public const int NUMBER_OF_FAVOURITE_PLAYERS_FOR_RECOMMENDED_PLAYERS = 5; // To find recommended players per player
	public const int NUMBER_OF_RECOMMENDED_PLAYERS_TO_SHOW = 20;			

	public const int NUMBER_OF_PLAYER_TODAYS_BIRTHDAYS_TO_SHOW = 20;

	// In-app purchase subscriptions
	public const string IAP_MONTHLY_SUBSCRIPTION = "fantasy.football.manager.database.monthly_sub";
	public const string IAP_QUARTERLY_SUBSCRIPTION = "fantasy.football.manager.database.3_month_sub";
	public const string IAP_ANNUAL_SUBSCRIPTION = "fantasy.football.manager.database.yearly_sub";

	/// <summary>
	/// Footedness uses the same 20-point scale, but the usable-foot limit of 8 is separate from the
	/// bands. So a foot rated 10 counts as usable yet sits below the Weak band, which starts at 12.
	/// </summary>
	public const int PLAYER_FOOTEDNESS_USABLE_FOOT_LIMIT = 8; // Left and right foot rating of 8+/20 counts as a usable foot
	public const int PLAYER_FOOTEDNESS_TOP = 18; // 18-20 = Top
	public const int PLAYER_FOOTEDNESS_GOOD = 15; // 15-17 = Good
	public const int PLAYER_FOOTEDNESS_WEAK = 12; // 12-14 = Weak

	/// <summary>
	/// Attribute bands differ from the position bands: Good starts at 12, not 15, so a 14 is Good
	/// here but Competent as a position rating. The lowest band starts at 1, so a 0 fits none of
	/// these five.
	/// </summary>
	public const int PLAYER_TOP_ATTRIBUTE = 18; // 18-20 = Top
	public const int PLAYER_GOOD_ATTRIBUTE = 12; // 12-17 = Good
	public const int PLAYER_NORMAL_ATTRIBUTE = 7; // 7-11 = Normal
	public const int PLAYER_BAD_ATTRIBUTE = 5; // 5-6 = Bad
	public const int PLAYER_WORSE_ATTRIBUTE = 1; // 1-4 = Worse

	/// <summary>
	/// These Color fields are public static but not readonly, so any code can replace them at run
	/// time. Color is a struct, so a reader gets a copy, and changing that copy leaves the field
	/// alone. Channels are floats from 0 to 1; for example, 0.96 × 255 ≈ 245, the F5 in the note.
	/// </summary>
	public static UnityEngine.Color PLAYER_POSITION_GOALKEEPER_COLOUR = new UnityEngine.Color(0.96f, 0.65f, 0.137f); // #f5a623
	public static UnityEngine.Color PLAYER_POSITION_DEFENDER_COLOUR = new UnityEngine.Color(0.816f, 0.008f, 0.106f); // #d00212
	public static UnityEngine.Color PLAYER_POSITION_MIDFIELDER_COLOUR = new UnityEngine.Color(0.29f, 0.565f, 0.886f); // #4a90e2
	public static UnityEngine.Color PLAYER_POSITION_FORWARD_COLOUR = new UnityEngine.Color(0.494f, 0.827f, 0.129f); // #7ed321

	public static UnityEngine.Color PLAYER_TOP_ATTRIBUTE_COLOUR = new UnityEngine.Color(0f, 0.882f, 0f); // #00E100
	public static UnityEngine.Color PLAYER_GOOD_ATTRIBUTE_COLOUR = new UnityEngine.Color(0.302f, 0.776f, 0.325f); // #4DC653
	public static UnityEngine.Color PLAYER_NORMAL_ATTRIBUTE_COLOUR = new UnityEngine.Color(0.961f, 0.651f, 0.137f); // #F5A623
	public static UnityEngine.Color PLAYER_BAD_ATTRIBUTE_COLOUR = new UnityEngine.Color(0.843f, 0.294f, 0.294f); // #D74B4B
	public static UnityEngine.Color PLAYER_WORSE_ATTRIBUTE_COLOUR = new UnityEngine.Color(0.404f, 0.106f, 0.106f); // #670202
	public static UnityEngine.Color PLAYER_NO_ATTRIBUTE_COLOUR = new UnityEngine.Color(0.863f, 0.863f, 0.863f); // #DCDCDC

	/// <summary>
	/// The category colours come in two groups of five, backgrounds here and text colours below,
	/// each in the same order as the PLAYER_CATEGORY members.
	/// </summary>
	public static UnityEngine.Color PLAYER_CATEGORY_DEFAULT_COLOUR = new UnityEngine.Color(0.843f, 0.843f, 0.843f); // #D7D7D7
	public static UnityEngine.Color PLAYER_CATEGORY_BRONZE_COLOUR = new UnityEngine.Color(0.659f, 0.455f, 0.235f); // #A8743C
	public static UnityEngine.Color PLAYER_CATEGORY_SILVER_COLOUR = new UnityEngine.Color(0.745f, 0.745f, 0.745f); // #BEBEBE
	public static UnityEngine.Color PLAYER_CATEGORY_GOLD_COLOUR = new UnityEngine.Color(0.902f, 0.7255f, 0.263f); // #E6B943
	public static UnityEngine.Color PLAYER_CATEGORY_WORLD_CLASS_COLOUR = new UnityEngine.Color(0.263f, 0.239f, 0.161f); // #433D29

	public static UnityEngine.Color PLAYER_CATEGORY_DEFAULT_TEXT_COLOUR = new UnityEngine.Color(0.6f, 0.99f, 1f); // #99FEFF
	public static UnityEngine.Color PLAYER_CATEGORY_BRONZE_TEXT_COLOUR = new UnityEngine.Color(1f, 0.98f, 0.34f); // #FFFA56
	public static UnityEngine.Color PLAYER_CATEGORY_SILVER_TEXT_COLOUR = new UnityEngine.Color(0.64f, 0.64f, 0.64f); // #A3A3A3
	public static UnityEngine.Color PLAYER_CATEGORY_GOLD_TEXT_COLOUR = new UnityEngine.Color(0.6f, 0.59f, 0.05f); // #999710
	public static UnityEngine.Color PLAYER_CATEGORY_WORLD_CLASS_TEXT_COLOUR = new UnityEngine.Color(0.973f, 0.875f, 0.388f); // #F8DF63

	public static UnityEngine.Color GENERIC_CLUB_BACKGROUND_COLOUR = new UnityEngine.Color(0.216f, 0.235f, 0.27f); // #373C45

	/// <summary>
	/// The selected icon colour holds the same channel values as MAIN_GREEN_UI_COLOUR, and the
	/// default icon colour the same as MAIN_BLACK_UI_COLOUR. They are separate fields, so
	/// reassigning one does not change the other.
	/// </summary>
	public static UnityEngine.Color BOTTOM_BAR_ICON_DEFAULT_COLOUR = new UnityEngine.Color(0.157f, 0.157f, 0.157f); // #282828
	public static UnityEngine.Color BOTTOM_BAR_ICON_SELECTED_COLOUR = new UnityEngine.Color(0.302f, 0.776f, 0.325f); // #4DC653

	public static UnityEngine.Color FOOTBALL_DATA_LIVE_MATCH_COLOUR = new UnityEngine.Color(0.349f, 0.769f, 0.349f); // #59c459
	public static UnityEngine.Color FOOTBALL_DATA_FINISHED_MATCH_COLOUR = new UnityEngine.Color(0.843f, 0.294f, 0.294f); // #d74b4b
	public static UnityEngine.Color FOOTBALL_DATA_FIXTURE_COLOUR = new UnityEngine.Color(0.898f, 0.898f, 0.898f); // #e5e5e5

	public static UnityEngine.Color API_LINK_FEEDBACK_SEARCH_SCREEN_BACKGROUND_COLOUR = new UnityEngine.Color(1f, 0.875f, 0.875f); // #FFDFDF

	// Player card widget
	public static UnityEngine.Color PLAYER_CARD_BASIC_NAME_TEXT_COLOUR = new UnityEngine.Color(0.392f, 0.392f, 0.392f); // #646464
	/// <summary>
	/// Card text colours come as a name colour and an other-text colour for each of five levels,
	/// listed basic, bronze, silver, gold, world class like the PLAYER_CATEGORY order.
	/// </summary>
	public static UnityEngine.Color PLAYER_CARD_BRONZE_NAME_TEXT_COLOUR = new UnityEngine.Color(0.741f, 0.467f, 0.231f); // #BD773B
	public static UnityEngine.Color PLAYER_CARD_SILVER_NAME_TEXT_COLOUR = new UnityEngine.Color(0.894f, 0.886f, 0.878f); // #E4E2E0
	public static UnityEngine.Color PLAYER_CARD_GOLD_NAME_TEXT_COLOUR = new UnityEngine.Color(0.973f, 0.867f, 0.408f); // #F8DD68
	public static UnityEngine.Color PLAYER_CARD_WORLD_CLASS_NAME_TEXT_COLOUR = new UnityEngine.Color(0.043f, 0.071f, 0.125f); // #0B1220
	public static UnityEngine.Color PLAYER_CARD_BASIC_OTHER_TEXT_COLOUR = new UnityEngine.Color(0.471f, 0.471f, 0.471f); // #787878
	public static UnityEngine.Color PLAYER_CARD_BRONZE_OTHER_TEXT_COLOUR = new UnityEngine.Color(0.188f, 0.11f, 0.059f); // #301C0F
	public static UnityEngine.Color PLAYER_CARD_SILVER_OTHER_TEXT_COLOUR = new UnityEngine.Color(0.2f, 0.2f, 0.2f); // #333333
	public static UnityEngine.Color PLAYER_CARD_GOLD_OTHER_TEXT_COLOUR = new UnityEngine.Color(0.31f, 0.267f, 0.063f); // #4F4410
	public static UnityEngine.Color PLAYER_CARD_WORLD_CLASS_OTHER_TEXT_COLOUR = new UnityEngine.Color(0.902f, 0.725f, 0.263f); // #E6B943

	// File Names
	public const string USER_DATA_FILENAME = "UserData.fmd";

    // Screen Prefabs
    public const string HOME_SCREEN = "UI/Screens/Home/HomeScreen";
	/// <summary>
	/// Each path is a folder then an asset name, relative, with forward slashes and no extension.
	/// The folder part groups a screen's tabs under the same directory as the screen.
	/// </summary>
	public const string HOME_YOUR_CLUB_TAB = "UI/Screens/Home/HomeYourClubTab";
	public const string HOME_PLAYER_TRANSFERS_TAB = "UI/Screens/Home/HomePlayerTransfersTab";
	public const string HOME_PLAYER_RUMOURS_TAB = "UI/Screens/Home/HomePlayerRumoursTab";
	public const string HOME_RECOMMENDED_TAB = "UI/Screens/Home/HomeRecommendedTab";

    public const string HOME_SCREEN_NEW = "UI/Screens/Home/HomeScreenNew";

	public const string PLAYER_PROFILE_SCREEN = "UI/Screens/PlayerProfile/PlayerProfileScreen";
	public const string PLAYER_OVERVIEW_TAB = "UI/Screens/PlayerProfile/PlayerOverviewTab";
    public const string PLAYER_ATTRIBUTES_TAB = "UI/Screens/PlayerProfile/PlayerAttributesTab";
    public const string PLAYER_INFO_TAB = "UI/Screens/PlayerProfile/PlayerInfoTab";
    public const string PLAYER_HISTORY_TAB = "UI/Screens/PlayerProfile/PlayerHistoryTab";

	public const string CLUB_PROFILE_SCREEN = "UI/Screens/ClubProfile/ClubProfileScreen";
	public const string CLUB_OVERVIEW_TAB = "UI/Screens/ClubProfile/ClubOverviewTab";
	public const string CLUB_PLAYERS_TAB = "UI/Screens/ClubProfile/ClubPlayersTab";
	public const string CLUB_HONOURS_TAB = "UI/Screens/ClubProfile/ClubHonoursTab";
	public const string CLUB_RUMOURS_TAB = "UI/Screens/ClubProfile/ClubRumoursTab";

	public const string NATION_PROFILE_SCREEN = "UI/Screens/NationProfile/NationProfileScreen";
	public const string NATION_PLAYERS_TAB = "UI/Screens/NationProfile/NationPlayersTab";

	public const string SEARCH_SCREEN = "UI/Screens/Search/SearchScreen";
	public const string SEARCH_SCREEN_PLAYER_TAB = "UI/Screens/Search/SearchScreenPlayerTab";
	public const string SEARCH_SCREEN_CLUB_TAB = "UI/Screens/Search/SearchScreenClubTab";

	public const string FAVOURITES_SCREEN = "UI/Screens/Favourites/FavouritesScreen";
	public const string FAVOURITE_PLAYERS_TAB = "UI/Screens/Favourites/FavouritePlayersTab";
	public const string FAVOURITE_CLUBS_TAB = "UI/Screens/Favourites/FavouriteClubsTab";
	public const string NO_FAVOURITES_TAB_CONTENT = "UI/Screens/Favourites/NoFavouritesContent";
	public const string FREE_PLAYERS_TAB = "UI/Screens/Favourites/FreePlayersTab";

	public const string TRANSFERS_SCREEN = "UI/Screens/Transfers/TransfersScreen";
	public const string TRANSFERS_TAB = "UI/Screens/Transfers/TransfersTab";
	public const string RUMOURS_TAB = "UI/Screens/Transfers/RumoursTab";

	public const string BIRTHDAYS_SCREEN = "UI/Screens/Birthdays/BirthdaysScreen";
	public const string BIRTHDAYS_TAB = "UI/Screens/Birthdays/BirthdaysTab";

	public const string PLAYER_COMPARISON_SCREEN = "UI/Screens/PlayerComparison/PlayerComparisonScreen";
	public const string PLAYER_COMPARISON_ATTRIBUTES_TAB = "UI/Screens/PlayerComparison/PlayerComparisonAttributesTab";
    public const string PLAYER_COMPARISON_PROFILE_TAB = "UI/Screens/PlayerComparison/PlayerComparisonProfileTab";
	public const string PLAYER_COMPARISON_CHOOSE_SCREEN = "UI/Screens/PlayerComparison/PlayerComparisonChooseScreen";
	public const string PLAYER_COMPARISON_CHOOSE_TAB = "UI/Screens/PlayerComparison/PlayerComparisonChooseTab";

	public const string ADVANCED_SEARCH_SCREEN = "UI/Screens/AdvancedSearch/AdvancedSearchScreen";
	public const string ADVANCED_SEARCH_RESULTS_SCREEN = "UI/Screens/AdvancedSearch/AdvancedSearchResultsScreen";
	public const string ADVANCED_SEARCH_RESULTS_TAB = "UI/Screens/AdvancedSearch/AdvancedSearchResultsTAB";

	public const string FOOTBALL_DATA_SCREEN = "UI/Screens/FootballData/FootballDataScreen";
	public const string FOOTBALL_DATA_FIXTURES_TAB = "UI/Screens/FootballData/FootballDataFixturesTab";
	public const string FOOTBALL_DATA_RESULTS_TAB = "UI/Screens/FootballData/FootballDataResultsTab";
	public const string FOOTBALL_DATA_MATCH_SCREEN = "UI/Screens/FootballData/FootballDataMatchScreen";
	public const string FOOTBALL_DATA_TABLE_SCREEN = "UI/Screens/FootballData/FootballDataTableScreen";

	public const string FOOTBALL_DATA_MATCH_INFO_TAB = "UI/Screens/FootballData/FootballDataMatchInfoTab";
	public const string FOOTBALL_DATA_MATCH_LINEUP_TAB = "UI/Screens/FootballData/FootballDataMatchLineupTab";

	public const string FTUE_CHOOSE_FAVOURITES_SCREEN = "UI/Screens/Ftue/FtueChooseFavouritesScreen";
	public const string FTUE_ENABLE_NOTIFICATIONS_SCREEN = "UI/Screens/Ftue/FtueEnableNotificationsScreen";
	public const string FTUE_KEY_FEATURES_SCREEN = "UI/Screens/Ftue/FtueKeyFeaturesScreen";
	public const string FTUE_FEATURE_TAB = "UI/Screens/Ftue/FtueFeatureTab";
	public const string FTUE_FEATURE_IMAGE_ABILITY = "UI/Screens/Ftue/FtueFeatureImageAbility";
	public const string FTUE_FEATURE_IMAGE_ATTRIBUTES = "UI/Screens/Ftue/FtueFeatureImageAttributes";
	public const string FTUE_FEATURE_IMAGE_COMPARISON = "UI/Screens/Ftue/FtueFeatureImageComparison";
	public const string FTUE_FEATURE_IMAGE_VIDEOS = "UI/Screens/Ftue/FtueFeatureImageVideos";
	/// <summary>
	/// An int suffix, not a path, although it sits among the FTUE prefab paths. It has the same
	/// value, 9, as PLAYER_PROFILE_CLUB_RUMOURS_SUFFIX further down.
	/// </summary>
	public const int FTUE_CLUB_SUGGESTIONS_SUFFIX = 9; // For analytics

    public const string LOADING_SCREEN = "UI/Screens/LoadingScreen";

	public const string PREFERENCES_SCREEN = "UI/Screens/Preferences/PreferencesScreen";
	public const string PREFERENCES_VALUES_SCREEN = "UI/Screens/Preferences/PreferencesValuesScreen";

	public const string STORE_SCREEN = "UI/Screens/StoreScreen";

	public const string DYNAMIC_LIST_SCREEN = "UI/Screens/DynamicListScreen";
	public const string GENERIC_LIST_TAB = "UI/Screens/GenericListTab";
	public const string GENERIC_LIST_MESSAGE_TAB = "UI/Screens/GenericListMessageTab";
	public const string MENU_SCREEN = "UI/Screens/MenuScreen";

	public const string FREE_PLAYERS_SCREEN = "UI/Screens/FreePlayersScreen";

	public const string EMPTY_SCREEN = "UI/Screens/EmptyScreen";

	public const string FEATURED_LIST_SCREEN = "UI/Screens/FeaturedListScreen";

	// Component Prefabs
	public const string RESIZABLE_BACKGROUND = "UI/Component/ResizableBackground";
	/// <summary>
	/// Component paths use the same relative, extension-free form as the screens, and the dialog
	/// and widget groups below follow it under their own folders.
	/// </summary>
	public const string HEADER = "UI/Component/Header";
	public const string FOOTER = "UI/Component/Footer";
	public const string BOTTOM_BAR = "UI/Component/BottomBar";
	public const string TABS_CONTAINER = "UI/Component/TabsContainer";

	// Dialog Prefabs
	public const string GENERIC_DIALOG = "UI/Dialogs/GenericDialog";
	public const string LOADING_DIALOG = "UI/Dialogs/Loading";
	public const string PLAYER_RUMOURS_DIALOG = "UI/Dialogs/PlayerProfile/PlayerRumoursDialog";
	public const string PLAYER_CLUB_RUMOURS_DIALOG = "UI/Dialogs/PlayerProfile/PlayerClubRumoursDialog";
	public const string CHOOSE_MAIN_FAVOURITE_CLUB_DIALOG = "UI/Dialogs/ChooseMainFavouriteClubDialog";
	public const string SUBSCRIBE_DIALOG = "UI/Dialogs/SubscribeDialog";
	public const string PAYWALL_DIALOG = "UI/Dialogs/PaywallDialog";
	public const string FONT_LICENSE_DIALOG = "UI/Dialogs/FontLicenseDialog";
	public const string NATIONS_LIST_DIALOG = "UI/Dialogs/NationsListDialog";

	// Widget Prefabs
	public const string SEARCH_BAR = "UI/Widgets/SearchBar";
	public const string SELECT_CLUB_BUTTON = "UI/Widgets/SelectClubButton";
	public const string PLAYER_SEARCH_ELEMENT = "UI/Widgets/PlayerSearchElement";
	public const string CLUB_SEARCH_ELEMENT = "UI/Widgets/ClubSearchElement";
	public const string NATION_SEARCH_ELEMENT = "UI/Widgets/NationSearchElement";
	public const string PLAYER_ATTRIBUTE_ROW = "UI/Widgets/PlayerAttributeRow";
	public const string FLAG_AND_TEXT = "UI/Widgets/FlagAndText";
	public const string PERSONAL_INFO_ITEM = "UI/Widgets/PersonalInfoItem";
	public const string INTERNATIONAL_INFO_ITEM = "UI/Widgets/InternationalInfoItem";
	public const string PLAYER_POSITION_ELEMENT = "UI/Widgets/PlayerPositionElement";
	public const string TAB_NAME_ELEMENT = "UI/Widgets/TabNameElement";
	public const string TAB_NAME_ITEM = "UI/Widgets/TabNameItem";
	public const string AVERAGE_ATTRIBUTES_WIDGET = "UI/Widgets/AverageAttributesWidget";
	public const string AVERAGE_ATTRIBUTE_ELEMENT = "UI/Widgets/AverageAttributeElement";
	public const string HIGHLIGHT_ELEMENT = "UI/Widgets/HighlightElement";
	public const string HISTORY_ROW = "UI/Widgets/HistoryRow";
	public const string TRANSFER_ROW = "UI/Widgets/TransferRow";
	public const string DEBUT_WIDGET = "UI/Widgets/DebutWidget";
	public const string NOT_AUTHENTICATED_TAB_CONTENT =	"UI/Widgets/NotAuthenticatedTabContent";
	public const string NOT_SUBSCRIBED_TAB_CONTENT = "UI/Widgets/NotSubscribedTabContent";
	public const string CLUB_COMP_HONOURS_ELEMENT = "UI/Widgets/ClubCompHonoursElement";
	public const string SETTINGS_ELEMENT = "UI/Widgets/SettingsElement";
	public const string SETTINGS_ITEM = "UI/Widgets/SettingsItem";
	public const string SETTINGS_VALUE_ITEM = "UI/Widgets/SettingsValueItem";
	public const string HEADER_BUTTONS = "UI/Widgets/HeaderButtons";
	public const string CAROUSEL_ELEMENT = "UI/Widgets/CarouselElement";
	public const string CAROUSEL_ELEMENT_IMAGE = "UI/Widgets/CarouselElementImage";
	public const string CAROUSEL_ELEMENT_ANIMATED_IMAGE = "UI/Widgets/CarouselElementAnimatedImage"; 
	public const string CAROUSEL_BETTING_BANNER = "UI/Widgets/CarouselBettingBanner";
	public const string CAROUSEL_DOT = "UI/Widgets/CarouselDot";
	public const string TRAIT_ELEMENT = "UI/Widgets/TraitElement";
	public const string CLUB_RUMOUR_ELEMENT = "UI/Widgets/ClubRumourElement";
	public const string PLAYER_TRANSFER_ELEMENT = "UI/Widgets/PlayerTransferElement";
	public const string CLUB_FAVOURITE_ELEMENT = "UI/Widgets/ClubFavouriteElement";
	public const string DYNAMIC_LIST_ELEMENT = "UI/Widgets/DynamicListElement";
	public const string PLAYER_FAVOURITE_ELEMENT = "UI/Widgets/PlayerFavouriteElement";
	public const string FEEDBACK_BUTTON = "UI/Widgets/FeedbackButton";
	public const string MENU_ELEMENT = "UI/Widgets/MenuElement";
	public const string SUBSCRIPTION_ELEMENT = "UI/Widgets/SubscriptionElement";

	// Widget Card
	public const string PLAYER_CARD = "UI/Widgets/Player/PlayerCard";
	public const string PLAYER_TRANSFER_CARD = "UI/Widgets/Player/PlayerTransferCard";

	// Widget Item
	public const string PLAYER_ITEM = "UI/Widgets/Player/PlayerItem";
	public const string PLAYER_FAVOURITE_ITEM = "UI/Widgets/Player/PlayerFavouriteItem";
	public const string PLAYER_UNLOCKED_ITEM = "UI/Widgets/Player/PlayerUnlockedItem";
	public const string PLAYER_TRANSFER_ITEM = "UI/Widgets/Player/PlayerTransferItem";
	public const string PLAYER_FTUE_ITEM = "UI/Widgets/Player/PlayerFtueItem";
	public const string PLAYER_COMPARISON_CHOOSE_ITEM = "UI/Widgets/Player/PlayerComparisonChooseItem";
	public const string PLAYER_COMPARISON_ATTRIBUTE_ROW = "UI/Widgets/Player/PlayerComparisonAttributeRow";
	public const string PLAYER_COMPARISON_PROFILE_INFO_ROW = "UI/Widgets/Player/PlayerComparisonProfileInfoRow";
	public const string PLAYER_COMPARISON_COMPARE_BUTTONS = "UI/Widgets/Player/PlayerComparisonCompareButtons";

	// Widget Container
	public const string PLAYER_CAROUSEL_CONTAINER = "UI/Widgets/Player/PlayerCarouselContainer";
	public const string PLAYER_LIST_CONTAINER = "UI/Widgets/Player/PlayerListContainer";

	// Widget Club
	public const string CLUB_ITEM = "UI/Widgets/Club/ClubItem";
	public const string CLUB_FAVOURITE_ITEM = "UI/Widgets/Club/ClubFavouriteItem";
	public const string CLUB_FTUE_ITEM = "UI/Widgets/Club/ClubFtueItem";
	public const string NATION_ITEM = "UI/Widgets/NationItem";

	public const string FTUE_FEATURE_DOT = "UI/Widgets/FtueFeatureDot";

	// Advanced Search Widgets
	public const string ADVANCED_SEARCH_PARAMETER = "UI/Widgets/AdvancedSearch/AdvancedSearchParameter";
	public const string ADVANCED_SEARCH_PARAMETER_CONTENT_NAME = "UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentName";
	public const string ADVANCED_SEARCH_PARAMETER_CONTENT_AGE = "UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentAge";
	public const string ADVANCED_SEARCH_PARAMETER_CONTENT_POSITIONS = "UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentPositions";
	public const string ADVANCED_SEARCH_PARAMETER_CONTENT_NATION = "UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentNation";
	public const string ADVANCED_SEARCH_PARAMETER_CONTENT_CONTRACT_END = "UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentContractEnd";
	public const string ADVANCED_SEARCH_PARAMETER_CONTENT_ABILITY = "UI/Widgets/AdvancedSearch/AdvancedSearchParameterContentAbility";
	public const string NUMBER_SELECTOR = "UI/Widgets/AdvancedSearch/NumberSelector";
	public const string NATION_SELECTOR = "UI/Widgets/AdvancedSearch/NationSelector";
	public const string MONTH_SELECTOR = "UI/Widgets/AdvancedSearch/MonthSelector";

	// Football Data Widgets
	public const string FOOTBALL_DATA_MATCH_ELEMENT = "UI/Widgets/FootballData/FootballDataMatchElement";
	public const string FOOTBALL_DATA_MATCH_ELEMENT_NEW = "UI/Widgets/FootballData/FootballDataMatchElementNew";
	public const string FOOTBALL_DATA_ACTION_ELEMENT = "UI/Widgets/FootballData/FootballDataActionElement";
	public const string FOOTBALL_DATA_ACTION_HALF_TIME = "UI/Widgets/FootballData/FootballDataActionHalfTime";
	public const string FOOTBALL_DATA_LEAGUE_ELEMENT = "UI/Widgets/FootballData/FootballDataLeagueElement";
	public const string FOOTBALL_DATA_COMPETITION_CARD = "UI/Widgets/FootballData/FootballDataCompetitionCard";
	public const string FOOTBALL_DATA_TABLE_ELEMENT = "UI/Widgets/FootballData/FootballDataTableElement";
	public const string FOOTBALL_DATA_STAT_ELEMENT = "UI/Widgets/FootballData/FootballDataStatElement";
	public const string FOOTBALL_DATA_LINEUP_ELEMENT = "UI/Widgets/FootballData/FootballDataLineupElement";

	// Share Card
	public const string SHARECARD_CANVAS = "UI/Share/ShareCards";
	public const string PLAYER_SHARE_CARD = "UI/Share/PlayerShareCard";
	public const string PLAYER_RUMOUR_SHARE_CARD = "UI/Share/PlayerRumourShareCard";
	public const string PLAYER_TRANSFER_SHARE_CARD = "UI/Share/PlayerTransferShareCard";

	// SpriteSheets
	public const string SPRITESHEET_ANIMS = "anims-spritesheet";
	/// <summary>
	/// Sprite sheet names have no folder part. The sprite names below carry no sheet name either,
	/// so this class does not record which sheet holds which sprite.
	/// </summary>
	public const string SPRITESHEET_COMMON = "common-spritesheet";
	public const string SPRITESHEET_FLAGS = "flags-spritesheet";
	public const string SPRITESHEET_FLAGS_NA = "flags-na-spritesheet";
	public const string SPRITESHEET_PLAYER_CARDS = "player-cards-spritesheet";
	public const string SPRITESHEET_UI = "ui-spritesheet";

	// Search bar constants
	public const string SEARCH_BAR_SEARCH_ICON = "button-search";
	public const string SEARCH_BAR_CANCEL_ICON = "close";

	// Player level icons
	public const string PLAYER_LEVEL_BASIC_SPRITE = "basic";
	/// <summary>
	/// These are five level names in the same order as the PLAYER_CATEGORY members. The share card,
	/// carousel card and rating sprite groups further down follow the same five levels.
	/// </summary>
	public const string PLAYER_LEVEL_BRONZE_SPRITE = "bronze";
	public const string PLAYER_LEVEL_SILVER_SPRITE = "silver";
	public const string PLAYER_LEVEL_GOLD_SPRITE = "gold";
	public const string PLAYER_LEVEL_WORLD_CLASS_SPRITE = "worldclass";
	// Player progress icons
	public const string PLAYER_PROGRESS_RISING_ICON = "rising";
	/// <summary>
	/// The constant names and sprite values differ here: ESTABLISHED maps to peaked and
	/// HOT_PROSPECT to prospect. When renaming a sprite, search by value rather than by constant
	/// name.
	/// </summary>
	public const string PLAYER_PROGRESS_DECLINING_ICON = "declining";
	public const string PLAYER_PROGRESS_ESTABLISHED_ICON = "peaked";
	public const string PLAYER_PROGRESS_HOT_PROSPECT_ICON = "prospect";
	// Player progress bar sprites
	public const string PLAYER_PROGRESS_BAR_BASIC_SPRITE = "bar-basic";
	public const string PLAYER_PROGRESS_BAR_PROSPECT_SPRITE = "bar-prospect";
	// Player attribute icons
	public const string PLAYER_ATTRIBUTE_STRONG = "attribute-strong";
	public const string PLAYER_ATTRIBUTE_WEAK = "attribute-weak";
	// Share Icon
	public const string SHARE_ICON = "share";
	public const string SHARE_ANDROID_ICON = "share-android";

	/// <summary>
	/// The explicit values 0, 30, 50, 70 and 85 fix each member's number, and WORLD_CLASS equals
	/// PLAYER_WORLD_CLASS_MINIMUM_CA at the end of the class. Casting any other int, such as 60,
	/// gives an unnamed value, so a cast alone never picks the nearest member.
	/// </summary>
	public enum PLAYER_CATEGORY
	{
		DEFAULT = 0,
		BRONZE = 30,
		SILVER = 50,
		GOLD = 70,
		WORLD_CLASS = 85
	}

	// Player card widget sprite
	public const string PLAYER_SHARE_CARD_BASIC = "card-basic";
	public const string PLAYER_SHARE_CARD_BRONZE = "card-bronze";
	public const string PLAYER_SHARE_CARD_SILVER = "card-silver";
	public const string PLAYER_SHARE_CARD_GOLD = "card-gold";
	public const string PLAYER_SHARE_CARD_WORLD_CLASS = "card-world-class";

	//Carosuel Icon
	public const string TRENDING_ICON_OLD = "trending";
	/// <summary>
	/// These two carry _OLD. TRENDING_ICON and TRANSFER_DONE_ICON below keep the plain names but
	/// point to different sprite values with an icon- prefix.
	/// </summary>
	public const string TRANSFER_DONE_ICON_OLD = "transfer-done";
	public const string RUMOUR_ICON = "rumour";

	// Carousel element backgrounds
	public const string CAROUSEL_CONTEXT_BACKGROUND_DEFAULT = "context-default";
	public const string CAROUSEL_CONTEXT_BACKGROUND_TRANSFER = "context-done-deal";
	public const string CAROUSEL_CONTEXT_BACKGROUND_RUMOUR = "context-rumour";
	public const string HOT_ICON = "hot";

	// Carousel sample images
	public const string CAROUSEL_FMM19_BANNER_01 = "fmm19-banner-01";
	public const string CAROUSEL_FMM19_BANNER_02 = "fmm19-banner-02";
	public const string CAROUSEL_FMM19_BANNER_03 = "fmm19-banner-03";

	public const string FOOTBALL_ICON = "football-icon";

	// Yellow/red card icons
	public const string YELLOW_CARD_ICON = "yellow-card";
	public const string RED_CARD_ICON = "red-card";
	public const string YELLOW_RED_CARD_ICON = "yellow-red-card";
	/// <summary>
	/// The -off sprite goes with the plain FAVOURITE_ICON name, and the sprite without -off goes
	/// with FAVOURITE_ICON_FILLED.
	/// </summary>
	public const string FAVOURITE_ICON = "icon-favourites-off";
	public const string FAVOURITE_ICON_FILLED = "icon-favourites";

	//Top Bar Icons
	public const string SEARCH_ICON = "icon-search";
	public const string SETTINGS_ICON = "icon-settings";

	//Bottom bar icons
	public const string ARTICLES_ICON = "icon-articles";
	/// <summary>
	/// Every bottom bar name carries the icon- prefix, as do the star, birthday, padlock and other
	/// icon names that follow.
	/// </summary>
	public const string BROWSE_ICON = "icon-browse";
	public const string TRANSFERS_ICON = "icon-transfers";
	public const string TRANSFER_RUMOUR_ICON = "icon-transfer-rumour";
	public const string TRANSFER_DONE_ICON = "icon-transfer-done";
	public const string TRANSFER_LOAN_ICON = "icon-transfer-loan";
	public const string TRENDING_ICON = "icon-trending";
	public const string LISTS_ICON = "icon-lists";
	public const string TOKEN_ICON = "icon-token";

	public const string STAR_ICON = "icon-star";
	public const string STAR_EMPTY_ICON = "icon-star-off";
	public const string STAR_HALF_ICON = "icon-star-half";
	public const string BIRTHDAY_ICON = "icon-birthday";
	public const string PADLOCK_ICON = "icon-padlock";
	public const string PADLOCK_UNLOCKED_ICON = "icon-padlock-unlocked";
	public const string COMPARISON_ARROWS_DOWN_ICON = "icon-change-arrows-down";
	public const string COMPARISON_ARROWS_UP_ICON = "icon-change-arrows-up";
	public const string VIEW_AD_ICON = "icon-view-ad";
	public const string YES_ICON = "icon-yes";
	public const string YES_OFF_ICON = "icon-yes-off";
	public const string TEAM_ICON = "icon-team";

	//Player Carousel Card sprites
	public const string PLAYER_CARD_BASIC = "carousel-basic";
	public const string PLAYER_CARD_BRONZE = "carousel-bronze";
	public const string PLAYER_CARD_SILVER = "carousel-silver";
	public const string PLAYER_CARD_GOLD = "carousel-gold";
	public const string PLAYER_CARD_WORLD_CLASS = "carousel-world-class";

	//Player Rating sprites
	public const string PLAYER_RATING_BASIC = "rating-basic";
	public const string PLAYER_RATING_BRONZE = "rating-bronze";
	public const string PLAYER_RATING_SILVER = "rating-silver";
	public const string PLAYER_RATING_GOLD = "rating-gold";
	public const string PLAYER_RATING_WORLD_CLASS = "rating-world-class";

	//Tabs
	public const string TAB_OFF = "tab-off";
	/// <summary>
	/// TAB_OFF and TAB_ON name the two states of one tab sprite pair.
	/// </summary>
	public const string TAB_ON = "tab-on";

	// Generic
	public static UnityEngine.Color HOME_ICONS_COLOUR = new UnityEngine.Color(0.157f, 0.157f, 0.157f); // #282828
	/// <summary>
	/// MAIN_GREEN_UI_COLOUR must stay above PLAYER_PITCH_POSITION_NATURAL_COLOUR, because static
	/// initializers run in text order. If moved below, the pitch colour would copy a Color still at
	/// its all-zero default. The copy is taken once, so later changes to the green never reach the
	/// pitch colour.
	/// </summary>
	public static UnityEngine.Color MAIN_GREEN_UI_COLOUR = new UnityEngine.Color(0.302f, 0.776f, 0.325f); // #4DC653
	public static UnityEngine.Color MAIN_BLACK_UI_COLOUR = new UnityEngine.Color(0.157f, 0.157f, 0.157f); // #282828

	// Player positions pitch
	public static UnityEngine.Color PLAYER_PITCH_POSITION_NATURAL_COLOUR = GameConstants.MAIN_GREEN_UI_COLOUR;
	/// <summary>
	/// There is one pitch colour per position band, from PLAYER_NATURAL_POSITION down to
	/// PLAYER_AWKWARD_POSITION. The awkward colour holds the same values as
	/// PLAYER_BAD_ATTRIBUTE_COLOUR.
	/// </summary>
	public static UnityEngine.Color PLAYER_PITCH_POSITION_ACCOMPLISHED_COLOUR = new UnityEngine.Color(0.612f, 0.776f, 0.188f); // #9CC630
	public static UnityEngine.Color PLAYER_PITCH_POSITION_COMPETENT_COLOUR = new UnityEngine.Color(0.976f, 0.773f, 0.024f); // #F8C506
	public static UnityEngine.Color PLAYER_PITCH_POSITION_UNCONVINCING_COLOUR = new UnityEngine.Color(0.937f, 0.62f, 0.11f); // #EF9E1C
	public static UnityEngine.Color PLAYER_PITCH_POSITION_AWKWARD_COLOUR = new UnityEngine.Color(0.843f, 0.294f, 0.294f); // #D74B4B

	// Search source constants
	public enum SEARCH_SOURCE
	{
		/// <summary>
		/// NONE is 0, so a default-initialised value reads as NONE; the other members are explicit
		/// 1 to 3.
		/// </summary>
		NONE = 0,
		SEARCH_DIRECT_MATCH = 1,
		AFTER_SEARCH_REQUEST = 2,
		API_LINK_FEEDBACK = 3
	}

	// Free player operations sent to the backend
	public enum FREE_PLAYER_OPERATION_TYPES
	{
		/// <summary>
		/// No member is 0, so default(FREE_PLAYER_OPERATION_TYPES) and any unset field hold a value
		/// that matches none of the three operations.
		/// </summary>
		OPERATION_FREE_PLAYER_ADD = 1,
		OPERATION_FREE_PLAYER_EXPIRED = 2,
		OPERATION_FREE_PLAYER_REMOVE = 3
	}

	// Tab suffix of a search request; the club profile opens for CLUB_REPORT
	public enum SEARCH_REQUEST_SORTING_ORDER
	{
		/// <summary>
		/// Only CLUB_REPORT is named, so 0 and every int other than 1 cast to this enum are
		/// unnamed.
		/// </summary>
		CLUB_REPORT = 1
	}

	// Main URLs
	public const string URL_TERM_AND_CONDITIONS = "http://www.publisher.example/Terms-and-Conditions";
	public const string URL_PRIVACY_POLICY = "http://www.publisher.example/Privacy";
	public const string URL_PRIVACY_POLICY_FOR_PROFESSIONALS = "http://www.game-site.example/privacy-policy-professionals";
	public const string URL_END_USER_LICENSE_AGREEMENT = "http://www.publisher.example/EULA";

	// Track how the player profile was accessed, using the tab suffixes in the game
	public const int PLAYER_PROFILE_OVERVIEW_TAB_SUFFIX = 1;
	/// <summary>
	/// Player profile suffixes are not in tab order: overview 1, similar players 2, attributes 3,
	/// history 5, info 7, club rumours 9. All six are distinct, so within this group a suffix names
	/// one tab.
	/// </summary>
	public const int PLAYER_PROFILE_ATTRIBUTES_TAB_SUFFIX = 3;
	public const int PLAYER_PROFILE_INFO_TAB_SUFFIX = 7;
	public const int PLAYER_PROFILE_HISTORY_TAB_SUFFIX = 5;
	public const int PLAYER_PROFILE_CLUB_RUMOURS_SUFFIX = 9;
	public const int PLAYER_PROFILE_SIMILAR_PLAYERS_SUFFIX = 2;

	// Track how the club profile was accessed, using the tab suffixes in the game
	public const int CLUB_PROFILE_OVERVIEW_TAB_SUFFIX = 1;
	/// <summary>
	/// Club suffixes reuse 1, 3, 5 and 7, the same numbers as several player suffixes. A suffix is
	/// therefore only clear together with the profile it came from.
	/// </summary>
	public const int CLUB_PROFILE_PLAYERS_TAB_SUFFIX = 3;
	public const int CLUB_PROFILE_HONOURS_TAB_SUFFIX = 5;
	public const int CLUB_PROFILE_RUMOURS_TAB_SUFFIX = 7;

	// Custom tabs for favourites, same as in the game
	public const int FAVOURITES_PLAYERS_TAB_SUFFIX = 1;
	/// <summary>
	/// Favourites suffixes are 1, 2 and 3 in the order the names list the tabs.
	/// </summary>
	public const int FAVOURITES_CLUBS_TAB_SUFFIX = 2;
	public const int FREE_PLAYERS_TAB_SUFFIX = 3;

	// DynamicListScreen
	public const int GENERIC_LIST_ADD_SUFFIX = 1; // Add all button	
	/// <summary>
	/// The add-all suffix is 1 and the clear suffix 3; neither group here uses 2.
	/// </summary>
	public const int GENERIC_LIST_REMOVE_SUFFIX = 3; // Clear list button		

	// Search limits
	public const int MIN_CHARACTERS_PER_SEARCH_WORD = 3;
	/// <summary>
	/// MIN_CHARACTERS_PER_SEARCH_WORD above is 3, but a two-word search allows 2 per word, so a
	/// 2-letter word beside a 5-letter one meets this limit. Any word is capped at 25 characters,
	/// and one search at 50 players.
	/// </summary>
	public const int MIN_CHARACTERS_PER_SEARCH_WHEN_TWO_WORDS = 2;
	public const int MAX_CHARACTERS_PER_SEARCH_WORD = 25;
	public const int MAX_PLAYERS_PER_SEARCH = 50;

	// Searches
	public const int RECENT_SEARCHES_MAX_PLAYERS = 10;

	// Favourites list limits
	public const int MAX_FAVOURITE_PLAYERS = 25;
	/// <summary>
	/// One main club and up to 10 favourite clubs, next to the 25-player cap above; the three
	/// limits are independent.
	/// </summary>
	public const int MAX_MAIN_FAVOURITE_CLUBS = 1;
	public const int MAX_FAVOURITE_CLUBS = 10;

	// Unattached players
	public const int UNATTACHED_PLAYERS_CLUB_ID = 99999999;

	// API Link param max size
	public const int API_LINK_PARAM_MAX_CHARACTERS = 50;

	// Age and Category constants
	public const int PLAYER_YOUNG_MAXIMUM_AGE = 23;
	/// <summary>
	/// The CA and PA thresholds use the same numbers as PLAYER_CATEGORY: 70 for elite CA matches
	/// GOLD, and 85 for world class matches WORLD_CLASS. With a hot-prospect gap of 10, PA 65 and
	/// CA 52 give a gap of 13, above the threshold. PA 65 also clears the 60 hot-prospect minimum
	/// but not the 70 elite one.
	/// </summary>
	public const int PLAYER_WONDERKID_MINMUM_CA = 60;
	public const int PLAYER_WONDERKID_MINMUM_PA = 80;
	public const int PLAYER_ELITE_HOT_PROSPECT_MINMUM_PA = 70;
	public const int PLAYER_HOT_PROSPECT_MINMUM_PA = 60;
	public const int PLAYER_HOT_PROSPECT_PA_CA_DIFFERENCE_THRESHOLD = 10;
	public const int PLAYER_PROSPECT_MINMUM_PA = 50;
	public const int PLAYER_ELITE_MINIMUM_CA = 70;
	public const int PLAYER_WORLD_CLASS_MINIMUM_CA = 85;
	/// <summary>
	/// Goalkeepers have a later declining age, 34, against the general 31.
	/// </summary>
	public const int PLAYER_DECLINING_AGE = 31;
	public const int PLAYER_GOALKEEPER_DECLINING_AGE = 34;
}
