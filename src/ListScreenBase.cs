/*
 * Base list screen that rebuilds elementsParent from data. SetObjectsList and SetPlayers both
 * Reset first, destroying each widget tracked in elementsList, then add new ones, so repeated
 * calls replace the list rather than append to it. Subclasses override AddPlayers or
 * AddObjectsList to use other widgets, but must add each widget to elementsList or Reset will not
 * remove it.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ListScreenBase : ScreenBase
{
	[Header("List Screen Base")]
	[SerializeField] protected TextMeshProUGUI titleText;
	[SerializeField] protected Image titleIcon;
	[SerializeField] protected RectTransform elementsParent;

	/// <summary>
	/// Owns every widget this screen created; Reset destroys exactly these.
	/// </summary>
	protected List<WidgetBase> elementsList = new List<WidgetBase>();
	
    public ListScreenBase() { }

	protected virtual void Reset()
	{
		for (int i = 0; i < elementsList.Count; ++i)
		{
			// Unity's Destroy takes effect at the end of the frame, so old widgets can still be
			// present during the frame in which new ones are added.
			Destroy(elementsList[i].gameObject);
		}

		elementsList.Clear();
	}

	public void SetObjectsList(List<ObjectBase> objectsList)
	{
		Reset();

		AddObjectsList(objectsList);
	}

	protected virtual void AddObjectsList(List<ObjectBase> objectsList)
	{
		for (int i = 0; i < objectsList.Count; ++i)
		{
			// Objects that are neither Player nor Club get no widget and are skipped.
			if (objectsList[i] is Player)
			{
				var playerItem = UiUtilities.AddPlayerItem(game, (Player) objectsList[i], elementsParent, false, false, false);
				elementsList.Add(playerItem);
			}
			else if (objectsList[i] is Club)
			{
				var popularClub = UiUtilities.AddClubItem(game, (Club) objectsList[i], elementsParent);
				elementsList.Add(popularClub);
			}
		}
	}

	public void SetPlayers(List<Player> players)
	{
		Reset();

		AddPlayers(players);
	}

	protected virtual void AddPlayers(List<Player> players)
	{
		foreach (var player in players)
		{
			var playerItem = UiUtilities.AddPlayerItem(game, player, elementsParent, false, false, false);
			elementsList.Add(playerItem);
		}
	}
}
