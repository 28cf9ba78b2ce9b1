/*
 * Builds the first-run screen where the user picks a favourite club or, on the other step, a
 * favourite player. It starts from the popular items plus any suggested ones not already among
 * them. Search results replace that list: Searching clears the items and shows a searching
 * message, then AddClubs or AddPlayers rebuild the items from the response. Selecting an item
 * stores its id on FtueManager, highlights it and enables the choose button; pressing the button
 * saves the choice and advances the step. itemsList is shared by all these paths, and the
 * selection handlers cast its entries to the item type of the current step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FtueChooseFavouritesScreen : FtueScreenBase
{
	[Header("Ftue Choose Favoruite Screen")]
	[SerializeField] TextMeshProUGUI	titleText;
	[SerializeField] RectTransform		searchParent;
	[SerializeField] TextMeshProUGUI	subtitleText;
	[SerializeField] RectTransform		itemsParent;
	[SerializeField] TextMeshProUGUI	searchingText;
	[SerializeField] TextMeshProUGUI	outcomeText;
	[SerializeField] Button				chooseButton;

	/// <summary>
	/// Created in Init, so ChangeSearchBarMode and anything else using it must run after Init.
	/// </summary>
	public SearchBar				SearchBar { get; private set; }
	/// <summary>
	/// Every item widget currently shown under itemsParent; Reset destroys and clears them, and the
	/// selection handlers walk it to update highlights.
	/// </summary>
	protected List<WidgetBase>		itemsList = new List<WidgetBase>();

	public void Init(Game game, FtueManager.FtueSteps currentStep)
	{
		base.Init(game);

		SearchBar = UiUtilities.AddSearchBar(game, searchParent, this);

		// Stays disabled until OnClubSelected or OnPlayerSelected records a selection.
		chooseButton.interactable = false;

		// Any step other than ChooseFavouriteClub takes the player setup.
		if (currentStep == FtueManager.FtueSteps.ChooseFavouriteClub)
		{
			InitChooseFavouriteClub();
		}
		else
		{
			InitChooseFavouritePlayer();
		}
	}

	// FTUE FAVOURITE CLUB
	private void InitChooseFavouriteClub()
	{
		titleText.text		= Singleton<LocalisationManager>.Instance.GetFtueString("ChooseFavouriteClub");
		subtitleText.text	= Singleton<LocalisationManager>.Instance.GetFtueString("SuggestedClubs");

		chooseButton.GetComponentInChildren<TextMeshProUGUI>().text = Singleton<LocalisationManager>.Instance.GetFtueString("ChooseClub");
		// Removed again in OnDestroy, together with any other listener on the button.
		chooseButton.onClick.AddListener(OnFavouriteClubChoosed);

		List<Club> clubs = new List<Club>();
		clubs.AddRange(game.FtueManager.PopularClubs);

		// Suggested clubs are appended after the popular ones, minus any whose ClubID already
		// appears among the popular clubs; for example, popular {1,2} and suggested {2,5} give
		// 1,2,5.
		if (game.FtueManager.ReceivedSuggestedClubs)
		{
			List<Club> tempClubs = new List<Club>();
			tempClubs.AddRange(game.FtueManager.SuggestedClubs);
			tempClubs.RemoveAll((x) => { return System.Linq.Enumerable.Any(game.FtueManager.PopularClubs, (y) => y.ClubID == x.ClubID); });

			clubs.AddRange(tempClubs);
		}

		AddClubItems(clubs);
	}

	// FTUE FAVOURITE PLAYER
	private void InitChooseFavouritePlayer()
	{
		titleText.text = Singleton<LocalisationManager>.Instance.GetFtueString("ChooseFavouritePlayer");
		subtitleText.text = Singleton<LocalisationManager>.Instance.GetFtueString("SuggestedPlayers");

		chooseButton.GetComponentInChildren<TextMeshProUGUI>().text = Singleton<LocalisationManager>.Instance.GetFtueString("ChoosePlayer");
		chooseButton.onClick.AddListener(OnFavouritePlayersChoosed);

		List<Player> players = new List<Player>();
		players.AddRange(game.FtueManager.PopularPlayers);

		// Same merge as for clubs, matching on StaffID instead of ClubID.
		if (game.FtueManager.ReceivedSuggestedPlayers)
		{
			List<Player> tempPlayers = new List<Player>();
			tempPlayers.AddRange(game.FtueManager.SuggestedPlayers);
			tempPlayers.RemoveAll((x) => { return System.Linq.Enumerable.Any(game.FtueManager.PopularPlayers, (y) => y.StaffID == x.StaffID); });

			players.AddRange(tempPlayers);
		}

		AddPlayerItems(players);
	}

	// SEARCH
	public void Searching()
	{
		Reset();

		SetSearchingText(Singleton<LocalisationManager>.Instance.GetSearchString("Searching"));
	}

	/// <summary>
	/// Destroys every item widget, hides the searching text and the outcome panel (the outcome
	/// text's parent object), and blanks the subtitle; callers set new text afterwards.
	/// </summary>
	private void Reset()
	{
		for (int i = 0; i < itemsList.Count; i++)
		{
			Destroy(itemsList[i].gameObject);
		}

		itemsList.Clear();

		searchingText.gameObject.SetActive(false);
		outcomeText.transform.parent.gameObject.SetActive(false);
		subtitleText.text = string.Empty;
	}

	public void ChangeSearchBarMode(SearchBar.SEARCH_BAR_MODE mode)
	{
		SearchBar.ChangeMode(mode);
	}

	public void SetSearchingText(string text)
	{
		searchingText.gameObject.SetActive(true);
		searchingText.text = text;
	}

	public void SetOutcomeText(string text)
	{
		outcomeText.transform.parent.gameObject.SetActive(true);
		outcomeText.text = text;
	}

	private void ResetAndSetupResults()
	{
		Reset();

		subtitleText.text = Singleton<LocalisationManager>.Instance.GetFtueString("SearchResults");
		ChangeSearchBarMode(SearchBar.SEARCH_BAR_MODE.RESPONSE_RECEIVED);
	}

	/// <summary>
	/// Shows the first argument as the searching text when it is non-empty; otherwise, when the
	/// evaluation disallowed results, shows the localised no-results string. The parameter named
	/// outcomeText is a local here and is separate from the field of the same name.
	/// </summary>
	private void CheckResultsErrors(string outcomeText, bool addPlayersOrClubs)
	{
		if (!string.IsNullOrEmpty(outcomeText))
		{
			SetSearchingText(outcomeText);
		}
		else if (!addPlayersOrClubs)
		{
			outcomeText = Singleton<LocalisationManager>.Instance.GetSearchString("NoResults");
			SetSearchingText(outcomeText);
		}
	}

	/// <summary>
	/// Replaces the shown items with search results. It resets and switches the search bar to its
	/// response mode, lets SearchUtilities turn the response into a results message and an outcome
	/// message, and shows any message. It then adds one item per club.
	/// </summary>
	public void AddClubs(DataResponseTypes.CLUBS_RESPONSE_TYPE clubResponseType, List<Club> clubs)
	{
		ResetAndSetupResults();

		string resultsText = string.Empty;
		string outcomeText = string.Empty;
		bool resultsAllowed = SearchUtilities.EvaluateClubResults(clubResponseType, clubs, out resultsText, out outcomeText, false, false); 

		CheckResultsErrors(resultsText, resultsAllowed);

		AddClubItems(clubs);

		// An empty outcome message leaves the outcome panel hidden, as Reset left it.
		if (outcomeText != string.Empty)
		{			
			SetOutcomeText(outcomeText);
		}
	}

	private void AddClubItems(List<Club> clubs)
	{
		foreach (Club club in clubs)
		{
			ClubFtueItem clubItem = UiUtilities.AddClubFtueItem(game, club, itemsParent, this);
			itemsList.Add(clubItem);
		}
	}

	/// <summary>
	/// Player counterpart of AddClubs, with the same order of reset, evaluation, messages and
	/// items.
	/// </summary>
	public void AddPlayers(DataResponseTypes.PLAYERS_RESPONSE_TYPE playerResponseType, List<Player> players)
	{
		ResetAndSetupResults();

		string resultsText = string.Empty;
		string outcomeText = string.Empty;
		bool resultsAllowed = SearchUtilities.EvaluatePlayerResults(playerResponseType, players, out resultsText, out outcomeText, false, false);

		CheckResultsErrors(resultsText, resultsAllowed);

		AddPlayerItems(players);

		if (outcomeText != string.Empty)
		{
			SetOutcomeText(outcomeText);
		}
	}

	private void AddPlayerItems(List<Player> players)
	{
		foreach (Player player in players)
		{
			PlayerFtueItem playerItem = UiUtilities.AddPlayerFtueItem(game, player, itemsParent, this);
			itemsList.Add(playerItem);
		}
	}

	/// <summary>
	/// Called with a club id; it records the id for the save routine and marks only the item with
	/// that id as selected. Each entry is cast to ClubFtueItem, so the list must hold club items
	/// here.
	/// </summary>
	public void OnClubSelected(int clubId)
	{
		game.FtueManager.FavouriteClubSelectedId = clubId;
		chooseButton.interactable = true;

		// set selection highlights
		for (int i = 0; i < itemsList.Count; i++)
		{
			ClubFtueItem club = (itemsList[i] as ClubFtueItem);
			if (clubId == club.GetClubId())
			{
				club.SetSelected();
			}
			else
			{
				club.SetUnselected();
			}
		}
	}

	/// <summary>
	/// Player counterpart of OnClubSelected; each entry is cast to PlayerFtueItem.
	/// </summary>
	public void OnPlayerSelected(int playerId)
	{
		game.FtueManager.FavouritePlayerSelectedId = playerId;
		chooseButton.interactable = true;

		// set selection highlights
		for (int i = 0; i < itemsList.Count; i++)
		{
			PlayerFtueItem player = (itemsList[i] as PlayerFtueItem);
			if (playerId == player.GetPlayerId())
			{
				player.SetSelected();
			}
			else
			{
				player.SetUnselected();
			}
		}
	}

	private void OnFavouriteClubChoosed()
	{
		// The dialog is removed at the end of the routine, after the save and the
		// suggested-players request finish.
		game.UiManager.AddLoadingDialog();
		StartCoroutine(SaveFavouriteClubGetSuggestedPlayers_Routine());
	}

	/// <summary>
	/// Runs in order. If the user cannot add another main favourite club, it requests removal of
	/// the current main club and waits for the swap state to report the removal. It then saves the
	/// selected club, waits until user data shows a main club, requests suggested players for that
	/// club and waits for them. Only then does it remove the dialog and advance. Each wait polls
	/// every frame with no time limit.
	/// </summary>
	private IEnumerator SaveFavouriteClubGetSuggestedPlayers_Routine()
	{
		if (!IOHelper.CanUserAddMainFavouriteClub(Game.userData))
		{
			game.SwapMainFavouriteClubStep = Game.SwapMainFavouriteClubProcess.REMOVES_REQUESTED;

			int oldMainClub	= IOHelper.GetUserMainFavouriteClubId(Game.userData);
			// An id of zero or less means there is no current main club, so the removal request
			// and its wait are skipped.
			if (oldMainClub > 0)
			{
				game.GameRequester.RequestOperationFavouriteClub("usr9mainclubs", oldMainClub, 3);
				yield return new WaitUntil(() => { return game.SwapMainFavouriteClubStep == Game.SwapMainFavouriteClubProcess.ONE_REMOVE_RECEIVED; });
			}

			// Reset to NONE whether or not a removal was requested.
			game.SwapMainFavouriteClubStep = Game.SwapMainFavouriteClubProcess.NONE;
		}

		// save favourite club
		game.SelectFavouriteClub(game.FtueManager.FavouriteClubSelectedId);
		yield return new WaitUntil(() => { return IOHelper.HasUserMainClubSelected(Game.userData); });

		if (IOHelper.HasUserMainClubSelected(Game.userData))
		{
			// The player step reads FtueManager.SuggestedPlayers once ReceivedSuggestedPlayers is
			// set, which is the flag awaited below.
			game.GameRequester.GetFtueSuggestedPlayersByClub(IOHelper.GetUserMainFavouriteClubId(Game.userData));
			yield return new WaitUntil(() => { return game.FtueManager.ReceivedSuggestedPlayers; });
		}

		game.UiManager.RemoveLoadingDialog();

		game.FtueManager.GoToNextStep();
	}

	/// <summary>
	/// Same removal sequence as the first block of the save routine, as a standalone coroutine.
	/// </summary>
	private IEnumerator RemoveOldMainFavouriteClub_Routine()
	{
		game.SwapMainFavouriteClubStep = Game.SwapMainFavouriteClubProcess.REMOVES_REQUESTED;

		int oldMainClub = IOHelper.GetUserMainFavouriteClubId(Game.userData);
		if (oldMainClub > 0)
		{
			game.GameRequester.RequestOperationFavouriteClub("usr9mainclubs", oldMainClub, 3);
			yield return new WaitUntil(() => { return game.SwapMainFavouriteClubStep == Game.SwapMainFavouriteClubProcess.ONE_REMOVE_RECEIVED; });
		}

		game.SwapMainFavouriteClubStep = Game.SwapMainFavouriteClubProcess.NONE;
	}

	/// <summary>
	/// Unlike the club path, adds the player and advances at once, with no loading dialog and no
	/// waiting.
	/// </summary>
	private void OnFavouritePlayersChoosed()
	{
		game.AddFavouritePlayer(game.FtueManager.FavouritePlayerSelectedId);

		game.FtueManager.GoToNextStep();
	}

	protected override void OnDestroy()
	{
		chooseButton.onClick.RemoveAllListeners();

		base.OnDestroy();
	}
}
