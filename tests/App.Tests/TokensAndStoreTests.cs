/*
 * Checks tokens, rewarded videos, player unlocks, the unlocked-players countdowns, the store and
 * ads, reading the balance through Tokens and the footer through FooterRoom. OpenProfile returns
 * to home when needed and opens a player from a home row, so tests can open several profiles in
 * turn. Tests that change a purchase or an environment variable reset it in finally so later tests
 * start from the default state. PrintedBy captures what a single action prints.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class TokensAndStoreTests : AppTest
{
    static int Tokens => Game.userData.profile.tokens.Balance();

    void OpenProfile(string name)
    {
        // A single Back is expected to reach home from the profile opened before.
        if (!(App.CurrentScreen is HomeScreenNew)) App.Back();
        Assert.True(Wait(() => App.CurrentScreen is HomeScreenNew && App.Render().Contains(name)), App.Render());
        TapRow(name);
        Assert.True(Wait(() => App.CurrentScreen is PlayerProfileScreen && App.Render().Contains("Overview")), App.Render());
        // Half a second lets the profile settle before the next tap.
        App.Run(0.5f);
    }

    /// <summary>How far the footer has grown past its own height.</summary>
    float FooterRoom()
    {
        // The footer fields are private, so they are read by reflection; a renamed field makes
        // GetField return null, and the call then throws.
        object Field(string name) => typeof(UIManager).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(App.UiManager);
        // The values seen in these tests are 95 with the banner and 0 with ads removed.
        return ((LayoutElement)Field("footerLayoutElement")).minHeight - (float)Field("footerDefaultHeight");
    }

    [Fact]
    public void TheHeaderVideoCreditsTokensAndCountsTheDay()
    {
        StartAtHome();
        // The balance renders on the line just above control [1], the video button, and one video
        // moves it from 10 to 12.
        Assert.True(Wait(() => App.Render().Contains("10\n[1] button watchRewardedVideoButton")), App.Render());
        Tap("watchRewardedVideoButton");
        Assert.True(Wait(() => App.Render().Contains("12\n[1] button watchRewardedVideoButton")), App.Render());
        Assert.Equal(1, Game.userData.profile.rewardedVideosWatchedToday);
    }

    [Fact]
    public void TheVideoButtonGoesAtTheDailyLimitAndComesBackOnAnotherDay()
    {
        StartAtHome();
        Assert.True(Wait(() => App.Render().Contains("watchRewardedVideoButton")), App.Render());
        UserProfile profile = Game.userData.profile;
        profile.rewardedVideosTodayString = StringUtilities.GetTodayUtcDate();
        // Fifty videos on today's date hide the button, and an earlier date counts as another day
        // and brings it back.
        profile.rewardedVideosWatchedToday = 50;
        Assert.True(Wait(() => !App.Render().Contains("watchRewardedVideoButton")), App.Render());
        profile.rewardedVideosTodayString = "01/01/2000";
        Assert.True(Wait(() => App.Render().Contains("watchRewardedVideoButton")), App.Render());
    }

    [Fact]
    public void TokensUnlockAPlayerOnHisTabAndFromThePaywallAndHisTabsOpen()
    {
        StartAtHome();
        OpenProfile("Villanueva");
        Assert.DoesNotContain("Technique", App.Render());
        Tap("Unlock player with 5");
        Assert.True(Wait(() => App.Render().Contains("Technique") && App.Render().Contains("23 hours")), App.Render());
        // Unlocking costs 5 of the starting 10 tokens, leaving 5, and the paywall unlock below
        // spends the rest.
        Assert.Equal(5, Tokens);

        OpenProfile("Hausmann");
        Tap("compareButton");
        Assert.True(Wait(() => App.CurrentDialog is PaywallDialog), App.Render());
        TapRow("Unlock player with 5", last: true);
        Assert.True(Wait(() => App.CurrentDialog == null && App.Render().Contains("23 hours") && Tokens == 0), App.Render());
        Assert.Equal(2, Game.userData.freePlayers.Count);
    }

    [Fact]
    public void WithTooFewTokensTheVideoIsOfferedAndAPlayerStaysLockedUntilItsCreditsCoverThePrice()
    {
        StartAtHome();
        foreach (string name in new[] { "Villanueva", "Hausmann" })
        {
            OpenProfile(name);
            Tap("Unlock player with 5");
            Assert.True(Wait(() => App.Render().Contains("23 hours")), App.Render());
        }
        // The two unlocks above spend all 10 tokens, so Delacourt starts at 0.
        OpenProfile("Delacourt");
        // Each video adds 2 tokens, giving 2 and then 4, both below the price of 5; the third
        // video makes 6, unlocks him and leaves 1.
        foreach (int balance in new[] { 2, 4 })
        {
            Tap("Unlock player by watching a video");
            Assert.True(Wait(() => Tokens == balance && !App.UiManager.IsShowingLoadingDialog()), App.Render());
            Assert.DoesNotContain("23 hours", App.Render());
        }
        Tap("Unlock player by watching a video");
        Assert.True(Wait(() => App.Render().Contains("23 hours") && App.Render().Contains("Technique")), App.Render());
        Assert.Equal(1, Tokens);
    }

    [Fact]
    public void UnlockedPlayersShowTheirCountdownsAndAnExpiredOneLeavesTheList()
    {
        StartAtHome();
        OpenProfile("Villanueva");
        Tap("Unlock player with 5");
        Assert.True(Wait(() => Tokens == 5 && !App.UiManager.IsShowingLoadingDialog()), App.Render());
        Environment.SetEnvironmentVariable("STANDIN_FREE_PLAYER_HOURS", "0.002");   // 7.2 seconds
        // Only Hausmann's unlock gets the short duration, and finally clears it before the later
        // opens.
        try
        {
            OpenProfile("Hausmann");
            Tap("Unlock player with 5");
            Assert.True(Wait(() => Tokens == 0 && !App.UiManager.IsShowingLoadingDialog()), App.Render());
        }
        finally { Environment.SetEnvironmentVariable("STANDIN_FREE_PLAYER_HOURS", null); }
        Tap("menuButton");
        TapRow("Unlocked players");
        // A seconds countdown shows that Hausmann's short unlock is listed.
        Assert.True(Wait(() => App.CurrentScreen is FreePlayersScreen && App.Render().Contains(" sec\n")), App.Render());
        // Villanueva's countdown sits three lines above his name.
        Assert.Matches("23 hours 59 min\n.*\n.*\n  Mateo Villanueva", App.Render());
        Assert.Contains("Felix Hausmann", App.Render());
        // Once Hausmann's 7.2 seconds run out he leaves the list, while Villanueva stays.
        Assert.True(Wait(() => !App.Render().Contains("Felix Hausmann")), App.Render());
        Assert.Contains("Mateo Villanueva", App.Render());
    }

    [Fact]
    public void TheStoreListsThePricesRestoresNothingAndOpensTheFontLicenceAndTheLegalLinks()
    {
        StartAtHome();
        Tap("menuButton");
        TapRow("Subscribe");
        Assert.True(Wait(() => App.CurrentScreen is StoreScreen), App.Render());
        string store = App.Render();
        foreach (string price in new[] { "£19.99", "£6.99", "£2.99", "Save 44%", "Save 22%" }) Assert.Contains(price, store);
        // PrintedBy returns only what the action prints, so the restore message is checked on its
        // own.
        Assert.Contains("[IAP] restore asked: nothing to restore", PrintedBy(() => { Tap("restoreTransactionsButton"); App.Run(0.5f); }));
        Assert.False(App.Game.IsUserSubscribed());
        Assert.Equal("OpenURL: http://www.publisher.example/Privacy", PrintedBy(() => Tap("legalInfo", "Privacy Policy")).Trim());
        Assert.Equal("OpenURL: http://www.publisher.example/Terms-and-Conditions", PrintedBy(() => Tap("legalInfo", "Terms and Conditions")).Trim());
        Tap("fontButton");
        Assert.True(Wait(() => App.CurrentDialog is FontLicenseDialog), App.Render());
    }

    [Fact]
    public void APurchaseTheStoreRefusesLeavesTheAppUnsubscribed()
    {
        StartAtHome();
        Tap("menuButton");
        TapRow("Subscribe");
        Assert.True(Wait(() => App.CurrentScreen is StoreScreen), App.Render());
        // The purchase is asked for but the store refuses it, so the subscription, the ad removal
        // and the video button all stay unchanged.
        Assert.Contains("[IAP] purchase asked: fantasy.football.manager.database.yearly_sub", PrintedBy(() => { Tap("annualButton"); App.Run(0.5f); }));
        Assert.False(App.Game.IsUserSubscribed());
        Assert.False(Game.userData.preferencesData.removedAds);
        Assert.Contains("watchRewardedVideoButton", App.Render());
    }

    [Fact]
    public void TheBannerTakesFooterRoomAndAnInterstitialFollowsEveryEleventhProfile()
    {
        string start = PrintedBy(StartAtHome);
        Assert.Contains("[Ads] showing seltadex_banner", start);
        Assert.Equal(95, FooterRoom());
        int shown = 0;
        // Eleven profiles are opened in turn: the first ten show no interstitial and the eleventh
        // shows one, so shown stays 0 for i from 0 to 9 and becomes 1 at i = 10.
        for (int i = 0; i < 11; i++)
        {
            shown += Regex.Matches(PrintedBy(() => OpenProfile("Villanueva")), "showing seltadex_interstitial").Count;
            Assert.Equal(i < 10 ? 0 : 1, shown);
        }
        // The interstitial leaves the banner's footer room as it was.
        Assert.Equal(95, FooterRoom());
    }

    [Fact]
    public void APurchaseFoundAtStartRemovesAdsAndWithoutItTheNextStartEnablesThem()
    {
        // The purchase with its receipt is found at start, and finally clears it so the next start
        // finds none.
        StandInStore.SetPurchased("fantasy.football.manager.database.yearly_sub", "a receipt");
        try
        {
            StartAtHome();
            Assert.True(Wait(() => App.Game.IsUserSubscribed() && !App.Render().Contains("watchRewardedVideoButton")), App.Render());
            Assert.Equal(0, FooterRoom());
        }
        finally { StandInStore.SetPurchased("fantasy.football.manager.database.yearly_sub", null); }
        Start<HomeScreenNew>();
        // Without the purchase the app unsubscribes and the banner takes back its 95.
        Assert.True(Wait(() => !App.Game.IsUserSubscribed() && FooterRoom() == 95), App.Render());
        Assert.False(Game.userData.preferencesData.removedAds);
    }
}
