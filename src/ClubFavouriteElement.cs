/*
 * A club row with club-coloured logo block and a favourite button that, after a confirmation
 * dialog, removes the club from the user's main or favourite clubs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClubFavouriteElement : ClubElementBase
{
    [SerializeField] private Image logoBlock;
    [SerializeField] private Button favouriteButton;

    public override void Init(Game game, Club club, ClubElementCallback onClickCallback = null)
    {
        base.Init(game, club, onClickCallback);

        UiUtilities.AddClubColoursToClubLogoBlock(club, logoBlock);

        favouriteButton.onClick.AddListener(OnFavouriteClicked);

        // This runs after base.Init has set the club name text, so the flag is placed against the
        // final text.
        UiUtilities.ShowIconAfterText(nationFlag.rectTransform, textClubName);
    }
        
    private void OnFavouriteClicked()
    {
        // The favourite button does nothing unless the club is currently the user's main or a
        // favourite club.
        if (IOHelper.IsUserMainOrFavouriteClub(Game.userData, club.ClubID))
        {
            UiUtilities.ShowFavouriteClubConfirmationDialog(club, game.UiManager, Singleton<LocalisationManager>.Instance.GetFavouritesString("RemoveClubConfirmation"), () => 
            {
                // The false argument here differs from ClubFavouriteItem, which passes true for
                // the same removal.
                game.RemoveFavouriteClub(club.ClubID, false);
            });
        }
    }

    protected override void OnDestroy()
    {
        favouriteButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
