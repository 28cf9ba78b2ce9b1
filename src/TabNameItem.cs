/*
 * Shows one tab header inside a tabs container. It switches between "on" and "off" looks and
 * scrolls the container to its tab when tapped. The owning container reads TabType to match
 * headers to tabs and calls SetSelected or SetUnselected to show which tab is active.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TabNameItem : WidgetBase
{
    [SerializeField]
    private Button button;

    [SerializeField]
    private Image background;

    [SerializeField]
    private TextMeshProUGUI textTabName;

    /// <summary>
    /// The tab identity is public and read-only, so containers can compare it against their current
    /// tab.
    /// </summary>
    public Enum TabType { get; private set; }

    private Game game;
    private TabsContainer tabsContainer;

    public void Init(Game game, TabsContainer tabsContainer, Enum tabType, string text = "")
    {
        this.game = game;
        this.tabsContainer = tabsContainer;
        TabType = tabType;

        button.onClick.AddListener(OnTabSelected);

        // If no text has been passed in, set the text to the enum value (useful for debug settings for older app versions)
        textTabName.text = !string.IsNullOrEmpty(text) ? text : tabType.ToString();
    }

    /// <summary>
    /// Uses the stored game, so this only works after Init.
    /// </summary>
    public void SetSelected()
    {
        // The selected look pairs the "tab-on" sprite with white text; the unselected look below
        // uses "tab-off" and dark text.
        background.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "tab-on");
        textTabName.color = Color.white;
    }

    public void SetUnselected()
    {
        background.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "tab-off");
        textTabName.color = GameConstants.MAIN_BLACK_UI_COLOUR;
    }

    private void OnTabSelected()
    {
        // Tapping does not change the look itself; it scrolls, and the container sets the selected
        // state.
        tabsContainer.ScrollToTab(TabType, false, 0, 0);
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
