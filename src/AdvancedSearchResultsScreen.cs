/*
 * Shows the players returned by an advanced search on a screen with a single Players tab, plus a
 * message line for error, empty or oversized results. Init builds the tab container and wires the
 * change button, which goes back through the NavigationManager. AddResults must come after Init.
 * It records the response in the navigation parameters, picks the message from the response type
 * and, unless the search failed or found nothing, hands the players to the tab's SetPlayers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AdvancedSearchResultsScreen : TabsContainerScreen
{
    public enum AdvSearchResultsTabsType
    {
        None = 0,
        Players,
    }

    [Header("Advanced Search Results Screen")]

    [SerializeField]
    private RectTransform mainContainer;

    [SerializeField]
    private Button changeButton;

    [SerializeField]
    private TextMeshProUGUI outcomeText;

    [SerializeField]
    private Button sortButton;

    //INIT
    public override void Init(Game game)
    {
        base.Init(game);

        AddResultsTabContainer();

        changeButton.onClick.AddListener(OnChangeClicked);
    }

	private void AddResultsTabContainer()
	{
		AddTabsContainer(false);
        // The container's background is hidden and the container is made the first sibling, so
        // elements drawn later by Unity UI sit over it.
        tabsContainer.RemoveBackground();
        tabsContainer.transform.SetAsFirstSibling();

		tabsContainer.AddTab(AdvSearchResultsTabsType.Players, "UI/Screens/AdvancedSearch/AdvancedSearchResultsTAB", false, Singleton<LocalisationManager>.Instance.GetString("ClubPlayers_Players"));
		
		// Margins come from mainContainer's offsets so each tab is as wide as that container. For
		// example, offsetMin.x 20 and offsetMax.x -20 give margins of 20 and 20, with Math.Abs
		// turning the negative right offset into a positive margin. This must follow AddTab, since
		// the sizes depend on the tab count.
		SetupTabs(Math.Abs(mainContainer.offsetMin.x), Math.Abs(mainContainer.offsetMax.x));

        // The instant scroll places the only tab at once, marks it selected and posts its
        // screen-visited event.
        tabsContainer.ScrollToTab(AdvSearchResultsTabsType.Players, true);
	}

	public void AddResults(DataResponseTypes.PLAYERS_RESPONSE_TYPE playerResponseType, System.Collections.Generic.List<Player> players)
	{
        //Pass results to the NavigationManager for the UIManager to be able to instantiate the screen with the data again using the Store
        NavigationParameters navParams = game.NavigationManager.GetNavigationParameters(ScreenName);
        // The parameters are saved before the outcome is examined, so failed and empty searches
        // are stored as well.
        navParams.advancedSearchResponseType = playerResponseType;
        navParams.advancedSearchPlayers = players;
        game.NavigationManager.AddNavigationParameters(ScreenName, navParams);

        bool success = true;
        string outcomeStr = string.Empty;
        // NONE shows a literal ERROR message and returns before any players are added.
        if (playerResponseType == DataResponseTypes.PLAYERS_RESPONSE_TYPE.NONE)
		{
			outcomeStr = "ERROR";
			success = false;
            SetOutcomeText(outcomeStr);
            return;
		} 
		else if (playerResponseType == DataResponseTypes.PLAYERS_RESPONSE_TYPE.NORMAL)
		{
			// A normal response with no players falls through to the NoResults message below. A
			// normal response with players leaves outcomeStr empty, so no message is shown.
			if (players.Count == 0)
			{
				success = false;
			}
		} 
		else if (playerResponseType == DataResponseTypes.PLAYERS_RESPONSE_TYPE.TOO_MANY_RESULTS)
		{
			// Both too-many cases still show the players, and their message is set after the
			// players are added.
			outcomeStr = Singleton<LocalisationManager>.Instance.GetSearchString("TooManyPlayers");
		}
		else if (playerResponseType == DataResponseTypes.PLAYERS_RESPONSE_TYPE.TOO_MANY_RESULTS_WITH_SUGGESTIONS)
		{
			outcomeStr = Singleton<LocalisationManager>.Instance.GetAdvancedSearchString("ShowingFirstPlayers");
		}

		if (!success)
		{
			outcomeStr = Singleton<LocalisationManager>.Instance.GetSearchString("NoResults");
			SetOutcomeText(outcomeStr);
			return;
		}

        this.AddPlayerResults(players);
        if (!string.IsNullOrEmpty(outcomeStr))
        {
            SetOutcomeText(outcomeStr);
        }
	}

    private void SetOutcomeText(string text)
    {
        // Activates the text's parent so the message box becomes visible; nothing in this class
        // hides it again.
        outcomeText.transform.parent.gameObject.SetActive(true);
        outcomeText.text = text;
    }

    private void AddPlayerResults(List<Player> players)
    {
        TabBase tab = tabsContainer.GetTab(AdvSearchResultsTabsType.Players);
        if (tab != null)
        {
            // SetPlayers is reached through GenericListTab, so the Players tab's component must
            // derive from it.
            GenericListTab playersTab = tab as GenericListTab;
            playersTab.SetPlayers(players);
        }
    }

    //--------CALLBACKS-------

    private void OnChangeClicked()
    {
        // Changing the search is handled exactly as a back press by the NavigationManager.
        game.NavigationManager.OnBackClicked();
    }
    protected override void OnDestroy()
    {
        changeButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
