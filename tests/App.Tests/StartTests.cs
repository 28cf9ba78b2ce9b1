/// <summary>
/// Runs the app from its first launch: the first-time flow to home, a start that skips it, and the
/// dialogs loading shows when the backend cannot be reached or an update is forced. Each failure
/// case sets its environment variable before App.Load.
/// </summary>
public class StartTests : AppTest
{
    [Fact]
    public void FirstRunGoesThroughTheFirstTimeFlowToHomeAndTheNextStartSkipsIt()
    {
        Start<FtueChooseFavouritesScreen>();
        Assert.True(Wait(() => App.Render().Contains("Harbourside Rovers")), App.Render());
        Tap("button");                       // a suggested club
        Tap("chooseButton");
        Assert.True(Wait(() => App.Render().Contains("Choose your favourite player")), App.Render());
        Tap("button");                       // a suggested player
        Tap("chooseButton");
        Assert.True(Wait(() => App.CurrentScreen is FtueEnableNotificationsScreen), App.Render());
        Tap("allowNotificationsButton");
        Assert.True(Wait(() => App.CurrentScreen is FtueKeyFeaturesScreen), App.Render());
        Tap("skipButton");
        Assert.True(Wait(() => App.CurrentScreen is HomeScreenNew, 20), App.Render());
        Assert.Contains("Trending", App.Render());

        Start<HomeScreenNew>();
        // The second start lands on home directly and keeps the one player chosen in the flow.
        Assert.Single(Game.userData.favouritePlayers);
    }

    [Fact]
    public void SkippingTheFirstTimeFlowReachesHome() => StartAtHome();

    [Fact]
    public void WithoutTheBackendTheConnectionErrorDialogShowsAndRetries()
    {
        Environment.SetEnvironmentVariable("SERVER_STANDIN", "http://127.0.0.1:9");
        App.Load();
        Assert.True(Wait(() => App.CurrentDialog is GenericDialog), App.Render());
        Assert.Contains("Cannot connect", App.Render());
        DialogBase first = App.CurrentDialog;
        Tap("button");                       // try again: loading runs again and fails again
        // Comparing against the first instance tells a new failure dialog apart from the one
        // already open.
        Assert.True(Wait(() => App.CurrentDialog is GenericDialog && App.CurrentDialog != first), App.Render());
    }

    [Fact]
    public void ARouterWithNoRuleForcesAnUpdate()
    {
        Environment.SetEnvironmentVariable("STANDIN_FORCE_UPDATE", "1");
        try
        {
            App.Load();
            Assert.True(Wait(() => App.CurrentDialog is GenericDialog), App.Render());
            Assert.Contains("Update required", App.Render());
            // The dialog stops the app on the loading screen, and home is not reached.
            Assert.IsType<LoadingScreen>(App.CurrentScreen);
        }
        finally { Environment.SetEnvironmentVariable("STANDIN_FORCE_UPDATE", null); }
    }
}
