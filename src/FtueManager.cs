/*
 * Runs the first-run flow as a fixed sequence of steps, showing one screen per step and storing
 * the club and player lists that arrive for those screens. Each GoToNextStep call moves
 * CurrentStep one enum value forward and opens that step's screen. The call made while on the last
 * step instead marks the flow as seen, saves user data and starts normal loading. Init must run
 * first, since screens are shown through the stored game.
 */
using System.Collections.Generic;

public sealed class FtueManager
{
    private Game game;

    #region Enums

    /// <summary>
    /// Member order is the flow order, because GoToNextStep advances by adding 1 to the integer
    /// value; inserting or reordering members changes which screen follows which.
    /// </summary>
    public enum FtueSteps
    {
        None,
        ChooseFavouriteClub,
        ChooseFavouritePlayers,
        EnableNotifications,
        KeyFeatures
    }

    #endregion

    #region Getters/Setters

    public FtueSteps CurrentStep { get; private set; }

    public int FavouriteClubSelectedId { get; set; }
    public int FavouritePlayerSelectedId { get; set; }

    public bool ReceivedSuggestedClubs { get; private set; }
    public List<Club> SuggestedClubs { get; private set; }

    public bool ReceivedPopularClubs { get; private set; }
    public List<Club> PopularClubs { get; private set; }

    public bool ReceivedSuggestedPlayers { get; private set; }
    public List<Player> SuggestedPlayers { get; private set; }

    public bool ReceivedPopularPlayers { get; private set; }
    public List<Player> PopularPlayers { get; private set; }

    #endregion

    public void Init(Game game)
    {
        this.game = game;
        this.CurrentStep = FtueSteps.None;

        ReceivedSuggestedClubs = false;
        ReceivedPopularClubs = false;
        ReceivedSuggestedPlayers = false;
        ReceivedPopularPlayers = false;
    }

    /// <summary>
    /// Each Receive* method sets its flag even for a null or empty list, so the flag means a reply
    /// arrived, not that it holds items.
    /// </summary>
    public void ReceiveSuggestedClubs(List<Club> clubs)
    {
        ReceivedSuggestedClubs = true;
        SuggestedClubs = clubs;
    }

    public void ReceivePopularClubs(List<Club> clubs)
    {
        ReceivedPopularClubs = true;
        PopularClubs = clubs;
    }

    public void ReceiveSuggestedPlayers(List<Player> players)
    {
        ReceivedSuggestedPlayers = true;
        SuggestedPlayers = players;
    }

    public void ReceivePopularPlayers(List<Player> players)
    {
        ReceivedPopularPlayers = true;
        PopularPlayers = players;
    }

    public void GoToNextStep()
    {
        switch (CurrentStep)
        {
            case FtueSteps.KeyFeatures:
                OnFtueFinished();
                break;
            default:
                // From None the first call lands on ChooseFavouriteClub. Club and player choice
                // share one screen, which tells them apart by the step passed to its Init. If the
                // shown screen is not of the cast type, 'as' gives null and the Init call throws.
                CurrentStep = (FtueSteps)((int)CurrentStep + 1);
                switch (CurrentStep)
                {
                    case FtueSteps.ChooseFavouriteClub:
                    case FtueSteps.ChooseFavouritePlayers:

                        FtueChooseFavouritesScreen chooseFavouritesScreen = game.UiManager.ShowFtueScreen("UI/Screens/Ftue/FtueChooseFavouritesScreen") as FtueChooseFavouritesScreen;
                        chooseFavouritesScreen.Init(game, CurrentStep);

                        break;

                    case FtueSteps.EnableNotifications:

                        FtueEnableNotificationsScreen enableNotificationsScreen = game.UiManager.ShowFtueScreen("UI/Screens/Ftue/FtueEnableNotificationsScreen") as FtueEnableNotificationsScreen;
                        enableNotificationsScreen.Init(game);

                        break;

                    case FtueSteps.KeyFeatures:

                        FtueKeyFeaturesScreen keyFeaturesScreen = game.UiManager.ShowFtueScreen("UI/Screens/Ftue/FtueKeyFeaturesScreen") as FtueKeyFeaturesScreen;
                        keyFeaturesScreen.Init(game);

                        break;
                }
                break;
        }
    }

    /// <summary>
    /// The seen flag is saved before the UI parent is disabled and loading starts; CurrentStep
    /// stays at KeyFeatures.
    /// </summary>
    public void OnFtueFinished()
    {
        Game.userData.profile.seenFtue = true;
        IOHelper.SaveUserData(Game.userData);

        game.UiManager.DisableFtueParent();

        this.game.StartLoadingAfterFtue();
    }
}
