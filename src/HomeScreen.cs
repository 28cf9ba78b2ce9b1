using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class HomeScreen : TabsScreen
{
	public enum HomeTabsType
	{
		None,
		Trending,
		MajorEvents,
		YourClub,
		Transfers,
		Rumours,
		Lists,
		RecommendedPlayers
	}

	[SerializeField] Carousel carousel;

	public HomeScreen() : base() { }

	/// <summary>
	/// redirectTabSuffix is -1 for the default Trending tab; any other value is cast straight to
	/// HomeTabsType, e.g. 6 selects Lists.
	/// </summary>
	public void Init(Game game, int redirectTabSuffix)
	{
		base.Init(game);

		var trending = AddTab(HomeTabsType.Trending, "UI/Screens/GenericListTab", false, Singleton<LocalisationManager>.Instance.GetHomeScreenString(HomeTabsType.Trending.ToString()), "trending", 0f);
		var lists = AddTab(HomeTabsType.Lists, "UI/Screens/GenericListMessageTab", false, Singleton<LocalisationManager>.Instance.GetHomeScreenString("Lists"), "hot", 0f);
		var recommended = AddTab(HomeTabsType.RecommendedPlayers, "UI/Screens/Home/HomeRecommendedTab", false, Singleton<LocalisationManager>.Instance.GetHomeScreenString("Recommended"), string.Empty, 0f);

		// Tabs must all be added before SetupTabs and before any ScrollToTab.
		SetupTabs();

		if (redirectTabSuffix != -1)
		{
			ScrollToTab((HomeTabsType) redirectTabSuffix, true, 0, 0);
		}
		else
		{
			ScrollToTab(HomeTabsType.Trending, true, 0, 0);
		}

		carousel.Init(game);

		// These as-casts give null if the prefab's tab component is not of the named type, and the
		// following call would then throw.
		var trendingTab = trending as GenericListTab;
		trendingTab.SetReloadWhenScrollingDown(() => game.GameRequester.RequestTrendingPlayers(), 0.5f);

		var recommendedTab = recommended as GenericListTab;
		recommendedTab.SetReloadWhenScrollingDown(() => game.RandomiseRecommendedPlayers(), 1f);

		var listsTab = lists as GenericListMessageTab;
		listsTab.SetMessageToDisplay(Singleton<LocalisationManager>.Instance.GetHomeScreenString("ListsComingSoon"));
	}

	public void ShowTrendingPlayers(List<Player> trendingPlayers)
	{
		if (tabsMap.TryGetValue(HomeTabsType.Trending, out var tab))
		{
			var genericListTab = (GenericListTab) tab;
			genericListTab.SetPlayers(trendingPlayers);
		}
	}

	public void ShowFavouriteClubPlayers(List<Player> players)
	{
		if (tabsMap.TryGetValue(HomeTabsType.YourClub, out var tab))
		{
			var homeYourClubTab = (HomeYourClubTab) tab;
			homeYourClubTab.SetPlayers(players);

			// Also clears the loading dialog that HomeYourClubTab.Init shows while a main club is
			// selected.
			tab.RemoveLoadingDialog(true);
		}
	}

	public void RemoveFavouriteClubPlayers()
	{
		if (tabsMap.TryGetValue(HomeTabsType.YourClub, out var tab))
		{
			var homeYourClubTab = (HomeYourClubTab) tab;
			// Clears the club players but leaves the rumours button as it is; that has its own
			// Remove method.
			homeYourClubTab.RemoveAllElements();
		}
	}

	public void ShowFavouriteClubRumours()
	{
		if (tabsMap.TryGetValue(HomeTabsType.YourClub, out var tab))
		{
			var homeYourClubTab = (HomeYourClubTab) tab;
			homeYourClubTab.ShowClubRumoursButton();
		}
	}

	public void RemoveFavouriteClubRumours()
	{
		if (tabsMap.TryGetValue(HomeTabsType.YourClub, out var tab))
		{
			var homeYourClubTab = (HomeYourClubTab) tab;
			homeYourClubTab.RemoveClubRumoursButton();
		}
	}

	/// <summary>
	/// Carousel data is passed on as is, with no tab lookup, since the carousel is a serialized
	/// field rather than a tab.
	/// </summary>
	public void UpdateCarousel(List<ObjectBase> carouselData)
	{
		carousel.AddData(carouselData);
	}

	public void AddWorldCupNations(List<Nation> nations)
	{
		if (tabsMap.TryGetValue(HomeTabsType.MajorEvents, out var tab))
		{
			var genericListTab = (GenericListTab) tab;
			genericListTab.SetNations(nations);
		}
	}

	public void AddPlayerTransfersList(List<Player> playerTransfers)
	{
		if (tabsMap.TryGetValue(HomeTabsType.Transfers, out var tab))
		{
			var transfersTab = (HomePlayerTransfersTab) tab;
			transfersTab.SetPlayers(playerTransfers);
		}
	}

	public void AddPlayerRumoursList(List<Player> playerRumours)
	{
		if (tabsMap.TryGetValue(HomeTabsType.Rumours, out var tab))
		{
			var rumoursTab = (HomePlayerRumoursTab) tab;
			rumoursTab.SetPlayers(playerRumours);
		}
	}

	public void AddDynamicLists(List<DynamicList> dynamicLists)
	{
		if (tabsMap.TryGetValue(HomeTabsType.Lists, out var tab))
		{
			var listsTab = (GenericListTab) tab;
			listsTab.SetDynamicLists(dynamicLists);
		}
	}

	public void AddRecommendedPlayersList(List<Player> recommendedPlayers)
	{
		if (tabsMap.TryGetValue(HomeTabsType.RecommendedPlayers, out var tab))
		{
			var recommendedPlayersTab = (GenericListTab) tab;
			recommendedPlayersTab.SetPlayers(recommendedPlayers);
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
