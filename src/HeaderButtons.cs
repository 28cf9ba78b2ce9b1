/*
 * Drives a header's favourite and share buttons for whichever player or club is being shown. Init
 * wires both click handlers and stores the game, and it must run before SetPlayer or SetClub,
 * because those read the game's sprite pool. They store the subject, pick the filled or outlined
 * favourite sprite from the user's saved data, and show the share button only for a non-null
 * player. A favourite click either opens a confirmation dialog, whose callback swaps the icon and
 * updates the game, or shows a limit-reached message. Share builds a short-lived card object for
 * the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeaderButtons : WidgetBase
{
    protected Game game;
    /// <summary>
    /// SetClub does not clear player, and SetPlayer does not clear club. OnFavouriteClicked tests
    /// club first, so once a club has been set it takes precedence over any player set later.
    /// </summary>
    protected Club club;
    protected Player player;

    [SerializeField]
    Button favouriteButton;

    [SerializeField]
    Image favouriteIcon;

    [SerializeField]
    Button shareButton;

    [SerializeField]
    Image shareIcon;

    public void Init(Game game)
    {
        this.game = game;

        favouriteButton.onClick.AddListener(OnFavouriteClicked);
        shareButton.onClick.AddListener(OnShareClicked);

        UiUtilities.AddShareIcon(shareIcon, game.SpritePool);
    }

    public void SetPlayer(Player player)
    {
        this.player = player;

        // Check if the player is in the favourite player list.
        if (player != null)
        {
            // When player is null the favourite icon keeps its previous sprite, and only the share
            // button is hidden.
            if (IOHelper.IsPlayerInFavouritePlayersList(Game.userData, player.StaffID))
            {
                favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites");
            }
            else
            {
                favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites-off");
            }
        }

        EnableShareButton(player != null);
    }


    public void SetClub(Club club)
    {
        this.club = club;

		// Check if the club is the user's main or a favourite club.
		if (club != null)
        {
            if (IOHelper.IsUserMainOrFavouriteClub(Game.userData, club.ClubID))
            {
                favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites");
            }
            else
            {
                favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites-off");
            }
        }

		// Share stays hidden for clubs because OnShareClicked only acts when a player is present.
		EnableShareButton(false);
    }

    public void EnableShareButton(bool enable)
    {
        shareButton.gameObject.SetActive(enable);
    }

    private void OnFavouriteClicked()
    {
        if (club != null)
        {
            // Each favourite click has three outcomes: already a favourite leads to a remove
            // confirmation; room left leads to an add confirmation; otherwise a maximum-reached
            // dialog with no change.
            if (IOHelper.IsUserMainOrFavouriteClub(Game.userData, club.ClubID))
            {
                UiUtilities.ShowFavouriteClubConfirmationDialog(club, game.UiManager, Singleton<LocalisationManager>.Instance.GetFavouritesString("RemoveClubConfirmation"),
                () =>
                {
                    // The lambda reads the club field when the user confirms, not when the dialog
                    // opened, so it uses whatever club is current at that moment.
                    OnRemoveFavouriteClub(club.ClubID);
                });
            }
            else if(IOHelper.CanUserAddMainOrFavouriteClub(Game.userData))
            {
                UiUtilities.ShowFavouriteClubConfirmationDialog(club, game.UiManager, Singleton<LocalisationManager>.Instance.GetFavouritesString("AddClubConfirmation"),
                () =>
                {
                    OnSelectFavouriteClub(club.ClubID);
                });
            }
            else
            {
                game.UiManager.ShowGenericDialog(Singleton<LocalisationManager>.Instance.GetFavouritesString("FavouriteClubs"), Singleton<LocalisationManager>.Instance.GetFavouritesString("MaxFavouriteClubs"), Singleton<LocalisationManager>.Instance.GetGenericString("Ok"));
            }
        }
        else if (player != null)
        {
            // Check if the player is in the favourite player list.
            if (IOHelper.IsPlayerInFavouritePlayersList(Game.userData, player.StaffID))
            {
                UiUtilities.ShowFavouritePlayerConfirmationDialog(player, game.UiManager, Singleton<LocalisationManager>.Instance.GetFavouritesString("RemovePlayerConfirmation"),
                () =>
                {
                    OnRemoveFavouritePlayer(player.StaffID);
                });
            }
            else if(IOHelper.CanUserAddFavouritePlayer(Game.userData))
            {
                UiUtilities.ShowFavouritePlayerConfirmationDialog(player, game.UiManager, Singleton<LocalisationManager>.Instance.GetFavouritesString("AddPlayerConfirmation"),
                () =>
                {
                    OnSelectFavouritePlayer(player.StaffID);
                });
            }
            else
            {
                game.UiManager.ShowGenericDialog(Singleton<LocalisationManager>.Instance.GetFavouritesString("FavouritePlayers"), Singleton<LocalisationManager>.Instance.GetFavouritesString("MaxFavouritePlayers"), Singleton<LocalisationManager>.Instance.GetGenericString("Ok"));
            }
        }
    }

    private void OnRemoveFavouriteClub(int clubId)
    {
        // The icon changes immediately, before the game call, and nothing shown here reverts it.
        favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites-off");
        game.RemoveFavouriteClub(clubId, false);
    }

    private void OnSelectFavouriteClub(int clubId)
    {
        favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites");
        game.SelectFavouriteClub(clubId);
    }

    private void OnRemoveFavouritePlayer(int playerId)
    {
        favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites-off");
        game.RemoveFavouritePlayer(playerId, false);
    }

    private void OnSelectFavouritePlayer(int playerId)
    {
        favouriteIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-favourites");
        game.AddFavouritePlayer(playerId);
    }

    private void OnShareClicked()
    {
        // Instantiate Share prefab for player card
        if (player != null)
        {
            GameObject shareCardPrefab = game.PrefabPool.GetPrefab("UI/Share/ShareCards");
            // A fresh instance is created on every click, so repeated clicks produce separate
            // cards. Each one is removed by its own delayed destroy.
            GameObject shareCardIns = Object.Instantiate(shareCardPrefab);
            CardCreator cardCreator = shareCardIns.GetComponent<CardCreator>();

            cardCreator.CreatePlayerCard(game, player);

            // Destroy prefab instance after sharing.
            Object.Destroy(shareCardIns, 1f);
        }
    }

    protected override void OnDestroy()
    {
        // Both buttons get their listeners through AddListener in Init, so clearing them here
        // drops the handlers before the base teardown runs.
        favouriteButton.onClick.RemoveAllListeners();
        shareButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }

}
