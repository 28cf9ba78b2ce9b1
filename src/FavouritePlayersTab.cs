/*
 * Shows the user's favourite players as a list, or an empty-state panel when there are none.
 * PopulatePlayers runs on Init and on Refresh, each time destroying any earlier empty panel first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class FavouritePlayersTab : GenericListTab
{
    private List<Player> favouritePlayersList;
    private NoFavouritesContent noFavouritesContent;

    public override void Init()
    {
        base.Init();

        PopulatePlayers();
    }

    private void PopulatePlayers()
    {
        favouritePlayersList = new List<Player>();
        // A null favourites list is replaced by an empty one, which leads to the empty-state
        // branch. Otherwise the field refers to the user data list itself.
        if (Game.userData.favouritePlayers != null)
        {
            favouritePlayersList = Game.userData.favouritePlayers;
        }

        if (noFavouritesContent != null)
        {
            UnityEngine.Object.Destroy(noFavouritesContent.gameObject);
            noFavouritesContent = null;
        }

        if (favouritePlayersList.Count > 0)
        {
            scrollRectNested.gameObject.SetActive(true);
            SetPlayers(favouritePlayersList);
        }
        else
        {
            UnityEngine.GameObject prefab = game.PrefabPool.GetPrefab("UI/Screens/Favourites/NoFavouritesContent");
            UnityEngine.GameObject element = UnityEngine.Object.Instantiate(prefab);
            element.transform.SetParent(contentContainer, false);
            noFavouritesContent = element.GetComponent<NoFavouritesContent>();
            noFavouritesContent.Init(true);

            // The list area is hidden while the empty panel shows, and it is turned back on in the
            // other branch.
            scrollRectNested.gameObject.SetActive(false);
        }
    }

    protected override void AddPlayers(List<Player> players)
    {
        foreach (var element in players)
        {
            var playerElement = UiUtilities.AddPlayerFavouriteItem(game, element, elementsParent, scrollRectNested);
            elementsList.Add(playerElement);
        }
    }

    public override void Refresh()
    {
        base.Refresh();

        PopulatePlayers();
    }
}
