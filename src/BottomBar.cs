/*
 * Runs the bottom navigation bar. Init stores the Game and attaches click handlers, each of which
 * asks the game or its UiManager to open a screen. ChangedScreen recolours the six icons so that
 * at most one, the one matching the current screen's resource path, is highlighted. Every handler
 * goes through the stored game reference, so Init must run before any click. Pressing home also
 * schedules a review prompt one second later through a single restartable coroutine. OnDestroy
 * clears runtime listeners from all six buttons before the base widget teardown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BottomBar : WidgetBase
{
    [Header("Buttons")]
    [SerializeField] private Button homeButton;
    [SerializeField] private Button footballDataButton;
    [SerializeField] private Button favouritesButton;
    [SerializeField] private Button searchButton;
    [SerializeField] private Button transfersButton;
    [SerializeField] private Button menuButton;

    [Header("Icons")]
    [SerializeField] private Image homeImage;
    [SerializeField] private Image footballDataImage;
    [SerializeField] private Image favouritesImage;
    [SerializeField] private Image searchImage;
    [SerializeField] private Image transfersImage;
    [SerializeField] private Image menuImage;

    /// <summary>
    /// Assigned only in Init and used by every click handler and by the review prompt.
    /// </summary>
    private Game game;

    /// <summary>
    /// Handle of the pending review-prompt coroutine, kept so that repeated home presses replace it
    /// instead of stacking prompts.
    /// </summary>
    private Coroutine showRateAppRoutine;

    public void Init(Game game)
    {
        this.game = game;

        homeButton.onClick.AddListener(OnHomeClicked);
        favouritesButton.onClick.AddListener(OnFavouritesClicked);
        searchButton.onClick.AddListener(OnSearchClicked);
        transfersButton.onClick.AddListener(OnTransfersClicked);
        menuButton.onClick.AddListener(OnMenuClicked);
    }

    private void OnHomeClicked()
    {
        game.LoadHomeScreen();
        // Home is the only handler here that also triggers the review prompt.
        ShowRateAppDialog();
    }

    private void OnTransfersClicked()
    {
        game.UiManager.ShowTransfersScreen();
    }

    private void OnFavouritesClicked()
    {
        // Opens favourites on the Players tab, passing the enum value as its int index.
        game.UiManager.ShowFavouritesScreen((int)FavouritesScreen.FavouritesTabsType.Players);
    }

    private void OnSearchClicked()
    {
        game.UiManager.ShowSearchScreen();
    }

    private void OnStoreClicked()
    {
        game.UiManager.ShowStoreScreen();
    }

    private void OnMenuClicked()
    {
        game.UiManager.ShowMenuScreen();
    }

    private void OnFootballDataClicked()
    {
        game.UiManager.ShowFootballDataScreen();
    }

    /// <summary>
    /// screenName is compared against fixed resource paths, and both home screen variants light the
    /// home icon. Any unlisted name leaves every icon at the default colour, because
    /// ResetIconColours runs first.
    /// </summary>
    public void ChangedScreen(string screenName)
    {
        ResetIconColours();

        switch (screenName)
        {
            case "UI/Screens/Home/HomeScreen":
            case "UI/Screens/Home/HomeScreenNew":
                homeImage.color = GameConstants.BOTTOM_BAR_ICON_SELECTED_COLOUR;
                break;
            case "UI/Screens/FootballData/FootballDataScreen":
                footballDataImage.color = GameConstants.BOTTOM_BAR_ICON_SELECTED_COLOUR;
                break;
            case "UI/Screens/Favourites/FavouritesScreen":
                favouritesImage.color = GameConstants.BOTTOM_BAR_ICON_SELECTED_COLOUR;
                break;
            case "UI/Screens/Search/SearchScreen":
                searchImage.color = GameConstants.BOTTOM_BAR_ICON_SELECTED_COLOUR;
                break;
            case "UI/Screens/Transfers/TransfersScreen":
                transfersImage.color = GameConstants.BOTTOM_BAR_ICON_SELECTED_COLOUR;
                break;
            case "UI/Screens/MenuScreen":
                menuImage.color = GameConstants.BOTTOM_BAR_ICON_SELECTED_COLOUR;
                break;
        }
    }

    /// <summary>
    /// Clears the previous highlight so that only the icon chosen afterwards stands out.
    /// </summary>
    private void ResetIconColours()
    {
        homeImage.color = GameConstants.BOTTOM_BAR_ICON_DEFAULT_COLOUR;
        footballDataImage.color = GameConstants.BOTTOM_BAR_ICON_DEFAULT_COLOUR;
        favouritesImage.color = GameConstants.BOTTOM_BAR_ICON_DEFAULT_COLOUR;
        searchImage.color = GameConstants.BOTTOM_BAR_ICON_DEFAULT_COLOUR;
        transfersImage.color = GameConstants.BOTTOM_BAR_ICON_DEFAULT_COLOUR;
        menuImage.color = GameConstants.BOTTOM_BAR_ICON_DEFAULT_COLOUR;
    }

    private void ShowRateAppDialog()
    {
        // Cancels a prompt still waiting from an earlier home press. For example, two presses 0.5
        // s apart show the prompt once, one second after the second press.
        if (showRateAppRoutine != null)
        {
            StopCoroutine(showRateAppRoutine);
            showRateAppRoutine = null;
        }

        showRateAppRoutine = StartCoroutine(ShowRateApp_Routine());
    }

    private IEnumerator ShowRateApp_Routine()
    {
        // Waits one second after the press, so the prompt is shown after the screen change rather
        // than during it.
        yield return new WaitForSeconds(1f);
        game.ReviewAppHelper.Show();
    }

    /// <summary>
    /// RemoveAllListeners drops the handlers added at runtime by Init; base.OnDestroy still runs
    /// afterwards.
    /// </summary>
    protected override void OnDestroy()
    {
        homeButton.onClick.RemoveAllListeners();
        footballDataButton.onClick.RemoveAllListeners();
        favouritesButton.onClick.RemoveAllListeners();
        searchButton.onClick.RemoveAllListeners();
        transfersButton.onClick.RemoveAllListeners();
        menuButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
