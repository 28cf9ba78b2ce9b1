/// <summary>
/// Searches from the home screen and checks the results, player and club profiles, locked data
/// tabs, feedback links, back navigation and the interstitial counter. Search opens the search
/// screen only when it is not already showing, then types the text. Open also waits for the screen
/// the search should jump to, which happens when a single result matches. See waits for a text and,
/// when it never appears, reports it along with the render.
/// </summary>
public class SearchAndProfileTests : AppTest
{
    void Search(string text)
    {
        if (!(App.CurrentScreen is SearchScreen)) Tap("searchButton");
        Assert.True(Wait(() => App.CurrentScreen is SearchScreen), App.Render());
        Tap("searchInputField", text);
    }

    void Open<TScreen>(string text) where TScreen : ScreenBase
    {
        Search(text);
        Assert.True(Wait(() => App.CurrentScreen is TScreen), App.Render());
    }

    void See(string text) => Assert.True(Wait(() => App.Render().Contains(text)), "no '" + text + "':\n" + App.Render());

    [Fact]
    public void SeveralMatchesFillThePlayersAndClubsTabsAndATappedResultIsRemembered()
    {
        StartAtHome();
        Search("Val");
        See("Olympique Valmont");
        Assert.Contains("Diego Carvalhal Ruiz", App.Render());
        // Tapping the club records it among the recent club searches, which is checked below after
        // a later search.
        TapRow("Olympique Valmont");
        Assert.True(Wait(() => App.CurrentScreen is ClubProfileScreen), App.Render());
        Search("zzzq");
        See("No results found");
        Assert.Contains("Olympique Valmont", string.Join(",", Game.userData.recentClubsSearched.Select(c => c.ClubName)));
    }

    [Fact]
    public void OnePlayerAndNoClubOpensTheProfileAtOnce()
    {
        StartAtHome();
        Open<PlayerProfileScreen>("Thornbury");
        See("Callum Thornbury");
        // The position is on the line after the weight, indented by two spaces.
        Assert.Contains("76.0 kg" + Environment.NewLine + "  MC", App.Render());   // his best position
    }

    [Fact]
    public void ATooShortSearchIsRefusedWithoutARequest()
    {
        StartAtHome();
        // Two letters fall below the three-letter minimum, and a lone space counts as no name.
        Search("ab");
        See("Please enter at least 3 characters per word.");
        Tap("searchInputField", " ");
        See("Please enter a name to search.");
    }

    [Fact]
    public void TheProfileShowsRumoursWhoseDialogTakesBackFirstAndOpensTheClub()
    {
        StartAtHome();
        Open<PlayerProfileScreen>("Hausmann");
        See("£60K p/w");
        Tap("rumoursViewMoreButton");
        Assert.True(Wait(() => App.CurrentDialog is PlayerClubRumoursDialog), App.Render());
        See("AC Portovista");
        // Back closes the rumours dialog first and leaves the profile open.
        App.Back();
        Assert.True(Wait(() => App.CurrentDialog == null && App.CurrentScreen is PlayerProfileScreen), App.Render());
        Tap("clubButton");
        Assert.True(Wait(() => App.CurrentScreen is ClubProfileScreen), App.Render());
        See("Erste Liga");
    }

    [Fact]
    public void DataTabsStayLockedUntilThePlayerIsUnlocked()
    {
        StartAtHome();
        Open<PlayerProfileScreen>("Hausmann");
        // Splitting on a phrase gives one more piece than it has matches, so this counts three
        // locked tabs.
        Assert.Equal(3, App.Render().Split("Unlock player with 5").Length - 1);
        Assert.DoesNotContain("Corners", App.Render());
        // Spending tokens unlocks the player, and locked data such as Corners appears.
        Tap("useTokensBtn");
        See("Corners");
        TapRow("History");
        See("£20M");
        // On the History tab, clubFromButton opens the profile of Estrela do Vale FC.
        Tap("clubFromButton");
        Assert.True(Wait(() => App.CurrentScreen is ClubProfileScreen), App.Render());
        See("Estrela do Vale FC");
    }

    [Fact]
    public void TheClubProfileShowsCaptainsAndHonoursAndOpensAPlayer()
    {
        StartAtHome();
        Open<ClubProfileScreen>("Harbourside");
        See("Vice captain");
        TapRow("Honours");
        See("National Challenge Cup");
        TapRow("Rafa Duarte");
        Assert.True(Wait(() => App.CurrentScreen is PlayerProfileScreen), App.Render());
    }

    [Fact]
    public void FeedbackButtonsOpenTheMailLink()
    {
        StartAtHome();
        Open<PlayerProfileScreen>("Kettleborough");
        TapRow("Send feedback");
        Tap("useTokensBtn");
        See("Long Throws");
        TapRow("Send feedback", last: true);   // the Attributes tab's, below the Overview's
        // The mail link is percent-encoded: %20 is a space, %2C a comma, %3A a colon and %5D a
        // ']'.
        Assert.Contains("Kettleborough%2C%20Club%3A%20Millbrook%20Athletic%20(ENGLAND)%5D%20has%20wrong%20information", Printed.ToString());
        Assert.Contains("attributes%20are%20missing", Printed.ToString());
    }

    [Fact]
    public void BackReopensTheProfileOnItsSavedTabAndTheSearch()
    {
        StartAtHome();
        Open<PlayerProfileScreen>("Thornbury");
        TapRow("History");
        Tap("clubButton");
        Assert.True(Wait(() => App.CurrentScreen is ClubProfileScreen), App.Render());
        // Back restores the profile, and its back button then returns to the search with its text
        // still shown.
        App.Back();
        Assert.True(Wait(() => App.CurrentScreen is PlayerProfileScreen), App.Render());
        See("Callum Thornbury");
        Tap("backButton");
        Assert.True(Wait(() => App.CurrentScreen is SearchScreen), App.Render());
        See("Thornbury");
    }

    [Fact]
    public void TheInterstitialAdShowsWhenTheProfileCounterRunsOut()
    {
        StartAtHome();
        Game.userData.profile.adsCounter = 0;
        Open<PlayerProfileScreen>("Thornbury");
        Assert.True(Wait(() => Printed.ToString().Contains("[Ads] showing seltadex_interstitial")), Printed.ToString());
        // A counter of 0 shows the interstitial on the next profile and resets the counter to 10.
        Assert.Equal(10, Game.userData.profile.adsCounter);
    }
}
