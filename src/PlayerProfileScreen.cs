/*
 * Shows one player's profile. The header holds the name, club, nation, age, height, weight and
 * position, a trending icon, an unlocked-player countdown and a countdown to the next interstitial
 * ad. Below it sit favourite, share and compare buttons and a tabs container with overview,
 * attributes, info and history pages. Init must run first: it stores the player, works out the
 * colour pair shared by header and buttons, fills both, builds the tabs and records the player's
 * id in this screen's navigation parameters. Each frame Update asks the selected tab and the next
 * tab to request their data by staff id. The Received methods merge the replies or pass them to
 * the matching tab.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerProfileScreen : TabsContainerScreen
{
    /// <summary>
    /// These values are used as tab keys and are not consecutive. Init and ReceivedPlayerData cast
    /// a plain int suffix straight into this enum, so callers must pass these exact numbers: for
    /// example, 7 selects Info and 5 selects History.
    /// </summary>
    public enum PlayerTabsType
    {
        None = 0,

        Overview = 1,
        Attributes = 3,
        Info = 7,
        History = 5
    }

    [Header("Player Profile Screen")]
    [SerializeField]
    private VerticalLayoutGroup playerClubLayout;
    [SerializeField]
    private TextMeshProUGUI textName;
    [SerializeField]
    private Image playerIcon;
    [SerializeField]
    private Image clubBackground;
    [SerializeField]
    private TextMeshProUGUI textClubName;
    [SerializeField]
    private Button clubButton;
    [SerializeField]
    private Button ownerClubButton;

    [SerializeField]
    private GameObject unlockedArea;
    [SerializeField]
    private TextMeshProUGUI unlockedTimeText;
    [SerializeField]
    private Image unlockedTimeImage;

    [SerializeField]
    private GameObject incomingAdArea;
    [SerializeField]
    private TextMeshProUGUI nextAdText;
    [SerializeField]
    private Image nextAdCircleImage;
    [SerializeField]
    private TextMeshProUGUI nextAdCounterText;

    [SerializeField]
    private Image nationFlag;
    [SerializeField]
    private TextMeshProUGUI textNation;
    [SerializeField]
    private TextMeshProUGUI textAge;
    [SerializeField]
    private TextMeshProUGUI textHeight;
    [SerializeField]
    private TextMeshProUGUI textWeight;
    [SerializeField]
    private TextMeshProUGUI textPosition;

    [SerializeField]
    private Button favouriteButton;
    [SerializeField]
    private Image favouriteOutline;
    [SerializeField]
    private Image favouriteIcon;
    [SerializeField]
    private Button shareButton;
    [SerializeField]
    private Image shareOutline;
    [SerializeField]
    private Image shareIcon;
    [SerializeField]
    private Button compareButton;
    [SerializeField]
    private Image compareOutline;
    [SerializeField]
    private Image compareIcon;

    [SerializeField]
    private Button apiLinkFeedbackButton;

    /// <summary>
    /// The player the screen shows. Init sets it, and ReceivedPlayerData merges later replies into
    /// this same object. Tabs read its staff id through PlayerTabBase.GetPlayerIdFromScreenOwner.
    /// </summary>
    public Player Player { get; set; }

    /// <summary>
    /// Derived once in Init from the player and shared by the header, the buttons and the ad
    /// counter, so they all match.
    /// </summary>
    Color backgroundColour;
    Color textColour;

    public void Init(Game game, Player player, int redirectTabSuffix)
    {
        base.Init(game);

        Player = player;
        // This must come before PopulateBasicInfo and PopulateButtons, because both read the two
        // colours.
        UiUtilities.GetBackgroundAndTextColours(Player, out backgroundColour, out textColour);

        PopulateBasicInfo();
        PopulateButtons();
        // The tabs container is created inside this call, so the Overview lookup below only works
        // after it.
        AddPlayerTabsContainer(redirectTabSuffix);

        //populate overview tab with basic data
        TabBase tab = tabsContainer.GetTab(PlayerTabsType.Overview);
        // The cast with as assumes the Overview tab's component is a PlayerOverviewTab.
        if(tab != null)
        {
            PlayerOverviewTab overviewTab = tab as PlayerOverviewTab;
            overviewTab.PopulateInitalOverviewData(player);
        }

        // Unattached players get no listener, so clicking their club button does nothing.
        if (!player.IsUnattachedPlayer())
        {
            clubButton.onClick.AddListener(OnClubClicked);
        }

        // Fetches the parameters kept under this screen's name, stamps the player's staff id on
        // them and writes them back.
        NavigationParameters parameters = game.NavigationManager.GetNavigationParameters(ScreenName);
        parameters.playerId = player.StaffID;
        game.NavigationManager.AddNavigationParameters(ScreenName, parameters);
    }

    /// <summary>
    /// Called from Init and again from Refresh, so every step must be safe to repeat. Texts,
    /// colours and sprites are overwritten each time, and the owner-club listener is removed before
    /// it is re-added. The unlocked area and the ad area are only switched on here.
    /// </summary>
    void PopulateBasicInfo()
    {
        textName.text = Player.GetFullName();
        textClubName.text = Player.GetClubName();

        clubBackground.color = backgroundColour;
        textName.color = textColour;
        textClubName.color = textColour;

        if (Player.IsOnLoan())
        {
            // For a loan, the line becomes the GetClubName text, then the localised loan phrase,
            // then ClubName underlined, all in brackets. loanedText keeps everything up to the
            // opening underline tag, so its width can be measured below.
            string loanedText = string.Format("{0} ({1} <u>",
                textClubName.text,
                Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("LoanedFrom"));

            textClubName.text = loanedText + Player.ClubName + "</u>)";

            ownerClubButton.gameObject.SetActive(true);
            // Refresh calls PopulateBasicInfo again, so the listener is removed before being added
            // to this button.
            ownerClubButton.onClick.RemoveListener(OnClubOwnerClicked);
            ownerClubButton.onClick.AddListener(OnClubOwnerClicked);

            float preferredClubWidth = textClubName.GetPreferredValues()[0];
            float layoutWidth = game.UiManager.GetCanvasWidth() -
                mainVerticalLayout.padding.left - mainVerticalLayout.padding.right -
                playerClubLayout.padding.left - playerClubLayout.padding.right;

            float currentClubWidth = textClubName.GetPreferredValues(loanedText)[0];
            float remainingWidth = preferredClubWidth - currentClubWidth;

            RectTransform t = ownerClubButton.transform as RectTransform;
            float remainingSpace = layoutWidth - preferredClubWidth;
            remainingSpace /= 2.0f;
            remainingSpace += currentClubWidth;
            t.anchoredPosition = new Vector2(remainingSpace, t.anchoredPosition.y);
                t.sizeDelta = new Vector2(remainingWidth, t.sizeDelta.y);
        }

        // Height and weight are formatted in the unit chosen in the user's preferences.
        nationFlag.sprite = game.SpritePool.GetFlagSprite(Player.GetNationDeclared());
        textNation.text = Player.GetNationDeclaredNameThreeLetter();
        textAge.text = string.Format("{0}", Player.GetAge());
        textHeight.text = PlayerUtilities.GetHeightInPreferredUnit(Player, Game.userData.preferencesData.units);
        textWeight.text = PlayerUtilities.GetWeightInPreferredUnit(Player, Game.userData.preferencesData.units);

        PlayerPosition bestPosition = Player.GetBestPosition();
        // A player with no best position shows the literal placeholder "POS".
        if (bestPosition != null)
        {
            textPosition.text = bestPosition.LocalisedString;
        }
        else
        {
            textPosition.text = "POS";
        }

        // Trending players get the icon tinted in the text colour and placed after the name. The
        // available width is computed the same way as for the loan button.
        if (game.IsTrendingPlayer(Player.StaffID))
        {
            playerIcon.color = textColour;

            RectTransform iconRect = playerIcon.transform as RectTransform;
            float layoutWidth = game.UiManager.GetCanvasWidth() -
                mainVerticalLayout.padding.left - mainVerticalLayout.padding.right -
                playerClubLayout.padding.left - playerClubLayout.padding.right;
            UiUtilities.ShowIconAfterText(iconRect, textName, layoutWidth, 15);
        }

        if(game.IsFreePlayer(Player.StaffID))
        {
            unlockedArea.SetActive(true);
        }

        // The ad countdown is only checked when an ads helper exists.
        if (game.AdsHelper != null)
        {
            CheckIfShowIncomingAd();
        }
    }

    /// <summary>
    /// The badge appears only for a counter of 1 to 3; 0 or anything above 3 leaves it as it is.
    /// The ring fill is (11 - counter) / 11, so a counter of 3 gives 8/11 ≈ 0.73 and a counter of 1
    /// gives 10/11 ≈ 0.91.
    /// </summary>
    void CheckIfShowIncomingAd()
    {
        int counter = game.AdsHelper.GetInterstitialAdsCounter(Game.userData);
        if (counter > 0 && counter <= 3)
        {
            incomingAdArea.SetActive(true);
            nextAdText.color = textColour;
            nextAdCounterText.color = textColour;
            nextAdCounterText.text = string.Format("{0}", counter);

            int total = 11;
            float amount = total - counter;
            amount /= total;
            nextAdCircleImage.fillAmount = amount;
            nextAdCircleImage.color = textColour;
            
            // The ring's parent object must carry an Image, which is tinted to match.
            Image icon = nextAdCircleImage.transform.parent.GetComponent<Image>();
            icon.color = textColour;
        }
    }

    /// <summary>
    /// Listeners are added without first removing any, so this must run only once per screen. Init
    /// calls it and Refresh does not. OnDestroy clears these listeners.
    /// </summary>
    void PopulateButtons()
    {
        favouriteButton.onClick.AddListener(OnFavouriteClicked);
        UiUtilities.ChangeProfileButtonColours(backgroundColour, textColour, favouriteButton, favouriteOutline, favouriteIcon);

        // The starting sprite follows the saved favourites list, and the click handlers swap it
        // afterwards.
        if (IOHelper.IsPlayerInFavouritePlayersList(Game.userData, Player.StaffID))
        {
            favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites");
        }
        else
        {
            favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites-off");
        }

        shareButton.onClick.AddListener(OnShareClicked);
        UiUtilities.ChangeProfileButtonColours(backgroundColour, textColour, shareButton, shareOutline, shareIcon);

        // The lambda reads Player at click time, so a later merge into Player is seen.
        compareButton.onClick.AddListener(()
            => PlayerUiUtilities.OnPlayerComparedClicked(game, Player));
        UiUtilities.ChangeProfileButtonColours(backgroundColour, textColour, compareButton, compareOutline, compareIcon);
    }

    /// <summary>
    /// Overview always gets false as the third argument. The other three tabs get allowRequests,
    /// which is false only while the player is a free one. SetupTabs runs once all four tabs are
    /// added, then the container scrolls to the starting tab.
    /// </summary>
    void AddPlayerTabsContainer(int redirectTabSuffix)
    {
        AddTabsContainer(false);

        bool allowRequests = true;
        if (game.IsFreePlayer(Player.StaffID))
        {
            allowRequests = false;
        }

        tabsContainer.AddTab(PlayerTabsType.Overview,
            "UI/Screens/PlayerProfile/PlayerOverviewTab",
            false,
            Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("Overview"));

        tabsContainer.AddTab(PlayerTabsType.Attributes,
            "UI/Screens/PlayerProfile/PlayerAttributesTab",
            allowRequests,
            Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("Attributes"));

        tabsContainer.AddTab(PlayerTabsType.Info,
            "UI/Screens/PlayerProfile/PlayerInfoTab",
            allowRequests,
            Singleton<LocalisationManager>.Instance.GetPlayerInfoString("Info"));

        tabsContainer.AddTab(PlayerTabsType.History,
            "UI/Screens/PlayerProfile/PlayerHistoryTab",
            allowRequests,
            Singleton<LocalisationManager>.Instance.GetPlayerHistoryString("History"));

        SetupTabs();

        // -1 means no redirect and opens Overview. Any other value is cast to PlayerTabsType, so
        // it must be 1, 3, 5 or 7.
        if (redirectTabSuffix != -1)
        {
            tabsContainer.ScrollToTab((PlayerTabsType)redirectTabSuffix, true, 0, Player.StaffID);
        }
        else
        {
            tabsContainer.ScrollToTab(PlayerTabsType.Overview, true, 0, Player.StaffID);
        }
    }

    /// <summary>
    /// Merges the reply into the existing Player so that fields gathered for earlier tabs are kept,
    /// then passes that merged object, not newPlayer, to the tab. The tab is filled only if it
    /// asked for data and is not yet complete, so a repeated reply only merges.
    /// </summary>
    public void ReceivedPlayerData(Player newPlayer, int tabSuffix)
    {
        Player.Merge(newPlayer);
        
        TabBase tab = tabsContainer.GetTab((PlayerTabsType)tabSuffix);
        if (tab != null)
        {
            PlayerTabBase tabPlayer = tab as PlayerTabBase;
            if (!tabPlayer.HasAllData() && tabPlayer.HasRequestedData())
            {
                tabPlayer.PopulateData(Player);
            }
        }
    }

    public void ReceivedPlayerClubRumours(List<Club> clubs)
    {
        // Rumours and similar players both go to the Overview tab; if that tab is absent, the data
        // is dropped.
        TabBase tab = GetTab(PlayerTabsType.Overview);
        if (tab != null)
        {
            PlayerOverviewTab overviewTab = tab as PlayerOverviewTab;
            overviewTab.AddPlayerClubRumours(clubs);
        }
    }

    public void ReceivedSimilarPlayers(List<Player> similarPlayers)
    {
        TabBase tab = tabsContainer.GetTab(PlayerTabsType.Overview);
        if (tab != null)
        {
            PlayerOverviewTab overviewTab = tab as PlayerOverviewTab;
            overviewTab.AddSimilarPlayers(similarPlayers);
        }
    }

    /// <summary>
    /// The selected tab requests its data first, then the next tab requests ahead of being shown.
    /// Each tab asks at most once, because HasRequestedData gates the call. The casts assume every
    /// tab is a PlayerTabBase.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        //request tabs data that need the player id
        TabBase selectedTab = tabsContainer.GetTabSelected();
        if (selectedTab != null)
        {
            PlayerTabBase tabPlayer = selectedTab as PlayerTabBase;
            if (tabPlayer.CanRequestData() && !tabPlayer.HasAllData() && !tabPlayer.HasRequestedData())
            {
                tabPlayer.RequestData(Player.StaffID);
            }
        }

        // When there is no next tab, this is null and the preload is skipped.
        System.Enum nextTab = tabsContainer.GetNextTab(false);
        if (nextTab != null)
        {
            TabBase nextTabBase = tabsContainer.GetTab(nextTab);
            if (nextTabBase != null)
            {
                PlayerTabBase nextTabPlayerTab = nextTabBase as PlayerTabBase;
                if (nextTabPlayerTab.CanRequestData() && !nextTabPlayerTab.HasAllData() && !nextTabPlayerTab.HasRequestedData())
                {
                    nextTabPlayerTab.RequestData(Player.StaffID);
                }
            }
        }

        // The free-player countdown is driven every frame for as long as the game reports this
        // player as free.
        if (game.IsFreePlayer(Player.StaffID))
        {
            UpdateFreePlayer();
        }
    }

    /// <summary>
    /// A positive remaining time refreshes the countdown display. A negative one expires the
    /// player: the area is hidden, the game is told, the three request tabs are marked as needing a
    /// subscription and the server is notified. Exactly zero ticks does nothing that frame.
    /// </summary>
    void UpdateFreePlayer()
    {
        System.TimeSpan remainingTime = game.GetFreePlayerCountdown(Player.StaffID);
        if(remainingTime.Ticks > 0)
        {
            PlayerUiUtilities.UpdateUnlockedTimeRemaining(remainingTime, unlockedTimeText, unlockedTimeImage);
        }
        else if (remainingTime.Ticks < 0)
        {
            unlockedArea.SetActive(false);
            game.FreePlayerExpired(Player.StaffID);

            TabBase attributesTab = tabsContainer.GetTab(PlayerProfileScreen.PlayerTabsType.Attributes);
            attributesTab.RequiresSubscription = true;
            TabBase infoTab = tabsContainer.GetTab(PlayerProfileScreen.PlayerTabsType.Info);
            infoTab.RequiresSubscription = true;
            TabBase historyTab = tabsContainer.GetTab(PlayerProfileScreen.PlayerTabsType.History);
            historyTab.RequiresSubscription = true;
            // Runs after all three flags are set, so it sees the new flags.
            UpdateUserSubscription();

            game.GameRequester.RequestOperationFreePlayers(Player.StaffID,
                (int)GameConstants.FREE_PLAYER_OPERATION_TYPES.OPERATION_FREE_PLAYER_EXPIRED);
        }
    }

    /// <summary>
    /// Only the header is rebuilt; the buttons and tabs keep their current state.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();

        PopulateBasicInfo();
    }

    /// <summary>
    /// Clears every button's listeners, including those added by lambda, before the base teardown
    /// runs.
    /// </summary>
    protected override void OnDestroy()
    {
        clubButton.onClick.RemoveAllListeners();
        ownerClubButton.onClick.RemoveAllListeners();

        favouriteButton.onClick.RemoveAllListeners();
        shareButton.onClick.RemoveAllListeners();
        compareButton.onClick.RemoveAllListeners();

        apiLinkFeedbackButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }

    /// <summary>
    /// A positive loan club id wins. For example, StaffClubOnLoanTo 0 falls back to
    /// StaffClubContracted.
    /// </summary>
    void OnClubClicked()
    {
        int id = (Player.StaffClubOnLoanTo > 0) ?
            Player.StaffClubOnLoanTo : Player.StaffClubContracted;
        game.GameRequester.PerformSearchForClubId(id,
            (int)GameConstants.SEARCH_REQUEST_SORTING_ORDER.CLUB_REPORT, GameConstants.SEARCH_SOURCE.NONE, -1);
    }

    /// <summary>
    /// Always opens the contracted club, which is the one shown underlined in the loan line.
    /// </summary>
    void OnClubOwnerClicked()
    {
        game.GameRequester.PerformSearchForClubId(Player.StaffClubContracted, (int)GameConstants.SEARCH_REQUEST_SORTING_ORDER.CLUB_REPORT, GameConstants.SEARCH_SOURCE.NONE, -1);
    }

    /// <summary>
    /// Toggles the favourite: remove if present, add if the list has room, otherwise show the
    /// maximum-reached dialog. The icon sprite changes at once in the first two cases.
    /// </summary>
    void OnFavouriteClicked()
    {
        if (IOHelper.IsPlayerInFavouritePlayersList(Game.userData, Player.StaffID))
        {
            OnRemoveFavouritePlayer(Player.StaffID);
        }
        else if (IOHelper.CanUserAddFavouritePlayer(Game.userData))
        {
            OnSelectFavouritePlayer(Player.StaffID);
        }
        else
        {
            game.UiManager.ShowGenericDialog(
                Singleton<LocalisationManager>.Instance.GetFavouritesString("FavouritePlayers"),
                Singleton<LocalisationManager>.Instance.GetFavouritesString("MaxFavouritePlayers"),
                Singleton<LocalisationManager>.Instance.GetGenericString("Ok"),
                null);
        }

    }

    void OnRemoveFavouritePlayer(int playerId)
    {
        favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites-off");
        game.RemoveFavouritePlayer(playerId, false);
    }

    void OnSelectFavouritePlayer(int playerId)
    {
        favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites");
        game.AddFavouritePlayer(playerId);
    }

    /// <summary>
    /// The card object lives for 1 second after CreatePlayerCard, then Destroy removes it.
    /// </summary>
    void OnShareClicked()
    {
        //create prefab
        GameObject prefabShare = game.PrefabPool.GetPrefab("UI/Share/ShareCards");
        GameObject gameObjectShare = Instantiate(prefabShare);

        CardCreator cardCreator = gameObjectShare.GetComponent<CardCreator>();
        cardCreator.CreatePlayerCard(game, Player);

        Destroy(gameObjectShare, 1f);
    }

    /// <summary>
    /// Shows the feedback bar and styles it for either a wrong-player or a correct-player answer.
    /// The listener is added without removal, so each call adds another handler.
    /// </summary>
    public void AddApiLinkFeedbackButton(bool wrongPlayer)
    {
        apiLinkFeedbackButton.transform.parent.gameObject.SetActive(true);

        if (wrongPlayer)
        {
            apiLinkFeedbackButton.transform.parent.gameObject.GetComponent<Image>().color =
                GameConstants.API_LINK_FEEDBACK_SEARCH_SCREEN_BACKGROUND_COLOUR;
            apiLinkFeedbackButton.GetComponent<Image>().color = GameConstants.PLAYER_POSITION_DEFENDER_COLOUR;
            apiLinkFeedbackButton.GetComponentInChildren<TextMeshProUGUI>().text = "Wrong player?";

            apiLinkFeedbackButton.onClick.AddListener(OnApiLinkFeedbackClickedWrongPlayer);
        }
        else
        {
            apiLinkFeedbackButton.transform.parent.gameObject.GetComponent<Image>().color =
                GameConstants.API_LINK_FEEDBACK_SEARCH_SCREEN_BACKGROUND_COLOUR;
            apiLinkFeedbackButton.GetComponent<Image>().color = GameConstants.PLAYER_POSITION_FORWARD_COLOUR;
            apiLinkFeedbackButton.GetComponentInChildren<TextMeshProUGUI>().text = "Confirm correct player";

            apiLinkFeedbackButton.onClick.AddListener(OnApiLinkFeedbackClickedCorrectPlayer);
        }
    }

    void OnApiLinkFeedbackClickedWrongPlayer()
    {
        game.UiManager.ShowSearchScreen(true, true);
    }

    /// <summary>
    /// Sends the last linked name and club kept by FootballDataManager, together with this screen's
    /// player id.
    /// </summary>
    void OnApiLinkFeedbackClickedCorrectPlayer()
    {
        game.GameRequester.ApiLinkUpdatePlayer(game.FootballDataManager.LastPlayerNameLinked,
            game.FootballDataManager.LastPlayerLinkedClubName, Player.StaffID);
    }
}
