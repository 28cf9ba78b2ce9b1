/*
 * Runs a text search box that is shared by the general search screen, the player-comparison picker
 * and the first-run favourites picker. Init chooses a search type and placeholder from the owning
 * screen's runtime type, and for the favourites screen also from the current first-run step. A
 * small mode machine gates submissions. Selecting the field enters TYPING. Submitting while TYPING
 * tells the owner screen it is searching, sends the request that matches the type, and stores the
 * query in that screen's navigation parameters. Submitting after a response or a wrong search
 * clears the field instead.
 */
using TMPro;
using UnityEngine;

public class SearchBar : WidgetBase
{
    public enum SEARCH_BAR_MODE
    {
        IDLE,
        TYPING,
        SEARCHING,
        RESPONSE_RECEIVED,
        WRONG_SEARCH
    }

    public enum SEARCH_BAR_TYPE
    {
        NORMAL_SEARCH,
        PLAYER_COMPARISON_CHOOSE,
        FTUE_CHOOSE_FAVOURITE_CLUB,
        FTUE_CHOOSE_FAVOURITE_PLAYERS
    }

    [SerializeField]
    private TMP_InputField searchInputField;

    [SerializeField]
    private TextMeshProUGUI placeholderText;

    private Game game;
    private SEARCH_BAR_TYPE type;
    private ScreenBase ownerScreen;
    /// <summary>
    /// Starts as IDLE, the enum's default. A submit before the field is first selected therefore
    /// does nothing.
    /// </summary>
    private SEARCH_BAR_MODE mode;

    public void Init(Game game, ScreenBase ownerScreen)
    {
        this.game = game;
        this.ownerScreen = ownerScreen;

        // Set the placeholder text
        if (ownerScreen is SearchScreen)
        {
            type = SEARCH_BAR_TYPE.NORMAL_SEARCH;
            placeholderText.text = Singleton<LocalisationManager>.Instance.GetSearchString("SearchForPlayerOrClub");
        }
        else if (ownerScreen is PlayerComparisonChooseScreen)
        {
            type = SEARCH_BAR_TYPE.PLAYER_COMPARISON_CHOOSE;
            placeholderText.text = Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("SearchForPlayer");
        }
        else if (ownerScreen is FtueChooseFavouritesScreen)
        {
            // On the favourites screen, the current first-run step decides between a club search
            // and a player search.
            if (game.FtueManager.CurrentStep == FtueManager.FtueSteps.ChooseFavouriteClub)
            {
                type = SEARCH_BAR_TYPE.FTUE_CHOOSE_FAVOURITE_CLUB;
                placeholderText.text = Singleton<LocalisationManager>.Instance.GetFtueString("SearchForClub");
            }
            else if (game.FtueManager.CurrentStep == FtueManager.FtueSteps.ChooseFavouritePlayers)
            {
                type = SEARCH_BAR_TYPE.FTUE_CHOOSE_FAVOURITE_PLAYERS;
                placeholderText.text = Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("SearchForPlayer");
            }
        }

        // Pressing the keyboard's submit action and tapping the field are the only inputs that
        // move the mode here.
        searchInputField.onSubmit.AddListener(OnSubmit);
        searchInputField.onSelect.AddListener(OnSelect);
    }

    private void OnSubmit(string value)
    {
        OnSearchButtonClicked();
    }

    private void OnSelect(string value)
    {
        ChangeMode(SEARCH_BAR_MODE.TYPING);
    }

    private void OnSearchButtonClicked()
    {
        // Only TYPING starts a search. IDLE and SEARCHING ignore the submit, so a second submit
        // during a search sends no duplicate request.
        switch (mode)
        {
            case SEARCH_BAR_MODE.TYPING:

                ChangeMode(SEARCH_BAR_MODE.SEARCHING);
                OnSearch();
                break;

            // After a result or a failed search, a submit resets to IDLE, which empties the field
            // for a new query.
            case SEARCH_BAR_MODE.RESPONSE_RECEIVED:
            case SEARCH_BAR_MODE.WRONG_SEARCH:

                ChangeMode(SEARCH_BAR_MODE.IDLE);
                break;

            default:

                break;
        }
    }

