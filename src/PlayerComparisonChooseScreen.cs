/*
 * Lets the user pick a second player to compare with a given first player. Init shows the first
 * player's name and club in his colours and builds up to three tabs: Suggested from trending
 * players, Recent from saved searches, and Search with a search bar. It then scrolls to a
 * requested tab and records the first player in this screen's navigation parameters. Suggested and
 * Recent drop the first player and players of a different goalkeeper type, and either tab is
 * skipped when nothing remains. Search results arrive later through AddPlayersToChoose, which
 * filters them the same way before filling the search tab.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerComparisonChooseScreen : TabsContainerScreen
{
    /// <summary>
    /// Init's redirectTabSuffix is cast to this enum, so 0 selects Suggested, 1 Recent and 2
    /// Search.
    /// </summary>
    public enum PlayerCompareChooseTabsType
    {
        Suggested,
        Recent,
        Search,
    }
    
    #region Members

    [Header("Player Comparison Choose Screen")]
    [SerializeField] VerticalLayoutGroup playerClubLayout;
    [SerializeField] TextMeshProUGUI textPlayerName;
    [SerializeField] Image playerIcon;
    [SerializeField] Image clubBackground;
    [SerializeField] TextMeshProUGUI textClubName; 
    [SerializeField] Button clubButton;
    [SerializeField] Button ownerClubButton;
    
    /// <summary>
    /// Derived once from the player in Init, then reused for the club background, name text, club
    /// text and trending icon.
    /// </summary>
    Color backgroundColour;
    Color textColour;

    /// <summary>
    /// Cached because the search methods below all act on this tab. It is set in AddSearchTab, so
    /// those methods rely on Init having run.
    /// </summary>
    PlayerComparisonChooseTab playerComparisonChooseSearchTab;
    
    #endregion

    public Player Player { get; set; }

    /// <summary>
    /// A redirectTabSuffix of -1 opens the first tab; any other value is treated as a
    /// PlayerCompareChooseTabsType.
    /// </summary>
    public void Init(Game game, Player player, int redirectTabSuffix)
    {
        base.Init(game);

        Player = player;

        // Must run before PopulatePlayerInfo, which applies these colours.
        UiUtilities.GetBackgroundAndTextColours(Player, out backgroundColour, out textColour);
        
        PopulatePlayerInfo();
        
        AddCompareTabsContainer(redirectTabSuffix);
        
        // Unattached players get no club-search listener on the club button.
        if(!player.IsUnattachedPlayer())
            clubButton.onClick.AddListener(OnClubClicked);
        
        // Reads this screen's existing parameters, sets player1 and writes them back, so the other
        // stored fields are kept.
        var parameters = game.NavigationManager.GetNavigationParameters(ScreenName);        
        parameters.player1 = Player;        
        game.NavigationManager.AddNavigationParameters(ScreenName, parameters);
    }

    void PopulatePlayerInfo()
    {               
        textPlayerName.text = Player.GetFullName();
        textClubName.text = Player.GetClubName();
        
        clubBackground.color = backgroundColour;
        textPlayerName.color = textColour;
        textClubName.color = textColour;

        // after getting club name, append the player's club if he's loaned
        if (Player.IsOnLoan())
        {
            // The prefix ends at the underline tag so that measuring it alone gives the x offset
            // where the underlined ClubName begins.
            string loanedFromString = textClubName.text + " (" + Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("LoanedFrom") + " <u>";
            textClubName.text = loanedFromString + Player.ClubName + "</u>)";

            // The owner button is sized and placed over the underlined part only, so tapping there
            // searches the contracted club while the rest of the line uses clubButton.
            ownerClubButton.gameObject.SetActive(true);
            ownerClubButton.onClick.AddListener(OnClubOwnerClicked);
            
            // Index 0 of the preferred values is the width of the whole club line, including the
            // loan suffix.
            float width = textClubName.GetPreferredValues()[0];
            // Available width is the canvas width minus the horizontal padding of both layouts.
            float screenWidth = game.UiManager.GetCanvasWidth() - mainVerticalLayout.padding.left - mainVerticalLayout.padding.right
                                 - playerClubLayout.padding.left - playerClubLayout.padding.right;
            float initOffsetAnchor = textClubName.GetPreferredValues(loanedFromString)[0];
            float buttonWidth = width - initOffsetAnchor;

            RectTransform ownerButton = ownerClubButton.transform as RectTransform;
            // Treats the line as centred: its left edge sits half the spare width in, and adding
            // the prefix width lands on the underlined text. With screen width 1000, text width
            // 400 and prefix width 250, x = 300 + 250 = 550 and the button width is 400 - 250 =
            // 150.
            float buttonXpos = (screenWidth - width) / 2;
            buttonXpos += initOffsetAnchor;
            ownerButton.anchoredPosition = new Vector2(buttonXpos, ownerButton.anchoredPosition.y);
            ownerButton.sizeDelta = new Vector2(buttonWidth, ownerButton.sizeDelta.y);
        }
        
        // Trending players get an icon tinted with the text colour and placed after the name, with
        // 15 as the last argument to ShowIconAfterText.
        if (game.IsTrendingPlayer(Player.StaffID))
        {
            playerIcon.color = textColour;

            RectTransform playerIconRectTransform = playerIcon.transform as RectTransform;
            float screenWidth = game.UiManager.GetCanvasWidth() - mainVerticalLayout.padding.left - mainVerticalLayout.padding.right
                                 - playerClubLayout.padding.left - playerClubLayout.padding.right;
            UiUtilities.ShowIconAfterText(playerIconRectTransform, textPlayerName, screenWidth, 15);
        }
    }

    void AddCompareTabsContainer(int redirectTabSuffix)
    {
        // All tabs must be added before SetupTabs and the scroll below.
        AddTabsContainer(false);
      
        AddSuggestedTab();

        AddRecentTab();
        
        AddSearchTab();
        
        SetupTabs();

        if (redirectTabSuffix != -1)
            tabsContainer.ScrollToTab((PlayerCompareChooseTabsType) redirectTabSuffix, true,
                0, Player.StaffID);
        else
            tabsContainer.ScrollToFirstTab(true,
                0, Player.StaffID);
    }

    void AddSuggestedTab()
    {
        // get all the comparison players and remove the 1st one, and player of 1st player changing types
        List<Player> players = new List<Player>(game.TrendingPlayers);
        // Filters a copy, so the game's trending list is left unchanged.
        PlayerUtilities.RemovePlayer1AndPlayersOfDifferentTypeGkOrNotGk(Player, players);
        // if any left, add them to the Suggested
        if (players.Count > 0)
        {
            TabBase tab = tabsContainer.AddTab(PlayerCompareChooseTabsType.Suggested,
                "UI/Screens/PlayerComparison/PlayerComparisonChooseTab",
                false,
                Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("Suggested"));

            PlayerComparisonChooseTab playerTab = tab as PlayerComparisonChooseTab;
            playerTab.SetPlayer1(Player);
            playerTab.SetPlayers(players);
        }
    }
    
    void AddRecentTab()
    {
        // The Recent tab is built only when saved searches exist and at least one player remains
        // after filtering.
        bool hasRecent = IOHelper.HasRecentPlayersSearched(Game.userData);
        if(hasRecent)
        {
            // get all the recent players and remove the 1st one, and player of 1st player changing types
            List<Player> recentPlayers = new List<Player>(Game.userData.recentPlayersSearched);
            // Filters a copy, so the saved recent list in user data is untouched.
            PlayerUtilities.RemovePlayer1AndPlayersOfDifferentTypeGkOrNotGk(Player, recentPlayers);
            // if any left, add them to the Recent
            if (recentPlayers.Count > 0)
            {
                TabBase tab = tabsContainer.AddTab(PlayerCompareChooseTabsType.Recent,
                    "UI/Screens/PlayerComparison/PlayerComparisonChooseTab",
                    false,
                    Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("Recent"));

                PlayerComparisonChooseTab playerTab = tab as PlayerComparisonChooseTab;
                playerTab.SetPlayer1(Player);
                playerTab.SetPlayers(recentPlayers);
            }
        }
    }
    
    void AddSearchTab()
    {
        // The Search tab is always added, even before any search; its list stays empty until
        // AddPlayersToChoose fills it.
        TabBase tab = tabsContainer.AddTab(PlayerCompareChooseTabsType.Search,
            "UI/Screens/PlayerComparison/PlayerComparisonChooseTab",
            false,
            Singleton<LocalisationManager>.Instance.GetString("BottomBar_Search"));

        playerComparisonChooseSearchTab = tab as PlayerComparisonChooseTab;
        
        playerComparisonChooseSearchTab.AddSearchBar();
        
        playerComparisonChooseSearchTab.SetPlayer1(Player);
    }

    void OnClubClicked()
    {
        // A loaned player searches the club he is loaned to; otherwise the contracted club is
        // searched. For example, StaffClubOnLoanTo 0 with a contracted club of 42 searches 42.
        int clubID = Player.StaffClubOnLoanTo > 0 ? Player.StaffClubOnLoanTo : Player.StaffClubContracted;
        game.GameRequester.PerformSearchForClubId(clubID);
    }
    
    void OnClubOwnerClicked()
    {
        game.GameRequester.PerformSearchForClubId(Player.StaffClubContracted);
    }
    
    
    public void ChangeSearchBarMode(SearchBar.SEARCH_BAR_MODE mode)
    {
        playerComparisonChooseSearchTab.SearchBar.ChangeMode(mode);
    }

    public void SetSearchingText(string text)
    {
        playerComparisonChooseSearchTab.SetSearchingText(text);
    }

    public void SearchingPlayers()
    {
        playerComparisonChooseSearchTab.ResetSearch();
        SetSearchingText(Singleton<LocalisationManager>.Instance.GetSearchString("Searching"));
    }

    public void AddPlayersToChoose(DataResponseTypes.PLAYERS_RESPONSE_TYPE playerResponseType, List<Player> players)
    {
        // Clears earlier results and switches the bar to its response state before evaluating, so
        // old players are never shown beside a new outcome.
        playerComparisonChooseSearchTab.ResetSearch();
        ChangeSearchBarMode(SearchBar.SEARCH_BAR_MODE.RESPONSE_RECEIVED);

        string countryText = string.Empty;
        string message = string.Empty;
        // The outcome is chosen in priority order. A non-empty countryText is shown alone, then a
        // no-results note. Only otherwise are the players filtered and listed, with any message
        // shown as outcome text.
        bool hasPlayers = SearchUtilities.EvaluatePlayerResults(playerResponseType, players, out countryText, out message);

        if (!string.IsNullOrEmpty(countryText))
            SetSearchingText(countryText);
        else if (!hasPlayers)
        {
            countryText = Singleton<LocalisationManager>.Instance.GetSearchString("NoResults");
            SetSearchingText(countryText);
        }
        else
        {
            // remove the player from the search list
            PlayerUtilities.RemovePlayer1AndPlayersOfDifferentTypeGkOrNotGk(Player, players);
            // Results can be non-empty yet emptied by the filter once the first player and players
            // of a different type are removed.
            if (players.Count == 0)
            {
                SetSearchingText("No players found or not available players of the same type.");
            }
            else
            {
                TabBase tab = tabsContainer.GetTab(PlayerCompareChooseTabsType.Search);
                PlayerComparisonChooseTab playerTab = tab as PlayerComparisonChooseTab;
                playerTab.SetPlayers(players);
                if (message != string.Empty)
                    playerTab.SetOutcomeText(message);
            }
        }
    }
}
