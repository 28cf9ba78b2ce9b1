/*
 * Runs settings, the first-run notification choice, share links, native sharing and backend events
 * through the app, then checks what is saved, rendered or printed. TapRow and Tap move through the
 * screens, Wait polls until the expected screen or text appears, and Printed holds the output
 * where share, event and notification lines appear. Some tests delete saved files or restart with
 * Start to show what survives a new launch.
 */
using TMPro;
using UnityEngine;
using UTNotifications;

public class PreferencesAndLinksTests : AppTest
{
    [Fact]
    public void ChosenCurrencyAndUnitsAreSavedToTheBackendAndShownOnProfiles()
    {
        StartAtHome();
        Tap("menuButton");
        TapRow("Settings");
        TapRow("Currency");
        TapRow("Euro (€)");
        TapRow("Units");
        TapRow("Imperial");
        Assert.Contains("Euro (€)", App.Render());

        // The app installed again on this device takes them from the backend.
        File.Delete(Path.Combine(Application.persistentDataPath, "UserData.fmd"));
        // With UserData.fmd gone, the currency and units seen next can only come from the backend.
        StartAtHome();
        TapRow("Rafa Duarte");
        Assert.True(Wait(() => App.Render().Contains("€156.8K p/w")), App.Render());
        // The profile's wage in euros and weight in stones and pounds show that both choices were
        // applied.
        Assert.Contains("12 st 6 lb", App.Render());
    }

    [Fact]
    public void ALanguageWithNoFileReloadsInEnglishAndLandsHome()
    {
        StartAtHome();
        Tap("menuButton");
        TapRow("Settings");
        TapRow("Language");
        TapRow("French");
        Tap("buttonOk");
        // Confirming a new language reloads the app through the loading screen.
        Assert.True(Wait(() => App.CurrentScreen is LoadingScreen), App.Render());
        Assert.True(Wait(() => App.CurrentScreen is HomeScreenNew, 20), App.Render());
        // The choice is kept even though the texts stay in English, as 'Trending' shows.
        Assert.Equal("fra", Game.userData.preferencesData.language);
        Assert.Contains("Trending", App.Render());
    }

    [Fact]
    public void RemindersWaitForAMainClubAndAClickedNotificationOpensItsPlayer()
    {
        Start<FtueChooseFavouritesScreen>();
        Tap("skipButton");
        Assert.True(Wait(() => App.Render().Contains("Choose your favourite player")), App.Render());
        Tap("skipButton");
        Assert.True(Wait(() => App.CurrentScreen is FtueEnableNotificationsScreen), App.Render());
        Tap("allowNotificationsButton");
        Assert.True(Wait(() => App.CurrentScreen is FtueKeyFeaturesScreen), App.Render());
        Tap("skipButton");
        Assert.True(Wait(() => App.CurrentScreen is HomeScreenNew, 20), App.Render());
        // With no main club after both choices were skipped, reminders 101 and 102 are scheduled.
        Assert.Equal(new[] { 101, 102 }, Manager.Instance.Scheduled.Select(n => n.id));

        // The profile opened follows the playerId entry, 100008, which renders as Henri Delacourt.
        Manager.Instance.SimulateClick(new ReceivedNotification { id = 7, userData = new Dictionary<string, string> { ["playerId"] = "100008" } });
        Assert.True(Wait(() => App.CurrentScreen is PlayerProfileScreen && App.Render().Contains("Henri Delacourt")), App.Render());
        Tap("clubButton");
        Assert.True(Wait(() => App.CurrentScreen is ClubProfileScreen), App.Render());
        Tap("favouriteButton");
        Assert.True(Wait(() => Game.userData.mainFavouriteClubs.Count == 1), App.Render());

        Start<HomeScreenNew>();
        // Once a main club exists, the next start cancels both reminders.
        Assert.Equal(new[] { 101, 102 }, Manager.Instance.Cancelled);
        Assert.Contains("\"eventname\":\"NotificationClicked\"", Printed.ToString());
    }

    [Fact]
    public void ShareLinksOpenTheirProfileAtLaunchAndWhileRunning()
    {
        StartAtHome();
        // A link given at launch opens the player, and the next call sends a club link to the
        // already running app.
        Start<PlayerProfileScreen>("https://share-app.example/dl.html?p=100008");
        Assert.True(Wait(() => App.Render().Contains("Henri Delacourt")), App.Render());
        App.Deeplinks.onDeeplink("https://share-app.example/dl.html?c=5002");
        Assert.True(Wait(() => App.CurrentScreen is ClubProfileScreen && App.Render().Contains("Millbrook Athletic")), App.Render());
    }

    [Fact]
    public void ALinkWithNoValidIdLeavesTheAppHome()
    {
        StartAtHome();
        Start<HomeScreenNew>("https://share-app.example/dl.html?p=abc");
        // Runs the app a while, so any navigation the link had started would already show.
        App.Run(2);
        Assert.IsType<HomeScreenNew>(App.CurrentScreen);
    }

    [Fact]
    public void TheShareButtonHandsNativeShareThePlayerCardWithItsLink()
    {
        StartAtHome();
        TapRow("Rafa Duarte");
        Assert.True(Wait(() => App.CurrentScreen is PlayerProfileScreen), App.Render());
        Tap("shareButton");
        Assert.True(Wait(() => Printed.ToString().Contains("[NativeShare]")), App.Render());
        // The share text is the player's name followed by a dash, and the link and the attached
        // texture.png follow on the same printed line.
        Assert.Contains("[NativeShare] subject= text=Rafa Duarte - ", Printed.ToString());
        Assert.Contains("https://share-app.example/dl.html?p=100005 files=texture.png", Printed.ToString());
    }

    [Fact]
    public void TheBackendReceivesTheAppsEvents()
    {
        StartAtHome();
        Assert.True(Wait(() => App.Render().Contains("watchRewardedVideoButton")), App.Render());
        Tap("watchRewardedVideoButton");
        TapRow("Rafa Duarte");
        Assert.True(Wait(() => App.CurrentScreen is PlayerProfileScreen), App.Render());
        Tap("favouriteButton");
        string[] events = { "Game Session–Open", "ScreenVisited", "AdShown", "TokensTransaction", "PlayerEvent" };
        // Each event name must appear in the printed JSON under the eventname key, and the
        // favourite tap's event carries type player_fav.
        Assert.True(Wait(() => events.All(e => Printed.ToString().Contains("\"eventname\":\"" + e + "\""))), Printed.ToString());
        Assert.Contains("\"type\":\"player_fav\"", Printed.ToString());
    }
}