    private void OnSearch()
    {
        string searchString = searchInputField.text;

        string screenLocation = string.Empty;

        // Each branch casts the owner screen to the type Init matched, notifies it, sends its own
        // request and records the screen path used below.
        if (type == SEARCH_BAR_TYPE.NORMAL_SEARCH)
        {
            SearchScreen screen = ownerScreen as SearchScreen;
            screen.Searching();

            game.GameRequester.PerformSearch(searchString);
            screenLocation = "UI/Screens/Search/SearchScreen";
            // Only general searches count towards the app review prompt.
            game.ReviewAppHelper.IncreaseSearchCount();
        }
        else if (type == SEARCH_BAR_TYPE.PLAYER_COMPARISON_CHOOSE)
        {
            PlayerComparisonChooseScreen screen = ownerScreen as PlayerComparisonChooseScreen;
            screen.SearchingPlayers();

            game.GameRequester.PerformPlayerComparisonChooseSearch(searchString);
            screenLocation = "UI/Screens/PlayerComparison/PlayerComparisonChooseScreen";
        }
        else if (type == SEARCH_BAR_TYPE.FTUE_CHOOSE_FAVOURITE_CLUB ||
                 type == SEARCH_BAR_TYPE.FTUE_CHOOSE_FAVOURITE_PLAYERS)
        {
            FtueChooseFavouritesScreen screen = ownerScreen as FtueChooseFavouritesScreen;
            screen.Searching();

            // One request method serves both favourites steps, and the flag tells it whether to
            // look for clubs or players.
            bool isClub = (type == SEARCH_BAR_TYPE.FTUE_CHOOSE_FAVOURITE_CLUB);
            game.GameRequester.PerformFtueChooseFavouriteSearch(searchString, isClub);
            screenLocation = "UI/Screens/Ftue/FtueChooseFavouritesScreen";
        }

        // The query is written into the owner screen's saved navigation parameters, if any exist,
        // so the screen can show it again later. When none exist, nothing is added.
        NavigationParameters parameters = game.NavigationManager.GetNavigationParameters(screenLocation);

        if (parameters != null)
        {
            parameters.searchString = searchString;

            game.NavigationManager.AddNavigationParameters(screenLocation, parameters);
        }
    }

    public void ChangeMode(SEARCH_BAR_MODE new_mode)
    {
        // Re-entering the current mode is a no-op, so IDLE clears the text only on a real
        // transition into it.
        if (mode == new_mode)
        {
            return;
        }

        mode = new_mode;

        switch (mode)
        {
            // IDLE is the only mode with a visible effect: it clears and shows the input field.
            case SEARCH_BAR_MODE.IDLE:

                searchInputField.text = string.Empty;
                searchInputField.gameObject.SetActive(true);
                break;

            case SEARCH_BAR_MODE.TYPING:

                break;

            case SEARCH_BAR_MODE.SEARCHING:

                break;

            case SEARCH_BAR_MODE.RESPONSE_RECEIVED:

                break;

            case SEARCH_BAR_MODE.WRONG_SEARCH:

                break;

            default:

                break;
        }
    }

    public void SetSearchText(string searchString)
    {
        // Don't use searchInputField.text = searchString; because this will
        // cause the placeholder text to be shown. Changing the textComponent
        // directly will keep it hidden.
        searchInputField.textComponent.text = searchString;
        // Clearing the placeholder text keeps it empty even if the field later decides to show it.
        searchInputField.placeholder.GetComponent<TextMeshProUGUI>().text = string.Empty;
    }

    public string GetSearchString()
    {
        return searchInputField.text;
    }
}
