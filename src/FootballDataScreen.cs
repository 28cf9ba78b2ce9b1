/*
 * Builds a strip of seven day tabs around today, each holding a results tab for its own date, and
 * opens today unless another tab is requested.
 */
using System;

/// <summary>
/// Main football data screen used with the Board, showing scores
/// </summary>
public class FootballDataScreen : TabsScreen
{
    public enum FootballDataTabsType
    {
        ThreeDaysBeforeToday = 1,
        BeforeYesterday = 2,
        Yesterday = 3,
        Today = 4,
        Tomorrow = 5,
        AfterTomorrow = 6,
        ThreeDaysAfterToday = 7
    }

    public void Init(Game game, int redirectTabSuffix)
    {
        base.Init(game);

        DateTime date = DateTime.Now;
        DateTime startDate = date.AddDays(-3f);
        string dayOfWeek = String.Empty;
        string dayOfMonth = String.Empty;
        
        // Enum.GetValues returns the values in ascending order, so tabs run from three days back
        // to three days ahead, with the date advancing one day per tab.
        foreach (FootballDataTabsType type in Enum.GetValues(typeof(FootballDataTabsType)))
        {
            dayOfWeek = startDate.ToString("ddd");
            dayOfMonth = startDate.ToString("dd");
            // The label is the short weekday above the bold day of month, using TextMeshPro
            // rich-text tags.
            dayOfMonth = "<b>" + dayOfMonth + "</b>";
            TabBase tab = AddTab(type, "UI/Screens/FootballData/FootballDataResultsTab", false, dayOfWeek + "\n" + dayOfMonth);
            (tab as FootballDataResultsTab).Init(startDate);
            startDate = startDate.AddDays(1f);
        }

        SetupTabs();

        if (redirectTabSuffix != -1)
        {
            // redirectTabSuffix is cast straight to the enum, so 4 means Today and 1 means three
            // days back.
            ScrollToTab((FootballDataTabsType) redirectTabSuffix);
        }
        else
        {
            ScrollToTab(FootballDataTabsType.Today);
        }
    }
}
