/*
 * Tab that appends one player search element per player to playersParent. It keeps no list of its
 * elements, so a second AddPlayers call adds rows beside the existing ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class NationPlayersTab : TabBase
{
	[SerializeField] RectTransform playersParent;

	public NationPlayersTab() { }

	public override void Init()
	{
		base.Init();
	}

	public void AddPlayers(List<Player> players)
	{
		foreach (var player in players)
		{
			UiUtilities.AddPlayerSearchElement(game, player, playersParent, false, true);
		}
	}
}
