/*
 * Shows a setting's name and current value, and on tap opens a screen listing every value for that
 * setting. Init keeps the setting type, the localised name, the value list and the selected index.
 * It passes the same data on when tapped, so the values screen gets the list object given here.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SettingsItem : WidgetBase
{
    [SerializeField]
    private TextMeshProUGUI settingNameText;

    [SerializeField]
    private TextMeshProUGUI selectedValueText;

    [SerializeField]
    private Button button;

    private Game game;
    private PreferencesScreen preferencesScreen;
    private PreferencesScreen.SettingsTypeOrdered settingsType;
    private string settingNameLocalised;
    private List<string> valuesLocalised;
    private int selectedIndex;

    /// <summary>
    /// The selected index must be a valid index into values, otherwise the indexing below throws
    /// ArgumentOutOfRangeException. For example, values ["Off", "On"] with index 1 shows "On".
    /// </summary>
    public void Init(Game game, PreferencesScreen preferencesScreen, PreferencesScreen.SettingsTypeOrdered settingsType, string settingName, List<string> values, int selectedIndex)
    {
        this.game = game;
        this.preferencesScreen = preferencesScreen;
        this.settingsType = settingsType;

        settingNameLocalised = settingName;
        valuesLocalised = values;
        this.selectedIndex = selectedIndex;

        settingNameText.text = settingNameLocalised;
        // The displayed value comes from the list, so the values and the index have to line up.
        selectedValueText.text = valuesLocalised[selectedIndex];

        button.onClick.AddListener(OnSettingSelected);
    }

    private void OnSettingSelected()
    {
        // The stored index is the one passed to Init; nothing in this class updates it.
        game.UiManager.ShowPreferencesValuesScreen(settingsType,
                                                   settingNameLocalised,
                                                   valuesLocalised,
                                                   selectedIndex);
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
