/*
 * Shows a named player list. Init sets the title, requests the list's players, shows a loading
 * dialog and stores the list in the navigation parameters. AddPlayers receives the players later
 * and tags each row with the list's name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class DynamicListScreen : ScreenBase
{
    [SerializeField]
    private TMPro.TextMeshProUGUI title;
    [SerializeField]
    private RectTransform scrollAreaParent;

    private DynamicList dynamicList;

    public void Init(Game game, DynamicList dynamicList) 
    {
        base.Init(game);

        this.dynamicList = dynamicList;

        title.text = dynamicList.dynamic_list_descr;

        game.GameRequester.RequestDynamicList(dynamicList.dynamic_list_name, WebServicesHelper.QUERY_MODE.SPECIFIC_DYNAMIC_LIST, -1, -1);
        // The loading dialog is shown right after the request is sent; this method does not remove
        // it.
        game.UiManager.AddLoadingDialog();

        NavigationParameters navParams = game.NavigationManager.GetNavigationParameters(ScreenName);
        navParams.dynamicList = dynamicList;
        game.NavigationManager.AddNavigationParameters(ScreenName, navParams);
    }

    /// <summary>
    /// Each row records which list it came from through DynamicListName.
    /// </summary>
    public void AddPlayers(List<Player> players)
    {
        foreach (var player in players)
        {
            PlayerSearchElement element = UiUtilities.AddPlayerSearchElement(game, player, scrollAreaParent, false, false);
            element.DynamicListName = dynamicList.dynamic_list_name;
        }
    }
}
