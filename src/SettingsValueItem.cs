/*
 * Shows one choice in the list of a setting's values, with a tick when it is the current choice. A
 * tap reports the setting type and this row's index back to the values screen, which handles the
 * change.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SettingsValueItem : WidgetBase
{
    [SerializeField]
    private TextMeshProUGUI valueNameText;

    [SerializeField]
    private Image tickIcon;

    [SerializeField]
    private Button button;

    private Game game;
    private PreferencesValuesScreen preferencesValuesScreen;
    private PreferencesScreen.SettingsTypeOrdered settingsType;
    private int settingsValueIndex;

    public void Init(Game game, PreferencesValuesScreen preferencesValuesScreen, PreferencesScreen.SettingsTypeOrdered settingsType, string valueNameLocalised, int index, bool isSelected)
    {
        this.game = game;
        this.preferencesValuesScreen = preferencesValuesScreen;
        this.settingsType = settingsType;
        // The index stored here is the position in the setting's value list that gets reported
        // back on tap.
        settingsValueIndex = index;

        valueNameText.text = valueNameLocalised;

        // The tick is toggled by enabling the image, not the GameObject, so the layout space stays
        // reserved.
        if (isSelected)
        {
            tickIcon.enabled = true;
        }
        else
        {
            tickIcon.enabled = false;
        }

        button.onClick.AddListener(OnValueSelected);
    }

    private void OnValueSelected()
    {
        // Only the type and the index are sent; the screen maps them to a value.
        preferencesValuesScreen.OnSettingValueSelected(settingsType, settingsValueIndex);
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
