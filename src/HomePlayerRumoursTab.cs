/*
 * Fills a list tab with one PlayerTransferElement per player, in input order. It passes true as
 * the element's third Init argument, which is its only difference from the transfers tab. Each
 * widget is tracked in elementsList so the base class can clear it.
 */
using UnityEngine;
using System.Collections.Generic;

public class HomePlayerRumoursTab : GenericListTab
{
	protected override void AddPlayers(List<Player> players)
	{
		foreach (var player in players)
		{
			var prefab = game.PrefabPool.GetPrefab("UI/Widgets/PlayerTransferElement");
			var obj = Instantiate(prefab);
			obj.transform.SetParent(elementsParent, false);

			var widget = obj.GetComponent<PlayerTransferElement>();
			widget.Init(game, player, true);

			elementsList.Add(widget);
		}
	}
}
