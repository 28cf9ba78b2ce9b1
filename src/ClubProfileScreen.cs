/*
 * Shows a club's profile header and a set of tabs that load their own data (overview, top players,
 * honours). Init stores the club, derives colours, fills the header and favourite button, builds
 * the tabs and records the club id in the navigation parameters. Each frame, Update asks the
 * selected tab and the next tab to fetch data once. Replies come back through ReceivedClubData,
 * which merges them into the shared club object and hands it to the matching tab. A feedback
 * button can be switched on later to confirm or reject the club last linked by the football data
 * manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ClubProfileScreen : TabsContainerScreen
{
    [Header("Club Profile Screen")]

    [SerializeField]
    private TMPro.TextMeshProUGUI textClubName;
    [SerializeField]
    private Image clubBackground;

    [SerializeField]
    private TMPro.TextMeshProUGUI textDivisionName;

    [SerializeField]
    private Image nationFlag;
    [SerializeField]
    private TMPro.TextMeshProUGUI textNation;
    [SerializeField]
    private TMPro.TextMeshProUGUI textFounded;
    [SerializeField]
    private GameObject separatorMid;

    [SerializeField]
    private Image[] imageReputationStars;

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
    private Button apiLinkFeedbackButton;

    /// <summary>
    /// Passed to every tab through PopulateData; ReceivedClubData merges new data into this same
    /// instance, so each tab is handed the accumulated record.
    /// </summary>
    private Club club;
    /// <summary>
    /// Derived once from the club in Init and reused for the header and both profile buttons.
    /// </summary>
    private Color backgroundColour;
    private Color textColour;

    /// <summary>
    /// Values double as tab suffixes: redirect and reply suffixes are cast straight to this enum,
    /// so 3 selects Players and 5 selects Honours. Only Overview, Players and Honours are added as
    /// tabs on this screen.
    /// </summary>
    public enum ClubTabsType
    {
        None = 0,
        Overview = 1,
        Players = 3,
        Honours = 5,
        Rumours = 7
    }

    /// <summary>
    /// captains goes straight to the overview tab; redirectTabSuffix is -1 for the default overview
    /// tab, or otherwise a ClubTabsType value.
    /// </summary>
    public void Init(Game game, Club club, List<Player> captains, int redirectTabSuffix)
    {
        base.Init(game);

        this.club = club;

        // Must run before the populate calls, because they read both colours.
        UiUtilities.GetBackgroundAndTextColours(club, out backgroundColour, out textColour);

        PopulateBasicinfo();
        PopulateButtons();

        AddClubTabsContainer(redirectTabSuffix);
        // The overview is marked as requested up front so Update never issues its own request for
        // it. Its content arrives through ReceivedClubData instead, either for its own suffix or
        // alongside a players reply.
        var overviewTab = tabsContainer.GetTab(ClubTabsType.Overview);
        if (overviewTab != null)
        {
            ClubOverviewTab overviewComponent = overviewTab as ClubOverviewTab;
            overviewComponent.MarkDataRequested();
            overviewComponent.Captains = captains;
        }

        NavigationParameters navParams = game.NavigationManager.GetNavigationParameters(ScreenName);
        navParams.clubId = club.ClubID;
        game.NavigationManager.AddNavigationParameters(ScreenName, navParams);
    }

    private void PopulateBasicinfo()
    {
        textClubName.text = club.ClubName;

        // An empty or null competition name clears the label, so no text from a previous value or
        // the prefab stays visible.
        if (!string.IsNullOrEmpty(club.ClubCompName))
        {
            textDivisionName.text = club.ClubCompName;
        }
        else
        {
            textDivisionName.text = string.Empty;
        }

        clubBackground.color = backgroundColour;
        textClubName.color = textColour;
        textDivisionName.color = textColour;

        nationFlag.sprite = game.SpritePool.GetFlagSprite(club.ClubNation);
        textNation.text = club.NationName;
        // A founded year of zero or below is treated as absent: the founded block's parent and the
        // middle separator are hidden instead of showing 0.
        if (club.ClubYearFounded > 0)
        {
            textFounded.text = string.Format("{0}", club.ClubYearFounded);
        }
        else
        {
            textFounded.transform.parent.gameObject.SetActive(false);
            separatorMid.SetActive(false);
        }

        PopulateReputationStars();
    }

    /// <summary>
    /// Maps reputation to stars in 20-point steps, where each started 20 points adds half a star.
    /// For example, 95 falls in the 81–100 band, so stars 0 and 1 are full and star 2 is half. Any
    /// value at or below 20, including zero or negative, still shows half a star, and any value
    /// above 180 shows five full stars. Images past the last index set are not touched, so they
    /// keep their existing sprite. The array needs at least five entries.
    /// </summary>
    private void PopulateReputationStars()
    {
        if (club.ClubReputation <= 20)
        {
            imageReputationStars[0].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star-half");
        }
        else if (club.ClubReputation <= 40)
        {
            imageReputationStars[0].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star");
        }
        else if (club.ClubReputation <= 60)
        {
            imageReputationStars[0].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star");
            imageReputationStars[1].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star-half");
        }
        else if (club.ClubReputation <= 80)
        {
            for (int i = 0; i < 2; i++)
            {
                imageReputationStars[i].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star");
            }
        }
        else if (club.ClubReputation <= 100)
        {
            for (int i = 0; i < 2; i++)
            {
                imageReputationStars[i].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star");
            }
            imageReputationStars[2].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star-half");
        }
        else if (club.ClubReputation <= 120)
        {
            for (int i = 0; i < 3; i++)
            {
                imageReputationStars[i].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star");
            }
        }
        else if (club.ClubReputation <= 140)
        {
            for (int i = 0; i < 3; i++)
            {
                imageReputationStars[i].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star");
            }
            imageReputationStars[3].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star-half");
        }
        else if (club.ClubReputation <= 160)
        {
            for (int i = 0; i < 4; i++)
            {
                imageReputationStars[i].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star");
            }
        }
        else if (club.ClubReputation <= 180)
        {
            for (int i = 0; i < 4; i++)
            {
                imageReputationStars[i].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star");
            }
            imageReputationStars[4].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star-half");
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                imageReputationStars[i].sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-star");
            }
        }
    }

    /// <summary>
    /// Colours both buttons to match the header and picks the favourite icon from the user's
    /// current main or favourite clubs. Only the favourite button gets a click listener here.
    /// </summary>
    private void PopulateButtons()
    {
        favouriteButton.onClick.AddListener(OnFavouriteClicked);
        UiUtilities.ChangeProfileButtonColours(backgroundColour, textColour, favouriteButton, favouriteOutline, favouriteIcon);

        if (IOHelper.IsUserMainOrFavouriteClub(Game.userData, club.ClubID))
        {
            favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites");
        }
        else
        {
            favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites-off");
        }

        UiUtilities.ChangeProfileButtonColours(backgroundColour, textColour, shareButton, shareOutline, shareIcon);
    }

    /// <summary>
    /// Adds three tabs in a fixed order, runs the base tab setup, then selects either the redirect
    /// tab or the overview, passing the club id along.
    /// </summary>
    private void AddClubTabsContainer(int redirectTabSuffix)
    {
        AddTabsContainer(false);

        tabsContainer.AddTab(ClubTabsType.Overview, "UI/Screens/ClubProfile/ClubOverviewTab", false, Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("Overview"));
        tabsContainer.AddTab(ClubTabsType.Players, "UI/Screens/ClubProfile/ClubPlayersTab", false, Singleton<LocalisationManager>.Instance.GetString("ClubHonours_Top25Players"));
        tabsContainer.AddTab(ClubTabsType.Honours, "UI/Screens/ClubProfile/ClubHonoursTab", false, Singleton<LocalisationManager>.Instance.GetString("ClubHonours_Honours"));

        SetupTabs();

        // -1 means no redirect. Any other value is cast to ClubTabsType unchecked, and only 1, 3
        // or 5 name a tab added above.
        if (redirectTabSuffix != -1)
        {
            tabsContainer.ScrollToTab((ClubTabsType)redirectTabSuffix, true, club.ClubID);
        }
        else
        {
            tabsContainer.ScrollToTab(ClubTabsType.Overview, true, club.ClubID);
        }
    }

    /// <summary>
    /// Called with a searched club and the suffix its request carried. The data is merged first, so
    /// the tab gets the combined record. A tab is populated only if it asked for data and is not
    /// yet complete, which drops duplicate or unrequested replies.
    /// </summary>
    public void ReceivedClubData(Club newClub, int tabSuffix)
    {
        club.Merge(newClub);

        var foundTab = tabsContainer.GetTab((ClubTabsType)tabSuffix);
        if (foundTab != null)
        {
            ClubTabBase clubTabComponent = foundTab as ClubTabBase;

            if (!clubTabComponent.HasAllData() && clubTabComponent.HasRequestedData())
            {
                clubTabComponent.PopulateData(club);
            }
        }

        // Slightly messy, also populate overview
        if (tabSuffix == GameConstants.CLUB_PROFILE_PLAYERS_TAB_SUFFIX)
        {
            // For a players reply, the overview is filled from the same merged club. This is the
            // only way the overview is populated after Init marked it as requested.
            foundTab = tabsContainer.GetTab(ClubTabsType.Overview);
            if (foundTab != null)
            {
                ClubTabBase clubTabComponent = foundTab as ClubTabBase;

                if (!clubTabComponent.HasAllData() && clubTabComponent.HasRequestedData())
                {
                    clubTabComponent.PopulateData(club);
                }
            }
        }
    }

    /// <summary>
    /// Runs every frame. The HasRequestedData check limits each tab to one request until its data
    /// arrives, and the next tab is fetched ahead so moving to it finds its request already sent.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        var tabSelected = tabsContainer.GetTabSelected();
        if (tabSelected != null)
        {
            ClubTabBase tab = tabSelected as ClubTabBase;

            if (tab.CanRequestData() && !tab.HasAllData() && !tab.HasRequestedData())
            {
                // only request if data missing
                tab.RequestData(club.ClubID);
            }
        }

        Enum nextTab = tabsContainer.GetNextTab(false);
        if (nextTab != null)
        {
            var foundTab = tabsContainer.GetTab(nextTab);
            if (foundTab != null)
            {
                ClubTabBase clubTabComponent = foundTab as ClubTabBase;

                if (clubTabComponent.CanRequestData() && !clubTabComponent.HasAllData() && !clubTabComponent.HasRequestedData())
                {
                    // only request if data missing
                    clubTabComponent.RequestData(club.ClubID);
                }
            }
        }
    }

    /// <summary>
    /// Clears listeners on all three buttons before the base teardown.
    /// </summary>
    protected override void OnDestroy()
    {
        favouriteButton.onClick.RemoveAllListeners();
        shareButton.onClick.RemoveAllListeners();
        apiLinkFeedbackButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }

    /// <summary>
    /// Toggles favourite status. It removes the club if it is already the main or a favourite club,
    /// adds it if the user still has room, and otherwise shows a limit dialog without changing
    /// anything.
    /// </summary>
    private void OnFavouriteClicked()
    {
        if (IOHelper.IsUserMainOrFavouriteClub(Game.userData, club.ClubID))
        {
            // Deselect favourite club
            OnRemoveFavouriteClub(club.ClubID);
        }
        else if (IOHelper.CanUserAddMainOrFavouriteClub(Game.userData))
        {
            // Select favourite club
            OnSelectFavouriteClub(club.ClubID);
        }
        else
        {
            // Maximum main or favourite clubs reached
            game.UiManager.ShowGenericDialog(Singleton<LocalisationManager>.Instance.GetFavouritesString("FavouriteClubs"), Singleton<LocalisationManager>.Instance.GetFavouritesString("MaxFavouriteClubs"), Singleton<LocalisationManager>.Instance.GetGenericString("Ok"), null);
        }
    }

    private void OnRemoveFavouriteClub(int clubId)
    {
        // The icon is switched before the game call, so the button reflects the new state at once.
        favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites-off");
        game.RemoveFavouriteClub(clubId, false);
    }

    private void OnSelectFavouriteClub(int clubId)
    {
        favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites");
        game.SelectFavouriteClub(clubId);
    }

    private void OnShareClicked()
    {
    }

    /// <summary>
    /// Reveals the button's parent and styles it for one of two modes: in wrongClub mode the button
    /// opens the search screen, otherwise a click confirms the link for this club.
    /// </summary>
    public void AddApiLinkFeedbackButton(bool wrongClub)
    {
        apiLinkFeedbackButton.transform.parent.gameObject.SetActive(true);

        if (wrongClub)
        {
            apiLinkFeedbackButton.transform.parent.gameObject.GetComponent<Image>().color = GameConstants.API_LINK_FEEDBACK_SEARCH_SCREEN_BACKGROUND_COLOUR;
            apiLinkFeedbackButton.GetComponent<Image>().color = GameConstants.PLAYER_POSITION_DEFENDER_COLOUR;
            apiLinkFeedbackButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = "Wrong club?";
            apiLinkFeedbackButton.onClick.AddListener(OnApiLinkFeedbackClickedWrongClub);
        }
        else
        {
            apiLinkFeedbackButton.transform.parent.gameObject.GetComponent<Image>().color = GameConstants.API_LINK_FEEDBACK_SEARCH_SCREEN_BACKGROUND_COLOUR;
            apiLinkFeedbackButton.GetComponent<Image>().color = GameConstants.PLAYER_POSITION_FORWARD_COLOUR;
            apiLinkFeedbackButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = "Confirm correct club";
            apiLinkFeedbackButton.onClick.AddListener(OnApiLinkFeedbackClickedCorrectClub);
        }
    }

    private void OnApiLinkFeedbackClickedWrongClub()
    {
        game.UiManager.ShowSearchScreen(true, false);
    }

    private void OnApiLinkFeedbackClickedCorrectClub()
    {
        // Sends the club name last linked by the football data manager together with this club's
        // id.
        game.GameRequester.ApiLinkUpdateClub(game.FootballDataManager.LastClubNameLinked, club.ClubID);
    }
}
