/*
 * Lists the choices for one setting, marks the current one and applies the pick. Each
 * SettingsValueItem row reports its index back through OnSettingValueSelected, which dispatches on
 * the setting type. A language change waits for a confirm dialog. The other settings write to user
 * data, save both locally and through the requester, drop this screen from navigation and reopen
 * the preferences screen.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class PreferencesValuesScreen : ScreenBase
{
    /// <summary>
    /// Set in Init and handed to every row, so each pick reports the type it belongs to.
    /// </summary>
    PreferencesScreen.SettingsTypeOrdered settingsType;

    [SerializeField]
    private RectTransform valuesListParent;
    [SerializeField]
    private TextMeshProUGUI valuesTitleText;

    /// <summary>
    /// Holds the language picked while the confirm dialog is open, and is cleared once it has been
    /// applied.
    /// </summary>
    string newLanguageSelected = string.Empty;

    public PreferencesValuesScreen()
    {
    }

    public void Init(Game game, PreferencesScreen.SettingsTypeOrdered settingsType, 
        string settingName, List<string> values, int selectedIndex)
    {
        base.Init(game);

        this.settingsType = settingsType;

        valuesTitleText.text = settingName;

        // If selectedIndex is outside 0..Count-1, no row is marked as selected.
        for(int i = 0; i < values.Count; i++)
        {
            string value = values[i];
            AddSettingValueItem(value, i, (i == selectedIndex));
        }
    }

    void AddSettingValueItem(string valueName, int index, bool isSelected)
    {
        GameObject itemPrefab = game.PrefabPool.GetPrefab("UI/Widgets/SettingsValueItem");
        GameObject itemObject = Instantiate(itemPrefab);
        itemObject.transform.SetParent(valuesListParent, false);

        SettingsValueItem settings = itemObject.GetComponent<SettingsValueItem>();
        settings.Init(game, this, settingsType, valueName, index, isSelected);
    }

    public void OnSettingValueSelected(PreferencesScreen.SettingsTypeOrdered settingsType, int selectedValueIndex)
    {
        switch(settingsType)
        {
            case PreferencesScreen.SettingsTypeOrdered.Languages:
                OnLanguageChanged(selectedValueIndex);
                break;
            case PreferencesScreen.SettingsTypeOrdered.Notifications:
                OnNotificationsChanged(selectedValueIndex);
                break;
            case PreferencesScreen.SettingsTypeOrdered.Currencies:
                OnCurrenciesChanged(selectedValueIndex);
                break;
            case PreferencesScreen.SettingsTypeOrdered.Units:
                OnUnitsChanged(selectedValueIndex);
                break;
            case PreferencesScreen.SettingsTypeOrdered.Wages:
                OnWagesChanged(selectedValueIndex);
                break;
            // Facebook and any other value fall through and do nothing.
            default:
                break;
        }
    }

    void OnLanguageChanged(int selectedValueIndex)
    {
        newLanguageSelected = Singleton<LocalisationManager>.Instance.GetLanguageSelectedByIndex(selectedValueIndex);
        // An empty result or the current language shows no dialog, and the screen stays open.
        if (!string.IsNullOrEmpty(newLanguageSelected) && 
            newLanguageSelected != Singleton<LocalisationManager>.Instance.GetCurrentLanguageSelected())
        {
            Debug.Log("Language Selected: " + newLanguageSelected);

            game.UiManager.ShowGenericDialog(
                Singleton<LocalisationManager>.Instance.GetSettingsString("ChangingLanguage"),
                Singleton<LocalisationManager>.Instance.GetSettingsString("ChangingLanguageBody"),
                Singleton<LocalisationManager>.Instance.GetGenericString("Yes"),
                Singleton<LocalisationManager>.Instance.GetGenericString("No"),
                OnLanguageChangedClicked);
        }
    }

    void OnLanguageChangedClicked()
    {
        Game.userData.preferencesData.language = newLanguageSelected;
        SavePreferences();

        game.SelectNewLanguage(Game.userData.preferencesData.language);
        newLanguageSelected = string.Empty;
    }

    void OnNotificationsChanged(int selectedValueIndex)
    {
        NotificationsManager.NotificationsSettings currentSetting = Game.userData.preferencesData.notifications;
        // The row index is cast straight to the enum, so row order must match the enum numbering.
        NotificationsManager.NotificationsSettings newValue = (NotificationsManager.NotificationsSettings)selectedValueIndex;
        if (currentSetting != newValue)
        {
            Game.userData.preferencesData.notifications = newValue;
            // The template is re-registered only on a real change, but the preferences are saved
            // either way.
            game.NotificationsManager.RegisterUserDataTemplate(Game.userData);
        }
        SavePreferences();
        RemoveScreenFromNavigationManager();
        game.UiManager.ShowPreferencesScreen();
    }

    void OnCurrenciesChanged(int selectedValueIndex)
    {
        int currentSetting = Game.userData.preferencesData.currencyId;
        // The row index is mapped to an id through AVAILABLE_CURRENCIES_IDS; for example, index 2
        // stores the third id in that array.
        int newValue = CurrencyUtilities.AVAILABLE_CURRENCIES_IDS[selectedValueIndex];
        if(currentSetting != newValue)
        {
            Game.userData.preferencesData.currencyId = newValue;
        }
        SavePreferences();
        RemoveScreenFromNavigationManager();
        game.UiManager.ShowPreferencesScreen();
    }

    void OnUnitsChanged(int selectedValueIndex)
    {
        PlayerUtilities.UnitsValue currentSetting = Game.userData.preferencesData.units;
        PlayerUtilities.UnitsValue newValue = (PlayerUtilities.UnitsValue)selectedValueIndex;
        if (currentSetting != newValue)
        {
            Game.userData.preferencesData.units = newValue;
        }
        SavePreferences();
        RemoveScreenFromNavigationManager();
        game.UiManager.ShowPreferencesScreen();
    }

    void OnWagesChanged(int selectedValueIndex)
    {
        PlayerUtilities.WageValue currentSetting = Game.userData.preferencesData.wage;
        PlayerUtilities.WageValue newValue = (PlayerUtilities.WageValue)selectedValueIndex;
        if (currentSetting != newValue)
        {
            Game.userData.preferencesData.wage = newValue;
        }
        SavePreferences();
        RemoveScreenFromNavigationManager();
        game.UiManager.ShowPreferencesScreen();
    }

    /// <summary>
    /// Writes the local copy first, then sends the preferences through the requester.
    /// </summary>
    void SavePreferences()
    {
        IOHelper.SaveUserData(Game.userData);
        game.GameRequester.SavePreferences();
    }

    void RemoveScreenFromNavigationManager()
    {
        //to avoid navigation problems remove this screen from the navigation manager
        game.NavigationManager.RemoveCurrentAction();
        // Set right after the current action is removed, before each caller shows the preferences
        // screen.
        game.NavigationManager.BackButtonClicked = true;
    }
}
