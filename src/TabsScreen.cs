/*
 * Horizontally paged tab screen. AddTab instantiates each tab page and its name button and records
 * them in order. SetupTabs, called after all tabs are added, sizes the scroll strip to one canvas
 * width per tab and precomputes the x position of each page. Selection either jumps to a tab or
 * eases to it in a coroutine. Each selection notifies the tab, records the tab suffix with
 * navigation, and logs a screen visit. During a drag, Update snaps to the nearest page once the
 * drag ends, unless EndDrag has already handled a quick flick by moving one tab. A moving
 * indicator under the names follows the strip's position every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UI.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TabsScreen : ScreenBase {
    [SerializeField]
    protected RectTransform tabsScrollArea;
    [SerializeField]
    protected RectTransform tabsNamesParent;
    [SerializeField]
    protected RectTransform tabIndicator;
    [SerializeField]
    protected ScrollRect scrollRect;

    /// <summary>
    /// tabsOrdered keeps insertion order, which is the left-to-right page order; tabsMap finds the
    /// tab for an enum. A tab type can be added only once, because Dictionary.Add throws on a
    /// duplicate key.
    /// </summary>
    protected List<System.Enum> tabsOrdered = new List<System.Enum>();
    protected Dictionary<System.Enum, TabBase> tabsMap = new Dictionary<System.Enum, TabBase>();
    private List<TabNameElement> tabNames = new List<TabNameElement>();

    private int totalNumTabs;
    private float tabWidth;
    private float tabIndicatorWidth;

    /// <summary>
    /// Strip x positions that centre each page, and matching indicator x positions, both filled by
    /// SetupTabs.
    /// </summary>
    private Dictionary<System.Enum, float> tabPositions = new Dictionary<System.Enum, float>();
    private Dictionary<System.Enum, float> tabIndicatorPositions = new Dictionary<System.Enum, float>();

    protected System.Enum selectedTab;
    private Coroutine scrollTabCoroutine;
    private const float SCROLL_TAB_TIME = .5f;
    private const float QUIK_SCROLL_TIME = .2f;

    /// <summary>
    /// startedDragging stays set until the drag has been resolved, either by a snap in Update or by
    /// a flick in EndDrag. dragTime stays at -1 unless the drag began mostly horizontal.
    /// </summary>
    private bool startedDragging = false;
    private bool dragging = false;
    private float dragTime = -1.0f;
    private bool dragToLeft;

    protected TabBase AddTab(System.Enum tabType, string tabPrefabName, bool requiresSubscription, string tabText = "", string tabIcon = "", float tabTextFontSizeMax = 0) {
        GameObject tabPrefab = game.PrefabPool.GetPrefab(tabPrefabName);
        GameObject newTab = GameObject.Instantiate(tabPrefab);
        newTab.transform.SetParent(tabsScrollArea.transform, false);

        // The page order comes from the order of AddTab calls, and position calculation relies on
        // that order.
        tabsOrdered.Add(tabType);

        TabBase tabBase = newTab.GetComponent<TabBase>();
        tabBase.Setup(game, this, tabType, scrollRect, requiresSubscription);
        tabBase.Init();
        tabsMap.Add(tabType, tabBase);

        // The count is only used by SetupTabs, so all tabs must be added before it runs.
        totalNumTabs++;

        // Create new Tab Element
        tabPrefab = game.PrefabPool.GetPrefab("UI/Widgets/TabNameElement");
        GameObject newTabName = GameObject.Instantiate(tabPrefab);
        newTabName.transform.SetParent(tabsNamesParent, false);

        TabNameElement tabNameElement = newTabName.GetComponent<TabNameElement>();
        tabNameElement.Init(game, this, tabType, tabText, tabIcon, tabTextFontSizeMax);
        tabNames.Add(tabNameElement);

        return tabBase;
    }

    /// <summary>
    /// Must run once after the last AddTab and before any ScrollToTab, because ScrollToTab looks up
    /// the positions filled here. Running it again without RemoveAllTabs throws on the duplicate
    /// position keys.
    /// </summary>
    protected void SetupTabs() {
        AdjustScrollTabsSize();

        CalculateTabsPositions();
        // With a 1080-wide canvas and 3 tabs, the indicator is 360 wide.
        tabIndicatorWidth = tabWidth / totalNumTabs;
        tabIndicator.sizeDelta = new Vector2(tabIndicatorWidth, 0);

        CalculateTabIndicatorPositions();
    }

    private void AdjustScrollTabsSize() {
        float screenWidthOffset = 0.0f;

        float screenWidth = game.UiManager.GetCanvasWidth();
        // The offset is zero, so each page is exactly one canvas width wide.
        tabWidth = screenWidth + (screenWidth * screenWidthOffset);
        float tabsScrollAreaWidth = tabWidth * totalNumTabs;
        tabsScrollArea.sizeDelta = new Vector2(tabsScrollAreaWidth, tabsScrollArea.sizeDelta.y);
    }

    private void CalculateTabsPositions() {
        // Page i sits at (n-1)/2·w − i·w. For 3 tabs of width 1080 that gives 1080, 0 and −1080;
        // for 2 tabs, 540 and −540.
        float posX = (tabWidth * 0.5f) * (totalNumTabs - 1);
        float offset = tabWidth;

        for (int i = 0; i < totalNumTabs; i++) {
            System.Enum type = tabsOrdered[i];
            float pos = posX - (offset * i);

            tabPositions.Add(type, pos);
        }
    }

    private void CalculateTabIndicatorPositions() {
        bool isEvenNumTabs = totalNumTabs % 2 == 0;  // Double 0 position with even number of tabs
        // For 3 tabs of width 360 this gives −360, 0 and 360; for 2 tabs of width 270 it gives
        // −135 and 135.
        float posX = -(tabIndicatorWidth * (isEvenNumTabs ? 0.5f : 1.0f));
        float offset = tabIndicatorWidth;

        for (int i = 0; i < totalNumTabs; i++) {
            System.Enum type = tabsOrdered[i];
            float pos = posX + (offset * i);

            tabIndicatorPositions.Add(type, pos);
        }
    }

    /// <summary>
    /// Resets everything AddTab and SetupTabs built, so a new set of tabs can be added and set up
    /// again.
    /// </summary>
    protected void RemoveAllTabs() {
        foreach (System.Enum type in tabsOrdered) {
            TabBase tabBase = null;
            if (tabsMap.TryGetValue(type, out tabBase)) {
                GameObject.Destroy(tabBase.gameObject);
            }
        }
        tabsOrdered.Clear();
        tabsMap.Clear();
        totalNumTabs = 0;
        selectedTab = null;

        foreach (TabNameElement tabName in tabNames) {
            GameObject.Destroy(tabName.gameObject);
        }
        tabNames.Clear();

        tabPositions.Clear();
        tabIndicatorPositions.Clear();
    }

    protected void ShowTabIndicator() {
        tabIndicator.gameObject.SetActive(true);
    }

    protected void HideTabIndicator() {
        tabIndicator.gameObject.SetActive(false);
    }

    /// <summary>
    /// instant places the strip at once; otherwise it eases over SCROLL_TAB_TIME. The selection and
    /// the visit log happen straight away, not when the scroll finishes. clubId and playerId are
    /// only passed to the log.
    /// </summary>
    public void ScrollToTab(System.Enum tabType, bool instant = false, int clubId = 0, int playerId = 0) {
        if (instant) {
            MoveToTab(tabType);
        } else {
            StartScrollToTabCoroutine(tabType);
        }
        SetTabSeletected(tabType);

        // The logged name is the last path segment of ScreenName, an underscore, and the enum
        // value's name.
        string pageName = System.IO.Path.GetFileName(ScreenName);
        string tabName = selectedTab.ToString();
       Singleton<PrismHelper>.Instance.PostToPrism(new ScreenVisitedLogger(pageName + "_" + tabName, clubId, playerId));
    }

    private void MoveToTab(System.Enum tabType) {
        MoveToTab(tabPositions[tabType]);
    }

    private void MoveToTab(float position) {
        tabsScrollArea.anchoredPosition = new Vector2(position, tabsScrollArea.anchoredPosition.y);
    }

    private void StartScrollToTabCoroutine(System.Enum tabType) {
        StopScrollToTabCoroutine();
        scrollTabCoroutine = StartCoroutine(ScrollToTab_Routine(tabType, SCROLL_TAB_TIME));
    }

    private void StopScrollToTabCoroutine() {
        if (scrollTabCoroutine != null && !scrollTabCoroutine.Equals(null)) {
            StopCoroutine(scrollTabCoroutine);
        }
    }

    /// <summary>
    /// Each frame it lerps from the current position, not the starting one, toward the target with
    /// a smoothstep factor, so the motion slows as it nears the target. At t ≥ time the factor is
    /// 1, so the last frame lands exactly on the tab.
    /// </summary>
    private IEnumerator ScrollToTab_Routine(System.Enum tabType, float time) {
        float tabPos = tabPositions[tabType];
        float t = 0.0f;

        while (t < time) {
            t += Time.deltaTime;
            float tStep = t / time;

            float newX = Mathf.Lerp(tabsScrollArea.anchoredPosition.x, tabPos, Mathf.SmoothStep(0.0f, 1.0f, tStep));

            tabsScrollArea.anchoredPosition = new Vector2(newX, tabsScrollArea.anchoredPosition.y);

            yield return null;
        }
    }

    /// <summary>
    /// This only updates the selection and notifies the tab; it does not move the strip.
    /// </summary>
    public void SetTabSeletected(System.Enum tabType) {
        selectedTab = tabType;

        TabSelected();
    }

    public void TabSelected() {
        TabBase tabBase = null;
        if (tabsMap.TryGetValue(selectedTab, out tabBase)) {
            tabBase.OnSelected();

            // Update nav manager in-case we need to redirect back later
            game.NavigationManager.SetTabSuffix(ScreenName, tabBase.TabSuffix);
        }
    }

    protected override void Update() {
        if (dragging) {
            dragTime += Time.deltaTime;
        }
        // The first frame after a drag ends without a flick, it snaps to the page nearest the
        // current strip position.
        if (startedDragging && !dragging) {
            startedDragging = false;

            System.Enum currentTab = DetectCurrentTab();
            ScrollToTab(currentTab);
        }

        UpdateTabIndicator();
    }

    private void UpdateTabIndicator() {
        // The strip position is scaled by −indicatorWidth/tabWidth. With 2 tabs of width 540, a
        // strip at 540 puts the indicator at −270 and a strip at −540 puts it at 270.
        float x = tabsScrollArea.anchoredPosition.x * -tabIndicatorWidth / tabWidth;
        tabIndicator.anchoredPosition = new Vector2(x, tabIndicator.anchoredPosition.y);
    }

    /// <summary>
    /// Nearest page by absolute distance. On a tie the entry enumerated first wins, and with no
    /// tabs the result is null.
    /// </summary>
    private System.Enum DetectCurrentTab() {
        float currentTabPos = tabsScrollArea.anchoredPosition.x;

        float currentClosestDistance = 0;
        float minDistance = float.MaxValue;
        System.Enum currentClosestTab = null;

        foreach (KeyValuePair<System.Enum, float> pair in tabPositions) {
            float tabPos = pair.Value;
            currentClosestDistance = Mathf.Abs(currentTabPos - tabPos);

            if (currentClosestDistance < minDistance) {
                minDistance = currentClosestDistance;
                currentClosestTab = pair.Key;
            }
        }

        return currentClosestTab;
    }

    public void StartDrag(BaseEventData eventData) {
        PointerEventData pointerEvent = eventData as PointerEventData;

        if (pointerEvent != null) {
            // Only a drag whose first move is mostly horizontal starts the flick timer. A
            // rightward finger movement (positive delta) means moving toward the previous tab.
            if (Math.Abs(pointerEvent.delta.x) > Math.Abs(pointerEvent.delta.y)) {
                dragTime = 0;
                if (pointerEvent.delta.x > 0) {
                    dragToLeft = true;
                } else {
                    dragToLeft = false;
                }
            }
        }

        // Any running scroll coroutine is stopped so it does not fight the user's drag.
        startedDragging = true;
        dragging = true;
        StopScrollToTabCoroutine();
    }

    public void EndDrag(BaseEventData eventData) {
        dragging = false;

        // A horizontal drag shorter than QUIK_SCROLL_TIME (0.2 s) counts as a flick and moves one
        // tab.
        if (dragTime > 0 && dragTime < QUIK_SCROLL_TIME) {
            System.Enum nextTab = GetNextTab(dragToLeft);
            if (nextTab != null) {
                ScrollToTab(nextTab);
                // Clearing this stops Update from then snapping to the nearest page and overriding
                // the flick.
                startedDragging = false;
            }
        }
        dragTime = -1;
    }

    /// <summary>
    /// left returns the previous tab in order and right the next one; at either end it returns
    /// null, so the flick does nothing.
    /// </summary>
    protected System.Enum GetNextTab(bool left) {
        int selectedTabIndex = 0;
        for (int i = 0; i < tabsOrdered.Count; i++) {
            // If the selected tab is not found, the index stays 0 and the result is taken from the
            // first tab.
            if (selectedTab.Equals(tabsOrdered[i])) {
                selectedTabIndex = i;
            }
        }

        if (left) {
            if (selectedTabIndex > 0) {
                return tabsOrdered[selectedTabIndex - 1];
            }
        } else {
            if (selectedTabIndex < tabsOrdered.Count - 1) {
                return tabsOrdered[selectedTabIndex + 1];
            }
        }
        return null;
    }

    /// <summary>
    /// Only tabs created with requiresSubscription set are told about the change.
    /// </summary>
    public override void UpdateUserSubscription() {
        foreach (System.Enum type in tabsOrdered) {
            TabBase tabBase = tabsMap[type];
            if (tabBase.RequiresSubscription) {
                tabBase.UserSubscriptionChanged();
            }
        }
    }

    public override void Refresh() {
        base.Refresh();

        foreach (System.Enum type in tabsOrdered) {
            TabBase tabBase = tabsMap[type];
            tabBase.Refresh();
        }
    }

    public void MarkDataReceived() {
        foreach (System.Enum type in tabsOrdered) {
            TabBase tabBase = tabsMap[type];
            if (tabBase is DataRequestTab) {
                (tabBase as DataRequestTab).MarkDataReceived();
            }
        }
    }
}
