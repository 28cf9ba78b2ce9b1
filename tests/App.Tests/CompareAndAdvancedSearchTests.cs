/// <summary>
/// Drives the app end to end through the AppTest harness, covering player comparison behind the
/// paywall and the advanced search screen. Each test starts at home with the first-time flow
/// skipped. It then taps controls found in the rendered text and waits for the screen, dialog or
/// text it expects. TapLine and OpenRow pick a control by the "[n]" number that opens its rendered
/// line, while Tap and TapRow pick one by words. Each test ends by checking the token balance: 0
/// after two unlocks, 7 after a position search and 10 after a refused name.
/// </summary>
public class CompareAndAdvancedSearchTests : AppTest
{
    void TapLine(string line)
    {
        // The control number lies between the leading '[' and the first ']': for "[12] button"
        // IndexOf(']') is 3, so Substring(1, 2) gives "12".
        Assert.True(App.Tap(int.Parse(line.Substring(1, line.IndexOf(']') - 1))));
        App.Run(0.1f);
    }

    void Search(string name)
    {
        Tap("searchButton");
        Tap("searchInputField", name);
        Assert.True(Wait(() => App.CurrentScreen is PlayerProfileScreen profile && profile.Player.GetFullName().Contains(name), 20), App.Render());
    }

    void UnlockThroughThePaywall(int playerId)
    {
        Assert.True(Wait(() => App.CurrentDialog is PaywallDialog), App.Render());
        TapLine(App.Render().Split('\n').Last(l => l.Contains("useTokensBtn")));   // the dialog's, below the screen's locked tabs
        Assert.True(Wait(() => App.Game.IsFreePlayer(playerId) && App.CurrentDialog == null), App.Render());
        App.Run(0.5f);
    }

    [Fact]
    public void ALockedPlayerIsUnlockedThroughThePaywallThenComparedWithAPlayerFoundInTheSearchTab()
    {
        StartAtHome();
        Search("Ashworth");
        Search("Thornbury");
        Tap("compareButton");
        UnlockThroughThePaywall(100004);
        // The same button is tapped again because the first tap only raised the paywall; with the
        // player unlocked, it now leads to the chooser.
        Tap("compareButton");
        Assert.True(Wait(() => App.CurrentScreen is PlayerComparisonChooseScreen), App.Render());
        Assert.Contains("Recent", App.Render());
        TapRow("Search");
        Tap("searchInputField", "Pennington");
        Assert.True(Wait(() => App.Render().Contains("Marcus Pennington")), App.Render());
        TapRow("Marcus Pennington");
        UnlockThroughThePaywall(100003);
        TapRow("Marcus Pennington");
        Assert.True(Wait(() => App.CurrentScreen is PlayerComparisonScreen && App.Render().Contains("Career apps"), 20), App.Render());
        Assert.Matches("Corners\\s+\\d+\\s+\\d+", App.Render());
        Assert.Equal(0, Game.userData.profile.tokens.Balance());
    }

    void OpenAdvancedSearch()
    {
        StartAtHome();
        Tap("menuButton");
        TapRow("Advanced search");
        Assert.True(Wait(() => App.CurrentScreen is AdvancedSearchScreen), App.Render());
    }

    /// <summary>Taps an advanced search row's button, the first control under its title.</summary>
    void OpenRow(string title) => TapLine(App.Render().Split('\n').SkipWhile(l => l.Trim() != title).First(l => l.StartsWith("[")));

    [Fact]
    public void AdvancedSearchSpendsTokensAndListsThePlayersOfTheChosenPositions()
    {
        OpenAdvancedSearch();
        OpenRow("Position");
        Tap("button: ST");
        Tap("button: AMC");
        Tap("searchButton");
        Assert.True(Wait(() => App.CurrentScreen is AdvancedSearchResultsScreen && App.Render().Contains("Rafa Duarte"), 20), App.Render());
        string results = App.Render();
        Assert.Contains("Henri Delacourt", results);
        Assert.Contains("BRA, Harbourside Rovers, ST", results);
        Assert.DoesNotContain("Callum Thornbury", results);
        // Set against the balance of 10 left by a refused search, this two-position search has
        // cost 3 tokens.
        Assert.Equal(7, Game.userData.profile.tokens.Balance());
    }

    [Fact]
    public void TheNationSelectorStepsOnFromTheFirstNationPickedInTheListAfterTheLast()
    {
        OpenAdvancedSearch();
        OpenRow("Nationality");
        foreach (string nation in new[] { "Spain", "Brazil" })
        {
            Tap("listButton");
            Assert.True(Wait(() => App.CurrentDialog is NationsListDialog), App.Render());
            string[] lines = App.Render().Split('\n');
            // The dialog renders after the screen, so the last line that equals the nation is the
            // dialog's own, and the line just above it carries that row's control number.
            TapLine(lines[Array.FindLastIndex(lines, l => l.Trim() == nation) - 1]);   // the dialog's row
            Assert.True(Wait(() => App.CurrentDialog == null && App.Render().Contains("lessButton\n  " + nation)), App.Render());
        }
        Tap("moreButton");
        Assert.Contains("lessButton\n  England", App.Render());
    }

    [Fact]
    public void AnInvalidNameIsRefusedAndSpendsNoTokens()
    {
        OpenAdvancedSearch();
        // A single letter falls short of the three-characters-per-word minimum, so the search must
        // be refused before any tokens are spent.
        Tap("inputField", "A");
        Tap("searchButton");
        Assert.True(Wait(() => App.CurrentDialog is GenericDialog), App.Render());
        Assert.Contains("Please enter at least 3 characters per word.", App.Render());
        App.Run(1);
        Assert.IsType<AdvancedSearchScreen>(App.CurrentScreen);
        Assert.Equal(10, Game.userData.profile.tokens.Balance());
    }
}
