/*
 * Fills one parent transform with a UI element for each player, club or nation, keeping each kind
 * in its own list so that kind can be cleared on its own. Each Set method stores the data list,
 * then its Add method destroys the earlier elements of that kind before building new ones under
 * elementsParent, so repeated calls replace rather than append. The data list must be non-null,
 * because the Add methods iterate it directly.
 */
using System.Collections.Generic;
using System.Linq;

using I2.Loc;

using UnityEngine;
using UnityEngine.UI;


public class GenericListTabBase : TabBase
{
	/// <summary>
	/// Created elements by kind; the Remove methods rely on these lists to find every object they
	/// destroy.
	/// </summary>
	protected List<PlayerElementBase>	playerElements	= new List<PlayerElementBase>();
	protected List<ClubElementBase>		clubElements	= new List<ClubElementBase>();
	protected List<NationSearchElement>	nationSearchElements	= new List<NationSearchElement>();

	[SerializeField] protected RectTransform elementsParent;

	protected List<Player>	players;
	protected List<Club>	clubs;
	protected List<Nation>	nations;

	public override void Init()
	{
		base.Init();
	}

	public void SetPlayers(List<Player> players)
	{
		this.players = players;
		AddPlayers();
	}

	protected virtual void AddPlayers()
	{
		RemovePlayers();
		foreach (var player in players)
		{
			PlayerSearchElement oneElement = UiUtilities.AddPlayerSearchElement(game, player, elementsParent, false, false);
			playerElements.Add(oneElement);
		}
	}

	public void RemovePlayers()
	{
		for (int i = 0; i < playerElements.Count; i++)
		{
			PlayerElementBase element = playerElements[i];
			Destroy(element.gameObject);
		}
		playerElements.Clear();
	}

	public void SetClubs(List<Club> clubs)
	{
		this.clubs = clubs;
		AddClubs();
	}

	protected virtual void AddClubs()
	{
		RemoveClubs();
		foreach (var club in clubs)
		{
			ClubSearchElement oneElement = UiUtilities.AddClubSearchElement(game, club, elementsParent);
			clubElements.Add(oneElement);
		}
	}

	public void RemoveClubs()
	{
		for (int i = 0; i < clubElements.Count; i++)
		{
			ClubElementBase element = clubElements[i];
			Destroy(element.gameObject);
		}
		clubElements.Clear();
	}

	public void SetNations(List<Nation> nations)
	{
		this.nations = nations;
		AddNations();
	}

	void AddNations()
	{
		RemoveNations();

		// Nations are shown in ascending dynamic_player_order; OrderBy is stable, so ties keep the
		// order they were given in.
		var orderedNations = nations.OrderBy(obj => obj.dynamic_player_order).ToList();

		foreach (var nation in orderedNations)
		{
			GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/NationSearchElement");
			GameObject instance = Instantiate(prefab);
			// false keeps the prefab's local layout values instead of preserving its world
			// position under the new parent.
			instance.transform.SetParent(elementsParent, false);
			NationSearchElement listItem = instance.GetComponent<NationSearchElement>();
			listItem.Init(game, nation);
			nationSearchElements.Add(listItem);
		}
	}

	public void RemoveNations()
	{
		for (int i = 0; i < nationSearchElements.Count; i++)
		{
			NationSearchElement nationElement = nationSearchElements[i];
			Destroy(nationElement.gameObject);
		}
		nationSearchElements.Clear();
	}
}
