using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HomeScreenNew : ScreenBase
{
	[SerializeField] ScrollRect mainVerticalScroll;
	[SerializeField] RectTransform trendingParent;
	[SerializeField] RectTransform latestRumoursParent;
	[SerializeField] RectTransform latestTransfersParent;
	[SerializeField] RectTransform featuredListParent;
	[SerializeField] RectTransform birthdaysParent;
	[SerializeField] RectTransform recommendedParent;

	/// <summary>
	/// Each container field stays null until its Add* builder runs, and the public data methods
	/// test for that null.
	/// </summary>
	PlayerCarouselContainer trendingPlayersCarousel;
	PlayerListContainer latestRumoursList;
	PlayerListContainer latestTransfersList;
	PlayerListContainer featuredList;
	PlayerCarouselContainer todaysBirthdaysCarousel;
	PlayerCarouselContainer recommendedPlayersCarousel;

	/// <summary>
	/// Row cap passed to every AddPlayerListContainer call in this class.
	/// </summary>
	const int PLAYER_LIST_MAX_PLAYERS = 3;

	public HomeScreenNew() { }

	public override void Init(Game game)
	{
		base.Init(game);

		AddTrendingPlayersCarousel();
		AddLatestRumoursList();
		AddFeaturedList();
		AddPlayerTodaysBirthdaysCarousel();
		AddRecommendedPlayersCarousel();
	}

	void AddTrendingPlayersCarousel()
	{
		// Hidden first so that an empty section never shows a bare header; AddTrendingPlayers
		// reveals it.
		trendingParent.gameObject.SetActive(false);

		trendingPlayersCarousel = UiUtilities.AddPlayerCarouselContainer(game,
			Singleton<LocalisationManager>.Instance.GetHomeScreenString("Trending"),
			"icon-trending", trendingParent, mainVerticalScroll);
		trendingPlayersCarousel.SetIconColour(GameConstants.HOME_ICONS_COLOUR);
	}

	void AddLatestRumoursList()
    {
	    latestRumoursParent.gameObject.SetActive(false);

		// Uses the general string table key rather than GetHomeScreenString, unlike the other
		// sections.
		latestRumoursList = UiUtilities.AddPlayerListContainer(game,
		    Singleton<LocalisationManager>.Instance.GetString("ClubRumours_Rumours"),
			"icon-transfer-rumour", latestRumoursParent, PLAYER_LIST_MAX_PLAYERS);
		// Rumours share the transfers screen as their view-more target, with the same -1 argument
		// as the transfers list.
		latestRumoursList.AddViewMoreButton(() => game.UiManager.ShowTransfersScreen(-1));
	}

	void AddLatestTransfersList()
    {
	    latestTransfersParent.gameObject.SetActive(false);

		latestTransfersList = UiUtilities.AddPlayerListContainer(game,
		    Singleton<LocalisationManager>.Instance.GetHomeScreenString("Transfers"),
			"icon-transfer-done", latestTransfersParent, PLAYER_LIST_MAX_PLAYERS);
	    latestTransfersList.AddViewMoreButton(() => game.UiManager.ShowTransfersScreen(-1));
    }

	void AddFeaturedList()
    {
	    featuredListParent.gameObject.SetActive(false);

	    featuredList = UiUtilities.AddPlayerListContainer(game,
		    Singleton<LocalisationManager>.Instance.GetHomeScreenString("Featured"),
		    "icon-star", featuredListParent, PLAYER_LIST_MAX_PLAYERS);
	    featuredList.AddViewMoreButton(() => game.UiManager.ShowFeaturedListScreen());
	    featuredList.SetIconColour(GameConstants.HOME_ICONS_COLOUR);
    }

 	void AddPlayerTodaysBirthdaysCarousel()
    {
	    birthdaysParent.gameObject.SetActive(false);

	    todaysBirthdaysCarousel = UiUtilities.AddPlayerCarouselContainer(game,
		    Singleton<LocalisationManager>.Instance.GetHomeScreenString("TodaysBirthdays"),
		    "icon-birthday", birthdaysParent, mainVerticalScroll);
	    todaysBirthdaysCarousel.SetIconColour(GameConstants.HOME_ICONS_COLOUR);
	    todaysBirthdaysCarousel.AddViewMoreButton(() => game.UiManager.ShowBirthdaysScreen(-1));
    }

	void AddRecommendedPlayersCarousel()
    {
	    recommendedParent.gameObject.SetActive(false);

	    recommendedPlayersCarousel = UiUtilities.AddPlayerCarouselContainer(game,
		    Singleton<LocalisationManager>.Instance.GetHomeScreenString("Recommended"),
		    "icon-articles", recommendedParent, mainVerticalScroll);
	    // Set before any players are added, so the flag is in place when AddRecommendedPlayers
	    // passes data in.
	    recommendedPlayersCarousel.RecommendedPlayers = true;
	    recommendedPlayersCarousel.SetIconColour(GameConstants.HOME_ICONS_COLOUR);
    }

	public void AddTrendingPlayers(List<Player> trendingPlayers)
	{
		// Example: an empty trendingPlayers leaves the section hidden, while a list of five shows
		// the parent and passes all five to the carousel.
		if (trendingPlayersCarousel != null && trendingPlayers.Count > 0)
		{
			trendingParent.gameObject.SetActive(true);
			trendingPlayersCarousel.AddPlayers(trendingPlayers);
		}
	}

	public void AddPlayerRumoursList(List<Player> playerRumours)
	{
		if (latestRumoursList != null && playerRumours.Count > 0)
		{
			latestRumoursParent.gameObject.SetActive(true);
			latestRumoursList.AddPlayerRumours(playerRumours);
		}
	}

	public void AddPlayerTransfersList(List<Player> playerTransfers)
	{
		// Does nothing until AddLatestTransfersList has built latestTransfersList.
		if (latestTransfersList != null && playerTransfers.Count > 0)
		{
			latestTransfersParent.gameObject.SetActive(true);
			latestTransfersList.AddPlayerTransfers(playerTransfers);
		}
	}

	public void AddRecommendedPlayers(List<Player> recommendedPlayers)
	{
		if (recommendedPlayersCarousel != null && recommendedPlayers.Count > 0)
		{
			recommendedParent.gameObject.SetActive(true);
			recommendedPlayersCarousel.AddPlayers(recommendedPlayers);
		}
	}

	public void AddPlayerTodaysBirthdays(List<Player> playerTodaysBirthdays)
	{
		if (todaysBirthdaysCarousel != null && playerTodaysBirthdays.Count > 0)
		{
			birthdaysParent.gameObject.SetActive(true);
			todaysBirthdaysCarousel.AddPlayers(playerTodaysBirthdays);
		}
	}

	/// <summary>
	/// Featured data is a list of ObjectBase rather than players, so it goes through
	/// AddFeaturedObjects.
	/// </summary>
	public void UpdateFeaturedList(List<ObjectBase> featuredData)
	{
		if (featuredList != null && featuredData.Count > 0)
		{
			featuredListParent.gameObject.SetActive(true);
			featuredList.AddFeaturedObjects(featuredData);
		}
	}
}
