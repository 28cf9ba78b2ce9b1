/*
 * Keeps a bounded back-stack of visited screens and rebuilds the previous one when the user goes
 * back. Screens record themselves through ScreenVisited. The setter methods then attach
 * screen-specific parameters, but they only touch the last entry and only when its name matches.
 * OnBackClicked drops the current entry, raises BackButtonClicked and asks Game to rebuild the
 * previous screen from its stored parameters. When that screen reports its visit again, AddAction
 * sees the flag and skips the duplicate. Init must run before OnBackClicked, because every branch
 * calls through the stored Game.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public sealed class NavigationManager
{
	Game game;
	/// <summary>
	/// Oldest entry first; Last is the screen currently shown and Last.Previous is the one Back
	/// returns to.
	/// </summary>
	LinkedList<NavigationData> actionsLinkedList = new LinkedList<NavigationData>();

	/// <summary>
	/// Cap on stored entries; AddAction drops the oldest once the list holds this many.
	/// </summary>
	const int MAX_ACTIONS = 20;

	/// <summary>
	/// Set by OnBackClicked and cleared by AddAction when the screen it navigated to records its
	/// visit.
	/// </summary>
	public bool BackButtonClicked { get; set; }

	public void Init(Game game)
	{
		this.game = game;
		BackButtonClicked = false;
	}

	/// <summary>
	/// Empties the history without touching BackButtonClicked.
	/// </summary>
	public void Reset()
	{
		actionsLinkedList.Clear();
	}

	public void ScreenVisited(string screenName)
	{
		// The loading screen is never recorded, so Back skips straight over it.
		if (screenName != "UI/Screens/LoadingScreen")
		{
			NavigationData data = new NavigationData();
			data.ScreenName = screenName;
			AddAction(data);
		}
	}

	public void AddNavigationParameters(string screenName, NavigationParameters navParams)
	{
		// Parameters attach only to the newest entry, so this must run after ScreenVisited for the
		// same screen; otherwise it does nothing.
		if (actionsLinkedList.Last != null && actionsLinkedList.Last.Value != null)
		{
			NavigationData data = actionsLinkedList.Last.Value;
			if (data.ScreenName == screenName)
			{
				data.parameters = navParams;
			}
		}
	}

	public NavigationParameters GetNavigationParameters(string screenName)
	{
		// Returns null when there is no entry or the last entry is another screen. Returns a fresh
		// NavigationParameters that is not stored when the screen matches but has none. Otherwise
		// returns the stored instance itself, so changes the caller makes to it are kept.
		NavigationParameters navigationParams = null;
		if (actionsLinkedList.Last != null && actionsLinkedList.Last.Value != null)
		{
			NavigationData data = actionsLinkedList.Last.Value;
			if (data.ScreenName == screenName)
			{
				if (data.parameters == null)
				{
					navigationParams = new NavigationParameters();
				}
				else
				{
					navigationParams = data.parameters;
				}
			}
		}

		return navigationParams;
	}

	public void SetTabSuffix(string screenName, int tabSuffix)
	{
		if (actionsLinkedList.Last != null && actionsLinkedList.Last.Value != null)
		{
			NavigationData data = actionsLinkedList.Last.Value;
			if (data.ScreenName == screenName)
			{
				// Unlike GetNavigationParameters, this creates and stores parameters on demand, so
				// the tab is kept even when nothing else was attached.
				if (data.parameters == null)
				{
					data.parameters = new NavigationParameters();
				}

				data.parameters.tabSuffix = tabSuffix;
			}
		}
	}

	public void SetUniqueSearchResult()
	{
		if (actionsLinkedList.Last != null && actionsLinkedList.Last.Value != null)
		{
			NavigationData data = actionsLinkedList.Last.Value;
			// Only search entries that already hold parameters get the flag. OnBackClicked then
			// restores their search text without running the search again.
			if (data.ScreenName == "UI/Screens/Search/SearchScreen" || data.ScreenName == "UI/Screens/AdvancedSearch/AdvancedSearchScreen")
			{
				if (data.parameters != null)
				{
					data.parameters.uniqueSearchResult = true;
				}
			}
		}
	}

    void AddAction(NavigationData navigationData)
    {
		// Example: the history is [A, B]; Back removes B and loads A. When A records its visit it
		// equals Last, so nothing is added and the flag clears. A different screen is still added
		// and leaves the flag set.
		if(BackButtonClicked && actionsLinkedList.Last != null && navigationData.ScreenName == actionsLinkedList.Last.Value.ScreenName)
		{
			BackButtonClicked = false;
			return;
		}

		// Removing the oldest before adding keeps the count at MAX_ACTIONS; the twenty-first visit
		// pushes out the first.
		if (actionsLinkedList.Count == MAX_ACTIONS)
		{
			actionsLinkedList.RemoveFirst();
		}

		actionsLinkedList.AddLast(navigationData);
    }

	/// <summary>
	/// No-op on an empty history; it does not set BackButtonClicked.
	/// </summary>
	public void RemoveCurrentAction()
	{
		if (actionsLinkedList.Last != null)
		{
			actionsLinkedList.RemoveLast();
		}
	}

	/// <summary>
	/// True only when at least two entries exist and the one before the current entry is not null.
	/// </summary>
	public bool CanGoToPreviousScreen()
	{
		// Check if we got a PreviousScreen
		if (actionsLinkedList.Last == null || actionsLinkedList.Last.Previous == null)
		{
			return false;
		}

		NavigationData previousScreen = actionsLinkedList.Last.Previous.Value;
		if (previousScreen == null)
		{
			return false;
		}

		return true;
	}

	public void OnBackClicked()
    {
		if(CanGoToPreviousScreen())
		{
			// Read before RemoveLast. The target entry stays in the list and becomes Last, which
			// is what the duplicate check in AddAction compares against.
			NavigationData data = actionsLinkedList.Last.Previous.Value;
			actionsLinkedList.RemoveLast();
			BackButtonClicked = true;

			// Branches that read data.parameters fields directly expect parameters to have been
			// stored for that entry.
			switch (data.ScreenName)
			{
				case "UI/Screens/Home/HomeScreen":
					game.LoadHomeScreen(data.parameters.tabSuffix);
					break;
                case "UI/Screens/Home/HomeScreenNew":
                    game.LoadHomeScreenNew();
                    break;
				case "UI/Screens/PlayerProfile/PlayerProfileScreen":
					game.GameRequester.PerformSearchForPlayerId(data.parameters.playerId, SEARCH_SOURCE: GameConstants.SEARCH_SOURCE.NONE, redirectTabSuffix: data.parameters.tabSuffix);
					break;
				case "UI/Screens/ClubProfile/ClubProfileScreen":
					game.GameRequester.PerformSearchForClubId(data.parameters.clubId, SEARCH_SOURCE: GameConstants.SEARCH_SOURCE.NONE, redirectTabSuffix: data.parameters.tabSuffix);
					break;
				case "UI/Screens/NationProfile/NationProfileScreen":
					game.GameRequester.PerformSearchForNationId(data.parameters.nationId);
					break;
				case "UI/Screens/Favourites/FavouritesScreen":
					// Always reopens with the clubs tab type, passing the saved suffix.
					game.UiManager.ShowFavouritesScreen((int)FavouritesScreen.FavouritesTabsType.Clubs, data.parameters.tabSuffix);
					break;
				case "UI/Screens/DynamicListScreen":
					game.UiManager.ShowDynamicListScreen(data.parameters.dynamicList);
					break;
				case "UI/Screens/Search/SearchScreen":
                    if (data.parameters != null && data.parameters.apiLinkSearchScreenEnabled == true)
                    {
                        game.UiManager.ShowSearchScreen(true, data.parameters.apiLinkSearchScreenIsPlayer);
                    }
                    else
                    {
                        game.UiManager.ShowSearchScreen();
                    }

					// The screen is shown first because the search bar is taken from whatever
					// screen is current afterwards.
					if (data.parameters != null && !string.IsNullOrEmpty(data.parameters.searchString))
					{
						// A unique result skips the request but still refills the search bar.
						if (!data.parameters.uniqueSearchResult)
						{
							game.UiManager.AddLoadingDialog();
							game.GameRequester.PerformSearch(data.parameters.searchString);
						}

						SearchScreen searchScreen = game.UiManager.GetCurrentScreen() as SearchScreen;
						if (searchScreen != null)
						{
							searchScreen.SearchBar.SetSearchText(data.parameters.searchString);
						}
					}
					break;
				case "UI/Screens/AdvancedSearch/AdvancedSearchScreen":
					if (data.parameters != null && data.parameters.advancedSearchData != null)
					{
						game.UiManager.ShowAdvancedSearchScreen(data.parameters.advancedSearchData);
					}
					else
					{
						game.UiManager.ShowAdvancedSearchScreen(null);
					}
					break;
				case "UI/Screens/AdvancedSearch/AdvancedSearchResultsScreen":
					// Results are refilled from the stored players rather than requested again.
					AdvancedSearchResultsScreen screen = game.UiManager.ShowAdvancedSearchResultsScreen();
					if (data.parameters != null && data.parameters.advancedSearchPlayers != null)
					{
						screen.AddResults(data.parameters.advancedSearchResponseType, data.parameters.advancedSearchPlayers);
					}
					break;
				case "UI/Screens/Transfers/TransfersScreen":
					game.UiManager.ShowTransfersScreen(data.parameters.tabSuffix);
					break;
				case "UI/Screens/Birthdays/BirthdaysScreen":
					game.UiManager.ShowBirthdaysScreen(data.parameters.tabSuffix);
					break;
				case "UI/Screens/Preferences/PreferencesValuesScreen":
					// Trace: [X, Values, Y] becomes [X, Values], then the nested call removes
					// Values and shows X.
					OnBackClicked(); // Since the Units(Preferences Screen) is not stored, we move one more time backwards
					break;
				case "UI/Screens/PlayerComparison/PlayerComparisonChooseScreen":
					game.UiManager.ShowPlayerComparisonChooseScreen(data.parameters.player1, data.parameters.tabSuffix);
					if (!string.IsNullOrEmpty(data.parameters.searchString))
					{
						// Reruns the stored search and writes its text into the Search tab's bar
						// on the screen just shown.
						game.GameRequester.PerformPlayerComparisonChooseSearch(data.parameters.searchString);
						PlayerComparisonChooseScreen playerComparisonScreen = game.UiManager.GetCurrentScreen() as PlayerComparisonChooseScreen;
						if (playerComparisonScreen != null)
						{
							TabBase tab = playerComparisonScreen.GetTab(PlayerComparisonChooseScreen.PlayerCompareChooseTabsType.Search);
							PlayerComparisonChooseTab playerComparisonChooseTab = tab as PlayerComparisonChooseTab;
							playerComparisonChooseTab.SearchBar.SetSearchText(data.parameters.searchString);
						}
					}
					break;
				case "UI/Screens/PlayerComparison/PlayerComparisonScreen":
					game.UiManager.ShowPlayerComparisonScreen(data.parameters.player1, data.parameters.player2, data.parameters.tabSuffix);
					break;
				case "UI/Screens/FootballData/FootballDataScreen":
					game.UiManager.ShowFootballDataScreen(data.parameters.tabSuffix);
					break;
				case "UI/Screens/FootballData/FootballDataMatchScreen":
					game.UiManager.ShowFootballDataMatchScreen(data.parameters.footballDataMatch);
					break;
				case "UI/Screens/FootballData/FootballDataTableScreen":
					game.UiManager.ShowFootballDataTableScreen(data.parameters.footballDataTableInfoArray, data.parameters.footballDataCountryId);
					break;
				default:
					// Any other screen is shown by its stored name and initialised without stored
					// parameters.
					game.UiManager.ShowScreen(data.ScreenName).Init(game);
					break;
			}
		}
    }
}
