/*
 * Drives the app's startup and holds its shared state. Init adds helper components, shows the
 * loading screen and starts a chain of coroutines: they check two servers, fetch user data,
 * localisation and geolocation, and then either run the first-time flow or fetch the home-screen
 * lists. Each step sends a request through GameRequester and waits with WaitUntil on a flag or
 * counter that the response handling sets, so those flags must be cleared before a request is
 * repeated. Later user actions (favourites, token unlocks of free players, ads, language changes,
 * deep links and notifications) use the same request-then-wait pattern. The static userData is
 * read from IOHelper during basic loading, and most methods read it afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.SceneManagement;

/// <summary>
/// Init has to run before the other members, since the requester, handler, UI and loading chain are
/// all wired up there. The static userData field is shared across instances and stays null until
/// LoadingBasic_Routine loads it.
/// </summary>
public class Game : MonoBehaviour
{
    // User default data
    public static UserData userData = null;

    // User status flags
    public enum USER_DATA_REQUEST_STATUS
    {
        IN_PROGRESS = 0,
        /// <summary>
        /// LoadingBasic_Routine waits until the status leaves IN_PROGRESS, so the code that handles
        /// the user-data reply must change it for loading to move on.
        /// </summary>
        DONE = 2
    }

    private GameSettings gameSettings;

    /// <summary>
    /// Assigned in the Unity inspector; the UiManager property wraps it, while Update reads the
    /// field directly.
    /// </summary>
    [SerializeField]
    private UIManager uiManager;
    public UIManager UiManager
    {
        get
        {
            return uiManager;
        }
        private set
        {
            uiManager = value;
        }
    }

    public PrefabPool PrefabPool
    {
        get; private set;
    }
    public SpritePool SpritePool
    {
        get; private set;
    }
    public WebServicesHelper WebServicesHelper
    {
        get; private set;
    }
    public GameRequester GameRequester
    {
        get; private set;
    }
    public GameHandler GameHandler
    {
        get; private set;
    }
    public NotificationsManager NotificationsManager
    {
        get; private set;
    }
    public FacebookHelper FacebookHelper
    {
        get; private set;
    }
    public IAPHelper IapHelper
    {
        get; private set;
    }
    public AdsHelper AdsHelper
    {
        get; private set;
    }
    public NavigationManager NavigationManager
    {
        get; private set;
    }
    public ReviewAppHelper ReviewAppHelper
    {
        get; private set;
    }
    public AutoRefreshHelper AutoRefreshHelper
    {
        get; private set;
    }
    public GeolocationManager GeolocationManager
    {
        get; private set;
    }
    public FtueManager FtueManager
    {
        get; private set;
    }
    public FootballDataManager FootballDataManager
    {
        get; private set;
    }

    // Statuses
    public USER_DATA_REQUEST_STATUS UserDataStatus
    {
        // Starts as IN_PROGRESS from the constructor; the user-data step of basic loading holds
        // until another component changes it.
        get; set;
    }
    public bool TrendingPlayersReceived
    {
        // The trending-players response must set this; the loading and language-reload routines
        // wait on it, and ReloadLanguage_Routine clears it before asking again.
        get; set;
    }

    // Lists
    public List<Player> TrendingPlayers
    {
        get; set;
    }
    public List<ObjectBase> CarouselObjectsList
    {
        get; set;
    }
    public List<Player> PlayerRumoursList
    {
        get; set;
    }
    public List<Player> PlayerTransfersList
    {
        get; set;
    }
    public List<Player> PlayerTopTransfersList
    {
        get; set;
    }
    public List<DynamicList> SeltadexDynamicLists
    {
        get; set;
    }
    public List<Player> RecommendedPlayers
    {
        get; set;
    }
    public List<Player> RecommendedPlayersDisplay
    {
        get; set;
    }
    /// <summary>
    /// Together with RecomendedPlayersToReceive this forms a countdown for the recommended-players
    /// replies, and loading waits until the two are equal. Equal zeros also satisfy that wait, so
    /// the expected count has to be set before the wait is first checked.
    /// </summary>
    public int RecomendedPlayersReceived
    {
        get; set;
    }
    /// <summary>
    /// Expected number of recommended-player replies; ResetRecommendedPlayers puts it back to 0
    /// along with the received count.
    /// </summary>
    public int RecomendedPlayersToReceive
    {
        get; set;
    }
    public bool FavouriteClubReceived
    {
        get; set;
    }
    public Club MainFavouriteClub
    {
        get; set;
    }
    public bool FavouriteClubPlayersReceived
    {
        get; set;
    }
    public List<Player> MainFavouriteClubPlayers
    {
        get; set;
    }
    public enum SOCIAL_NETWORK_AUTHENTICATION
    {
        NONE,
        FACEBOOK,
        TWITTER,
        GOOGLE
    }
    private SOCIAL_NETWORK_AUTHENTICATION currentSocialNetwork;
    /// <summary>
    /// Steps of SwapMainFavouriteClub_Routine. The routine sets REMOVES_REQUESTED and
    /// ADDS_REQUESTED itself and waits for the ONE_ and TWO_ values, which the handling of each
    /// favourite-club reply has to supply in order.
    /// </summary>
    public enum SwapMainFavouriteClubProcess
    {
        NONE,
        REMOVES_REQUESTED,
        ONE_REMOVE_RECEIVED,
        TWO_REMOVES_RECEIVED,
        ADDS_REQUESTED,
        ONE_ADD_RECEIVED,
        TWO_ADDS_RECEIVED
    }
    /// <summary>
    /// Shared between SwapMainFavouriteClub_Routine and the favourite-club reply handling; it
    /// returns to NONE when a swap finishes.
    /// </summary>
    public SwapMainFavouriteClubProcess SwapMainFavouriteClubStep
    {
        get; set;
    }
    public List<Player> PlayerTodaysBirthdays
    {
        get; set;
    }
    public List<Player> PlayerTodaysBirthdaysDisplay
    {
        get; set;
    }
    // Trending players map
    private HashSet<int> trendingPlayersMap = new HashSet<int>();

    // Azure auth token
    public string AzureAuthToken
    {
        // Set only through SaveAzureAuthToken, which also records the social login.
        get; private set;
    }

    // Coroutine references
    private Coroutine serverTimeoutRoutine;

    // Flags
    private bool gameLoaded;
    /// <summary>
    /// Cleared by LoadingBasic_Routine when a server is down or an update is forced, which stops
    /// LoadingMain_Routine before the first-time or extended stage. gameLoaded, declared beside it,
    /// becomes true only after OnLoadingFinished has shown the home screen.
    /// </summary>
    private bool basicLoadingOk;

    // Constructor
    private Game()
    {
        // The collections and core helpers are created here, so the properties hold objects from
        // construction onward rather than only after Init. Every list starts empty, and the home
        // screen treats an empty list as a reason to request that data.
        this.GameHandler = new GameHandler();
        this.PrefabPool = new PrefabPool();
        this.SpritePool = new SpritePool();

        // Default statuses
        UserDataStatus = USER_DATA_REQUEST_STATUS.IN_PROGRESS;

        // Init lists
        TrendingPlayers = new List<Player>();
        CarouselObjectsList = new List<ObjectBase>();
        PlayerRumoursList = new List<Player>();
        PlayerTransfersList = new List<Player>();
        PlayerTopTransfersList = new List<Player>();
        SeltadexDynamicLists = new List<DynamicList>();
        RecommendedPlayers = new List<Player>();
        RecommendedPlayersDisplay = new List<Player>();
        MainFavouriteClubPlayers = new List<Player>();
        SwapMainFavouriteClubStep = SwapMainFavouriteClubProcess.NONE;
        PlayerTodaysBirthdays = new List<Player>();
        PlayerTodaysBirthdaysDisplay = new List<Player>();
    }


    // Public methods
    public void Init()
    {
        gameSettings = gameObject.AddComponent<GameSettings>();
        gameSettings.Init();

        WebServicesHelper = gameObject.AddComponent<WebServicesHelper>();

        GameRequester = gameObject.AddComponent<GameRequester>();
        GameRequester.Init(this);

        GameHandler.Init(this);

        PrismHelper.Instance.Load(this);

        // Init UI
        UiManager.Init(this);

        // Load loading screen
        LoadingScreen screen = UiManager.ShowScreen("UI/Screens/LoadingScreen") as LoadingScreen;
        // LoadingBasic_Routine finds this screen through UiManager.GetCurrentScreen and casts it,
        // so it must be the current screen when StartLoading runs.
        screen.Init(this);

        // Load the basic stuff
        StartLoading();
    }

    /// <summary>
    /// On Android, Unity reports the system back button as KeyCode.Escape. An open dialog gets the
    /// back press first; navigation goes back only when no dialog is open.
    /// </summary>
    void Update()
    {
        // GetKeyDown is true only on the frame the key is pressed, so a held back key fires
        // OnBackClicked once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (uiManager != null && uiManager.GetCurrentDialog() != null)
            {
                uiManager.GetCurrentDialog().OnBackClicked();
            }
            else if (NavigationManager != null)
            {
                NavigationManager.OnBackClicked();
            }
        }
    }


    // Private methods
    // Loading
    private void StartLoading()
    {
        // Also serves as the retry callback of the connection-error dialogs and runs after the
        // store page is opened. Each retry therefore reruns the whole chain from
        // LoadingBasic_Routine, including reading userData from disk again.
        StartCoroutine(LoadingMain_Routine());
    }

    /// <summary>
    /// Entry point after the first-time flow. It shows a fresh loading screen and runs only the
    /// extended stage, because LoadingMain_Routine runs the basic stage before its first-time
    /// branch.
    /// </summary>
    public void StartLoadingAfterFtue()
    {
        LoadingScreen screen = UiManager.ShowScreen("UI/Screens/LoadingScreen") as LoadingScreen;
        screen.Init(this);

        // Starts the bar at 0.05 before the extended stage adds its own increments.
        screen.IncrementProgress(0.05f, true);

        StartCoroutine(LoadingExtended_Routine());
    }

    /// <summary>
    /// Runs the stages in sequence by stepping each inner enumerator by hand and yielding its
    /// Current. Unity still processes each WaitUntil the inner routine yields, and this coroutine
    /// stays paused until the inner one ends.
    /// </summary>
    private IEnumerator LoadingMain_Routine()
    {
        // Set before the basic stage so a retry starts from a clean state; LoadingBasic_Routine is
        // the only place that clears it.
        basicLoadingOk = true;

        // Loading the basic necessities for the app to work, meaning other services might not work properly if any of the following steps fail
        IEnumerator loadingBasicTask = LoadingBasic_Routine();
        while (loadingBasicTask.MoveNext())
        {
            yield return loadingBasicTask.Current;
        }

        // A failed basic stage has already shown an error or update dialog, so nothing else loads
        // until that dialog's button restarts the chain.
        if (!basicLoadingOk) yield break;

        // Check ftue completed
        if (!userData.profile.seenFtue)
        {
            // When userData.profile.seenFtue is false the first-time flow runs, and it ends by
            // handing over to FtueManager instead of showing the home screen.
            IEnumerator loadingFtueTask = LoadingFtue_Routine();
            while (loadingFtueTask.MoveNext())
            {
                yield return loadingFtueTask.Current;
            }
        }
        else
        {
            IEnumerator loadingExtendedTask = LoadingExtended_Routine();
            while (loadingExtendedTask.MoveNext())
            {
                yield return loadingExtendedTask.Current;
            }
        }
    }

    /// <summary>
    /// Resets the bar and then adds 0.05, 0.05, 0.1 and 0.05, leaving it at 0.25 before either of
    /// the next stages adds more.
    /// </summary>
    private IEnumerator LoadingBasic_Routine()
    {
        LoadingScreen loadingScreen = UiManager.GetCurrentScreen() as LoadingScreen;
        loadingScreen.ResetProgress();
        loadingScreen.IncrementProgress(0.05f, true);
        
        // Init notifications manager
        NotificationsManager = new NotificationsManager();
        NotificationsManager.Init(this);
        // Notification setup runs as a separate coroutine alongside loading; nothing here waits
        // for it.
        StartCoroutine(NotificationsManager.Initialize());

        // Get user data
        userData = IOHelper.LoadUserData();

        // Check services are running
        // FIRST STEP: Check the main server is running
        IEnumerator checkServerTask = CheckServerStatus_Routine("https://router.example");
        while (checkServerTask.MoveNext())
        {
            yield return checkServerTask.Current;
        }

        // If the check reports DOWN, CheckServerStatus_Routine has already shown the retry dialog
        // by the time its loop ends, so this code only has to stop the run.
        if (WebServicesHelper.ServerStatus == WebServicesHelper.SERVER_STATUS.DOWN)
        {
            basicLoadingOk = false;
            yield break;
        }

        loadingScreen.IncrementProgress(0.05f);

        // Obtain the current parameters from the server (short url, version, force update, etc.)
        GameRequester.RequestUrlAndVersion();
        // A timeout watchdog runs alongside the wait: if no reply arrives within
        // INITIAL_SERVER_TIMEOUT_SECONDS, it shows the retry dialog. When the reply arrives, the
        // watchdog is stopped and its reference cleared so it cannot fire later.
        serverTimeoutRoutine = StartCoroutine(ServerTimeout_Routine(GameConstants.INITIAL_SERVER_TIMEOUT_SECONDS));
        yield return new WaitUntil(() => GameHandler.UrlAndVersionReceived);
        StopCoroutine(serverTimeoutRoutine);
        serverTimeoutRoutine = null;

        // Check if there is a new version of the app and block the usage until the user downloads the new version
        if (GameHandler.ForceClientUpdate)
        {
            // The dialog button opens the store page and restarts loading, while basicLoadingOk =
            // false halts this run, so the app goes no further until the version check passes.
            IEnumerator showErrorTask = ShowErrorDialog("Loading_NeedUpdate", "Loading_NewVersionAvaiable", "Loading_Update", new UnityEngine.Events.UnityAction(GoToAppStore));
            while (showErrorTask.MoveNext())
            {
                yield return showErrorTask.Current;
            }

            basicLoadingOk = false;
            yield break;
        }

        // SECOND STEP: Check the data server is running - Note: This step requires to receive the URL and Version from the main server, so it can't be done before
        checkServerTask = CheckServerStatus_Routine(GameRequester.AppShortUrl);
        while (checkServerTask.MoveNext())
        {
            yield return checkServerTask.Current;
        }

        if (WebServicesHelper.ServerStatus == WebServicesHelper.SERVER_STATUS.DOWN)
        {
            basicLoadingOk = false;
            yield break;
        }

        loadingScreen.IncrementProgress(0.1f);

        // Request user data
        GameRequester.RequestUserData();
        serverTimeoutRoutine = StartCoroutine(ServerTimeout_Routine(GameConstants.INITIAL_SERVER_TIMEOUT_SECONDS));
        // Holds until the user-data handling moves UserDataStatus off IN_PROGRESS; a second
        // watchdog guards this wait in the same way as the version request.
        yield return new WaitUntil(() => UserDataStatus != USER_DATA_REQUEST_STATUS.IN_PROGRESS);
        StopCoroutine(serverTimeoutRoutine);
        serverTimeoutRoutine = null;

        loadingScreen.IncrementProgress(0.05f);

        // Load localisation
        IEnumerator task = LoadLocalisation();
        // No strings are loaded before this point, which is why ShowErrorDialog loads localisation
        // itself before resolving its keys.
        while (task.MoveNext())
        {
            yield return task.Current;
        }

        // Country geolocation for some features
        GeolocationManager = new GeolocationManager();
        GeolocationManager.Init(this);
        // Loading blocks until geolocation reports data; LoadingFtue_Routine later reads its
        // CountryCode.
        yield return new WaitUntil(() => GeolocationManager.ReceivedData);

        // Init navigation
        NavigationManager = new NavigationManager();
        NavigationManager.Init(this);

        // Get FAVOURITE CLUBS user data to update the notifications topics
        GameRequester.RequestUserFavouriteClubs(-1, -1);
        yield return new WaitUntil(() => GameHandler.UserFavouriteClubsReceived == true);
    }

    /// <summary>
    /// Adds 0.1 three times (the third even when no nation matched), then runs the bar to the end
    /// and waits for ProgressFinished, so the bar completes before FtueManager takes over.
    /// </summary>
    private IEnumerator LoadingFtue_Routine()
    {
        LoadingScreen loadingScreen = UiManager.GetCurrentScreen() as LoadingScreen;

        //FTUE Manager
        FtueManager = new FtueManager();
        FtueManager.Init(this);

        // Load popular clubs
        GameRequester.RequestFtuePopularClubs();
        yield return new WaitUntil(() => FtueManager.ReceivedPopularClubs == true);
        loadingScreen.IncrementProgress(0.1f);

        // Load popular players
        GameRequester.RequestFtuePopularPlayers();
        yield return new WaitUntil(() => FtueManager.ReceivedPopularPlayers == true);
        loadingScreen.IncrementProgress(0.1f);

        // Get nation id from geolocation
        int nationId = NationsLookup.GetNationIdByCountryCode(GeolocationManager.CountryCode);
        // NationsLookup returns -1 when the country code maps to no nation. The suggested-clubs
        // request is then skipped, and so is its wait, since without a request that flag would
        // never be set.
        if (nationId != -1)
        {
            // Load suggested clubs
            GameRequester.GetFtueSuggestedClubsByNation(nationId);
            yield return new WaitUntil(() => FtueManager.ReceivedSuggestedClubs == true);
        }
        loadingScreen.IncrementProgress(0.1f);

        loadingScreen.IncrementProgressToEnd();
        yield return new WaitUntil(() => loadingScreen.ProgressFinished); // at 100%

        // Go to the first step of the FTUE
        FtueManager.GoToNextStep();
    }

    /// <summary>
    /// Adds 0.1, 0.05, 0.05, 0.05, 0.1, 0.1 and 0.05 (0.5 in all) on top of the earlier progress,
    /// then runs the bar to the end and hands over to OnLoadingFinished.
    /// </summary>
    private IEnumerator LoadingExtended_Routine()
    {
        LoadingScreen loadingScreen = UiManager.GetCurrentScreen() as LoadingScreen;

        // Get FAVOURITE PLAYERS user data to update the notifications topics
        GameRequester.RequestUserFavouritePlayers(-1, -1);
        yield return new WaitUntil(() => GameHandler.UserFavouritePlayersReceived == true);

        // Save local favourite players to server
        if (GameHandler.UserFavouritePlayersToSave)
        {
            GameRequester.SaveLocalFavouritePlayersToServer();
            // Waits until the number of save replies received equals the number GameHandler
            // expects for the local favourites being uploaded.
            yield return new WaitUntil(() => GameHandler.UserFavouritePlayersToSaveToReceive == GameHandler.UserFavouritePlayersToSaveReceived);
        }

        loadingScreen.IncrementProgress(0.1f);

        // Request the tokens balance from the server
        GameRequester.RequestUserTokens();
        yield return new WaitUntil(() => GameHandler.UserTokensReceived == true);

        // Request current free players from the server
        GameRequester.RequestUserFreePlayers(-1, -1);
        yield return new WaitUntil(() => GameHandler.UserFreePlayersReceived == true);

        loadingScreen.IncrementProgress(0.05f);

        // Load IAP
        IapHelper = gameObject.AddComponent<IAPHelper>();
        // IAP is set up for every user; ads are set up only when the saved preference has not
        // removed them.
        IapHelper.Init(this);
        // Load Ads
        if (!userData.preferencesData.removedAds)
        {
            AdsHelper = AdsHelper.AddAdsSdkHelperComponent(gameObject);
            AdsHelper.Init(this);
        }
        else
        {
            // With ads removed no AdsHelper exists, which IsUserSubscribed treats as subscribed.
            // This call also refreshes the current screen, here the loading screen, for that
            // state.
            UserSubscribed();
        }

        loadingScreen.IncrementProgress(0.05f);

        //Register userData as a Notification template
        NotificationsManager.RegisterUserDataTemplate(userData);
        //Init local notifications
        NotificationsManager.InitLocalNotifications(userData);

        //Init review app helper
        ReviewAppHelper = gameObject.AddComponent<ReviewAppHelper>();
        ReviewAppHelper.Init();

        // Load AutoRefresh
        AutoRefreshHelper = gameObject.AddComponent<AutoRefreshHelper>();
        // Each entry pairs a refresh interval in seconds with the requester method to call again.
        // Trending players and rumours use GameConstants values; transfers use 180 seconds and top
        // transfers 300.
        AutoRefreshHelper.Add(AutoRefreshHelper.TRENDING, GameConstants.AUTO_REFRESH_TRENDING_PLAYERS_SECONDS, GameRequester.RequestTrendingPlayers);
        AutoRefreshHelper.Add(AutoRefreshHelper.TRANSFERS, 180, GameRequester.RequestPlayerTransfersData);
        AutoRefreshHelper.Add(AutoRefreshHelper.RUMOURS, GameConstants.AUTO_REFRESH_TRANSFER_RUMOURS_SECONDS, GameRequester.RequestPlayerRumoursData);
        AutoRefreshHelper.Add(AutoRefreshHelper.TOP_TRANSFERS, 300, GameRequester.RequestPlayerTopTransfersData);

        loadingScreen.IncrementProgress(0.05f);

        // Load trending players
        GameRequester.RequestTrendingPlayers();
        // TrendingPlayersReceived lives on Game rather than GameHandler, so the trending reply has
        // to set it here.
        yield return new WaitUntil(() => TrendingPlayersReceived == true);

        loadingScreen.IncrementProgress(0.1f);

        // Load carousel data
        GameRequester.RequestCarouselData();
        yield return new WaitUntil(() => GameHandler.CarouselObjectsReceived == true);

        // Load player transfers
        GameRequester.RequestPlayerTransfersData();
        yield return new WaitUntil(() => GameHandler.PlayerTransfersListReceived == true);

        loadingScreen.IncrementProgress(0.1f);

        // Load player rumours
        GameRequester.RequestPlayerRumoursData();
        yield return new WaitUntil(() => GameHandler.PlayerRumoursListReceived == true);

        // Load recommended players
        GameRequester.RequestRecommendedPlayers();
        // Equal counters end the wait, including the case where both are still 0.
        yield return new WaitUntil(() => (RecomendedPlayersReceived == RecomendedPlayersToReceive));

        loadingScreen.IncrementProgress(0.05f);

        // Load player birthdays
        GameRequester.RequestPlayerTodaysBirthdays();
        yield return new WaitUntil(() => GameHandler.PlayerTodaysBirthdaysReceived == true);

        // Load nation names
        GameRequester.RequestNationNames();
        yield return new WaitUntil(() => GameHandler.NationNamesReceived == true);

        loadingScreen.IncrementProgressToEnd();
        yield return new WaitUntil(() => loadingScreen.ProgressFinished); // At 100%

        OnLoadingFinished();
    }

    /// <summary>
    /// Loads localisation before resolving the three keys, because the server checks and timeouts
    /// that call this can run before LoadingBasic_Routine has loaded any strings.
    /// </summary>
    private IEnumerator ShowErrorDialog(string titleKey, string dialogTextKey, string buttonTextKey, UnityEngine.Events.UnityAction callback)
    {
        IEnumerator localisationTask = LoadLocalisation();
        while (localisationTask.MoveNext())
        {
            yield return localisationTask.Current;
        }

        UiManager.ShowGenericDialog(LocalisationManager.Instance.GetString(titleKey), LocalisationManager.Instance.GetString(dialogTextKey), LocalisationManager.Instance.GetString(buttonTextKey), callback);
    }

    private IEnumerator CheckServerStatus_Routine(string url)
    {
        // A null or empty URL makes this routine finish at once, with no check and no dialog.
        if (!string.IsNullOrEmpty(url))
        {
            WebServicesHelper.CheckServerStatus(url);
            // CheckServerStatus answers asynchronously; ServerStatusReceived marks the point from
            // which ServerStatus can be read.
            yield return new WaitUntil(() => WebServicesHelper.ServerStatusReceived);

            if (WebServicesHelper.ServerStatus == WebServicesHelper.SERVER_STATUS.DOWN)
            {
                IEnumerator task = ShowErrorDialog("Loading_ConnectionError", "Loading_CannotConnectText", "Loading_TryAgain", new UnityEngine.Events.UnityAction(StartLoading));
                while (task.MoveNext())
                {
                    yield return task.Current;
                }
            }
        }
    }

    /// <summary>
    /// The code that starts this routine stops it once the awaited reply arrives. The retry dialog
    /// appears only if the full timeout passes first, and its button restarts loading.
    /// </summary>
    private IEnumerator ServerTimeout_Routine(int timeout)
    {
        yield return new WaitForSeconds(timeout);

        IEnumerator task = ShowErrorDialog("Loading_ConnectionError", "Loading_CannotConnectText", "Loading_TryAgain", new UnityEngine.Events.UnityAction(StartLoading));
        while (task.MoveNext())
        {
            yield return task.Current;
        }
    }

    private void GoToAppStore()
    {
        // Opens the store listing for the configured package id, then restarts loading at once, so
        // the version check runs again.
        Application.OpenURL("market://details?id=" + "YOUR_ANDROID_PACKAGE_ID");

        StartLoading();
    }

    private IEnumerator LoadLocalisation()
    {
        Debug.Log("Loading localisation file...!");

        // The language code comes from the saved preferences. If it fails to load, one retry with
        // English follows, and there is no further fallback.
        string language = userData.preferencesData.language;

        IEnumerator task = LocalisationManager.Instance.Load(language);
        while (task.MoveNext())
        {
            yield return task.Current;
        }

        // ErrorLoading is read only after the load enumerator has run to its end, so it reflects
        // that attempt.
        if (LocalisationManager.Instance.ErrorLoading)
        {
            Debug.LogWarning("Detected error loading localisation files for language: " + language + ". Loading English localisation files instead...");

            language = "eng";

            task = LocalisationManager.Instance.Load(language);
            while (task.MoveNext())
            {
                yield return task.Current;
            }
        }

        Debug.Log("Localisation file Loaded!");
    }

    /// <summary>
    /// Shows the home screen first and handles any pending deep link and notification after it.
    /// gameLoaded is set last, so OnDeepLink and OnNotificationClicked do nothing until startup has
    /// dealt with those itself.
    /// </summary>
    private void OnLoadingFinished()
    {
        LoadHomeScreen(-1);

        // Process deep link if exists
        ProcessDeepLink();

        // Process notifications if exist
        ProcessNotifications();

        gameLoaded = true;
    }

    private void ProcessDeepLink()
    {
        // Only player and club links lead to a search; other link types are ignored here.
        if (UnityDeeplinks.HasLinkSet())
        {
            if (UnityDeeplinks.IsPlayerLink())
            {
                GameRequester.PerformSearchForPlayerId(UnityDeeplinks.GetPlayerID(), 1, GameConstants.SEARCH_SOURCE.NONE, -1);
            }
            else if (UnityDeeplinks.IsClubLink())
            {
                GameRequester.PerformSearchForClubId(UnityDeeplinks.GetClubID(), 1, GameConstants.SEARCH_SOURCE.NONE, -1);
            }
        }
    }

    /// <summary>
    /// Does nothing before loading finishes, because OnLoadingFinished then processes any pending
    /// link itself.
    /// </summary>
    public void OnDeepLink()
    {
        // Load UI if the game has already started
        if (gameLoaded)
        {
            LoadHomeScreen(-1);
            ProcessDeepLink();
        }
    }

    public void LoadHomeScreen(int redirectTabSuffix = -1)
    {
        LoadHomeScreenNew();
    }

    /// <summary>
    /// Header and bottom bar are added only when missing, so repeated calls reuse them and
    /// SelectNewLanguage can get new ones by destroying the old. Each home section is filled from
    /// its cached list when that list has entries; an empty list sends a fresh request instead.
    /// </summary>
    public void LoadHomeScreenNew()
    {
        // Init header
        if (UiManager.GetHeader() == null)
        {
            UiManager.AddHeader();
        }

        // Init bottom bar
        if (UiManager.GetBottomBar() == null)
        {
            UiManager.AddBottomBar();
        }

        // Show home screen
        HomeScreenNew screen = UiManager.ShowScreen("UI/Screens/Home/HomeScreenNew") as HomeScreenNew;
        screen.Init(this);

        // Add trending players to homeScreen
        if (TrendingPlayers.Count > 0)
        {
            screen.AddTrendingPlayers(TrendingPlayers);
        }
        else
        {
            GameRequester.RequestTrendingPlayers();
        }
        // Add Player Transfers List to homeScreen
        if (PlayerTransfersList.Count > 0)
        {
            screen.AddPlayerTransfersList(PlayerTransfersList);
        }
        else
        {
            GameRequester.RequestPlayerTransfersData();
        }
        // Add Player Rumours List to homeScreen
        if (PlayerRumoursList.Count > 0)
        {
            screen.AddPlayerRumoursList(PlayerRumoursList);
        }
        else
        {
            GameRequester.RequestPlayerRumoursData();
        }
        // Add SELTADEX lists to homeScreen
        if (CarouselObjectsList.Count > 0)
        {
            screen.UpdateFeaturedList(CarouselObjectsList);
        }
        else
        {
            GameRequester.RequestCarouselData();
        }
        // Add Player Birthdays List to homeScreen
        if (PlayerTodaysBirthdays.Count > 0)
        {
            // Birthdays and recommendations are picked and ordered again on every home-screen
            // load; the Randomise methods push the result to the HomeScreenNew shown above.
            RandomisePlayerTodaysBirthdays();
        }
        else
        {
            GameRequester.RequestPlayerTodaysBirthdays();
        }
        // Add Recommended players to homeScreen
        if (RecommendedPlayersDisplay.Count > 0)
        {
            // The test is on RecommendedPlayersDisplay rather than the full RecommendedPlayers
            // list, so after ResetRecommendedPlayers this branch requests again.
            RandomiseRecommendedPlayers();
        }
        else
        {
            GameRequester.RequestRecommendedPlayers();
        }

        // Check if we have to save user consent for ads
        if (AdsHelper != null)
        {
            // Runs only while ads are enabled, that is, while an AdsHelper component exists.
            AdsHelper.AskForUserConsent();
        }
    }

    // Recommended Players helper methods
    public void ResetRecommendedPlayers()
    {
        // Clears the countdown and both lists before a new request, so no earlier players mix into
        // the next selection.
        RecomendedPlayersReceived = 0;
        RecomendedPlayersToReceive = 0;
        RecommendedPlayers.Clear();
        RecommendedPlayersDisplay.Clear();
    }

    /// <summary>
    /// Takes up to NUMBER_OF_RECOMMENDED_PLAYERS_TO_SHOW players, then shuffles them by sorting on
    /// a random key; LINQ's OrderBy computes each element's key once. The result goes to whichever
    /// home screen class is current; on any other screen it is only stored.
    /// </summary>
    public void RandomiseRecommendedPlayers()
    {
        // Get 20 random players
        RecommendedPlayersDisplay = PlayerUtilities.GetRandomPlayersFromList(RecommendedPlayers, GameConstants.NUMBER_OF_RECOMMENDED_PLAYERS_TO_SHOW);
        // Sort them by random index
        RecommendedPlayersDisplay = RecommendedPlayersDisplay.OrderBy(x => UnityEngine.Random.value).ToList();

        if (UiManager.GetCurrentScreen() is HomeScreen)
        {
            HomeScreen screen = UiManager.GetCurrentScreen() as HomeScreen;
            screen.AddRecommendedPlayersList(RecommendedPlayersDisplay);
        }
        else if (UiManager.GetCurrentScreen() is HomeScreenNew)
        {
            HomeScreenNew screen = UiManager.GetCurrentScreen() as HomeScreenNew;
            screen.AddRecommendedPlayers(RecommendedPlayersDisplay);
        }
    }

    // Player Birthdays helper methods
    public void ResetPlayerTodaysBirthdays()
    {
        // Clearing the flag makes a later wait on PlayerTodaysBirthdaysReceived hold until the
        // next reply.
        GameHandler.PlayerTodaysBirthdaysReceived = false;
        PlayerTodaysBirthdays.Clear();
        PlayerTodaysBirthdaysDisplay.Clear();
    }

    /// <summary>
    /// Takes up to NUMBER_OF_PLAYER_TODAYS_BIRTHDAYS_TO_SHOW players at random, then orders them by
    /// GetCurrentAbility, highest first: picked abilities 120, 150 and 90 display as 150, 120, 90.
    /// Only HomeScreenNew receives the list.
    /// </summary>
    public void RandomisePlayerTodaysBirthdays()
    {
        // Get 20 random players
        PlayerTodaysBirthdaysDisplay = PlayerUtilities.GetRandomPlayersFromList(PlayerTodaysBirthdays, GameConstants.NUMBER_OF_PLAYER_TODAYS_BIRTHDAYS_TO_SHOW);
        // Sort the by descending ability
        PlayerTodaysBirthdaysDisplay = PlayerTodaysBirthdaysDisplay.OrderByDescending(x => x.GetCurrentAbility()).ToList();

        if (UiManager.GetCurrentScreen() is HomeScreenNew)
        {
            HomeScreenNew screen = UiManager.GetCurrentScreen() as HomeScreenNew;
            screen.AddPlayerTodaysBirthdays(PlayerTodaysBirthdaysDisplay);
        }
    }

    // TrendingPlayers helper methods
    public void UpdateTrendingPlayersMap()
    {
        // Adds each trending player's StaffID to the private set that IsTrendingPlayer reads; ids
        // already in the set are ignored.
        for (int i = 0; i < TrendingPlayers.Count; i++)
        {
            this.trendingPlayersMap.Add(TrendingPlayers[i].StaffID);
        }
    }

    /// <summary>
    /// A hash-set lookup, so the check takes constant time however many trending players are
    /// stored.
    /// </summary>
    public bool IsTrendingPlayer(int playerId)
    {
        return this.trendingPlayersMap.Contains(playerId);
    }

    // Favourite player operations
    public void AddFavouritePlayer(int playerId)
    {
        // Operation code 1 here and 3 in RemoveFavouritePlayer pair with the fav and unfav tags of
        // the PrismHelper event. Both the request and the event are sent without waiting for the
        // server.
        GameRequester.RequestOperationFavouritePlayer(playerId, 1, WebServicesHelper.QUERY_MODE.USER_FAVOURITE_PLAYERS_UPDATE);
        PrismHelper.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.PlayerEvent, playerId, "player_fav"));
    }

    public void RemoveFavouritePlayer(int playerId, bool addLoadingDialog = false)
    {
        if (addLoadingDialog)
        {
            UiManager.AddLoadingDialog();
        }

        GameRequester.RequestOperationFavouritePlayer(playerId, 3, WebServicesHelper.QUERY_MODE.USER_FAVOURITE_PLAYERS_UPDATE);
        PrismHelper.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.PlayerEvent, playerId, "player_unfav"));
    }

    // Subscription operations
    public void UserAuthenticated()
    {
        // IsUserAuthenticated counts any value other than -1 as authenticated. This method and
        // UserSubscribed set the same value and both refresh the current screen's subscription
        // display.
        GameConstants.USER_SUBSCRIBED_FAKE_TOKEN = 42;
        UiManager.GetCurrentScreen().UpdateUserSubscription();
    }

    public void UserSubscribed()
    {
        GameConstants.USER_SUBSCRIBED_FAKE_TOKEN = 42;
        UiManager.GetCurrentScreen().UpdateUserSubscription();
    }

    public void UserNotAuthenticated()
    {
        // Resets the value IsUserAuthenticated checks; unlike the two methods above, it does not
        // refresh the screen.
        GameConstants.USER_SUBSCRIBED_FAKE_TOKEN = -1;
    }

    public bool IsUserAuthenticated()
    {
        return (GameConstants.USER_SUBSCRIBED_FAKE_TOKEN != -1);
    }

    /// <summary>
    /// Subscription is inferred from the absence of an AdsHelper component: RemoveAds destroys it,
    /// and startup skips creating it when ads were removed.
    /// </summary>
    public bool IsUserSubscribed()
    {
        return (AdsHelper == null);
    }

    // Social authentication
    public void LogInSocialNetwork(SOCIAL_NETWORK_AUTHENTICATION socialType)
    {
        // Marks the user as authenticated at once, without waiting for any token.
        currentSocialNetwork = socialType;
        UserAuthenticated();
    }

    private void SocialNetworkLogInSucceed(SOCIAL_NETWORK_AUTHENTICATION socialType)
    {
        currentSocialNetwork = socialType;
        Debug.Log("[GAME] - SocialNetworkLogInSucceed " + socialType);
        UserAuthenticated();
    }

    public void LogOutSocialNetwork()
    {
        currentSocialNetwork = SOCIAL_NETWORK_AUTHENTICATION.NONE;
        UserNotAuthenticated();
    }

    public void SaveAzureAuthToken(string authToken, SOCIAL_NETWORK_AUTHENTICATION socialType)
    {
        // The token is stored first, then the login is recorded through SocialNetworkLogInSucceed.
        AzureAuthToken = authToken;
        Debug.Log("[GAME] Saved AzureAuthToken");
        SocialNetworkLogInSucceed(socialType);
    }

    public void ShareFacebookTest()
    {
    }

    // Ads
    public void ShowInterstitialAd()
    {
        // Without an AdsHelper, that is with ads removed, this does nothing.
        if (AdsHelper != null)
        {
            Debug.Log("GAME ====>> SHOWING INTERSTITIAL AD!!!");
            AdsHelper.ShowInterstitialAd();
        }
    }

    public void RemoveAds()
    {
        if (AdsHelper != null)
        {
            // The screen and UI are updated while AdsHelper still exists. The component is then
            // destroyed and the property nulled, which is what makes IsUserSubscribed return true.
            UserSubscribed();
            AdsHelper.RemoveAds();
            UiManager.RemovedAds();

            Destroy(AdsHelper);
            AdsHelper = null;
        }

        // The preference is saved even when ads were already off, so the next startup skips
        // creating AdsHelper.
        userData.preferencesData.removedAds = true;
        IOHelper.SaveUserData(userData);
    }

    public void EnableAds()
    {
        // The null check keeps a second call from adding a second ads component.
        if (AdsHelper == null)
        {
            AdsHelper = AdsHelper.AddAdsSdkHelperComponent(gameObject);
            AdsHelper.Init(this);
        }

        userData.preferencesData.removedAds = false;
        IOHelper.SaveUserData(userData);
    }

    // Rewarded Video
    public bool IsRewardedVideoReady()
    {
        // False whenever ads are removed, since there is no helper to ask.
        if (AdsHelper != null)
        {
            return AdsHelper.IsRewardedVideoReady();
        }
        return false;
    }

    public void ShowRewardedVideo(int playerToUnlockId = 0)
    {
        if (AdsHelper != null)
        {
            AdsHelper.ShowRewardedVideo();

            // The id is stored only when positive; with 0, the finished video only adds tokens and
            // unlocks nothing.
            if (playerToUnlockId > 0)
            {
                AdsHelper.PlayerToUnlockId = playerToUnlockId;
            }
        }
    }

    /// <summary>
    /// Looks up the price of the ADDREWARDEDVIDEO action, where 0 means no price was found and only
    /// an error is logged. Otherwise it requests the token change, updates the per-day video count,
    /// logs the transaction and, for a positive id, starts the unlock routine.
    /// </summary>
    public void RewardedVideoCompleted(int playerToUnlockId = 0)
    {
        // Obtain the price for tokens addition
        string operationKey = "ADDREWARDEDVIDEO";
        int tokensPrice = userData.profile.GetTokenPriceForAction(operationKey);

        if (tokensPrice != 0)
        {
            // Cleared before the request so UnlockPlayerAfterRewardedVideo_Routine waits for this
            // reply rather than an earlier one.
            GameHandler.UserTokensReceived = false;
            GameRequester.RequestUserTokensOperation(operationKey, tokensPrice);

            // Increment rewarded videos watched today
            string todayUtcDate = StringUtilities.GetTodayUtcDate();
            // Per-day counting: if the stored date is today, a count of 4 becomes 5; if the stored
            // date differs, it is replaced and the count restarts at 1.
            if (todayUtcDate == userData.profile.rewardedVideosTodayString)
            {
                userData.profile.rewardedVideosWatchedToday++;
            }
            else
            {
                userData.profile.rewardedVideosTodayString = todayUtcDate;
                userData.profile.rewardedVideosWatchedToday = 1;
            }

            // Log event to prism
            PrismHelper.Instance.PostToPrism(new TokensTransactionLogger(operationKey, tokensPrice, userData.profile.tokens.Balance()));

            // If an id has been secified in the parameter, start coroutine to unlock the player
            if (playerToUnlockId > 0)
            {
                StartCoroutine(UnlockPlayerAfterRewardedVideo_Routine(playerToUnlockId));
            }
        }
        else
        {
            Debug.LogError("[RewardedVideoCompleted] ERROR: Can't find the tokens price for the action: " + operationKey);
        }
    }

    /// <summary>
    /// Waits for the token reply started in RewardedVideoCompleted, then unlocks only if the server
    /// accepted it and the new balance covers the unlock price. Otherwise it removes the loading
    /// dialog it added.
    /// </summary>
    private IEnumerator UnlockPlayerAfterRewardedVideo_Routine(int playerId)
    {
        UiManager.AddLoadingDialog();

        // Wait until tokens balance had been updated
        yield return new WaitUntil(() => GameHandler.UserTokensReceived == true);

        if (GameHandler.UserTokensReceivedResponseOk && CanUserUnlockPlayer())
        {
            // UnlockPlayer adds its own loading dialog, which replaces the one added above.
            UnlockPlayer(playerId);
        }
        else
        {
            Debug.LogWarning("Couldn't unlock the player " + playerId + " after watching the rewarded video!");
            UiManager.RemoveLoadingDialog();
        }
    }

    public bool CanUserUnlockPlayer()
    {
        // Get local tokens price for player unlock (negative value)
        int tokensPrice = userData.profile.GetTokenPriceForAction("SUBUNLOCKPLAYER");

        // Compares by absolute value, so the sign of the price does not matter: with a price of
        // -10, a balance of 10 gives true and a balance of 9 gives false.
        return userData.profile.tokens.Balance() >= Math.Abs(tokensPrice);
    }

    public void UnlockPlayer(int playerId)
    {
        string operationKey = "SUBUNLOCKPLAYER";
        int tokensPrice = userData.profile.GetTokenPriceForAction(operationKey);

        // A zero price means the action has no configured price, so no request is sent and no
        // loading dialog is added.
        if (tokensPrice != 0)
        {
            UiManager.AddLoadingDialog();
            StartCoroutine(UnlockPlayer_Routine(playerId, operationKey, tokensPrice));
        }
        else
        {
            Debug.LogError("[UnlockPlayer] ERROR: Can't find the tokens price for the action: " + operationKey);
        }
    }

    /// <summary>
    /// Makes two server calls in order: the token charge, then operation 1 on the free players for
    /// this id. The loading dialog from UnlockPlayer is removed on both the success path and the
    /// failure path.
    /// </summary>
    private IEnumerator UnlockPlayer_Routine(int playerId, string operation, int priceTokens)
    {
        // Send operation to server for updating tokens balance
        GameHandler.UserTokensReceived = false;
        // Both flags are cleared first, so the wait below and the success test read this reply and
        // not a previous one.
        GameHandler.UserTokensReceivedResponseOk = false;
        GameRequester.RequestUserTokensOperation(operation, priceTokens);

        // Log event to prism
        PrismHelper.Instance.PostToPrism(new TokensTransactionLogger(operation, priceTokens, userData.profile.tokens.Balance()));

        // The event above was logged with the local balance as it stood before this reply arrived.
        yield return new WaitUntil(() => GameHandler.UserTokensReceived == true);

        // If tokens have been removed successfully, add player to free players list
        if (GameHandler.UserTokensReceivedResponseOk)
        {
            GameHandler.UserFreePlayersReceived = false;
            // Operation 1 on free players is used here for the unlock, while
            // RemoveAllFreePlayers_Routine uses 3.
            GameRequester.RequestOperationFreePlayers(playerId, 1);

            yield return new WaitUntil(() => GameHandler.UserFreePlayersReceived == true);

            UiManager.RemoveLoadingDialog();

            // Log free player added event
            PrismHelper.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.PlayerEvent, playerId, "player_unlocked"));
        }
        else
        {
            UiManager.RemoveLoadingDialog();
            Debug.LogWarning("[UnlockPlayer] Warning: There was a problem spending the tokens. The player hasn't been unlocked.");
        }
    }

    public void RemoveAllFreePlayers()
    {
        UiManager.AddLoadingDialog();
        StartCoroutine(RemoveAllFreePlayers_Routine());
    }

    /// <summary>
    /// Removes free players one at a time: each pass sends operation 3 for the first entry and
    /// waits for its reply. The loop ends only when userData.freePlayers is empty, so it moves on
    /// only if each reply's handling removes that entry; with an empty list only the loading dialog
    /// is removed.
    /// </summary>
    private IEnumerator RemoveAllFreePlayers_Routine()
    {
        while (userData.freePlayers.Count > 0)
        {
            int playerId = userData.freePlayers[0].StaffID;
            GameHandler.UserFreePlayersReceived = false;
            GameRequester.RequestOperationFreePlayers(playerId, 3);

            yield return new WaitUntil(() => GameHandler.UserFreePlayersReceived == true);
        }

        UiManager.RemoveLoadingDialog();
    }

    public bool IsFreePlayer(int playerId)
    {
        // A null or empty list gives false; otherwise this is a linear scan by StaffID.
        if (userData.freePlayers != null && userData.freePlayers.Count > 0)
        {
            for (int i = 0; i < userData.freePlayers.Count; i++)
            {
                if (userData.freePlayers[i].StaffID == playerId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns zero when no entry matches or its EndTimestamp fails to parse. If several entries
    /// share the id, the last one that parses wins. The result turns negative once the end time has
    /// passed: an end at 12:00 read at 12:05 gives minus 5 minutes.
    /// </summary>
    public TimeSpan GetFreePlayerCountdown(int playerId)
    {
        TimeSpan timeRemaining = new TimeSpan(0);

        if (userData.freePlayersExpiryDates != null && userData.freePlayersExpiryDates.Count > 0)
        {
            for (int i = 0; i < userData.freePlayersExpiryDates.Count; i++)
            {
                ExpiryDate expiryDate = userData.freePlayersExpiryDates[i];
                DateTime expiryTime;

                if (expiryDate.Id == playerId && DateTime.TryParse(expiryDate.EndTimestamp, out expiryTime))
                {
                    timeRemaining = expiryTime - DateTime.UtcNow;
                }
            }
        }

        return timeRemaining;
    }

    public void FreePlayerExpired(int playerId)
    {
        // Nothing is removed unless both lists exist and are non-empty. Then every entry for the
        // id leaves both lists, locally only, with no server request.
        if (userData.freePlayers != null && userData.freePlayers.Count > 0 && userData.freePlayersExpiryDates != null && userData.freePlayersExpiryDates.Count > 0)
        {
            userData.freePlayers.RemoveAll(player => (player.StaffID == playerId));
            userData.freePlayersExpiryDates.RemoveAll(expiryDate => (expiryDate.Id == playerId));
        }
    }

    /// <summary>
    /// Two limits apply: a balance of 50 tokens or more blocks videos, and so do 50 or more videos
    /// counted for today's UTC date. A count stored under an earlier date is ignored, so a balance
    /// of 20 with 50 videos yesterday returns true.
    /// </summary>
    public bool CanUserWatchRewardedVideo()
    {
        // Check total tokens balance none
        if (userData.profile.tokens.Balance() >= 50)
        {
            return false;
        }

        // Check rewarded videos watched today
        string utcDate = StringUtilities.GetTodayUtcDate();

        if (utcDate == userData.profile.rewardedVideosTodayString && userData.profile.rewardedVideosWatchedToday >= 50)
        {
            return false;
        }

        return true;
    }

    public void SelectFavouriteClub(int clubId)
    {
        // The club becomes the main one when IOHelper says the user may add a main club; otherwise
        // it joins the ordinary favourites list.
        bool isMainFavouriteClubSetUp = false;
        string listName = "usr9favclubs";
        // Select this Club as the Main as long as no added Clubs selected
        if (IOHelper.CanUserAddMainFavouriteClub(userData))
        {
            isMainFavouriteClubSetUp = true;
            listName = "usr9mainclubs";

            // The cached main-club data is dropped, since it belonged to the state before this
            // selection.
            MainFavouriteClub = null;
            MainFavouriteClubPlayers = new List<Player>();
        }
        // Operation 1 adds the club to the chosen list; the tag of the event records which list it
        // went to.
        GameRequester.RequestOperationFavouriteClub(listName, clubId, 1);

        PrismHelper.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.ClubEvent, clubId, isMainFavouriteClubSetUp ? "club_main" : "club_fav"));
    }

    public void SwapMainFavouriteClub(int clubId)
    {
        UiManager.AddLoadingDialog();
        StartCoroutine(SwapMainFavouriteClub_Routine(clubId));
    }

    /// <summary>
    /// Moves clubId into the main list and the previous main club, if any, into the favourites
    /// list. With old main club 7 and clubId 12: remove 7 from main, remove 12 from favourites, add
    /// 7 to favourites, add 12 to main, each step waiting for the next step value. With no old main
    /// club (id 0 or less), only removing 12 from favourites and adding it to main run, and the
    /// waits are on the ONE_ values.
    /// </summary>
    private IEnumerator SwapMainFavouriteClub_Routine(int clubId)
    {
        // Set before any request, so the reply handling counts removes from this point.
        SwapMainFavouriteClubStep = SwapMainFavouriteClubProcess.REMOVES_REQUESTED;

        int oldMainClub = IOHelper.GetUserMainFavouriteClubId(userData);

        // Remove the old main club from the main list and the selected club from the favourites list
        if (oldMainClub > 0)
        {
            GameRequester.RequestOperationFavouriteClub("usr9mainclubs", oldMainClub, 3);
            yield return new WaitUntil(() => SwapMainFavouriteClubStep == SwapMainFavouriteClubProcess.ONE_REMOVE_RECEIVED);
            GameRequester.RequestOperationFavouriteClub("usr9favclubs", clubId, 3);
            yield return new WaitUntil(() => SwapMainFavouriteClubStep == SwapMainFavouriteClubProcess.TWO_REMOVES_RECEIVED);

            PrismHelper.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.ClubEvent, oldMainClub, "club_fav"));
        }
        else
        {
            GameRequester.RequestOperationFavouriteClub("usr9favclubs", clubId, 3);
            yield return new WaitUntil(() => SwapMainFavouriteClubStep == SwapMainFavouriteClubProcess.ONE_REMOVE_RECEIVED);
        }

        // Switching to ADDS_REQUESTED starts the add count afresh, so ONE_ADD_RECEIVED means the
        // first add reply.
        SwapMainFavouriteClubStep = SwapMainFavouriteClubProcess.ADDS_REQUESTED;

        // Add the old main club to the favs list and the selected one to the mainFav
        if (oldMainClub > 0)
        {
            GameRequester.RequestOperationFavouriteClub("usr9favclubs", oldMainClub, 1);
            yield return new WaitUntil(() => SwapMainFavouriteClubStep == SwapMainFavouriteClubProcess.ONE_ADD_RECEIVED);
            GameRequester.RequestOperationFavouriteClub("usr9mainclubs", clubId, 1);
            yield return new WaitUntil(() => SwapMainFavouriteClubStep == SwapMainFavouriteClubProcess.TWO_ADDS_RECEIVED);
        }
        else
        {
            GameRequester.RequestOperationFavouriteClub("usr9mainclubs", clubId, 1);
            yield return new WaitUntil(() => SwapMainFavouriteClubStep == SwapMainFavouriteClubProcess.ONE_ADD_RECEIVED);
        }

        PrismHelper.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.ClubEvent, clubId, "club_main"));

        // Reset to NONE once both phases are done, before the full favourite-club list is
        // requested again.
        SwapMainFavouriteClubStep = SwapMainFavouriteClubProcess.NONE;

        // Refresh the entire favourite clubs data
        GameRequester.RequestUserFavouriteClubs(2, -1);
    }

    public void RemoveFavouriteClub(int clubId, bool addLoadingDialog = false)
    {
        if (addLoadingDialog)
        {
            UiManager.AddLoadingDialog();
        }

        string listName = "usr9favclubs";

        // The main club is stored in its own list, so removing it needs the main list name
        // and clears the cached main club data.
        if (IOHelper.IsUserMainFavouriteClub(userData, clubId))
        {
            listName = "usr9mainclubs";

            MainFavouriteClub = null;
            MainFavouriteClubPlayers = new List<Player>();
        }

        GameRequester.RequestOperationFavouriteClub(listName, clubId, 3);

        PrismHelper.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.ClubEvent, clubId, "club_unfav"));
    }

    public void SelectNewLanguage(string language)
    {
        // The loading screen is shown first, so the progress increments in ReloadLanguage_Routine
        // land on it.
        LoadingScreen loadingScreen = UiManager.ShowScreen("UI/Screens/LoadingScreen") as LoadingScreen;
        loadingScreen.Init(this);

        if (UiManager.GetBottomBar() != null)
        {
            // Header and bottom bar are destroyed so that LoadHomeScreenNew, which adds them only
            // when missing, builds new ones after the reload.
            Destroy(UiManager.GetBottomBar().gameObject);
        }

        if (UiManager.GetHeader() != null)
        {
            Destroy(UiManager.GetHeader().gameObject);
        }

        NavigationManager.Reset();

        StartCoroutine(ReloadLanguage_Routine(language, loadingScreen));
    }

    /// <summary>
    /// Reloads localisation and then every data set the home screen uses. Each step clears its
    /// received flag, or resets its list and counters, before requesting, so the WaitUntil holds
    /// for the new reply instead of passing on the true left from startup. Nine increments of 0.1
    /// come before the bar is run to the end.
    /// </summary>
    private IEnumerator ReloadLanguage_Routine(string language, LoadingScreen loadingScreen)
    {
        // Load localisation new language
        loadingScreen.IncrementProgress(0.1f);
        IEnumerator task = LoadLocalisation();
        while (task.MoveNext())
        {
            // Let the LoadLocalisation process to do its work.
            yield return task.Current;
        }

        // Reload Favourite Clubs
        GameHandler.UserFavouriteClubsReceived = false;
        GameRequester.RequestUserFavouriteClubs(-1, -1);
        yield return new WaitUntil(() => (GameHandler.UserFavouriteClubsReceived == true));

        // Reload Favourite Players
        loadingScreen.IncrementProgress(0.1f);
        GameHandler.UserFavouritePlayersReceived = false;
        GameRequester.RequestUserFavouritePlayers(-1, -1);
        yield return new WaitUntil(() => (GameHandler.UserFavouritePlayersReceived == true));

        //Register userData as a Notification template
        loadingScreen.IncrementProgress(0.1f);
        // Registers userData again once the favourite clubs and players have been reloaded.
        NotificationsManager.RegisterUserDataTemplate(userData);

        // Reload FreePlayers
        GameHandler.UserFreePlayersReceived = false;
        GameRequester.RequestUserFreePlayers(-1, -1);
        yield return new WaitUntil(() => (GameHandler.UserFreePlayersReceived == true));

        // Reload trending players
        loadingScreen.IncrementProgress(0.1f);
        TrendingPlayersReceived = false;
        GameRequester.RequestTrendingPlayers();
        yield return new WaitUntil(() => TrendingPlayersReceived == true);

        // Reload carousel data
        loadingScreen.IncrementProgress(0.1f);
        GameHandler.CarouselObjectsReceived = false;
        GameRequester.RequestCarouselData();
        yield return new WaitUntil(() => (GameHandler.CarouselObjectsReceived == true));

        // Reload player transfers
        loadingScreen.IncrementProgress(0.1f);
        GameHandler.PlayerTransfersListReceived = false;
        GameRequester.RequestPlayerTransfersData();
        yield return new WaitUntil(() => (GameHandler.PlayerTransfersListReceived == true));

        // Reload player rumours
        loadingScreen.IncrementProgress(0.1f);
        GameHandler.PlayerRumoursListReceived = false;
        GameRequester.RequestPlayerRumoursData();
        yield return new WaitUntil(() => (GameHandler.PlayerRumoursListReceived == true));

        // Reload recommended players
        loadingScreen.IncrementProgress(0.1f);
        // ResetRecommendedPlayers zeroes both counters; the wait below holds until the new
        // request's counts match again.
        ResetRecommendedPlayers();
        GameRequester.RequestRecommendedPlayers();
        yield return new WaitUntil(() => (RecomendedPlayersReceived == RecomendedPlayersToReceive));

        // Reload player birthdays
        loadingScreen.IncrementProgress(0.1f);
        ResetPlayerTodaysBirthdays();
        GameRequester.RequestPlayerTodaysBirthdays();
        yield return new WaitUntil(() => (GameHandler.PlayerTodaysBirthdaysReceived == true));

        // Reload country names
        GameHandler.NationNamesReceived = false;
        GameRequester.RequestNationNames();
        yield return new WaitUntil(() => GameHandler.NationNamesReceived == true);

        loadingScreen.IncrementProgressToEnd();
        yield return new WaitUntil(() => loadingScreen.ProgressFinished); // At 100%

        LoadHomeScreen(-1);
    }

    //Notifications
    public void OnNotificationClicked()
    {
        // Ignored until startup finishes, since OnLoadingFinished then handles any pending
        // notification itself.
        if (gameLoaded)
        {
            LoadHomeScreen(-1);
            ProcessNotifications();
        }
    }

    public void ProcessNotifications()
    {
        // A null result means no notification click is pending.
        NotificationsManager.ClickedNotificationData notificationClickedInfo = NotificationsManager.GetClickedNotificationData();
        if (notificationClickedInfo != null)
        {
            PrismHelper.Instance.PostToPrism(new NotificationClickedLogger(notificationClickedInfo.name, notificationClickedInfo.type, notificationClickedInfo.playerId, notificationClickedInfo.clubId));

            // Only a player id leads to a search; the club id goes only into the logged event.
            if (notificationClickedInfo.playerId > 0)
            {
                GameRequester.PerformSearchForPlayerId(notificationClickedInfo.playerId, 1, GameConstants.SEARCH_SOURCE.NONE, -1);
            }
            
            // Cleared after handling, so a later call does not act on the same click again.
            NotificationsManager.ResetClickedNotificationData();
        }
    }

    /// <summary>
    /// Subscribed users can compare any player; otherwise the result depends on IsFreePlayer.
    /// </summary>
    public bool IsPlayerAvailableForComparison(int playerId)
    {
        if (IsUserSubscribed())
        {
            return true;
        }

        IsTrendingPlayer(playerId);

        if (IsFreePlayer(playerId))
        {
            return true;
        }

        return false;
    }
}
