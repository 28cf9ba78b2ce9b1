/*
 * Lists the club's top-CA players as plain player items, in the order they are given, under the
 * tab's players parent.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClubPlayersTab : ClubTabBase
{
    [SerializeField]
    private RectTransform playersParent;

    public override void Init()
    {
        base.Init();
    }

    public override void PopulateData(Club club)
    {
        base.PopulateData(club);

        AddPlayers(club.TopCAPlayers);
    }

    private void AddPlayers(List<Player> players)
    {
        foreach (Player player in players)
        {
            UiUtilities.AddPlayerItem(game, player, playersParent, false, false, false);
        }
    }
}
