/*
 * Builds the settings list. Each row is a SettingsItem given its setting type, localised title,
 * list of choices and the index of the current choice. TranslationPrefixList is indexed by
 * SettingsTypeOrdered values, so its entries must keep the enum's order. No row is added for
 * Facebook here. The version label is moved below the rows once they exist.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class PreferencesScreen : ScreenBase
{
    /// <summary>
    /// The numbers double as indexes into TranslationPrefixList and travel to each row, and on to
    /// PreferencesValuesScreen, as the setting's type.
    /// </summary>
    public enum SettingsTypeOrdered
    {
        Languages = 0,
        Notifications = 1,
        Currencies = 2,
        Units = 3,
        Wages = 4,
        Facebook = 5
    }

    [SerializeField]
    private RectTransform settingsListParent;
    [SerializeField]
    private TextMeshProUGUI versionText;

    List<string> TranslationPrefixList;
    public PreferencesScreen()
    {
        TranslationPrefixList = new List<string>
        {
            "Language",
            "Notifications",
            "Currency",
            "Units",
            "Wages",
            "Social"
        };
    }

    public override void Init(Game game)
    {
        base.Init(game);

        AddSettingsItems();

        versionText.text = string.Format("Version {0}", Application.version);
        // Runs after AddSettingsItems, so the version label's parent ends up below every row.
        versionText.transform.parent.SetAsLastSibling();
    }

    void AddSettingsItems()
    {
        List<string> values = Singleton<LocalisationManager>.Instance.GetAvailableLanguagesNamesList();
        string name = Singleton<LocalisationManager>.Instance.GetSettingsString(TranslationPrefixList[0]);
        AddSettingItem(SettingsTypeOrdered.Languages, name, values,
            Singleton<LocalisationManager>.Instance.GetCurrentLanguageIndex());

        // The notifications row is skipped when the profile disallows it, leaving four rows.
        if (Game.userData.profile.allowNotifications)
        {
            values = NotificationsManager.GetNotificationSettingsList();
            name = Singleton<LocalisationManager>.Instance.GetSettingsString(TranslationPrefixList[1]);
            AddSettingItem(SettingsTypeOrdered.Notifications, name, values,
                (int)Game.userData.preferencesData.notifications);
        }

        values = CurrencyUtilities.GetAvailableCurrenciesNamesList();
        name = Singleton<LocalisationManager>.Instance.GetSettingsString(TranslationPrefixList[2]);
        AddSettingItem(SettingsTypeOrdered.Currencies, name, values,
            CurrencyUtilities.GetCurrencyExchangeRateIndex(Game.userData.preferencesData.currencyId));

        values = PlayerUtilities.GetAvailableUnitsNamesList();
        name = Singleton<LocalisationManager>.Instance.GetSettingsString(TranslationPrefixList[3]);
        // The units and wage enum values are used directly as indexes into their names lists, so
        // enum and list order must agree.
        AddSettingItem(SettingsTypeOrdered.Units, name, values,
            (int)Game.userData.preferencesData.units);

        values = PlayerUtilities.GetAvailableWageNamesList();
        name = Singleton<LocalisationManager>.Instance.GetSettingsString(TranslationPrefixList[4]);
        AddSettingItem(SettingsTypeOrdered.Wages, name, values, (int)Game.userData.preferencesData.wage);
    }

    void AddSettingItem(SettingsTypeOrdered settingsType, string settingName, List<string> values, int selectedIndex)
    {
        GameObject itemPrefab = game.PrefabPool.GetPrefab("UI/Widgets/SettingsItem");
        GameObject itemObject = Instantiate(itemPrefab);
        itemObject.transform.SetParent(settingsListParent, false);

        SettingsItem settings = itemObject.GetComponent<SettingsItem>();
        settings.Init(game, this, settingsType, settingName, values, selectedIndex);
    }
}
