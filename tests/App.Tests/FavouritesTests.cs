/*
 * Drives the app through search, the profile's favourite button and the favourites screen, then
 * checks the favourite players and clubs saved in Game.userData. Open and Favourite are the shared
 * steps: a search whose single match opens a profile, then a favourite tap that is awaited through
 * a condition on the saved data. The club tests depend on the first favourited club becoming the
 * main one. Swap records a swap's progress by polling its step until the step reaches NONE.
 */
using System.Text.RegularExpressions;
using Step = Game.SwapMainFavouriteClubProcess;

public class FavouritesTests : AppTest
{
    /// <summary>
    /// Waits for either profile type, so the name must match one player or one club closely enough
    /// for the search to open that profile directly.
    /// </summary>
    void Open(string name)
    {
        Tap("searchButton");
        Tap("searchInputField", name);
        Assert.True(Wait(() => App.CurrentScreen is PlayerProfileScreen || App.CurrentScreen is ClubProfileScreen), App.Render());
    }

    /// <summary>
    /// The done condition is the only wait after the tap, so it must name the user-data change the
    /// favourite makes, such as a count or a club id.
    /// </summary>
    void Favourite(string name, Func<bool> done)
    {
        Open(name);
        Tap("favouriteButton");
        Assert.True(Wait(done), App.Render());
    }

    [Fact]
    public void FavouritePlayersAreAddedSavedAtTheNextStartAndRemoved()
    {
        StartAtHome();
        Favourite("Villanueva", () => Game.userData.favouritePlayers.Count == 1);
        File.Delete(Path.Combine(UnityEngine.Application.persistentDataPath, "device_id"));   // a device the server doesn't know
        // Restarting must keep the first favourite, otherwise the count after the next favourite
        // would be 1, not 2.
        Start<HomeScreenNew>();
        Favourite("Duarte", () => Game.userData.favouritePlayers.Count == 2);
        Tap("favouritesButton");
        Assert.True(Wait(() => App.Render().Contains("Mateo Villanueva") && App.Render().Contains("Rafa Duarte")), App.Render());
        // Counts down from 1 to 0: each pass removes one favourite and waits until that many
        // remain, so two removals are made in all.
        for (int left = 1; left >= 0; left--)
        {
            Tap("removeButton");
            Tap("buttonOk");
            Assert.True(Wait(() => Game.userData.favouritePlayers.Count == left), App.Render());
        }
        Assert.True(Wait(() => App.Render().Contains("You have no favourite players")), App.Render());
        Tap("favouritesButton");   // refreshes the open screen, which keeps one placeholder
        // Exactly one match shows that the refresh did not add a second placeholder.
        Assert.Single(Regex.Matches(App.Render(), "You have no favourite players"));
    }

    [Fact]
    public void TheFirstFavouriteClubIsTheMainClubAndMyClubSwapsIt()
    {
        StartAtHome();
        // Harbourside is the first club, so it becomes the main club with id 5001, and Millbrook
        // then joins the other favourites.
        Favourite("Harbourside", () => IOHelper.GetUserMainFavouriteClubId(Game.userData) == 5001);
        Favourite("Millbrook", () => IOHelper.IsUserFavouriteClub(Game.userData, 5002));
        Tap("favouritesButton");
        Tap("myClubButton");
        Tap("buttonOk");
        // The swap counts as done only when the dialog has closed, Millbrook is the main club and
        // Harbourside is kept as an ordinary favourite.
        Assert.True(Wait(() => App.CurrentDialog == null && IOHelper.GetUserMainFavouriteClubId(Game.userData) == 5002 && IOHelper.IsUserFavouriteClub(Game.userData, 5001)), App.Render());
        Tap("removeButton");                 // the main club's
        Tap("buttonOk");
        Assert.True(Wait(() => !IOHelper.HasUserMainFavouriteClubs(Game.userData)), App.Render());
        Assert.Contains("Harbourside Rovers", App.Render());
    }

    [Fact]
    public void RecommendedPlayersFollowTheFavouritesAndLeaveThemOut()
    {
        StartAtHome();
        Assert.DoesNotContain("Recommended", App.Render());
        Favourite("Villanueva", () => Game.userData.favouritePlayers.Count == 1);
        Favourite("Duarte", () => Game.userData.favouritePlayers.Count == 2);   // each is like the other
        Tap("homeButton");
        Assert.True(Wait(() => App.Render().Contains("Recommended")), App.Render());
        Assert.NotEmpty(App.Game.RecommendedPlayersDisplay);
        // Players already favourited must not be offered back as recommendations.
        Assert.DoesNotContain(App.Game.RecommendedPlayersDisplay, p => p.StaffID == 100020 || p.StaffID == 100005);
    }

    [Fact]
    public void TheSwapStepsThroughItsRepliesInOrder()
    {
        StartAtHome();
        Favourite("Harbourside", () => IOHelper.HasUserMainFavouriteClubs(Game.userData));
        Favourite("Millbrook", () => IOHelper.HasUserFavouriteClubs(Game.userData));
        // With a main club and one other favourite, both clubs are removed and then both are added
        // back swapped, so each reply advances the step once: two removes, two adds, then NONE.
        Assert.Equal(new[] { Step.REMOVES_REQUESTED, Step.ONE_REMOVE_RECEIVED, Step.TWO_REMOVES_RECEIVED, Step.ADDS_REQUESTED, Step.ONE_ADD_RECEIVED, Step.TWO_ADDS_RECEIVED, Step.NONE }, Swap(5002));
        Assert.True(Wait(() => IOHelper.GetUserMainFavouriteClubId(Game.userData) == 5002 && IOHelper.IsUserFavouriteClub(Game.userData, 5001)), App.Render());

        App.Game.RemoveFavouriteClub(5002);  // no main club: one remove and one add
        Assert.True(Wait(() => !IOHelper.HasUserMainFavouriteClubs(Game.userData)), App.Render());
        // Only one club is left, so the swap needs just one remove and one add.
        Assert.Equal(new[] { Step.REMOVES_REQUESTED, Step.ONE_REMOVE_RECEIVED, Step.ADDS_REQUESTED, Step.ONE_ADD_RECEIVED, Step.NONE }, Swap(5001));
        Assert.True(Wait(() => IOHelper.GetUserMainFavouriteClubId(Game.userData) == 5001 && !IOHelper.HasUserFavouriteClubs(Game.userData)), App.Render());
    }

    List<Step> Swap(int clubId)
    {
        // Wait polls the step repeatedly, and a value is appended only when it differs from the
        // last one, so each run of equal steps appears once. A swap that never reaches NONE leaves
        // the list without its final NONE, and the caller's Assert.Equal then fails.
        var steps = new List<Step>();
        App.Game.SwapMainFavouriteClub(clubId);
        Wait(() =>
        {
            Step now = App.Game.SwapMainFavouriteClubStep;
            if (steps.Count == 0 || steps[^1] != now) steps.Add(now);
            return now == Step.NONE;
        });
        return steps;
    }
}
