/*
 * Screen base that owns one TabsContainer and forwards tab setup, lookup, refresh, subscription
 * updates and data-received marks to it. AddTabsContainer must run first, because every other
 * method uses the container it creates.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TabsContainerScreen : ScreenBase
{
    [Header("Tabs Container Screen")]
    [SerializeField] protected VerticalLayoutGroup mainVerticalLayout;
    [SerializeField] protected RectTransform tabsContainerParent;

    protected TabsContainer tabsContainer;

    public void AddTabsContainer(bool scrollEnabled = false)
    {
        tabsContainer = UiUtilities.AddTabsContainer(game, tabsContainerParent, this, scrollEnabled);
    }

    public void SetupTabs()
    {
        // Uses the main layout's left and right padding as tab margins so the tabs line up with
        // the screen content.
        tabsContainer.SetupTabs(mainVerticalLayout.padding.left, mainVerticalLayout.padding.right);
    }

    public void SetupTabs(float leftMargin, float rightMargin)
    {
        tabsContainer.SetupTabs(leftMargin, rightMargin);
    }

    public TabBase GetTab(Enum tabType)
    {
        return tabsContainer.GetTab(tabType);
    }

    public override void Refresh()
    {
        // The base runs first, then the container refreshes its tabs.
        base.Refresh();

        tabsContainer.Refresh();
    }

    public override void UpdateUserSubscription()
    {
        base.UpdateUserSubscription();

        tabsContainer.UpdateUserSubscription();
    }

    public void MarkDataReceived()
    {
        tabsContainer.MarkDataReceived();
    }
}
