/*
 * Lists a club's rumoured players as player search rows once the club data arrives through
 * PopulateData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ClubRumoursTab : ClubTabBase
{
    [SerializeField]
    private RectTransform playersParent;

    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// The base call marks the data received and shows the nested scroll area before the rows are
    /// added.
    /// </summary>
    public override void PopulateData(Club club)
    {
        base.PopulateData(club);

        AddPlayers(club.Rumours);
    }

    private void AddPlayers(List<Player> players)
    {
        foreach (var element in players)
        {
            UiUtilities.AddPlayerSearchElement(game, element, playersParent, false, false);
        }
    }
}
