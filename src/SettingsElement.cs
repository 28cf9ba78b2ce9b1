/*
 * Shows one settings row in one of two forms: a dropdown of text options or a captioned button
 * with a callback. Each Init method hides the other form's control. A row should therefore get
 * only one of them, and GetCurrentlySelectedIndex is meaningful only in dropdown mode.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SettingsElement : WidgetBase
{
    [SerializeField]
    private TMP_Dropdown dropdown;

    [SerializeField]
    private RectTransform button;

    [SerializeField]
    private TextMeshProUGUI settingName;

    [SerializeField]
    private TextMeshProUGUI headerText;

    public void InitDropdown(string headerCaption, List<string> values, int selectedIndex)
    {
        headerText.text = headerCaption;
        // Options are appended to whatever the dropdown already holds, and the index refers to
        // that combined list.
        dropdown.AddOptions(values);
        dropdown.value = selectedIndex;
        button.gameObject.SetActive(false);
    }

    public void InitButton(string headerCaption, string name, string buttonCaption, UnityAction callBack)
    {
        headerText.text = headerCaption;
        settingName.text = name;
        var buttonText = button.GetComponentInChildren<TextMeshProUGUI>();
        buttonText.text = buttonCaption;
        // The callback is attached to the first Button found under the button transform.
        var button_ = button.GetComponentInChildren<Button>();
        button_.onClick.AddListener(callBack);
        dropdown.gameObject.SetActive(false);
    }

    public int GetCurrentlySelectedIndex()
    {
        return dropdown.value;
    }

    public void UpdateButtonCaption(string newCaption)
    {
        var buttonText = button.GetComponentInChildren<TextMeshProUGUI>();
        buttonText.text = newCaption;
    }

    protected override void OnDestroy()
    {
        // Passing true also finds inactive children, so the listener is removed even when
        // InitDropdown has hidden the button.
        var button_ = button.GetComponentInChildren<Button>(true);
        button_.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
