/*
 * Recommended-players tab. When the user has no favourite players it shows its message, and
 * otherwise a loading dialog. Once players arrive, both are replaced by search elements flagged as
 * recommended.
 */
using System.Collections.Generic;

public class HomeRecommendedTab : GenericListMessageTab
{
	public override void Init()
	{
		base.Init();

		if (Game.userData.favouritePlayers == null || Game.userData.favouritePlayers.Count == 0)
		{
			messageParent.SetActive(true);
		}
		else
		{
			AddLoadingDialog();
		}
	}

	protected override void AddPlayers(List<Player> players)
	{
		// Both are hidden even when the incoming list is empty, which leaves the tab blank.
		RemoveLoadingDialog(true);
		messageParent.SetActive(false);

		foreach (var player in players)
		{
			var widget = UiUtilities.AddPlayerSearchElement(game, player, elementsParent, false, false);
			widget.RecommendedPlayer = true;

			elementsList.Add(widget);
		}
	}
}
