/*
 * Lists the user's free players and offers a button that removes all of them. The list is rebuilt
 * from user data on Init and Refresh; nothing is set when that data is null.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class FreePlayersTab : GenericListTab
{
    [SerializeField]
    private Button removeAllButton;

    public override void Init()
    {
        base.Init();

        removeAllButton.onClick.AddListener(OnRemoveAllClicked);

        PopulateFreePlayers();
    }

    private void PopulateFreePlayers()
    {
        if (Game.userData.freePlayers != null)
        {
            SetPlayers(Game.userData.freePlayers);
        }
    }

    public override void Refresh()
    {
        base.Refresh();

        PopulateFreePlayers();
    }

    /// <summary>
    /// Only asks the game to remove the players; the list itself is rebuilt by a later Refresh.
    /// </summary>
    private void OnRemoveAllClicked()
    {
        game.RemoveAllFreePlayers();
    }

    protected override void OnDestroy()
    {
        removeAllButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
