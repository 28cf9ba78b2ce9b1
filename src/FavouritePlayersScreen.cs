/*
 * Shows the user's favourite players. On Init it reads the saved list and adds one search element
 * per player under the list parent. If the list is empty, it hides the players container and shows
 * the empty-state container instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class FavouritePlayersScreen : ScreenBase
{

	private List<Player> favouritePlayersList;

	[SerializeField]
	private RectTransform playerListParent;
	[SerializeField]
	private RectTransform playersContainer;
	[SerializeField]
	private RectTransform noPlayersContainer;

	private List<PlayerSearchElement> playerSearchElements = new List<PlayerSearchElement>();

	public FavouritePlayersScreen () {
	}

	public override void Init(Game game)
	{
		base.Init(game);
		// Starts from an empty list so the Count check below never sees null when user data has
		// none. Otherwise the saved list object itself is used, not a copy.
		favouritePlayersList = new List<Player>();
		if(Game.userData.favouritePlayers != null)
			favouritePlayersList = Game.userData.favouritePlayers;
		
		if(favouritePlayersList.Count > 0)
		{
			AddFavouritePlayers(favouritePlayersList);
		} else {
			playersContainer.gameObject.SetActive(false);
			noPlayersContainer.gameObject.SetActive(true);
		}			
		
	}


	private void AddFavouritePlayers(List<Player> players) {

		foreach(Player player in players) {

			PlayerSearchElement searchElement;
			searchElement = UiUtilities.AddPlayerSearchElement(game, player, playerListParent, false, false);
			playerSearchElements.Add(searchElement);

		}
	}
}
