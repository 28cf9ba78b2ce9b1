/*
 * Nation profile screen. Init stores the nation, fills the header, adds a single Players tab and
 * fills it, records the nation id in this screen's navigation parameters, and scrolls to the tab.
 * The tab must be added and set up before the tabsMap lookup can find it.
 */
using TMPro;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NationProfileScreen : TabsScreen
{
	public enum NationTabsType
	{
		None,
		Players
	}

	[SerializeField] TextMeshProUGUI textNationName;
	[SerializeField] Image nationFlag;
	[SerializeField] Image background;

	Nation nation;

	public NationProfileScreen() : base() { }

	public void Init(Game game, Nation nation, List<Player> players)
	{
		base.Init(game);

		this.nation = nation;

		PopulateBasicinfo();

		AddTab(NationTabsType.Players, "UI/Screens/NationProfile/NationPlayersTab", false, string.Empty, string.Empty, 0f);

		SetupTabs();

		if (tabsMap.TryGetValue(NationTabsType.Players, out var tab))
		{
			// The cast requires the NationPlayersTab prefab's tab component to be a
			// NationPlayersTab.
			var nationPlayersTab = (NationPlayersTab) tab;
			nationPlayersTab.AddPlayers(players);
		}

		// Read, update and store back, so any other parameters already saved for this screen are
		// kept.
		var navigationParameters = game.NavigationManager.GetNavigationParameters(ScreenName);
		navigationParameters.nationId = nation.NationID;
		game.NavigationManager.AddNavigationParameters(ScreenName, navigationParameters);

		ScrollToTab(NationTabsType.Players, true, 0, 0);
	}

	void PopulateBasicinfo()
	{
		textNationName.text = nation.NationName;
		nationFlag.sprite = game.SpritePool.GetFlagSprite(nation.NationID);
		background.color = nation.GetColourBackground();
		textNationName.color = nation.GetColourForeground();
		// When the foreground colour matches the background, the name would be invisible, so black
		// is used instead.
		if (nation.GetColourBackground() == nation.GetColourForeground())
		{
			textNationName.color = Color.black;
		}
	}
}
