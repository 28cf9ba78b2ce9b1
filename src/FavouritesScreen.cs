/*
 * Hosts the favourite players and favourite clubs tabs in a tab container placed under a given
 * parent. Init builds both tabs and opens either the redirect tab or Players. Refresh is forwarded
 * to the container.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class FavouritesScreen : ScreenBase
{
    /// <summary>
    /// Values are used as tab suffixes: a redirect of 0 opens Players and 1 opens Clubs.
    /// </summary>
    public enum FavouritesTabsType
    {
        Players = 0,
        Clubs = 1
    }

    [SerializeField]
    private VerticalLayoutGroup mainVerticalLayout;
    [SerializeField]
    private RectTransform favouritesTabsParent;

    private TabsContainer favouritesTabsContainer;

    public void Init(Game game, int redirectTabSuffix)
    {
        base.Init(game);

        AddFavouritesTabsContainer(redirectTabSuffix);
    }

    private void AddFavouritesTabsContainer(int redirectTabSuffix)
    {
        favouritesTabsContainer = UiUtilities.AddTabsContainer(game, favouritesTabsParent, this, false);

        favouritesTabsContainer.AddTab(FavouritesTabsType.Players, "UI/Screens/Favourites/FavouritePlayersTab", false, Singleton<LocalisationManager>.Instance.GetString("ClubPlayers_Players"));
        favouritesTabsContainer.AddTab(FavouritesTabsType.Clubs, "UI/Screens/Favourites/FavouriteClubsTab", false, Singleton<LocalisationManager>.Instance.GetPlayerHistoryString("Clubs"));

        // Passes the layout's left and right padding to the tab setup.
        favouritesTabsContainer.SetupTabs(mainVerticalLayout.padding.left, mainVerticalLayout.padding.right);

        // -1 means no redirect; any other value is cast unchecked to FavouritesTabsType.
        if (redirectTabSuffix != -1)
        {
            favouritesTabsContainer.ScrollToTab((FavouritesTabsType)redirectTabSuffix, true);
        }
        else
        {
            favouritesTabsContainer.ScrollToTab(FavouritesTabsType.Players, true);
        }
    }

    public override void Refresh()
    {
        base.Refresh();

        favouritesTabsContainer.Refresh();
    }
}
