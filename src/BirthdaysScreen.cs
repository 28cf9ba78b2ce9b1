/*
 * Shows the birthdays screen with a single Today tab listing players whose birthday is today. Init
 * builds the tabs and selects one. It then fills the Today tab from the game's cached list, or
 * requests the list when the cache is empty. In that case the tab stays empty until
 * AddPlayerTodaysBirthdays is called with the players.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BirthdaysScreen : ScreenBase
{
    public enum BirthdaysTabsType
    {
        Today,
        MyBirthday
    }

    [SerializeField]
    private VerticalLayoutGroup mainVerticalLayout;
    [SerializeField]
    private RectTransform tabsParent;

    private TabsContainer tabsContainer;

    public void Init(Game game, int redirectTabSuffix)
    {
        base.Init(game);

        AddTabsContainer(redirectTabSuffix);

        if (game.PlayerTodaysBirthdays.Count > 0)
        {
            AddPlayerTodaysBirthdays(game.PlayerTodaysBirthdays);
        }
        else
        {
            game.GameRequester.RequestPlayerTodaysBirthdays();
        }
    }

    private void AddTabsContainer(int redirectTabSuffix)
    {
        tabsContainer = UiUtilities.AddTabsContainer(game, tabsParent, this, false);

        tabsContainer.AddTab(BirthdaysTabsType.Today,
                                                "UI/Screens/Birthdays/BirthdaysTab",
                                                false,
                                                Singleton<LocalisationManager>.Instance.GetString("Date_Today"));

        tabsContainer.SetupTabs(mainVerticalLayout.padding.left, mainVerticalLayout.padding.right);
        // -1 means no redirect and selects Today. Any other value is cast to BirthdaysTabsType, so
        // 0 selects Today.
        if (redirectTabSuffix != -1)
        {
            tabsContainer.ScrollToTab((BirthdaysTabsType)redirectTabSuffix, true);
        }
        else {
            tabsContainer.ScrollToTab(BirthdaysTabsType.Today, true);
        }
    }

    public void AddPlayerTodaysBirthdays(List<Player> playerTodaysBirthdays)
    {
        // The Today tab must carry a GenericListTab component. Otherwise the as-cast yields null
        // and SetPlayers throws.
        TabBase tab = tabsContainer.GetTab(BirthdaysTabsType.Today);
        GenericListTab genericListTab = tab as GenericListTab;
        genericListTab.SetPlayers(playerTodaysBirthdays);
    }
}
