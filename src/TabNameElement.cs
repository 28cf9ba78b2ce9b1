/*
 * Shows a tab label, and optionally an icon, that scrolls its tabs screen to the matching tab when
 * tapped. The tab is identified by any enum value, which also serves as the fallback label.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TabNameElement : WidgetBase
{
    [SerializeField]
    private Button button;

    [SerializeField]
    private TextMeshProUGUI textTabName;

    [SerializeField]
    private Image iconImage;

    private TabsScreen tabsScreen;
    private Enum tabType;

    public void Init(Game game, TabsScreen tabsScreen, Enum tabType, string text = "", string icon = "", float fontSizeMax = 0.0f)
    {
        this.tabsScreen = tabsScreen;
        this.tabType = tabType;

        button.onClick.AddListener(OnTabSelected);

        // If no text has been passed in, set the text to the enum value (useful for debug settings for older app versions)
        textTabName.text = !string.IsNullOrEmpty(text) ? text : tabType.ToString();

        // Zero or a negative value keeps the prefab's maximum font size.
        if (fontSizeMax > 0.0f)
        {
            textTabName.fontSizeMax = fontSizeMax;
        }

        if (!string.IsNullOrEmpty(icon))
        {
            iconImage.gameObject.SetActive(true);
            // The icon name is looked up in the common spritesheet, and the icon is made visible
            // only when a name is given.
            iconImage.sprite = game.SpritePool.GetSpriteFromSpritesheet("common-spritesheet", icon);
        }
    }

    private void OnTabSelected()
    {
        // The same tab enum value given to Init is passed back to the screen.
        tabsScreen.ScrollToTab(tabType, false, 0, 0);
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
