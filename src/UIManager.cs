/*
 * Central controller for the app's UI canvas: it swaps full screens (one current screen at a
 * time), stacks dialogs over a shared background, and sizes the header and footer for the device
 * safe area and an ads banner. Init must run first because it caches the header and footer layout
 * elements and their default heights, which every later resize works from. ShowScreen closes the
 * previous screen, instantiates the new prefab, then notifies the bottom bar, navigation, ads
 * helper and header in turn; the many Show methods wrap it with a typed Init. Header and footer
 * resizes also shift the dialog area so dialogs stay between them. A loading dialog carries a
 * timeout coroutine that replaces it with an error dialog if not removed in time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    [SerializeField] private Transform screensParent = null;
    [SerializeField] private Transform headerParent = null;
    [SerializeField] private Transform footerParent = null;
	[SerializeField] private Transform ftueParent = null;
    [SerializeField] private Transform dialogParent = null;
    [SerializeField] private Image dialogBackground = null;
    [SerializeField] private CanvasScaler canvasScaler = null;

    private Game game = null;
    /// <summary>
    /// The only screen the manager tracks; AddScreen closes it before replacing it, for both normal
    /// and FTUE screens.
    /// </summary>
    private ScreenBase currentScreen = null;
    private DialogBase currrentDialog = null;
    private Header header = null;
    private BottomBar bottomBar = null;
    private LoadingDialog loadingDialog = null;
    private Coroutine loadingDialogCoroutine = null;
    private LayoutElement headerLayoutElement = null;
    private LayoutElement footerLayoutElement = null;
    /// <summary>
    /// Layout heights read in Init, before any safe area or banner height is added.
    /// </summary>
    private float headerDefaultHeight;
    private float footerDefaultHeight;
    /// <summary>
    /// Footer height computed from the last reported banner height in OnBannerShown.
    /// </summary>
    private float currentFooterHeight;

    /// <summary>
    /// Both this and showingAdsBanner must be true for UpdateFooterWithBanner to reserve banner
    /// space.
    /// </summary>
    private bool bannerAdLoaded = false;
    private bool showingAdsBanner = false;
    private const int BANNER_AD_FIXED_HEIGHT = 95;
    private const float FIXED_SCREEN_HEIGHT = 1136f;     // 1136 = iPhone 5S (landscape)

    /// <summary>
    /// Caches layout elements and their min heights; AddHeader, AddBottomBar and all footer changes
    /// need these, so this must run before them.
    /// </summary>
    public void Init(Game game) {
        this.game = game;

        headerLayoutElement = headerParent.GetComponent<LayoutElement>();
        footerLayoutElement = footerParent.GetComponent<LayoutElement>();
        headerDefaultHeight = headerLayoutElement.minHeight;
        footerDefaultHeight = footerLayoutElement.minHeight;
    }   

    public ResizableBackground GetResizableBackground(Sprite backgroundSprite) {
        //Create header
        GameObject prefab = game.PrefabPool.GetPrefab("UI/Component/ResizableBackground");
        // The background is instantiated without a parent; the caller is expected to place it.
        GameObject go = Instantiate(prefab);

        ResizableBackground resizableBackground = go.GetComponent<ResizableBackground>();
        resizableBackground.Init(backgroundSprite, canvasScaler);

        return resizableBackground;
    }

    public void AddHeader() {        
        //Create header
        GameObject prefab = game.PrefabPool.GetPrefab("UI/Component/Header");
        // SetParent with worldPositionStays false keeps the prefab's local layout values under the
        // new parent.
        GameObject go = Instantiate(prefab);        
        go.transform.SetParent(headerParent, false);

        header = go.GetComponent<Header>();
        header.Init(game);    
        // Applying the default height here adds the top safe area inset and moves the dialog
        // area's top edge.
        ChangeHeaderHeight(headerDefaultHeight);  
    }

    public void AddBottomBar() {
        //Create footer
        GameObject prefab = game.PrefabPool.GetPrefab("UI/Component/BottomBar");
        GameObject go = Instantiate(prefab);
        go.transform.SetParent(footerParent, false);

        bottomBar = go.GetComponent<BottomBar>();
        bottomBar.Init(game);
        // Adding the bar sets the footer to its default height plus any bottom inset, so a later
        // banner update can build on it.
        ChangeFooterHeight(footerDefaultHeight);
    }

    /// <summary>
    /// The new screen is created first so the header can be given the instance; the ads helper's
    /// answer decides whether footer space is kept for a banner.
    /// </summary>
    public ScreenBase ShowScreen(string screenName) {
        ScreenBase newScreen = AddScreen(screenName, screensParent);

		if (bottomBar != null) {
            bottomBar.ChangedScreen(screenName);
        }

        if (game.NavigationManager != null) {
            game.NavigationManager.ScreenVisited(screenName);
        }

        if (game.AdsHelper != null) {
            bool bannerVisible = game.AdsHelper.ChangedScreen(screenName);
            UpdateFooterWithBanner(bannerVisible);
        }

        if (header != null) {
            header.ChangedScreen(newScreen);
        }

        return newScreen;
	}

    /// <summary>
    /// Closing the old screen before creating the new one keeps currentScreen pointing at a single
    /// live screen.
    /// </summary>
    private ScreenBase AddScreen(string screenName, Transform parent) {
        if (currentScreen != null) {
            currentScreen.Close();
        }

        // Add the new screen
        GameObject prefab = game.PrefabPool.GetPrefab(screenName);
        GameObject go = Instantiate(prefab);
        go.transform.SetParent(parent, false);        

        ScreenBase newScreen = go.GetComponent<ScreenBase>();
        // The prefab path doubles as the screen's name, which ShowScreen also passes to the bottom
        // bar and navigation.
        newScreen.ScreenName = screenName;
        currentScreen = newScreen;

        return newScreen;        
    }

    // Called on header initialized, change it's size based on safe area
    private void ChangeHeaderHeight(float height) {        
        // The gap between the top of the safe area and the full screen height is the inset in
        // screen pixels at the top edge of the screen, since screen coordinates start at the
        // bottom left; it is scaled into canvas units before being added.
        float topSafeDiff = Screen.height - Screen.safeArea.yMax;   
        // Example: header default 100, a 88 pixel top inset and a multiplier of 0.5 give a height
        // of 144 and a top offset of 44 for the dialog area.
        if (topSafeDiff > 0) {
            height = height + (topSafeDiff * GetSafeAreaMultiplier());
        }

        headerLayoutElement.minHeight = height;
        // Setting both min and preferred height keeps the layout group from sizing the header to
        // anything else.
        headerLayoutElement.preferredHeight = height;

        // Adjust dialog area (top part)
        float topDiff = height - headerDefaultHeight;
        SetDialogsArea(top: topDiff);
    }

    // called on footer initialized, based on safe area - current or by banner
    private void ChangeFooterHeight(float height) {        
        // safeArea.yMin is the inset at the bottom edge, again in screen pixels.
        float bottomSafeDiff = Screen.safeArea.yMin;
        if (bottomSafeDiff > 0) {
            height = height + (bottomSafeDiff * GetSafeAreaMultiplier());
        }                
        footerLayoutElement.minHeight = height;
        footerLayoutElement.preferredHeight = height;

        // When no bottom bar is attached and the footer is set to 0, this difference is negative
        // and the dialog area's bottom edge moves down by the default footer height.
        float bottomDiff = height - footerDefaultHeight;
        SetDialogsArea(bottom: bottomDiff);
    }

    private float GetFooterHeight() {
        return footerLayoutElement.minHeight;
    }

    private float GetSafeAreaMultiplier() {
        // Converts screen pixels to canvas units: 10224 divided by 8 times the screen height, for
        // example 10224 / (8 × 2436) ≈ 0.525.
        float canvasHeight = 4 * 2556f;         // from canvasScaler - our width and height (4 multiplier for iPhone X)
        float realHeight = 8 * Screen.height;    // 8 multiplier -> canvas is scaled up (4x) and gets broken down to half (8x)
        float multiplier = canvasHeight / realHeight;
        return multiplier;
    }

    // Only switches screen... the actual pages are columns that get switched for quick action in code
	public void ShowFavouritesScreen(int tabSuffix, int redirectTabSuffix = -1) {		
        // An open favourites screen is refreshed whatever tabSuffix is; otherwise a tabSuffix of
        // -1 shows nothing.
        if (GetCurrentScreen() is FavouritesScreen) {
            FavouritesScreen screen = GetCurrentScreen() as FavouritesScreen;
            screen.Refresh();
        } else if (tabSuffix != -1) {		
            FavouritesScreen screen = ShowScreen("UI/Screens/Favourites/FavouritesScreen") as FavouritesScreen;
            screen.Init(game, redirectTabSuffix);
        }	
    }

    /// <summary>
    /// Each Show method below follows one pattern: ShowScreen with a prefab path, cast to the
    /// expected type, then that screen's own Init.
    /// </summary>
    public void ShowSearchScreen(bool apiLinkFeedbackEnabled = false, bool apiLinkFeedbackIsPlayer = false) {
        SearchScreen screen = ShowScreen("UI/Screens/Search/SearchScreen") as SearchScreen;
        screen.Init(game, apiLinkFeedbackEnabled, apiLinkFeedbackIsPlayer);
    }

	public void ShowStoreScreen() {
        StoreScreen screen = ShowScreen("UI/Screens/StoreScreen") as StoreScreen;
		screen.Init(game);
    }

	public void ShowPreferencesScreen() {
        PreferencesScreen screen = ShowScreen("UI/Screens/Preferences/PreferencesScreen") as PreferencesScreen;
		screen.Init(game);
    }

	public void ShowPreferencesValuesScreen(PreferencesScreen.SettingsTypeOrdered settingsType, string settingName, List<string> values, int selectedIndex) {
        PreferencesValuesScreen screen = ShowScreen("UI/Screens/Preferences/PreferencesValuesScreen") as PreferencesValuesScreen;
		screen.Init(game, settingsType, settingName, values, selectedIndex);
    }

	public void ShowMenuScreen() {
        MenuScreen screen = ShowScreen("UI/Screens/MenuScreen") as MenuScreen;
		screen.Init(game);
    }

	public void ShowTransfersScreen(int redirectTabSuffix = -1) {
        TransfersScreen screen = ShowScreen("UI/Screens/Transfers/TransfersScreen") as TransfersScreen;
		screen.Init(game, redirectTabSuffix);
    }

	public void ShowFreePlayersScreen() {
        FreePlayersScreen screen = ShowScreen("UI/Screens/FreePlayersScreen") as FreePlayersScreen;
		screen.Init(game);
    }

	public void ShowBirthdaysScreen(int redirectTabSuffix = -1) {
        BirthdaysScreen screen = ShowScreen("UI/Screens/Birthdays/BirthdaysScreen") as BirthdaysScreen;
		screen.Init(game, redirectTabSuffix);
    }

	public void ShowPlayerComparisonChooseScreen(Player player, int redirectTabSuffix = -1) {
        PlayerComparisonChooseScreen screen = ShowScreen("UI/Screens/PlayerComparison/PlayerComparisonChooseScreen") as PlayerComparisonChooseScreen;
		screen.Init(game, player, redirectTabSuffix);
    }

	public void ShowPlayerComparisonScreen(Player player1, Player player2, int redirectTabSuffix = -1) {
        PlayerComparisonScreen screen = ShowScreen("UI/Screens/PlayerComparison/PlayerComparisonScreen") as PlayerComparisonScreen;
		screen.Init(game, player1, player2, redirectTabSuffix);
    }

	public void ShowEmptyScreen() {
        // Uses the base ScreenBase type, so no cast is needed.
        ScreenBase screen = ShowScreen("UI/Screens/EmptyScreen");
		screen.Init(game);
		// No need to do anything apart from displaying the background.
	}

	public void ShowFeaturedListScreen() {
        FeaturedListScreen screen = ShowScreen("UI/Screens/FeaturedListScreen") as FeaturedListScreen;
		screen.Init(game);
    }

	/// <summary>
	/// The data argument defaults to null and is handed unchanged to the screen's Init.
	/// </summary>
	public AdvancedSearchScreen ShowAdvancedSearchScreen(AdvancedSearchData data = null) {
        AdvancedSearchScreen screen = ShowScreen("UI/Screens/AdvancedSearch/AdvancedSearchScreen") as AdvancedSearchScreen;
		screen.Init(game, data);
        return screen;
    }
	
	public AdvancedSearchResultsScreen ShowAdvancedSearchResultsScreen() {
		AdvancedSearchResultsScreen screen = ShowScreen("UI/Screens/AdvancedSearch/AdvancedSearchResultsScreen") as AdvancedSearchResultsScreen;
		screen.Init(game);
        return screen;
	}

    public void ShowPlayerProfile(Player player, int tabSuffix, int redirectTabSuffix) {
        // A tabSuffix of -1 or 1 opens a fresh profile screen; any other value is only passed to
        // an already open profile screen and is dropped otherwise.
        if (tabSuffix == -1 || tabSuffix == 1) {
            // Clean current screen
            PlayerProfileScreen screen = ShowScreen("UI/Screens/PlayerProfile/PlayerProfileScreen") as PlayerProfileScreen;
            screen.Init(game, player, redirectTabSuffix);

            // Show ad before opening the profile
            UserData userData = Game.userData;

            if (game.AdsHelper != null) {
                // The interstitial check runs after the profile screen is built, so the ad appears
                // over it.
                game.AdsHelper.CheckIfShowInterstitialAd(userData);
            }

            // Check if we need to update player in lists
            IOHelper.CheckUpdatePlayerFromPlayerLists(ref userData, player);
        } else {            
            // Later tab data is merged into the open screen instead of replacing it.
            if (GetCurrentScreen() is PlayerProfileScreen) {                
                PlayerProfileScreen screen = GetCurrentScreen() as PlayerProfileScreen;
                // Pass the player profile to our profile screen and have it categorize it
                screen.ReceivedPlayerData(player, tabSuffix);
            }
        }
    }

    public void ShowClubProfile(Club club, List<Player> captains, int tabSuffix, int redirectTabSuffix) {
        // Unlike the player profile, an open club screen takes priority, so even a -1 or 1
        // tabSuffix goes to ReceivedClubData instead of opening a new screen.
        if (GetCurrentScreen() is ClubProfileScreen) {
            ClubProfileScreen screen = GetCurrentScreen() as ClubProfileScreen;
            // Pass the club profile to our profile screen and have it categorize it
            screen.ReceivedClubData(club, tabSuffix);
        } else if (tabSuffix == -1 || tabSuffix == 1) {
            // Clean current screen
            ClubProfileScreen screen = ShowScreen("UI/Screens/ClubProfile/ClubProfileScreen") as ClubProfileScreen;
            screen.Init(game, club, captains, redirectTabSuffix);
        }
    }

    public void ShowNationProfile(Nation nation, List<Player> players) {
        NationProfileScreen screen = ShowScreen("UI/Screens/NationProfile/NationProfileScreen") as NationProfileScreen;
        screen.Init(game, nation, players);
    }

    public void ShowDynamicListScreen(DynamicList dynamicList) {
        DynamicListScreen screen = ShowScreen("UI/Screens/DynamicListScreen") as DynamicListScreen;
        screen.Init(game, dynamicList);
    }

    public void ShowFootballDataScreen(int redirectTabSuffix = -1) {
    }

    public void ShowFootballDataMatchScreen(FootballDataMatch match) {
        FootballDataMatchScreen screen = ShowScreen("UI/Screens/FootballData/FootballDataMatchScreen") as FootballDataMatchScreen;
        // The -1 passed to Init is the same no-redirect value used by the other screens'
        // redirectTabSuffix defaults.
        screen.Init(game, match, -1);
    }

    public void ShowFootballDataTableScreen(FootballDataTableInfo[] tableInfoArray, int countryId) {
        FootballDataTableScreen screen = ShowScreen("UI/Screens/FootballData/FootballDataTableScreen") as FootballDataTableScreen;
        screen.Init(game, tableInfoArray, countryId);
    }

    // -1 means doesn't change that value
    private void SetDialogsArea(float top = -1, float bottom = -1) {
        RectTransform rect = dialogParent.transform as RectTransform;
        if (top != -1) {
            rect.offsetMax = new Vector2(rect.offsetMax.x, -top);
        }
        if (bottom != -1) {
            rect.offsetMin = new Vector2(rect.offsetMin.x, bottom);
        }
    }

    /// <summary>
    /// Every dialog is parented to dialogParent and turns the shared background on; currrentDialog
    /// records only the most recently opened one.
    /// </summary>
    public DialogBase ShowDialog(string dialogName) {
        GameObject prefab = game.PrefabPool.GetPrefab(dialogName);
        GameObject go = Instantiate(prefab);
        go.transform.SetParent(dialogParent, false);
        dialogBackground.enabled = true;

        DialogBase newDialog = go.GetComponent<DialogBase>();
        newDialog.DialogName = dialogName;
        currrentDialog = newDialog;

        return newDialog;
    }

    public GenericDialog ShowGenericDialog(string title, string dialogText, string buttonText, UnityEngine.Events.UnityAction callback = null) {
        DialogBase dialog = ShowDialog("UI/Dialogs/GenericDialog");
        // The cast assumes the prefab's component is a GenericDialog; any other type would leave
        // genericDialog null and the Init call would throw.
        GenericDialog genericDialog = dialog as GenericDialog;
        genericDialog.Init(game, title, dialogText, buttonText, callback);

        return genericDialog;
    }

    /// <summary>
    /// This overload adds a cancel button label and requires a callback, unlike the one-button
    /// version whose callback defaults to null.
    /// </summary>
    public GenericDialog ShowGenericDialog(string title, string dialogText, string buttonOkText, string buttonCancelText, UnityEngine.Events.UnityAction callback) {
        DialogBase dialog = ShowDialog("UI/Dialogs/GenericDialog");
        GenericDialog genericDialog = dialog as GenericDialog;
        genericDialog.Init(game, title, dialogText, buttonOkText, buttonCancelText, callback);

        return genericDialog;
    }

    // Called after Close animation of latest dialog is finished playing
    public void DialogClosed() {
        StartCoroutine(DialogClosed_Routine());
    }

    /// <summary>
    /// Waiting until the end of the frame lets any destruction requested this frame take effect
    /// before the child count is read, so the background hides only when no dialog is left.
    /// </summary>
    private IEnumerator DialogClosed_Routine() {
        yield return new WaitForEndOfFrame();

        if (dialogParent.childCount == 0) {
            dialogBackground.enabled = false;
            currrentDialog = null;
        }
    }

    public SubscribeDialog ShowSubscribeDialog() {
        DialogBase dialog = ShowDialog("UI/Dialogs/SubscribeDialog");
        SubscribeDialog subscribeDialog = dialog as SubscribeDialog;
        subscribeDialog.Init(game);

        return subscribeDialog;
    }

    public PaywallDialog ShowPaywallDialog(int playerId) {
        DialogBase dialog = ShowDialog("UI/Dialogs/PaywallDialog");
        PaywallDialog paywallDialog = dialog as PaywallDialog;
        paywallDialog.Init(game, playerId);

        return paywallDialog;
    }

    public FontLicenseDialog ShowFontLicenseDialog() {
        DialogBase dialog = ShowDialog("UI/Dialogs/FontLicenseDialog");
        FontLicenseDialog licenseDialog = dialog as FontLicenseDialog;
        licenseDialog.Init(game);

        return licenseDialog;
    }

    public NationsListDialog ShowNationsListDialog(NationSelector owner) {
        DialogBase dialog = ShowDialog("UI/Dialogs/NationsListDialog");
        NationsListDialog nationsListDialog = dialog as NationsListDialog;
        nationsListDialog.Init(game, owner);

        return nationsListDialog;
    }

    // Loading start block
    public void AddLoadingDialog() {
        // Clearing first guarantees at most one loading dialog and one timeout coroutine at a
        // time.
        RemoveLoadingDialog();

        loadingDialog = ShowDialog("UI/Dialogs/Loading") as LoadingDialog;
        loadingDialog.Init(game);
        loadingDialogCoroutine = StartCoroutine(LoadingDialogRoutine());
    }

    private IEnumerator LoadingDialogRoutine() {
        // If RemoveLoadingDialog has not stopped this coroutine by the timeout, the loading dialog
        // is closed and a request-timeout dialog is shown instead.
        yield return new WaitForSeconds(GameConstants.LOADING_DIALOG_TIMEOUT_SECONDS);
        RemoveLoadingDialog();
        ShowGenericDialog(Singleton<LocalisationManager>.Instance.GetString("RequestTimeout_Title"), Singleton<LocalisationManager>.Instance.GetString("RequestTimeout_Message"), Singleton<LocalisationManager>.Instance.GetGenericString("Ok"), null);
    }

    public void RemoveLoadingDialog() {
        // Stopping the coroutine before closing the dialog prevents the timeout from firing after
        // the request has already finished.
        if (loadingDialogCoroutine != null) {
            StopCoroutine(loadingDialogCoroutine);
            loadingDialogCoroutine = null;
        }

        if (loadingDialog != null) {
            loadingDialog.Close();
            loadingDialog = null;
        }
    }

    public bool IsShowingLoadingDialog() {
        return loadingDialog != null;
    }
    // Loading end block

    private void UpdateFooterWithBanner_old(bool bannerVisible) {
        if (showingAdsBanner != bannerVisible) {
            showingAdsBanner = bannerVisible;
            if (showingAdsBanner) {
                float addedHeight;
                if (currentFooterHeight > 0) {
                    addedHeight = currentFooterHeight;       // not sure why we're changing here, but otherwise footer ends up being behind the banner
                }
                else if (bottomBar != null) {
                    // Bottom bar attached                    
                    addedHeight = footerDefaultHeight + BANNER_AD_FIXED_HEIGHT;
                } else {
                    addedHeight = BANNER_AD_FIXED_HEIGHT;
                }
                ChangeFooterHeight(addedHeight);
            } else {
                if (bottomBar != null) {
                    ChangeFooterHeight(footerDefaultHeight);
                } else {
                    ChangeFooterHeight(0);
                }
            }
        }
    }

    /// <summary>
    /// Ignored unless ShowingBannerAd has been called first. The pixel height is scaled to a
    /// 1136-high reference, so a 100 pixel banner on a 2272 pixel screen becomes 50 units, then
    /// stacked on the bottom bar's default height if one exists.
    /// </summary>
    public void OnBannerShown(int bannerHeight) {
        if (showingAdsBanner && bannerHeight > 0) {
            
            float height = bannerHeight * (FIXED_SCREEN_HEIGHT / Screen.height);
            
            if (bottomBar != null) {
                // Bottom bar attached
                currentFooterHeight = footerDefaultHeight + height;
            } else {
                currentFooterHeight = height;
            }
            
            ChangeFooterHeight(currentFooterHeight);     
        }
    }

    /// <summary>
    /// Reserves the fixed banner height only when a banner is both loaded and marked showing;
    /// otherwise the footer falls back to the bottom bar's height or to 0.
    /// </summary>
    private void UpdateFooterWithBanner(bool bannerVisible) {
        if (bannerVisible) {
            float addedHeight = 0;
            if (bannerAdLoaded && showingAdsBanner) {
                addedHeight = BANNER_AD_FIXED_HEIGHT;
            }

            if (bottomBar != null) {
                // Bottom bar attached
                ChangeFooterHeight(footerDefaultHeight + addedHeight);
            } else {
                ChangeFooterHeight(addedHeight);
            }
        } else {            
            if (bottomBar != null) {
                ChangeFooterHeight(footerDefaultHeight);
            } else {
                ChangeFooterHeight(0);
            }
        }
    }

    /// <summary>
    /// Clearing both flags before the update means the footer is sized without any banner space.
    /// </summary>
    public void RemovedAds() {
        bannerAdLoaded = false;
        OnBannerAdHidden();
        UpdateFooterWithBanner(false);        
    }

    public void OnBannerAdLoaded() {
        bannerAdLoaded = true;
    }

    public void ShowingBannerAd() {
        showingAdsBanner = true;
    }

    public void OnBannerAdHidden() {
        showingAdsBanner = false;
    }
		
	public ScreenBase ShowFtueScreen(string screenName) {

		// The FTUE layer is activated on demand, and its screen replaces currentScreen just like a
		// normal screen.
		if(!ftueParent.gameObject.activeInHierarchy) {
			ftueParent.gameObject.SetActive(true);
		}
		
        ScreenBase newScreen = AddScreen(screenName, ftueParent);

        EvaluateFtueScreenSafeArea(newScreen);

        return newScreen;
	}

    /// <summary>
    /// Insets are scaled to canvas units and truncated to ints, for example 88 pixels × 0.525 =
    /// 46.2 becomes 46 of padding.
    /// </summary>
    public void EvaluateFtueScreenSafeArea(ScreenBase screen) {
        // For FTUE, since it's displayed over the whole screen
        int topSafeArea = 0;
        int bottomSafeArea = 0;
        float topMargin = Screen.height - Screen.safeArea.yMax;
        if (topMargin > 0) {
            topSafeArea = (int) (topMargin * GetSafeAreaMultiplier());
        }
        float bottomMargin = Screen.safeArea.yMin;
        if (bottomMargin > 0) {
            bottomSafeArea = (int)(bottomMargin * GetSafeAreaMultiplier());
        }

        // Padding is applied only when some inset exists and only to the two FTUE screen types;
        // other screens are left as they are.
        if (topSafeArea > 0 || bottomSafeArea > 0) {
            if (screen is FtueScreenBase) {
                (screen as FtueScreenBase).AdjustMainLayoutPadding(topSafeArea, bottomSafeArea);
            }
            else if (screen is FtueKeyFeaturesScreen) {
                (screen as FtueKeyFeaturesScreen).AdjustMainLayoutPadding(topSafeArea, bottomSafeArea);
            }
        }                
    }

	public void DisableFtueParent() {
		if(ftueParent.gameObject.activeInHierarchy) {
			ftueParent.gameObject.SetActive(false);
		}
	}

    public ScreenBase GetCurrentScreen() {
        return currentScreen;
    }

    public DialogBase GetCurrentDialog() {
        return currrentDialog;
    }   

    public Header GetHeader() {
        return header;
    }

    public BottomBar GetBottomBar()
    {
        return bottomBar;
    }

    public CanvasScaler GetCanvasScaler() {
        return canvasScaler;
    }

    public float GetCanvasWidth() {
        // Reads the width from the parent object's RectTransform, so this manager must sit
        // directly under the canvas whose width is wanted.
        RectTransform rect = transform.parent.transform as RectTransform;
        return rect.sizeDelta.x;        
    }
}
