/*
 * Drives a search page: Init builds the search bar and a tabs container filled with the user's
 * recent player and club searches. Searching clears the page and starts an orbiting spinner
 * coroutine. AddResults clears it again, then rebuilds and fills only the Player and Club tabs
 * that have results. Reset is the shared teardown: it hides the recent-searches title and the
 * advanced-search button, stops the spinner, empties both tabs and removes them, so each result
 * set starts with no tabs. The ApiLinkFeedback flags set at Init change which tab gets scrolled
 * to, and the tab classes read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SearchScreen : ScreenBase {
    public enum SearchTabsType {
        Player,
        Club
	}
    
    [SerializeField] private RectTransform searchParent;
    [SerializeField] private RectTransform tabsContainerParent;

    [SerializeField] private GameObject recentSearchesTitle;
    
    [SerializeField] private RectTransform searchingAnimTransform;
    [SerializeField] private TextMeshProUGUI searchingText;
    [SerializeField] private Button advancedSearchButton;

    public SearchBar SearchBar { get; private set; }
        
    /// <summary>
    /// Read by SearchScreenPlayerTab and SearchScreenClubTab to choose the SearchSource of every
    /// item they create.
    /// </summary>
    public bool ApiLinkFeedbackEnabled { get; private set; }
    public bool ApiLinkFeedbackIsPlayer { get; private set; }

    TabsContainer searchTabsContainer;

    Coroutine searchingAnimRoutine;
    const float SEARCHING_ANIM_ROTATION_SPEED = 5.0f;
    const float SEARCHING_ANIM_RADIUS = 12f;
    /// <summary>
    /// Centre of the spinner's circular path.
    /// </summary>
    Vector2 searchingAnimInitialPos;

    public void Init(Game game, bool apiLinkFeedbackEnabled = false, bool apiLinkFeedbackIsPlayer = false)
    {
        base.Init(game);

        ApiLinkFeedbackEnabled = apiLinkFeedbackEnabled;
        ApiLinkFeedbackIsPlayer = apiLinkFeedbackIsPlayer;

        // Captured before any search starts, so the orbit centre is the layout position and not a
        // point the spinner has already moved.
        searchingAnimInitialPos = searchingAnimTransform.anchoredPosition;

        SearchBar = UiUtilities.AddSearchBar(game, searchParent, this);
        AddSearchTabsContainer();

        advancedSearchButton.transform.parent.gameObject.SetActive(true);
        advancedSearchButton.onClick.AddListener(OnAdvancedSearchClicked);
    }

    public void ChangeSearchBarMode(SearchBar.SEARCH_BAR_MODE mode)
    {
        SearchBar.ChangeMode(mode);

        // A wrong search brings no results that would call Reset, so the spinner is stopped here.
        if(mode == global::SearchBar.SEARCH_BAR_MODE.WRONG_SEARCH) {
            StopSearchingAnimation();
        }
    }
    
    void AddSearchTabsContainer()
    {
        recentSearchesTitle.SetActive(true);

        searchTabsContainer = UiUtilities.AddTabsContainer(game, tabsContainerParent, this, false);
        // Placed first among its siblings so the tabs come before the parent's other children in
        // layout order.
        searchTabsContainer.transform.SetAsFirstSibling();

        // A tab is added only when the user data holds recent searches of that kind; with neither,
        // no tabs and no lists are created.
        bool addPlayersTab = IOHelper.HasRecentPlayersSearched(Game.userData);
        bool addClubsTab = IOHelper.HasRecentClubsSearched(Game.userData);

        ConfigureTabs(addPlayersTab, addClubsTab);

        if(addPlayersTab || addClubsTab) {
            AddRecentSearches(Game.userData.recentPlayersSearched, Game.userData.recentClubsSearched);
        }
    }
    
    /// <summary>
    /// Adds the requested tabs from their prefab paths, lays them out with the parent's horizontal
    /// insets as margins, and scrolls to Player if it exists, else Club. Example: a parent
    /// offsetMin.x of 16 and offsetMax.x of -16 give margins of 16 and 16.
    /// </summary>
    void ConfigureTabs(bool addPlayersTab, bool addClubsTab)
    {
        // Add Player Tab.
        if(addPlayersTab) {
            searchTabsContainer.AddTab(SearchTabsType.Player, "UI/Screens/Search/SearchScreenPlayerTab", false, Singleton<LocalisationManager>.Instance.GetString("ClubPlayers_Players"));	    
        }

        // Add Club Tab.
        if(addClubsTab) {
            searchTabsContainer.AddTab(SearchTabsType.Club, "UI/Screens/Search/SearchScreenClubTab", false, Singleton<LocalisationManager>.Instance.GetPlayerHistoryString("Clubs"));	    
        }

        if(addPlayersTab || addClubsTab) {
            RectTransform parentTransform = tabsContainerParent.parent as RectTransform;
            searchTabsContainer.SetupTabs(Math.Abs(parentTransform.offsetMin.x), Math.Abs(parentTransform.offsetMax.x));

            if(addPlayersTab) {
                searchTabsContainer.ScrollToTab(SearchTabsType.Player, true);
            }
            else {
                searchTabsContainer.ScrollToTab(SearchTabsType.Club, true);
            }
        }
    }
    
    void AddTabsOld()
    {
    }
    
    /// <summary>
    /// A tab missing from the container returns null and is skipped, so a kind with no recent
    /// searches is not shown.
    /// </summary>
    void AddRecentSearches(List<Player> players, List<Club> clubs)
    {
        TabBase tab = null;
        tab = searchTabsContainer.GetTab(SearchTabsType.Player);
        if(tab != null) {
            GenericListTab playerTab = tab as GenericListTab;
            playerTab.SetPlayers(players);
        }

        tab = searchTabsContainer.GetTab(SearchTabsType.Club);
        if(tab != null) {
            GenericListTab clubTab = tab as GenericListTab;
            clubTab.SetClubs(clubs);
        }
    }

    public void Searching()
    {
        // Runs first so that recent searches or earlier results disappear before the "Searching"
        // text and spinner appear; the routine handle is kept so StopSearchingAnimation can end
        // it.
        Reset();

        SetSearchingText(Singleton<LocalisationManager>.Instance.GetSearchString("Searching"));

        searchingAnimRoutine = StartCoroutine(SearchingAnimation_Routine(SEARCHING_ANIM_ROTATION_SPEED, SEARCHING_ANIM_RADIUS));
    }
    
    void RemoveSearching()
    {
        StopSearchingAnimation();

        searchingText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Moves the spinner along a circle until it is deactivated. With speed 5 and radius 12, angle
    /// 0 gives offset (0, 12) and angle π/2 gives (12, 0), so it turns clockwise from the top and
    /// completes a turn in about 2π/5 ≈ 1.26 seconds.
    /// </summary>
    IEnumerator SearchingAnimation_Routine(float rotationSpeed, float radius)
    {
        searchingAnimTransform.gameObject.SetActive(true);

        float angle = 0f;

        // StopSearchingAnimation deactivates the transform, which also ends this loop even if the
        // coroutine is not stopped directly.
        while(searchingAnimTransform.gameObject.activeInHierarchy) {
            angle += (rotationSpeed * Time.deltaTime);

            Vector2 offset = new Vector2(Mathf.Sin(angle), Mathf.Cos(angle)) * radius;
            searchingAnimTransform.anchoredPosition = searchingAnimInitialPos + offset;

            yield return null;
        }
    }
    
    void StopSearchingAnimation()
    {
        // The null check lets this run when no search is in progress, which happens on every
        // Reset.
        if(searchingAnimRoutine != null) {
            StopCoroutine(searchingAnimRoutine);
            searchingAnimRoutine = null;
        }

        searchingAnimTransform.gameObject.SetActive(false);
    }
    
    public void SetSearchingText(string text)
    {
        searchingText.gameObject.SetActive(true);
        searchingText.text = text;
    }
    
    /// <summary>
    /// Results replace whatever the screen showed before. A non-empty message from the evaluators
    /// takes priority over results, and when there are neither players nor clubs a localized
    /// no-results text is shown instead of tabs.
    /// </summary>
    public void AddResults(DataResponseTypes.PLAYERS_RESPONSE_TYPE playerResponseType, List<Player> players, DataResponseTypes.CLUBS_RESPONSE_TYPE clubResponseType, List<Club> clubs)
    {
        Reset();
		
        ChangeSearchBarMode(global::SearchBar.SEARCH_BAR_MODE.RESPONSE_RECEIVED);
		
        string noResultsTxt = string.Empty;
        string playerString = string.Empty;
        string clubString = string.Empty;
		
        bool hasPlayers = SearchUtilities.EvaluatePlayerResults(playerResponseType, players, out noResultsTxt, out playerString);
        // Both calls write noResultsTxt, so after this line it holds the value from the club
        // evaluation.
        bool hasClubs = SearchUtilities.EvaluateClubResults(clubResponseType, clubs, out noResultsTxt, out clubString);

        if(!string.IsNullOrEmpty(noResultsTxt)) {				
            SetSearchingText(noResultsTxt);

            return;
        }

        if(!hasPlayers && !hasClubs) {			
            noResultsTxt = Singleton<LocalisationManager>.Instance.GetSearchString("NoResults");

            SetSearchingText(noResultsTxt);

            return;
        }
		
        // Reset removed all tabs, so this re-creates exactly the tabs that have results.
        ConfigureTabs(hasPlayers, hasClubs);

        if(hasPlayers) {
            AddPlayerResults(players, playerString);
        }

        if(hasClubs) {
            AddClubResults(clubs, clubString);
        }

        // Without API-link feedback, any returned player wins, then any returned club. With it,
        // the first tab with evaluated results is chosen. Example: feedback on, hasPlayers false
        // and hasClubs true selects Club.
        if(players.Count > 0 && !ApiLinkFeedbackEnabled) {
            searchTabsContainer.ScrollToTab(SearchTabsType.Player, true);
        }
        else if(clubs.Count > 0 && !ApiLinkFeedbackEnabled) {
            searchTabsContainer.ScrollToTab(SearchTabsType.Club, true);
        }
        else if(hasPlayers) {
            searchTabsContainer.ScrollToTab(SearchTabsType.Player, true);
        }
        else {
            searchTabsContainer.ScrollToTab(SearchTabsType.Club, true);
        }
    }

    void AddPlayerResults(List<Player> players, string outcomeText)
    {
        TabBase tab = null;
        tab = searchTabsContainer.GetTab(SearchTabsType.Player);
        
        if(tab != null) {
            // The Player tab is expected to come from a prefab carrying SearchScreenPlayerTab;
            // outcome text is shown only when the evaluator produced one.
            SearchScreenPlayerTab playerTab = tab as SearchScreenPlayerTab;
            playerTab.SetPlayers(players);

            if(!string.IsNullOrEmpty(outcomeText)) {
                playerTab.SetOutcomeText(outcomeText);
            }
        }
    }

    void AddClubResults(List<Club> clubs, string outcomeText)
    {
        TabBase tab = null;
        tab = searchTabsContainer.GetTab(SearchTabsType.Club);

        if(tab != null) {
            SearchScreenClubTab clubTab = tab as SearchScreenClubTab;
            clubTab.SetClubs(clubs);

            if(!string.IsNullOrEmpty(outcomeText)) {
                clubTab.SetOutcomeText(outcomeText);
            }
        }        
    }
    
    /// <summary>
    /// Clears the list elements before Reset's RemoveAllTabs drops the tabs themselves.
    /// </summary>
    void RemoveResults()
    {
        TabBase tab = null;
        tab = searchTabsContainer.GetTab(SearchTabsType.Player);
        if(tab != null) {
            GenericListTab playerTab = tab as GenericListTab;
            playerTab.RemoveAllElements();
        }

        tab = searchTabsContainer.GetTab(SearchTabsType.Club);
        if(tab != null) {
            GenericListTab clubTab = tab as GenericListTab;
            clubTab.RemoveAllElements();
        }
    }

    void Reset()
    {
        recentSearchesTitle.SetActive(false);

        RemoveSearching();
        RemoveResults();
        searchTabsContainer.RemoveAllTabs();

        advancedSearchButton.transform.parent.gameObject.SetActive(false);
    }

    protected override void OnDestroy()
    {
        // Removes the listener added in Init so the button stops calling into this screen once it
        // is destroyed.
        advancedSearchButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }

    void OnAdvancedSearchClicked()
    {
        game.UiManager.ShowAdvancedSearchScreen(null);
    }
}
