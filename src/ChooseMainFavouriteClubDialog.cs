/*
 * Dialog that lists the user's favourite clubs, read through IOHelper from Game.userData, as club
 * search elements. Tapping one makes it the main favourite club and closes the dialog, while
 * cancel closes it unchanged.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChooseMainFavouriteClubDialog : DialogBase
{
    [SerializeField]
    private RectTransform clubsParent;

    [SerializeField]
    private Button cancelButton;

    public override void Init(Game game)
    {
        base.Init(game);

        cancelButton.onClick.AddListener(Close);

        AddClubs(IOHelper.GetUserFavouriteClubs(Game.userData));
    }

    private void AddClubs(List<Club> clubs)
    {
        foreach (var club in clubs)
        {
            UiUtilities.AddClubSearchElement(game, club, clubsParent, false, OnClubClicked);
        }
    }

    /// <summary>
    /// Receives the id of the tapped element; the swap happens before Close destroys the dialog.
    /// </summary>
    private void OnClubClicked(int clubId)
    {
        game.SwapMainFavouriteClub(clubId);
        Close();
    }

    protected override void OnDestroy()
    {
        cancelButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
