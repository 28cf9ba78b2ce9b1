/*
 * Routes each web-service response to the game state and to the screen currently shown, based on
 * the query mode the request was sent with. ReceiveQueryResponse handles a missing response by
 * raising the matching completion flag or counter, so code polling those values stops waiting. It
 * stops on any nonzero error type. Otherwise it pulls each section of the response only when that
 * section's type is nonzero, and leaves an empty default in its place when it is not. A switch on
 * the query mode then passes those sections to a private Handle method or to inline code, which
 * store results on the shared Game or on Game.userData, often persist them through IOHelper, and
 * push them to the current screen only if it has the expected type. Init must run before any
 * response arrives, since every path reads the game field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The public Received flags are only ever set to true in this class, never cleared, whether the
/// query succeeded or not. The two int properties count a batch of favourite-player save requests
/// against its expected size.
/// </summary>
public class GameHandler
{
	/// <summary>
	/// Supplied by Init. Every state update and UI call goes through it, so it must be set before
	/// ReceiveQueryResponse is first called.
	/// </summary>
	private Game game;

	public bool UrlAndVersionReceived { get; set; }

	/// <summary>
	/// Reset to false on each GET_URL_AND_VERSION response that reaches the rules switch, then set
	/// to true only when that response carries no rules.
	/// </summary>
	public bool ForceClientUpdate { get; set; }

	public bool UserFavouriteClubsReceived { get; set; }

	public bool UserFavouritePlayersReceived { get; set; }

	/// <summary>
	/// Raised when the server returns no favourite players while IOHelper reports locally saved
	/// ones. Nothing in this class clears it.
	/// </summary>
	public bool UserFavouritePlayersToSave { get; set; }

	/// <summary>
	/// The expected number of USER_FAVOURITE_PLAYERS_SAVE responses. This class only reads it and
	/// compares it for equality with the received count below.
	/// </summary>
	public int UserFavouritePlayersToSaveToReceive { get; set; }

	/// <summary>
	/// Incremented for every USER_FAVOURITE_PLAYERS_SAVE response, including missing ones. Only the
	/// response that makes it equal the expected count shows the favourites. For example, with 3
	/// expected, the first two responses just count and the third finishes the batch. It is not
	/// reset here.
	/// </summary>
	public int UserFavouritePlayersToSaveReceived { get; set; }

	public bool UserTokensReceived { get; set; }

	public bool UserFreePlayersReceived { get; set; }

	/// <summary>
	/// Set only by a USER_TOKENS response of type NORMAL. A price-mismatch response leaves its
	/// earlier value unchanged.
	/// </summary>
	public bool UserTokensReceivedResponseOk { get; set; }

	public bool CarouselObjectsReceived { get; set; }

	public bool PlayerRumoursListReceived { get; set; }

	public bool PlayerTransfersListReceived { get; set; }

	public bool PlayerTopTransfersListReceived { get; set; }

	public bool SeltadexDynamicListsReceived { get; set; }

	public bool PlayerTodaysBirthdaysReceived { get; set; }

	public bool NationNamesReceived { get; set; }

	/// <summary>
	/// Has the same parameter list as ReceiveQueryResponse, so that method can be passed wherever
	/// this callback type is expected.
	/// </summary>
	public delegate void ResponseCallback(DataResponse response, WebServicesHelper.QUERY_MODE queryMode, int tabSuffix, int redirectTabSuffix, GameConstants.SEARCH_SOURCE searchSource);

	public void Init(Game game)
	{
		this.game = game;
	}

	public void ReceiveQueryResponse(DataResponse response, WebServicesHelper.QUERY_MODE queryMode, int tabSuffix, int redirectTabSuffix, GameConstants.SEARCH_SOURCE searchSource)
	{
		// With no usable response, only the modes listed below record completion, and any other
		// mode just logs the warning. The save counter still advances. If the missing response is
		// the last one expected, the favourites screen is built from the locally held
		// Game.userData.favouritePlayers instead of server data.
		if (response == null || response.Equals(null))
		{
			switch (queryMode)
			{
			case WebServicesHelper.QUERY_MODE.TRENDING_PLAYERS:
				game.TrendingPlayersReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.MAIN_FAVOURITE_CLUB:
				game.FavouriteClubReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.MAIN_FAVOURITE_CLUB_PLAYERS:
				game.FavouriteClubPlayersReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.CAROUSEL_DATA:
				CarouselObjectsReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.PLAYER_TRANSFERS:
				PlayerTransfersListReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.PLAYER_RUMOURS:
				PlayerRumoursListReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.USER_FAVOURITE_CLUBS:
				UserFavouriteClubsReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.USER_FAVOURITE_PLAYERS_GET:
				UserFavouritePlayersReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.USER_FAVOURITE_PLAYERS_SAVE:
				UserFavouritePlayersToSaveReceived++;
				if (UserFavouritePlayersToSaveReceived == UserFavouritePlayersToSaveToReceive)
				{
					HandleFavouritePlayersReceived(Game.userData.favouritePlayers, tabSuffix, redirectTabSuffix);
				}
				break;
			case WebServicesHelper.QUERY_MODE.USER_FREE_PLAYERS:
				UserFreePlayersReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.USER_TOKENS:
				UserTokensReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.SELTADEX_DYNAMIC_LISTS:
				SeltadexDynamicListsReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.RECOMMENDED_SIMILAR_PLAYERS:
				// Counted even when the response is missing. The favourite filtering and
				// randomising run only on the valid path, so that step does not happen when the
				// last expected response is the missing one.
				game.RecomendedPlayersReceived++;
				break;
			case WebServicesHelper.QUERY_MODE.GET_URL_AND_VERSION:
				UrlAndVersionReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.PLAYER_BIRTHDAYS:
				PlayerTodaysBirthdaysReceived = true;
				break;
			case WebServicesHelper.QUERY_MODE.NATION_NAMES:
				NationNamesReceived = true;
				break;
			}
			Debug.LogWarning("RECEIVED INVALID RESPONSE FOR " + queryMode);
			return;
		}
		// Any nonzero error type shows a generic dialog with the numeric code appended to the
		// localised message, then returns without reading any other section. If a tabbed screen is
		// current, it is told its data arrived so it does not keep waiting.
		DataResponseTypes.ERROR_RESPONSE_TYPE errorResponseType = (DataResponseTypes.ERROR_RESPONSE_TYPE)response.ResponseTypes.Errors;
		if ((int)errorResponseType != 0)
		{
			Debug.Log("errorResponseType: " + errorResponseType);
			game.UiManager.ShowGenericDialog(Singleton<LocalisationManager>.Instance.GetGenericString("Error"), Singleton<LocalisationManager>.Instance.GetString("Error_NoPermissionForPlayer") + " " + (int)errorResponseType, Singleton<LocalisationManager>.Instance.GetGenericString("Ok"));
			if (game.UiManager.GetCurrentScreen() is TabsScreen)
			{
				(game.UiManager.GetCurrentScreen() as TabsScreen).MarkDataReceived();
			}
			else if (game.UiManager.GetCurrentScreen() is TabsContainerScreen)
			{
				(game.UiManager.GetCurrentScreen() as TabsContainerScreen).MarkDataReceived();
			}
			return;
		}
		// Each section below starts as an empty default and is taken from the response only when
		// its type is nonzero. Handlers therefore always receive an empty list or a fresh object
		// when a section is absent.
		List<Player> players = new List<Player>();
		DataResponseTypes.PLAYERS_RESPONSE_TYPE playerResponseType = (DataResponseTypes.PLAYERS_RESPONSE_TYPE)response.ResponseTypes.Players;
		if ((int)playerResponseType != 0)
		{
			Debug.Log("playerResponseType: " + playerResponseType);
			// Players is read only after InitPlayers has run on the response. No other section
			// gets this preparation step here.
			response.InitPlayers();
			players = response.Players;
		}
		List<Club> clubs = new List<Club>();
		DataResponseTypes.CLUBS_RESPONSE_TYPE clubResponseType = (DataResponseTypes.CLUBS_RESPONSE_TYPE)response.ResponseTypes.Clubs;
		if ((int)clubResponseType != 0)
		{
			Debug.Log("clubResponseType: " + clubResponseType);
			clubs = response.Clubs;
			// Entries carrying the unattached-players club ID are dropped before any handler sees
			// the clubs. Checks such as clubs.Count == 1 below therefore never count that club.
			clubs.RemoveAll((Club c) => c.ClubID == GameConstants.UNATTACHED_PLAYERS_CLUB_ID);
		}
		List<Nation> nations = new List<Nation>();
		DataResponseTypes.NATIONS_RESPONSE_TYPE nationResponseType = (DataResponseTypes.NATIONS_RESPONSE_TYPE)response.ResponseTypes.Nations;
		if ((int)nationResponseType != 0)
		{
			Debug.Log("nationResponseType: " + nationResponseType);
			nations = response.Nations;
		}
		UserData userData = new UserData();
		DataResponseTypes.USER_DATA_RESPONSE_TYPE userDataResponseType = (DataResponseTypes.USER_DATA_RESPONSE_TYPE)response.ResponseTypes.UserData;
		if ((int)userDataResponseType != 0)
		{
			Debug.Log("userDataResponseType: " + userDataResponseType);
			userData = response.UserData;
		}
		List<ExpiryDate> playerExpiryDates = new List<ExpiryDate>();
		DataResponseTypes.PLAYER_EXPIRY_DATES_RESPONSE_TYPE playerExpiryDatesResponseType = (DataResponseTypes.PLAYER_EXPIRY_DATES_RESPONSE_TYPE)response.ResponseTypes.PlayerExpiryDates;
		if ((int)playerExpiryDatesResponseType != 0)
		{
			Debug.Log("playerExpiryDatesResponseType: " + playerExpiryDatesResponseType);
			playerExpiryDates = response.PlayerExpiryDates;
		}
		// Both defaults stay in place unless the token type selects them below, so a handler may
		// receive an empty UserTokens together with a filled price list.
		UserTokens tokens = new UserTokens();
		List<TokenRule> tokensPriceList = new List<TokenRule>();
		DataResponseTypes.USER_TOKENS_RESPONSE_TYPE userTokensResponseType = (DataResponseTypes.USER_TOKENS_RESPONSE_TYPE)response.ResponseTypes.UserTokens;
		if ((int)userTokensResponseType != 0)
		{
			Debug.Log("userTokensResponseType: " + userTokensResponseType);
			// NORMAL takes both the tokens and the price list. TOKENS_PRICE_MISMATCH takes only
			// the price list and keeps the empty tokens default. Any other nonzero type takes
			// neither.
			if (userTokensResponseType == DataResponseTypes.USER_TOKENS_RESPONSE_TYPE.NORMAL)
			{
				tokens = response.UserTokens;
				tokensPriceList = response.PriceList;
			}
			else if (userTokensResponseType == DataResponseTypes.USER_TOKENS_RESPONSE_TYPE.TOKENS_PRICE_MISMATCH)
			{
				tokensPriceList = response.PriceList;
			}
		}
		List<DynamicList> dynamicLists = new List<DynamicList>();
		DataResponseTypes.LISTS_RESPONSE_TYPE listsResponseType = (DataResponseTypes.LISTS_RESPONSE_TYPE)response.ResponseTypes.Lists;
		if ((int)listsResponseType != 0)
		{
			Debug.Log("listsResponseType: " + listsResponseType);
			dynamicLists = response.Lists;
		}
		List<Rule> rules = new List<Rule>();
		DataResponseTypes.RULES_RESPONSE_TYPE rulesResponseType = (DataResponseTypes.RULES_RESPONSE_TYPE)response.ResponseTypes.Rules;
		if ((int)rulesResponseType != 0)
		{
			Debug.Log("rulesResponseType: " + rulesResponseType);
			rules = response.Rules;
		}
		// Modes not listed fall to the default case and are ignored, even though their sections
		// were already read above.
		switch (queryMode)
		{
		case WebServicesHelper.QUERY_MODE.NORMAL_SEARCH:
			HandleNormalSearchReceived(tabSuffix, redirectTabSuffix, searchSource, playerResponseType, players, clubResponseType, clubs);
			break;
		case WebServicesHelper.QUERY_MODE.SPECIFIC_PLAYER:
			HandleSpecificPlayerReceived(tabSuffix, redirectTabSuffix, searchSource, players);
			break;
		case WebServicesHelper.QUERY_MODE.PLAYER_CLUB_RUMOURS:
			// Club rumours are delivered only when there are some and the player profile is still
			// the current screen. Otherwise they are dropped without being stored.
			if (clubs.Count > 0 && game.UiManager.GetCurrentScreen() is PlayerProfileScreen)
			{
				PlayerProfileScreen playerProfileScreen = game.UiManager.GetCurrentScreen() as PlayerProfileScreen;
				playerProfileScreen.ReceivedPlayerClubRumours(clubs);
			}
			break;
		case WebServicesHelper.QUERY_MODE.PLAYER_SIMILAR_PLAYERS:
			if (players.Count > 0 && game.UiManager.GetCurrentScreen() is PlayerProfileScreen)
			{
				PlayerProfileScreen playerProfileScreen = game.UiManager.GetCurrentScreen() as PlayerProfileScreen;
				playerProfileScreen.ReceivedSimilarPlayers(players);
			}
			break;
		case WebServicesHelper.QUERY_MODE.SPECIFIC_CLUB:
			HandleSpecificClubReceived(tabSuffix, redirectTabSuffix, searchSource, clubs, players);
			break;
		case WebServicesHelper.QUERY_MODE.SPECIFIC_NATION:
			// The loading dialog is removed in both outcomes. The nation profile opens only for
			// exactly one nation, together with whatever players came back.
			game.UiManager.RemoveLoadingDialog();
			if (nations.Count == 1)
			{
				game.UiManager.ShowNationProfile(nations[0], players);
			}
			else
			{
				Debug.LogError("Received 0 nations or more than one!!");
			}
			break;
		case WebServicesHelper.QUERY_MODE.TRENDING_PLAYERS:
			HandleTrendingPlayersReceived(players);
			break;
		case WebServicesHelper.QUERY_MODE.MAIN_FAVOURITE_CLUB:
			// The flag is raised even when the response does not hold exactly one club. In that
			// case MainFavouriteClub keeps its previous value and nothing is shown.
			game.FavouriteClubReceived = true;
			if (clubs.Count == 1)
			{
				game.MainFavouriteClub = clubs[0];
				// Rumours are shown only for a club with a positive RumourCount, and only if the
				// home screen is current.
				if (game.MainFavouriteClub.RumourCount > 0 && game.UiManager.GetCurrentScreen() is HomeScreen)
				{
					HomeScreen homeScreen = game.UiManager.GetCurrentScreen() as HomeScreen;
					homeScreen.ShowFavouriteClubRumours();
				}
			}
			break;
		case WebServicesHelper.QUERY_MODE.MAIN_FAVOURITE_CLUB_PLAYERS:
			game.FavouriteClubPlayersReceived = true;
			if (clubs.Count == 1)
			{
				// Only the club's TopCAPlayers list is kept. The rest of the club data from this
				// response is not stored here.
				game.MainFavouriteClubPlayers = clubs[0].TopCAPlayers;
				if (game.UiManager.GetCurrentScreen() is HomeScreen)
				{
					HomeScreen homeScreen = game.UiManager.GetCurrentScreen() as HomeScreen;
					homeScreen.ShowFavouriteClubPlayers(game.MainFavouriteClubPlayers);
				}
			}
			break;
		case WebServicesHelper.QUERY_MODE.CAROUSEL_DATA:
			CarouselObjectsReceived = true;
			// The list is cleared and refilled with the players first, then the clubs, and sorted
			// by dynamic_player_order. OrderBy is a stable sort, so on equal order values players
			// stay ahead of clubs. For example, players with orders 2 and 1 plus a club with order
			// 1 end up as player(1), club(1), player(2).
			game.CarouselObjectsList.Clear();
			game.CarouselObjectsList.AddRange(players.ToArray());
			game.CarouselObjectsList.AddRange(clubs.ToArray());
			game.CarouselObjectsList = game.CarouselObjectsList.OrderBy((ObjectBase obj) => obj.dynamic_player_order).ToList();
			// At most one of the three screen types is updated. If none of them is current, the
			// sorted list simply stays on Game for later use.
			if (game.UiManager.GetCurrentScreen() is HomeScreen)
			{
				HomeScreen homeScreen = game.UiManager.GetCurrentScreen() as HomeScreen;
				homeScreen.UpdateCarousel(game.CarouselObjectsList);
			}
			else if (game.UiManager.GetCurrentScreen() is HomeScreenNew)
			{
				HomeScreenNew homeScreenNew = game.UiManager.GetCurrentScreen() as HomeScreenNew;
				homeScreenNew.UpdateFeaturedList(game.CarouselObjectsList);
			}
			else if (game.UiManager.GetCurrentScreen() is FeaturedListScreen)
			{
				FeaturedListScreen featuredListScreen = game.UiManager.GetCurrentScreen() as FeaturedListScreen;
				featuredListScreen.SetObjectsList(game.CarouselObjectsList);
			}
			break;
		case WebServicesHelper.QUERY_MODE.PLAYER_TRANSFERS:
			PlayerTransfersListReceived = true;
			// Replaces the stored list outright. The current screen receives the whole list, not
			// just new entries.
			game.PlayerTransfersList = players;
			if (game.UiManager.GetCurrentScreen() is HomeScreen)
			{
				HomeScreen homeScreen = game.UiManager.GetCurrentScreen() as HomeScreen;
				homeScreen.AddPlayerTransfersList(game.PlayerTransfersList);
			}
			else if (game.UiManager.GetCurrentScreen() is HomeScreenNew)
			{
				HomeScreenNew homeScreenNew = game.UiManager.GetCurrentScreen() as HomeScreenNew;
				homeScreenNew.AddPlayerTransfersList(game.PlayerTransfersList);
			}
			else if (game.UiManager.GetCurrentScreen() is TransfersScreen)
			{
				TransfersScreen transfersScreen = game.UiManager.GetCurrentScreen() as TransfersScreen;
				transfersScreen.AddPlayerTransfersList(game.PlayerTransfersList);
			}
			break;
		case WebServicesHelper.QUERY_MODE.PLAYER_TOP_TRANSFERS:
			PlayerTopTransfersListReceived = true;
			// Stored even when no transfers screen is open. Only that screen receives this list
			// directly.
			game.PlayerTopTransfersList = players;
			if (game.UiManager.GetCurrentScreen() is TransfersScreen)
			{
				TransfersScreen transfersScreen = game.UiManager.GetCurrentScreen() as TransfersScreen;
				transfersScreen.AddPlayerTopTransfers(game.PlayerTopTransfersList);
			}
			break;
		case WebServicesHelper.QUERY_MODE.PLAYER_RUMOURS:
			PlayerRumoursListReceived = true;
			// Same delivery rule as transfers: the data is stored first, then handed to whichever
			// of the three screens is current.
			game.PlayerRumoursList = players;
			if (game.UiManager.GetCurrentScreen() is HomeScreen)
			{
				HomeScreen homeScreen = game.UiManager.GetCurrentScreen() as HomeScreen;
				homeScreen.AddPlayerRumoursList(game.PlayerRumoursList);
			}
			else if (game.UiManager.GetCurrentScreen() is HomeScreenNew)
			{
				HomeScreenNew homeScreenNew = game.UiManager.GetCurrentScreen() as HomeScreenNew;
				homeScreenNew.AddPlayerRumoursList(game.PlayerRumoursList);
			}
			else if (game.UiManager.GetCurrentScreen() is TransfersScreen)
			{
				TransfersScreen transfersScreen = game.UiManager.GetCurrentScreen() as TransfersScreen;
				transfersScreen.AddPlayerRumoursList(game.PlayerRumoursList);
			}
			break;
		case WebServicesHelper.QUERY_MODE.USER_FAVOURITE_CLUBS:
			HandleFavouriteClubsReceived(clubs, tabSuffix, redirectTabSuffix);
			break;
		case WebServicesHelper.QUERY_MODE.USER_FAVOURITE_PLAYERS_GET:
			UserFavouritePlayersReceived = true;
			// If the server returns no favourites while some are saved locally, the flag is raised
			// and local data is left untouched, and the favourites screen is not shown here. In
			// every other case the server list overwrites the local one, even when it is empty.
			if (players.Count == 0 && IOHelper.HasFavouritePlayers(Game.userData))
			{
				UserFavouritePlayersToSave = true;
				Debug.LogWarning("DETECTED SAVED FAVOURITE PLAYERS! Saving them to the server...");
			}
			else
			{
				HandleFavouritePlayersReceived(players, tabSuffix, redirectTabSuffix);
			}
			break;
		case WebServicesHelper.QUERY_MODE.USER_FAVOURITE_PLAYERS_SAVE:
			// Each save response is counted. Only the response that reaches the target count
			// writes its players as the favourites, so the players in earlier responses of the
			// batch are not stored.
			UserFavouritePlayersToSaveReceived++;
			if (UserFavouritePlayersToSaveReceived == UserFavouritePlayersToSaveToReceive)
			{
				HandleFavouritePlayersReceived(players, tabSuffix, redirectTabSuffix);
			}
			break;
		case WebServicesHelper.QUERY_MODE.USER_FAVOURITE_PLAYERS_UPDATE:
			// Updates skip any counting, and each response replaces the favourites immediately.
			HandleFavouritePlayersReceived(players, tabSuffix, redirectTabSuffix);
			break;
		case WebServicesHelper.QUERY_MODE.USER_FREE_PLAYERS:
			HandleUserFreePlayersReceived(tabSuffix, redirectTabSuffix, players, playerExpiryDates);
			break;
		case WebServicesHelper.QUERY_MODE.USER_TOKENS:
			HandleUserTokensReceived(userTokensResponseType, tokens, tokensPriceList);
			break;
		case WebServicesHelper.QUERY_MODE.USER_DATA:
			HandleUserDataReceived(userDataResponseType, userData);
			break;
		case WebServicesHelper.QUERY_MODE.PLAYER_NAME_SEARCH:
			// No result only closes the loading dialog, and one result opens that player's
			// profile. With several results, the first one's StaffID is requested again and the
			// loading dialog is left up for that follow-up request.
			if (players.Count == 0)
			{
				game.UiManager.RemoveLoadingDialog();
			}
			else if (players.Count == 1)
			{
				game.UiManager.RemoveLoadingDialog();
				game.UiManager.ShowPlayerProfile(players[0], tabSuffix, redirectTabSuffix);
			}
			else
			{
				game.GameRequester.PerformSearchForPlayerId(players[0].StaffID, 1, GameConstants.SEARCH_SOURCE.NONE, -1);
			}
			break;
		case WebServicesHelper.QUERY_MODE.CLUB_NAME_SEARCH:
			if (clubs.Count == 0)
			{
				game.UiManager.RemoveLoadingDialog();
			}
			else if (clubs.Count == 1 && playerResponseType == DataResponseTypes.PLAYERS_RESPONSE_TYPE.CAPTAINS)
			{
				game.UiManager.RemoveLoadingDialog();
				game.UiManager.ShowClubProfile(clubs[0], players, tabSuffix, redirectTabSuffix);
			}
			else
			{
				game.GameRequester.PerformSearchForClubId(clubs[0].ClubID, 1, GameConstants.SEARCH_SOURCE.NONE, -1);
			}
			break;
		case WebServicesHelper.QUERY_MODE.SELTADEX_DYNAMIC_LISTS:
			SeltadexDynamicListsReceived = true;
			game.SeltadexDynamicLists = dynamicLists;
			// The auto-refresh timer restarts on every delivery of these lists, whether or not the
			// home screen is showing.
			game.AutoRefreshHelper.StartTimer(AutoRefreshHelper.SELTADEX_LISTS);
			if (game.UiManager.GetCurrentScreen() is HomeScreen)
			{
				HomeScreen homeScreen = game.UiManager.GetCurrentScreen() as HomeScreen;
				homeScreen.AddDynamicLists(game.SeltadexDynamicLists);
			}
			break;
		case WebServicesHelper.QUERY_MODE.SPECIFIC_DYNAMIC_LIST:
			game.UiManager.RemoveLoadingDialog();
			if (game.UiManager.GetCurrentScreen() is DynamicListScreen)
			{
				DynamicListScreen dynamicListScreen = game.UiManager.GetCurrentScreen() as DynamicListScreen;
				dynamicListScreen.AddPlayers(players);
			}
			break;
		case WebServicesHelper.QUERY_MODE.RECOMMENDED_SIMILAR_PLAYERS:
			// Each response appends to RecommendedPlayers. When the count reaches
			// RecomendedPlayersToReceive, every player whose StaffID matches a current favourite
			// is removed, then the list is randomised. For example, with 3 expected, the first two
			// responses only accumulate and the third triggers the filtering.
			game.RecomendedPlayersReceived++;
			game.RecommendedPlayers.AddRange(players);
			if (game.RecomendedPlayersReceived == game.RecomendedPlayersToReceive)
			{
				game.RecommendedPlayers.RemoveAll((Player x) => Game.userData.favouritePlayers.Any((Player y) => y.StaffID == x.StaffID));
				game.RandomiseRecommendedPlayers();
			}
			break;
		case WebServicesHelper.QUERY_MODE.GET_URL_AND_VERSION:
			UrlAndVersionReceived = true;
			ForceClientUpdate = false;
			// No rules forces a client update. Exactly one rule sets the app URL from its
			// redirectUrl, and a version difference from Application.version is only logged
			// without forcing an update. More than one rule logs an error and leaves
			// ForceClientUpdate false.
			if (rules.Count == 0)
			{
				ForceClientUpdate = true;
				Debug.Log("CLIENT NEEDS UPDATE!");
			}
			else if (rules.Count == 1)
			{
				game.GameRequester.SetAppUrl(rules[0].redirectUrl);
				string versionNbr = rules[0].versionNbr;
				if (Application.version != versionNbr)
				{
					Debug.Log("Different versions!");
				}
			}
			else
			{
				Debug.LogError("More than one rule. This should never happen!");
			}
			break;
		case WebServicesHelper.QUERY_MODE.API_LINK_PLAYER_FIND:
			game.UiManager.RemoveLoadingDialog();
			// With no player found, the search screen opens with feedback enabled for a player.
			// Otherwise the first player is shown even if several came back. The wrong-player
			// feedback button is added only if the profile became the current screen.
			if (players.Count == 0)
			{
				Debug.LogWarning("No players found");
				game.UiManager.ShowSearchScreen(apiLinkFeedbackEnabled: true, apiLinkFeedbackIsPlayer: true);
				break;
			}
			{
				Player player = players[0];
				game.UiManager.ShowPlayerProfile(player, tabSuffix, redirectTabSuffix);
				if (game.UiManager.GetCurrentScreen() is PlayerProfileScreen)
				{
					PlayerProfileScreen playerProfileScreen = game.UiManager.GetCurrentScreen() as PlayerProfileScreen;
					playerProfileScreen.AddApiLinkFeedbackButton(wrongPlayer: true);
				}
				break;
			}
		case WebServicesHelper.QUERY_MODE.API_LINK_CLUB_FIND:
			game.UiManager.RemoveLoadingDialog();
			// Mirrors the player lookup for clubs: no club opens the search screen with feedback
			// enabled for a club, otherwise the first club opens with the returned players.
			if (clubs.Count == 0)
			{
				Debug.LogWarning("No clubs found");
				game.UiManager.ShowSearchScreen(apiLinkFeedbackEnabled: true, apiLinkFeedbackIsPlayer: false);
				break;
			}
			{
				Club club = clubs[0];
				game.UiManager.ShowClubProfile(club, players, tabSuffix, redirectTabSuffix);
				if (game.UiManager.GetCurrentScreen() is ClubProfileScreen)
				{
					ClubProfileScreen clubProfileScreen = game.UiManager.GetCurrentScreen() as ClubProfileScreen;
					clubProfileScreen.AddApiLinkFeedbackButton(wrongClub: true);
				}
				break;
			}
		case WebServicesHelper.QUERY_MODE.API_LINK_PLAYER_UPDATE:
		case WebServicesHelper.QUERY_MODE.API_LINK_CLUB_UPDATE:
			game.UiManager.RemoveLoadingDialog();
			// A positive Api value in the response selects the success dialog. Zero or a negative
			// value selects the failure dialog.
			if (response.Api > 0)
			{
				game.UiManager.ShowGenericDialog("API Link Training", "We appreciate your feedback. We have now saved the correct player or club. Thanks!", Singleton<LocalisationManager>.Instance.GetGenericString("Ok"));
			}
			else
			{
				game.UiManager.ShowGenericDialog("API Link Training", "Something went wrong saving the player or club. Contact one of the SeltaDex team members.", Singleton<LocalisationManager>.Instance.GetGenericString("Ok"));
			}
			break;
		case WebServicesHelper.QUERY_MODE.ADVANCED_SEARCH:
			HandleAdvancedSearchReceived(playerResponseType, players, tabSuffix, redirectTabSuffix);
			break;
		case WebServicesHelper.QUERY_MODE.PLAYER_BIRTHDAYS:
			PlayerTodaysBirthdaysReceived = true;
			// The birthdays are stored, then randomised through Game before the birthdays screen
			// receives them. This happens only if that screen is current.
			game.PlayerTodaysBirthdays = players;
			game.RandomisePlayerTodaysBirthdays();
			if (game.UiManager.GetCurrentScreen() is BirthdaysScreen)
			{
				(game.UiManager.GetCurrentScreen() as BirthdaysScreen).AddPlayerTodaysBirthdays(game.PlayerTodaysBirthdays);
			}
			break;
		case WebServicesHelper.QUERY_MODE.PLAYER_COMPARISON_CHOOSE_SEARCH:
			HandlePlayerComparisonChooseSearchReceived(playerResponseType, players);
			break;
		case WebServicesHelper.QUERY_MODE.PLAYER_COMPARISON:
			HandlePlayerComparisonReceived(players, tabSuffix);
			break;
		case WebServicesHelper.QUERY_MODE.FTUE_POPULAR_CLUBS:
			HandleFtuePopularClubsReceived(clubResponseType, clubs);
			break;
		case WebServicesHelper.QUERY_MODE.FTUE_POPULAR_PLAYERS:
			HandleFtuePopularPlayersReceived(playerResponseType, players);
			break;
		case WebServicesHelper.QUERY_MODE.FTUE_SUGGESTED_CLUBS_BY_NATION:
			HandleFtueSuggestedClubsByNationReceived(clubResponseType, clubs);
			break;
		case WebServicesHelper.QUERY_MODE.FTUE_SUGGESTED_PLAYERS_BY_CLUB:
			HandleFtueSuggestedPlayersByClubReceived(clubResponseType, clubs);
			break;
		case WebServicesHelper.QUERY_MODE.FTUE_CHOOSE_FAVOURITE_CLUB:
			HandleFtueChooseFavouriteClubReceived(clubResponseType, clubs);
			break;
		case WebServicesHelper.QUERY_MODE.FTUE_CHOOSE_FAVOURITE_PLAYERS:
			HandleFtueChooseFavouritePlayersReceived(playerResponseType, players);
			break;
		case WebServicesHelper.QUERY_MODE.NATION_NAMES:
			HandleNationNamesReceived(nationResponseType, nations);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Has three outcomes. A lone player with no clubs opens that player's profile. A single club
	/// with a CAPTAINS player type opens that club's profile. Anything else, including an empty
	/// result, goes into a search screen list.
	/// </summary>
	private void HandleNormalSearchReceived(int tabSuffix, int redirectTabSuffix, GameConstants.SEARCH_SOURCE searchSource, DataResponseTypes.PLAYERS_RESPONSE_TYPE playerResponseType, List<Player> players, DataResponseTypes.CLUBS_RESPONSE_TYPE clubResponseType, List<Club> clubs)
	{
		game.UiManager.RemoveLoadingDialog();
		// The caller's search source is overwritten with SEARCH_DIRECT_MATCH.
		// ShouldAddSearchSource receives the player ID with 0 for the club. User data is saved
		// only when StoreRecentPlayerSearched returns true.
		if (clubs.Count == 0 && players.Count == 1)
		{
			Player player = players[0];
			game.NavigationManager.SetUniqueSearchResult();
			game.UiManager.ShowPlayerProfile(player, tabSuffix, redirectTabSuffix);
			int staffID = player.StaffID;
			searchSource = GameConstants.SEARCH_SOURCE.SEARCH_DIRECT_MATCH;
			if (game.GameRequester.ShouldAddSearchSource(searchSource, staffID, 0))
			{
				game.GameRequester.NotifySearchSourceForDirectMatch(searchSource, staffID, isPlayerSearch: true);
			}
			if (IOHelper.StoreRecentPlayerSearched(ref Game.userData, player))
			{
				IOHelper.SaveUserData(Game.userData);
			}
		}
		else if (clubs.Count == 1 && playerResponseType == DataResponseTypes.PLAYERS_RESPONSE_TYPE.CAPTAINS)
		{
			// Mirrors the player branch, passing 0 for the player ID and the club's ID. The
			// captains list goes to the club profile along with the club.
			Club club = clubs[0];
			game.NavigationManager.SetUniqueSearchResult();
			game.UiManager.ShowClubProfile(club, players, tabSuffix, redirectTabSuffix);
			int clubID = club.ClubID;
			searchSource = GameConstants.SEARCH_SOURCE.SEARCH_DIRECT_MATCH;
			if (game.GameRequester.ShouldAddSearchSource(searchSource, 0, clubID))
			{
				game.GameRequester.NotifySearchSourceForDirectMatch(searchSource, clubID, isPlayerSearch: false);
			}
			if (IOHelper.StoreRecentClubSearched(ref Game.userData, club))
			{
				IOHelper.SaveUserData(Game.userData);
			}
		}
		else
		{
			// The current search screen is reused if there is one. Otherwise a new screen is
			// loaded from its resource path and must be initialised before AddResults. Results are
			// added even when both lists are empty.
			SearchScreen searchScreen;
			if (game.UiManager.GetCurrentScreen() is SearchScreen)
			{
				searchScreen = (game.UiManager.GetCurrentScreen() as SearchScreen);
			}
			else
			{
				searchScreen = (game.UiManager.ShowScreen("UI/Screens/Search/SearchScreen") as SearchScreen);
				searchScreen.Init(game, apiLinkFeedbackEnabled: false, apiLinkFeedbackIsPlayer: false);
			}
			searchScreen.AddResults(playerResponseType, players, clubResponseType, clubs);
		}
	}

	/// <summary>
	/// The loading dialog is removed only when tabSuffix is 1, so other values leave it up. A
	/// recent search is recorded only for the SEARCH_DIRECT_MATCH and AFTER_SEARCH_REQUEST sources.
	/// API_LINK_FEEDBACK adds the feedback button with wrongPlayer false. Any count other than one
	/// marks a current search screen as a wrong search.
	/// </summary>
	private void HandleSpecificPlayerReceived(int tabSuffix, int redirectTabSuffix, GameConstants.SEARCH_SOURCE searchSource, List<Player> players)
	{
		if (tabSuffix == 1)
		{
			game.UiManager.RemoveLoadingDialog();
		}
		if (players.Count == 1)
		{
			Player player = players[0];
			game.UiManager.ShowPlayerProfile(player, tabSuffix, redirectTabSuffix);
			if (searchSource == GameConstants.SEARCH_SOURCE.SEARCH_DIRECT_MATCH || searchSource == GameConstants.SEARCH_SOURCE.AFTER_SEARCH_REQUEST)
			{
				if (IOHelper.StoreRecentPlayerSearched(ref Game.userData, player))
				{
					IOHelper.SaveUserData(Game.userData);
				}
			}
			if (searchSource == GameConstants.SEARCH_SOURCE.API_LINK_FEEDBACK && game.UiManager.GetCurrentScreen() is PlayerProfileScreen)
			{
				PlayerProfileScreen playerProfileScreen = game.UiManager.GetCurrentScreen() as PlayerProfileScreen;
				playerProfileScreen.AddApiLinkFeedbackButton(wrongPlayer: false);
			}
		}
		else if (game.UiManager.GetCurrentScreen() is SearchScreen)
		{
			SearchScreen searchScreen = game.UiManager.GetCurrentScreen() as SearchScreen;
			searchScreen.ChangeSearchBarMode(SearchBar.SEARCH_BAR_MODE.WRONG_SEARCH);
			searchScreen.SetSearchingText("No players were found.\nPlease try again.");
		}
	}

	/// <summary>
	/// Same flow as HandleSpecificPlayerReceived, applied to clubs. The returned players go to the
	/// club profile alongside the single club.
	/// </summary>
	private void HandleSpecificClubReceived(int tabSuffix, int redirectTabSuffix, GameConstants.SEARCH_SOURCE searchSource, List<Club> clubs, List<Player> players)
	{
		if (tabSuffix == 1)
		{
			game.UiManager.RemoveLoadingDialog();
		}
		if (clubs.Count == 1)
		{
			Club club = clubs[0];
			game.UiManager.ShowClubProfile(club, players, tabSuffix, redirectTabSuffix);
			if (searchSource == GameConstants.SEARCH_SOURCE.SEARCH_DIRECT_MATCH || searchSource == GameConstants.SEARCH_SOURCE.AFTER_SEARCH_REQUEST)
			{
				if (IOHelper.StoreRecentClubSearched(ref Game.userData, club))
				{
					IOHelper.SaveUserData(Game.userData);
				}
			}
			if (searchSource == GameConstants.SEARCH_SOURCE.API_LINK_FEEDBACK && game.UiManager.GetCurrentScreen() is ClubProfileScreen)
			{
				ClubProfileScreen clubProfileScreen = game.UiManager.GetCurrentScreen() as ClubProfileScreen;
				clubProfileScreen.AddApiLinkFeedbackButton(wrongClub: false);
			}
		}
		else if (game.UiManager.GetCurrentScreen() is SearchScreen)
		{
			SearchScreen searchScreen = game.UiManager.GetCurrentScreen() as SearchScreen;
			searchScreen.ChangeSearchBarMode(SearchBar.SEARCH_BAR_MODE.WRONG_SEARCH);
			searchScreen.SetSearchingText("No clubs were found.\nPlease try again.");
		}
	}

	/// <summary>
	/// Stores the trending players, rebuilds the trending map through Game, and restarts the
	/// trending timer before the home screen, if current, is updated.
	/// </summary>
	private void HandleTrendingPlayersReceived(List<Player> players)
	{
		game.TrendingPlayersReceived = true;
		game.TrendingPlayers = players;
		game.UpdateTrendingPlayersMap();
		game.AutoRefreshHelper.StartTimer(AutoRefreshHelper.TRENDING);
		if (game.UiManager.GetCurrentScreen() is HomeScreen)
		{
			HomeScreen homeScreen = game.UiManager.GetCurrentScreen() as HomeScreen;
			homeScreen.ShowTrendingPlayers(game.TrendingPlayers);
		}
	}

	/// <summary>
	/// The swap step advances one stage per response: REMOVES_REQUESTED becomes ONE_REMOVE_RECEIVED
	/// and then TWO_REMOVES_RECEIVED, and ADDS_REQUESTED becomes ONE_ADD_RECEIVED and then
	/// TWO_ADDS_RECEIVED. Any other step is left as it is.
	/// </summary>
	private void HandleFavouriteClubsReceived(List<Club> clubs, int tabSuffix, int redirectTabSuffix)
	{
		UserFavouriteClubsReceived = true;
		switch (game.SwapMainFavouriteClubStep)
		{
		case Game.SwapMainFavouriteClubProcess.ONE_REMOVE_RECEIVED:
			game.SwapMainFavouriteClubStep = Game.SwapMainFavouriteClubProcess.TWO_REMOVES_RECEIVED;
			break;
		case Game.SwapMainFavouriteClubProcess.REMOVES_REQUESTED:
			game.SwapMainFavouriteClubStep = Game.SwapMainFavouriteClubProcess.ONE_REMOVE_RECEIVED;
			break;
		case Game.SwapMainFavouriteClubProcess.ONE_ADD_RECEIVED:
			game.SwapMainFavouriteClubStep = Game.SwapMainFavouriteClubProcess.TWO_ADDS_RECEIVED;
			break;
		case Game.SwapMainFavouriteClubProcess.ADDS_REQUESTED:
			game.SwapMainFavouriteClubStep = Game.SwapMainFavouriteClubProcess.ONE_ADD_RECEIVED;
			break;
		}
		List<Club> mainFavouriteClubs = new List<Club>();
		List<Club> favouriteClubs = new List<Club>();
		for (int i = 0; i < clubs.Count; i++)
		{
			Club club = clubs[i];
			// An element_type of 1 marks a main favourite club. Every other value puts the club in
			// the regular favourites list.
			if (club.element_type == 1)
			{
				mainFavouriteClubs.Add(club);
			}
			else
			{
				favouriteClubs.Add(club);
			}
		}
		Game.userData.mainFavouriteClubs = mainFavouriteClubs;
		Game.userData.favouriteClubs = favouriteClubs;
		// Saved and registered on every response, including those in the middle of a swap.
		IOHelper.SaveUserData(Game.userData);
		game.NotificationsManager.RegisterUserDataTemplate(Game.userData);
		// The favourites screen appears only when no swap is in progress and the first-run chooser
		// is not showing. Otherwise the loading dialog stays up.
		if (game.SwapMainFavouriteClubStep == Game.SwapMainFavouriteClubProcess.NONE && !(game.UiManager.GetCurrentScreen() is FtueChooseFavouritesScreen))
		{
			game.UiManager.RemoveLoadingDialog();
			game.UiManager.ShowFavouritesScreen(tabSuffix, redirectTabSuffix);
		}
	}

	/// <summary>
	/// Replaces the favourites, saves and registers them, and resets the recommended players before
	/// showing the favourites screen. It is shared by the get, save and update paths.
	/// </summary>
	private void HandleFavouritePlayersReceived(List<Player> players, int tabSuffix, int redirectTabSuffix)
	{
		Game.userData.favouritePlayers = players;
		IOHelper.SaveUserData(Game.userData);
		game.NotificationsManager.RegisterUserDataTemplate(Game.userData);
		game.ResetRecommendedPlayers();
		game.UiManager.RemoveLoadingDialog();
		game.UiManager.ShowFavouritesScreen(tabSuffix, redirectTabSuffix);
	}

	/// <summary>
	/// When the counts differ, only entries present in both lists are kept, with each player's
	/// StaffID matched against each date's Id. For example, players 1, 2 and 3 with dates for 2, 3
	/// and 4 keep players 2 and 3 and their dates. Equal counts are taken as they are, without
	/// matching.
	/// </summary>
	private void HandleUserFreePlayersReceived(int tabSuffix, int redirectTabSuffix, List<Player> players, List<ExpiryDate> playerExpiryDates)
	{
		UserFreePlayersReceived = true;
		if (players.Count != playerExpiryDates.Count)
		{
			Debug.LogWarning("Free Players and Player Expiry Dates with different sizes! Removing the items that aren't in both lists");
			HashSet<int> playerIds = new HashSet<int>();
			HashSet<int> matchedIds = new HashSet<int>();
			for (int i = 0; i < players.Count; i++)
			{
				int staffID = players[i].StaffID;
				playerIds.Add(staffID);
			}
			Game.userData.freePlayersExpiryDates = new List<ExpiryDate>();
			for (int j = 0; j < playerExpiryDates.Count; j++)
			{
				int id = playerExpiryDates[j].Id;
				if (playerIds.Contains(id))
				{
					Game.userData.freePlayersExpiryDates.Add(playerExpiryDates[j]);
					matchedIds.Add(id);
				}
			}
			Game.userData.freePlayers = new List<Player>();
			for (int k = 0; k < players.Count; k++)
			{
				int staffID = players[k].StaffID;
				if (matchedIds.Contains(staffID))
				{
					Game.userData.freePlayers.Add(players[k]);
				}
			}
		}
		else
		{
			Game.userData.freePlayers = players;
			Game.userData.freePlayersExpiryDates = playerExpiryDates;
		}
		IOHelper.SaveUserData(Game.userData);
		// Both calls go to whatever screen is current, without checking its type.
		game.UiManager.GetCurrentScreen().UpdateUserSubscription();
		game.UiManager.GetCurrentScreen().Refresh();
	}

	/// <summary>
	/// NORMAL replaces the tokens and price list and marks the response OK. A price mismatch
	/// replaces only the price list and shows a dialog. Any other type only raises the flag. The
	/// screen refreshes before the data is saved.
	/// </summary>
	private void HandleUserTokensReceived(DataResponseTypes.USER_TOKENS_RESPONSE_TYPE userTokensResponseType, UserTokens userTokens, List<TokenRule> tokensPriceList)
	{
		UserTokensReceived = true;
		if (userTokensResponseType == DataResponseTypes.USER_TOKENS_RESPONSE_TYPE.NORMAL)
		{
			UserTokensReceivedResponseOk = true;
			Game.userData.profile.tokens = userTokens;
			Game.userData.profile.tokensPriceList = tokensPriceList;
		}
		else if (userTokensResponseType == DataResponseTypes.USER_TOKENS_RESPONSE_TYPE.TOKENS_PRICE_MISMATCH)
		{
			Game.userData.profile.tokensPriceList = tokensPriceList;
			Debug.LogWarning("[GameHandler - USER_TOKENS] Tokens price mismatch!");
			game.UiManager.ShowGenericDialog(Singleton<LocalisationManager>.Instance.GetGenericString("Error"), Singleton<LocalisationManager>.Instance.GetString("Tokens_PriceMismatchMessage"), Singleton<LocalisationManager>.Instance.GetGenericString("Ok"));
		}
		game.UiManager.GetCurrentScreen().Refresh();
		IOHelper.SaveUserData(Game.userData);
	}

	private void HandleUserDataReceived(DataResponseTypes.USER_DATA_RESPONSE_TYPE userDataResponseType, UserData requestedUserData)
	{
		// A zero type marks the request DONE and copies nothing.
		if ((int)userDataResponseType == 0)
		{
			game.UserDataStatus = Game.USER_DATA_REQUEST_STATUS.DONE;
			return;
		}
		if (userDataResponseType != DataResponseTypes.USER_DATA_RESPONSE_TYPE.NOT_FOUND)
		{
			// Preferences from the server replace the local ones, but the local removedAds value
			// is carried over.
			bool removedAds = Game.userData.preferencesData.removedAds;
			Game.userData.preferencesData = requestedUserData.preferencesData;
			Game.userData.preferencesData.removedAds = removedAds;
		}
		// Saving and marking the request DONE happen only while a request is IN_PROGRESS.
		// Otherwise the copied preferences stay in memory and are not saved here.
		if (game.UserDataStatus == Game.USER_DATA_REQUEST_STATUS.IN_PROGRESS)
		{
			if (GameSettings.ChineseBuild)
			{
				Game.userData.preferencesData.language = "chis";
			}
			IOHelper.SaveUserData(Game.userData);
			game.UserDataStatus = Game.USER_DATA_REQUEST_STATUS.DONE;
		}
	}

	/// <summary>
	/// Passes the choices to the chooser only if it is still the current screen. Otherwise the
	/// results are dropped.
	/// </summary>
	private void HandlePlayerComparisonChooseSearchReceived(DataResponseTypes.PLAYERS_RESPONSE_TYPE playerResponseType, List<Player> players)
	{
		if (game.UiManager.GetCurrentScreen() is PlayerComparisonChooseScreen)
		{
			PlayerComparisonChooseScreen playerComparisonChooseScreen = game.UiManager.GetCurrentScreen() as PlayerComparisonChooseScreen;
			playerComparisonChooseScreen.AddPlayersToChoose(playerResponseType, players);
		}
	}

	private void HandlePlayerComparisonReceived(List<Player> players, int tabSuffix)
	{
		// Only a single-player response is used, and it reaches the comparison screen only if that
		// screen is current.
		if (players.Count == 1)
		{
			Player player = players[0];
			if (game.UiManager.GetCurrentScreen() is PlayerComparisonScreen)
			{
				PlayerComparisonScreen playerComparisonScreen = game.UiManager.GetCurrentScreen() as PlayerComparisonScreen;
				playerComparisonScreen.ReceivedPlayerData(player, tabSuffix);
			}
		}
	}

	private void HandleFtuePopularClubsReceived(DataResponseTypes.CLUBS_RESPONSE_TYPE clubsResponseType, List<Club> clubs)
	{
		// The clubs are passed on before the type check, so an unexpected type is only logged and
		// the data is still used.
		game.FtueManager.ReceivePopularClubs(clubs);
		if (clubsResponseType != DataResponseTypes.CLUBS_RESPONSE_TYPE.NORMAL)
		{
			Debug.LogWarning("Ftue popular clubs with a response type of: " + clubsResponseType);
		}
	}

	private void HandleFtuePopularPlayersReceived(DataResponseTypes.PLAYERS_RESPONSE_TYPE playersResponseType, List<Player> players)
	{
		game.FtueManager.ReceivePopularPlayers(players);
		if (playersResponseType != DataResponseTypes.PLAYERS_RESPONSE_TYPE.NORMAL)
		{
			Debug.LogWarning("Ftue popular players with a response type of: " + playersResponseType);
		}
	}

	private void HandleFtueSuggestedClubsByNationReceived(DataResponseTypes.CLUBS_RESPONSE_TYPE clubsResponseType, List<Club> clubs)
	{
		game.FtueManager.ReceiveSuggestedClubs(clubs);
		if (clubsResponseType != DataResponseTypes.CLUBS_RESPONSE_TYPE.NORMAL)
		{
			Debug.LogWarning("Ftue suggested clubs with a response type of: " + clubsResponseType);
		}
	}

	/// <summary>
	/// Only the first club's Suggestions are used. Any extra clubs are ignored with a warning. With
	/// no clubs, FtueManager is not called at all.
	/// </summary>
	private void HandleFtueSuggestedPlayersByClubReceived(DataResponseTypes.CLUBS_RESPONSE_TYPE clubsResponseType, List<Club> clubs)
	{
		if (clubs.Count > 0)
		{
			game.FtueManager.ReceiveSuggestedPlayers(clubs[0].Suggestions);
			if (clubs.Count != 1)
			{
				Debug.LogWarning("Ftue suggested players with more than 1 club");
			}
		}
		else
		{
			Debug.LogError("Ftue suggested players not received");
		}
		if (clubsResponseType != DataResponseTypes.CLUBS_RESPONSE_TYPE.NORMAL)
		{
			Debug.LogWarning("Ftue suggested players with a response type of: " + clubsResponseType);
		}
	}

	private void HandleFtueChooseFavouriteClubReceived(DataResponseTypes.CLUBS_RESPONSE_TYPE clubsResponseType, List<Club> clubs)
	{
		// Results are added only while the first-run chooser is current.
		if (game.UiManager.GetCurrentScreen() is FtueChooseFavouritesScreen)
		{
			FtueChooseFavouritesScreen ftueChooseFavouritesScreen = game.UiManager.GetCurrentScreen() as FtueChooseFavouritesScreen;
			ftueChooseFavouritesScreen.AddClubs(clubsResponseType, clubs);
		}
	}

	private void HandleFtueChooseFavouritePlayersReceived(DataResponseTypes.PLAYERS_RESPONSE_TYPE playerResponseType, List<Player> players)
	{
		if (game.UiManager.GetCurrentScreen() is FtueChooseFavouritesScreen)
		{
			FtueChooseFavouritesScreen ftueChooseFavouritesScreen = game.UiManager.GetCurrentScreen() as FtueChooseFavouritesScreen;
			ftueChooseFavouritesScreen.AddPlayers(playerResponseType, players);
		}
	}

	private void HandleAdvancedSearchReceived(DataResponseTypes.PLAYERS_RESPONSE_TYPE playerResponseType, List<Player> players, int tabSuffix, int redirectTabSuffix)
	{
		game.UiManager.RemoveLoadingDialog();
		// The cast below expects ShowAdvancedSearchResultsScreen to make that screen current
		// before AddResults is called.
		if (!(game.UiManager.GetCurrentScreen() is AdvancedSearchResultsScreen))
		{
			game.UiManager.ShowAdvancedSearchResultsScreen();
		}
		AdvancedSearchResultsScreen advancedSearchResultsScreen = game.UiManager.GetCurrentScreen() as AdvancedSearchResultsScreen;
		advancedSearchResultsScreen.AddResults(playerResponseType, players);
	}

	private void HandleNationNamesReceived(DataResponseTypes.NATIONS_RESPONSE_TYPE nationResponseType, List<Nation> nations)
	{
		NationNamesReceived = true;
		// The flag is raised whatever the type, but the nation lookup is replaced only by a NORMAL
		// response.
		if (nationResponseType == DataResponseTypes.NATIONS_RESPONSE_TYPE.NORMAL)
		{
			NationsLookup.SetNationsList(nations);
		}
		else
		{
			Debug.LogWarning("Nations List is wrong!");
		}
	}
}
