/*
 * Shows the user's main club in its own section and other favourite clubs in the inherited list,
 * or an empty-state panel when there are none. PopulateClubs always starts with ResetClubs, which
 * destroys previously built items and the empty panel and restores default visibility, so Init and
 * Refresh can both rebuild from the current user data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class FavouriteClubsTab : GenericListTab
{
    [SerializeField]
    private RectTransform myClubParent;
    [SerializeField]
    private GameObject otherClubsObject;
    [SerializeField]
    private GameObject noOtherFavouriteClubsObject;

    private NoFavouritesContent noFavouritesContent;

    /// <summary>
    /// Holds the main-club items built outside the inherited elements list, so ResetClubs can
    /// destroy them separately.
    /// </summary>
    private List<ClubItemBase> myClubItems = new List<ClubItemBase>();

    public override void Init()
    {
        base.Init();

        PopulateClubs();
    }

    private void PopulateClubs()
    {
        ResetClubs();

        // Three outcomes: with no clubs at all, the empty panel replaces both sections. With only
        // a main club, the "no other favourites" object replaces the list. With other favourites,
        // they fill the list.
        if (!IOHelper.HasUserMainFavouriteClubs(Game.userData) && !IOHelper.HasUserFavouriteClubs(Game.userData))
        {
            // No favourite clubs
            UnityEngine.GameObject prefab = game.PrefabPool.GetPrefab("UI/Screens/Favourites/NoFavouritesContent");
            UnityEngine.GameObject element = UnityEngine.Object.Instantiate(prefab);
            element.transform.SetParent(contentContainer, false);
            noFavouritesContent = element.GetComponent<NoFavouritesContent>();
            noFavouritesContent.Init(false);

            myClubParent.parent.gameObject.SetActive(false);
            otherClubsObject.SetActive(false);
        }
        else
        {
            if (IOHelper.HasUserMainFavouriteClubs(Game.userData))
            {
                var clubItem = UiUtilities.AddClubFavouriteItem(game, IOHelper.GetUserMainFavouriteClub(Game.userData), myClubParent, scrollRectNested, false);
                myClubItems.Add(clubItem);
            }

            if (IOHelper.HasUserFavouriteClubs(Game.userData))
            {
                List<Club> favouriteClubs = IOHelper.GetUserFavouriteClubs(Game.userData);
                // A non-null but empty list adds nothing and leaves the list area visible with no
                // rows.
                if (favouriteClubs.Count > 0)
                {
                    SetClubs(favouriteClubs);
                }
            }
            else
            {
                // No other favourite clubs
                noOtherFavouriteClubsObject.SetActive(true);
                scrollRectNested.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rows are created through AddClubFavouriteItem with its last argument set to true, unlike the
    /// main-club row, and are stored in elementsList.
    /// </summary>
    protected override void AddClubs(List<Club> clubs)
    {
        foreach (var element in clubs)
        {
            var clubElement = UiUtilities.AddClubFavouriteItem(game, element, elementsParent, scrollRectNested, true);
            elementsList.Add(clubElement);
        }
    }

    /// <summary>
    /// Restores every toggled object to visible and the "no other" object to hidden, so each branch
    /// of PopulateClubs only has to hide what it needs.
    /// </summary>
    private void ResetClubs()
    {
        base.Reset();

        for (int i = 0; i < myClubItems.Count; i++)
        {
            var fi = myClubItems[i];
            UnityEngine.Object.Destroy(fi.gameObject);
        }
        myClubItems.Clear();

        noOtherFavouriteClubsObject.SetActive(false);
        scrollRectNested.gameObject.SetActive(true);
        myClubParent.parent.gameObject.SetActive(true);
        otherClubsObject.SetActive(true);

        // No favourite clubs
        if (noFavouritesContent != null)
        {
            UnityEngine.Object.Destroy(noFavouritesContent.gameObject);
            noFavouritesContent = null;
        }
    }

    public override void Refresh()
    {
        base.Refresh();

        PopulateClubs();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}
