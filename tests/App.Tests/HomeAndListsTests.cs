/// <summary>
/// Checks the home screen's sections, the menu's entries, the transfers and featured lists and the
/// rumours refresh by reading the text App.Render produces. TapNth finds a control by its rendered
/// line and taps it by the index in that line's leading brackets, and Await waits for a screen
/// type. Several tests set STANDIN_EMPTY_LISTS so the lists come back empty. Dispose clears it so
/// it does not carry into later tests.
/// </summary>
public class HomeAndListsTests : AppTest
{
    /// <summary>Taps the n-th control (from 0) whose rendered line holds the words.</summary>
    void TapNth(string words, int n)
    {
        // Only control lines start with '[', and they hold their index before ']': for '[12]
        // button x', IndexOf(']') is 3, so Substring(1, 2) gives 12. ElementAt throws when fewer
        // than n+1 lines match.
        string line = App.Render().Split('\n').Where(l => l.StartsWith("[") && l.Contains(words)).ElementAt(n);
        Assert.True(App.Tap(int.Parse(line.Substring(1, line.IndexOf(']') - 1))));
        // A short run lets the tap's handlers take effect before the next check.
        App.Run(0.1f);
    }

    void Await<TScreen>() => Assert.True(Wait(() => App.CurrentScreen is TScreen), "no " + typeof(TScreen).Name + ":\n" + App.Render());

    [Fact]
    public void HomeShowsItsSectionsEachViewMoreOpensItsScreenACardItsPlayerAndAHomeTapAsksForARating()
    {
        StartAtHome();
        foreach (string title in new[] { "Trending", "Rumours", "Featured", "Today's birthdays" }) Assert.Contains(title, App.Render());
        Type[] views = { typeof(TransfersScreen), typeof(FeaturedListScreen), typeof(BirthdaysScreen) };
        for (int i = 0; i < views.Length; i++)
        {
            TapNth("moreButton", i);
            // Wait runs within the same pass, so the lambda reads this pass's i.
            Assert.True(Wait(() => views[i].IsInstanceOfType(App.CurrentScreen)), App.Render());
            Tap("homeButton");
            Await<HomeScreenNew>();
        }
        // After the home taps above, the rating prompt must have been asked for.
        Assert.True(Wait(() => Printed.ToString().Contains("[RateBox] asked to show")), Printed.ToString());
        Tap("button button");                // the first trending card
        Assert.True(Wait(() => App.CurrentScreen is PlayerProfileScreen && App.Render().Contains("Rafa Duarte")), App.Render());
    }

    [Fact]
    public void EachMenuElementOpensItsScreen()
    {
        StartAtHome();
        // Listed in the order the menu's buttons render, so the i-th button must open screens[i].
        Type[] screens = { typeof(StoreScreen), typeof(FeaturedListScreen), typeof(AdvancedSearchScreen), typeof(FreePlayersScreen), typeof(BirthdaysScreen), typeof(PreferencesScreen) };
        for (int i = 0; i < screens.Length; i++)
        {
            Tap("menuButton");
            Await<MenuScreen>();
            TapNth("button button", i);
            Assert.True(Wait(() => screens[i].IsInstanceOfType(App.CurrentScreen)), App.Render());
        }
    }

    [Fact]
    public void TransfersScreenListsRumoursWithTheRumouredClubAndTransfersWithTheClubLeft()
    {
        StartAtHome();
        Tap("transfersButton");
        Await<TransfersScreen>();
        Assert.True(Wait(() => App.Render().Contains("Top transfers")), App.Render());
        string[] lines = App.Render().Split('\n').Select(l => l.Trim()).ToArray();
        string ClubAbove(string name) => lines[Array.IndexOf(lines, name) - 3];   // club, card button, ability, name
        Assert.Equal("CD Sierra Alta", ClubAbove("Callum Thornbury"));
        Assert.Equal("Kingsford Town", ClubAbove("Samuel Okonkwo-Reid"));
    }

    [Fact]
    public void WithEmptyListsHomeHidesItsSectionsAndBirthdaysAsksAgainAndShowsTodaysPlayers()
    {
        // Set before StartAtHome so the start gets empty lists, and cleared before the birthdays
        // screen asks again, so that second request must return players.
        Environment.SetEnvironmentVariable("STANDIN_EMPTY_LISTS", "1");
        StartAtHome();
        Assert.DoesNotContain("Today's birthdays", App.Render());
        Assert.DoesNotContain("Rumours", App.Render());
        Environment.SetEnvironmentVariable("STANDIN_EMPTY_LISTS", null);
        Tap("menuButton");
        Await<MenuScreen>();
        TapNth("button button", 4);
        Await<BirthdaysScreen>();
        Assert.True(Wait(() => App.Render().Contains("Marcus Pennington") && App.Render().Contains("Rui Mascarenhas")), App.Render());
    }

    [Fact]
    public void FeaturedListShowsPlayersAndClubsInTheServersOrder()
    {
        StartAtHome();
        Tap("menuButton");
        Await<MenuScreen>();
        TapNth("button button", 1);
        Await<FeaturedListScreen>();
        string text = App.Render();
        string[] lines = text.Split('\n').Select(l => l.Trim()).ToArray();
        int[] at = new[] { "Samuel Okonkwo-Reid", "Callum Thornbury", "Gusta", "Henri Delacourt", "Théo Vasseur", "Yanis Belkacem", "Harbourside Rovers" }.Select(name => Array.IndexOf(lines, name)).ToArray();
        // Only the first index is checked for -1; a later missing name gives -1, which breaks the
        // rising order and fails the check too.
        Assert.True(at[0] >= 0 && at.Zip(at.Skip(1), (a, b) => a < b).All(x => x), text);
        // The seventh card is the club, Harbourside Rovers.
        TapNth("button button", 6);
        Await<ClubProfileScreen>();
    }

    [Fact]
    public void WhenTheRumoursIntervalPassesTheyAreAskedAgainAndTheTransfersScreenTakesThem()
    {
        StartAtHome();
        Tap("transfersButton");
        Assert.True(Wait(() => App.Render().Contains("Callum Thornbury")), App.Render());
        Environment.SetEnvironmentVariable("STANDIN_EMPTY_LISTS", "1");
        // Re-registers the rumours refresh with an interval of 1, so a new request is made while
        // the empty-lists flag is set.
        App.Game.AutoRefreshHelper.Add(AutoRefreshHelper.RUMOURS, 1, App.Game.GameRequester.RequestPlayerRumoursData);
        Assert.True(Wait(() => !App.Render().Contains("Callum Thornbury"), 5), App.Render());
        // Only the rumours are emptied, and the top transfers still show.
        Assert.Contains("Samuel Okonkwo-Reid", App.Render());
    }

    public override void Dispose()
    {
        Environment.SetEnvironmentVariable("STANDIN_EMPTY_LISTS", null);
        base.Dispose();
    }
}
