/*
 * Builds a menu of six MenuElement entries, each with a localised label, an icon and a click
 * callback that opens a screen through UiManager. It counts the entries as they are added, then
 * grows the scroll area's minHeight by the first element's height times that count and copies the
 * result into preferredHeight. The sizing assumes every entry is as tall as the store entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuScreen : ScreenBase
{
	[SerializeField] RectTransform menuItemsParent;
	[SerializeField] LayoutElement scrollAreaLayout;

	int totalElements;

	public MenuScreen() : base() { }

	public override void Init(Game game)
	{
		base.Init(game);
		// AddMenuElement increments totalElements, so it must start at zero before the entries are
		// added.
		totalElements = 0;

		MenuElement storeElement = AddMenuElement(Singleton<LocalisationManager>.Instance.GetString("Store_Subscribe"), "icon-articles", () => game.UiManager.ShowStoreScreen());
		AddMenuElement(Singleton<LocalisationManager>.Instance.GetHomeScreenString("Featured"), "icon-star", () => game.UiManager.ShowFeaturedListScreen());
		// The true marks only the advanced search entry as new.
		AddMenuElement(Singleton<LocalisationManager>.Instance.GetAdvancedSearchString("AdvancedSearch"), "icon-search", () => game.UiManager.ShowAdvancedSearchScreen(null), true);
		AddMenuElement(Singleton<LocalisationManager>.Instance.GetString("Tokens_UnlockedPlayers"), "icon-padlock-unlocked", () => game.UiManager.ShowFreePlayersScreen());
		AddMenuElement(Singleton<LocalisationManager>.Instance.GetString("Birthdays_Birthdays"), "icon-birthday", () => game.UiManager.ShowBirthdaysScreen(-1));
		AddMenuElement(Singleton<LocalisationManager>.Instance.GetSettingsString("Settings"), "icon-settings", () => game.UiManager.ShowPreferencesScreen());

		// Example: with a height of 120 and six entries, minHeight grows by 720 on top of its
		// value from the scene.
		scrollAreaLayout.minHeight += storeElement.GetHeight() * totalElements;
		scrollAreaLayout.preferredHeight = scrollAreaLayout.minHeight;
	}

	MenuElement AddMenuElement(string name, string icon, UnityEngine.Events.UnityAction callback, bool isNew = false)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/MenuElement");
		GameObject obj = Instantiate(prefab);
		obj.transform.SetParent(menuItemsParent, false);

		var menuElement = obj.GetComponent<MenuElement>();
		menuElement.Init(game, name, icon, callback, isNew);

		totalElements++;

		return menuElement;
	}
}
