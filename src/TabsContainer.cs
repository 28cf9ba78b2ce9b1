/*
 * Horizontal pager of tab pages with a row of tab-name items. AddTab builds each page and its name
 * item. SetupTabs must run after the last AddTab: it sizes the page strip from the canvas width
 * and computes one x position per tab. Moving the strip's anchoredPosition to such a position
 * shows that page, either at once or eased by a coroutine. Selecting a tab updates the name items,
 * calls the page's OnSelected and posts a screen-visited event, while drags either snap to the
 * nearest page or, when short, step to the neighbouring tab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;

public class TabsContainer : WidgetBase
{
    [SerializeField]
    protected Image background;
    [SerializeField]
    protected RectTransform tabsParent;
    [SerializeField]
    protected RectTransform tabsNamesParent;
    [SerializeField]
    protected ScrollRect scrollRect;

	/// <summary>
	/// Insertion order of the tab types; the indexes here set each tab's position and the
	/// previous/next order.
	/// </summary>
	protected List<Enum> tabsOrdered = new List<Enum>();
	protected Dictionary<Enum, TabBase> tabsMap = new Dictionary<Enum, TabBase>();
	private List<TabNameItem> tabNames = new List<TabNameItem>();

	protected Game game;
	protected ScreenBase screenOwner;
	protected bool scrollEnabled;

	private int totalNumTabs = 0;
	private float tabWidth = 0f;
	private float tabNameWidth = 0f;

	/// <summary>
	/// Target anchoredPosition.x of the strip for each tab, filled by SetupTabs.
	/// </summary>
	private Dictionary<Enum, float> tabPositions = new Dictionary<Enum, float>();
	protected Enum selectedTab = null;

	private Coroutine scrollTabCoroutine = null;
    private const float SCROLL_TAB_TIME = 0.5f;
    private const float QUIK_SCROLL_TIME = 0.2f;

    //Scroll management
    private bool startedDragging = false;
    private bool dragging = false;
    /// <summary>
    /// Seconds of the current horizontal drag; -1 when no drag is being timed.
    /// </summary>
    private float dragTime = -1f;
    private bool dragToLeft = false;

    //Init
    public void Init(Game game, ScreenBase screenOwner, bool scrollEnabled = true)
	{
		this.game = game;
		this.screenOwner = screenOwner;
		this.scrollEnabled = scrollEnabled;

        //Disable swicth tab swipe
        if (!scrollEnabled)
		{
            // When swiping is off, the scroll view is disabled and its EventTrigger destroyed, so
            // its pointer events stop being dispatched.
            scrollRect.enabled = false;
            EventTrigger trigger = scrollRect.gameObject.GetComponent<EventTrigger>();
            Destroy(trigger);
        }
    }

    public TabBase AddTab(Enum tabType, string tabPrefabName, bool requiresSubscription, string tabText = "")
    {
        //Add Tab
        GameObject prefab = game.PrefabPool.GetPrefab(tabPrefabName);
        GameObject instance = Instantiate(prefab);
        instance.transform.SetParent(tabsParent.transform, false);

        //Setup Tab
        tabsOrdered.Add(tabType);

        TabBase tab = instance.GetComponent<TabBase>();
        // Setup runs before Init, so the tab already has its owner, type and scrollRect when it
        // initialises.
        tab.Setup(game, screenOwner, tabType, scrollRect, requiresSubscription);
        tab.Init();

        // Adding the same tab type twice makes Dictionary.Add throw ArgumentException.
        tabsMap.Add(tabType, tab);
        totalNumTabs++;

        //Add Tab Name
        prefab = game.PrefabPool.GetPrefab("UI/Widgets/TabNameItem");
        instance = Instantiate(prefab);
        instance.transform.SetParent(tabsNamesParent, false);

        TabNameItem item = instance.GetComponent<TabNameItem>();
        item.Init(game, this, tabType, tabText);
        tabNameWidth = item.GetWidth();
        tabNames.Add(item);

        return tab;
    }

    /// <summary>
    /// Calling this again without RemoveAllTabs throws, because tabPositions.Add meets keys that
    /// are already present.
    /// </summary>
    public void SetupTabs(float leftMargin = 0f, float rightMargin = 0f)
    {
        AdjustScrollTabsSize(leftMargin, rightMargin);
        CalculateTabsPositions();
    }

    private void AdjustScrollTabsSize(float leftMargin, float rightMargin)
    {
        //Width of a tab
        float canvasWidth = game.UiManager.GetCanvasWidth() - leftMargin - rightMargin;
        float spacingWidth = 0f;

        // Each tab is as wide as the canvas minus the margins, with no spacing. For example, a
        // 1080 canvas with margins of 40 and 40 gives 1000, and three tabs make the strip 3000
        // wide.
        tabWidth = canvasWidth + spacingWidth;

        //Width of the whole scrollRect
        float totalWidth = tabWidth * totalNumTabs;
        tabsParent.sizeDelta = new Vector2(totalWidth, tabsParent.sizeDelta.y);
    }

    private void CalculateTabsPositions()
    {
        // The first tab gets the largest x and each later one sits one tabWidth lower. With three
        // tabs 1000 wide the positions are 1000, 0 and -1000; a single tab gets 0.
        float calculatedX = tabWidth * 0.5f * (totalNumTabs - 1);

        float step = tabWidth;

        for (int i = 0; i < totalNumTabs; i++)
        {
            Enum tabType = tabsOrdered[i];
            float posX = calculatedX - step * i;
            tabPositions.Add(tabType, posX);
        }
    }

    public TabBase GetTab(Enum tabType)
    {
        TabBase tab = null;
        // Unknown types give null, while a null tabType makes TryGetValue throw, so GetTabSelected
        // needs a tab to be selected.
        tabsMap.TryGetValue(tabType, out tab);
        return tab;
    }

    public TabBase GetTabSelected()
    {
        return GetTab(selectedTab);
    }

	public void RemoveAllTabs()
	{
		foreach (var tabType in tabsOrdered)
		{
			TabBase tab = null;

			if (tabsMap.TryGetValue(tabType, out tab))
			{
				Destroy(tab.gameObject);
			}
		}

		// Resets the lists, maps and count so that AddTab and SetupTabs can build a fresh set.
		tabsOrdered.Clear();
		tabsMap.Clear();
		totalNumTabs = 0;
		selectedTab = null;

		foreach (TabNameItem tabName in tabNames)
		{
			Destroy(tabName.gameObject);
		}

		tabNames.Clear();
		tabPositions.Clear();
	}

	public void RemoveBackground()
	{
		background.gameObject.SetActive(false);
	}

	public void RemoveTabNames()
	{   
		// Hides the parent of the name row, not only the names.
		tabsNamesParent.parent.gameObject.SetActive(false);
	}

    //Scroll Tabs
    public void ScrollToFirstTab(bool instant = false, int clubId = 0, int playerId = 0)
    {
        // Needs at least one tab, or indexing the empty list throws ArgumentOutOfRangeException.
        ScrollToTab(tabsOrdered[0], instant, clubId, playerId);
    }

    public void ScrollToTab(Enum tabType, bool instant = false, int clubId = 0, int playerId = 0)
    {
        if (instant)
			MoveToTab(tabType);
		else
            StartScrollToTabCoroutine(tabType);

		// The selection changes at once, even while the eased scroll is still running.
		SetTabSeletected(tabType);

        //PRISM EVENT
        string screenName = Path.GetFileName(screenOwner.ScreenName);
        string tabName = selectedTab.ToString();
        // The event name joins the last path segment of the owner's ScreenName and the enum name
        // of the tab. For example, a ScreenName of UI/Screens/Results on the Players tab gives
        // Results_Players.
        Singleton<PrismHelper>.Instance.PostToPrism(new ScreenVisitedLogger(screenName + "_" + tabName, clubId, playerId));

    }

    private void MoveToTab(Enum tabType)
    {
        // Throws KeyNotFoundException if SetupTabs has not computed a position for this tab.
        float position = tabPositions[tabType];
        MoveToTab(position);
    }
    private void MoveToTab(float position)
    {
        tabsParent.anchoredPosition = new Vector2(position, tabsParent.anchoredPosition.y);
    }

    private void StartScrollToTabCoroutine(Enum tabType)
    {
        // A running scroll is stopped first, so two routines never move the strip at once.
        StopScrollToTabCoroutine();
        scrollTabCoroutine = StartCoroutine(ScrollToTab_Routine(tabType, SCROLL_TAB_TIME));
    }

    private void StopScrollToTabCoroutine()
    {
        if ((scrollTabCoroutine != null) && !scrollTabCoroutine.Equals(null))
        {
            StopCoroutine(scrollTabCoroutine);
        }
    }

    private IEnumerator ScrollToTab_Routine(Enum tabType, float time)
    {
        float tabPos = tabPositions[tabType];
        float t = 0f;
        while (t < time)
        {
            t += Time.deltaTime;
            float tStep = t / time;

            // The start is re-read each frame, so each step covers a smoothstepped fraction of the
            // remaining distance. With time 0.5 and a 0.1 s frame, tStep 0.2 gives 0.104, moving
            // 10.4% of the gap. Once t reaches time, SmoothStep clamps to 1 and the strip lands
            // exactly on tabPos.
            float newX = Mathf.Lerp(tabsParent.anchoredPosition.x, tabPos, Mathf.SmoothStep(0f, 1f, tStep));
            tabsParent.anchoredPosition = new Vector2(newX, tabsParent.anchoredPosition.y);
            yield return null;
        }
    }

	public void SetTabSeletected(Enum tabType)
	{
		selectedTab = tabType;
		TabSelected();
	}

	public void TabSelected()
	{
		//TabName items
		for (int i = 0; i < tabNames.Count; i++)
		{
			TabNameItem item = tabNames[i];
			// Items are matched by ToString, so only the enum names need to agree; selectedTab
			// must not be null here.
			if (item.TabType.ToString() == this.selectedTab.ToString())
			{
				item.SetSelected();
			}
			else
			{
				item.SetUnselected();
			}
		}
		
		//Tab
		TabBase selectedTab = null;
		// The local selectedTab shadows the field: this.selectedTab is the enum key, and the local
		// is the page found for it.
		if (tabsMap.TryGetValue(this.selectedTab, out selectedTab))
		{
			selectedTab.OnSelected();
			// Also records the page's TabSuffix with the NavigationManager for the owner's screen.
			game.NavigationManager.SetTabSuffix(this.screenOwner.ScreenName, selectedTab.TabSuffix);
		}
	}
    
    protected void Update()
    {
        if (dragging)
        {
            dragTime += Time.deltaTime;
        }

        // A drag that ended without a swipe to a neighbour still has startedDragging set, so the
        // strip snaps to the nearest tab here.
        if (startedDragging && !dragging)
        {
            startedDragging = false;

            Enum tab = DetectCurrentTab();
            ScrollToTab(tab);
        }
    }

    //Used to select the tab when the user stops dragging the screen, not the nav/menu buttons
    private Enum DetectCurrentTab()
    {
        float currentPos = tabsParent.anchoredPosition.x;
        float distance = 0f;
        float closestDistance = float.MaxValue;
        Enum closestTab = null;

        foreach (var item in tabPositions)
        {
            var tab = item.Key;
            float tabPos = item.Value;
            distance = Mathf.Abs(currentPos - tabPos);
            // Strict less-than keeps the first tab found on a tie. With positions 1000, 0 and
            // -1000 and the strip at 380, the distances are 620, 380 and 1380, so the middle tab
            // wins.
            if (distance < closestDistance)
            {
                closestDistance = distance;
                closestTab = tab;
            }
        }

        return closestTab;
    }

    //This event is called when dragging even when the direction is vertical
    public void StartDrag(BaseEventData eventData)
    {
        PointerEventData ped = eventData as PointerEventData;

        //Set a vertical thereshold to avoid scrolling tabs when scrolling down
        if (ped != null)
        {
            // Only a mostly horizontal delta starts timing the drag. For a vertical one, dragTime
            // keeps its old value, -1 after an earlier EndDrag, and Update adds to it from there.
            if (Math.Abs(ped.delta.x) > Math.Abs(ped.delta.y))
            {
                this.dragTime = 0f;

                if (ped.delta.x > 0f)
                {
                    // A positive x delta means the finger moves right, which leads to the tab
                    // before the selected one.
                    this.dragToLeft = true;
                }
                else
                {
                    this.dragToLeft = false;
                }
            }
        }

        startedDragging = true;
        dragging = true;
        // Stops an eased scroll so that it does not fight the finger.
        StopScrollToTabCoroutine();
    }

    //This event is called when dragging even when the direction is vertical
    public void EndDrag(BaseEventData eventData)
    {
        dragging = false;

        // A drag timed under 0.2 s counts as a swipe to the neighbouring tab. At either end
        // GetNextTab gives null, startedDragging stays set and Update snaps to the nearest tab
        // instead.
        if (this.dragTime > 0f && this.dragTime < QUIK_SCROLL_TIME)
        {
            Enum tab = GetNextTab(dragToLeft);
            if (tab != null)
            {
                this.ScrollToTab(tab);
                startedDragging = false;
            }
        }
        // Reset so the next drag is not measured from this one.
        this.dragTime = -1f;
    }

    public Enum GetNextTab(bool left)
    {
        int selectedIndex = 0;

        for (int i = 0; i < tabsOrdered.Count; i++)
        {
            // If the selected tab is not in the list, the index stays 0; selectedTab must not be
            // null.
            if (selectedTab.Equals(tabsOrdered[i]))
            {
                selectedIndex = i;
            }
        }

        // left moves to the lower index, and null is returned past the first or last tab.
        if (left)
        {
            if (selectedIndex > 0)
            {
                return tabsOrdered[selectedIndex - 1];
            }
        }
        else
        {
            if (selectedIndex < tabsOrdered.Count - 1)
            {
                return tabsOrdered[selectedIndex + 1];
            }
        }

        return null;
    }

    public void Refresh()
    {
        // Pages are refreshed in tab order through the tabsMap indexer, which throws for a type
        // missing from the map.
        foreach (var tabType in tabsOrdered)
        {
            TabBase tab = tabsMap[tabType];
            tab.Refresh();
        }
    }

    public void MarkDataReceived()
    {
        foreach (var tabType in tabsOrdered)
        {
            TabBase tab = tabsMap[tabType];

            // Only pages that derive from DataRequestTab are marked.
            if (tab is DataRequestTab)
            {
                (tab as DataRequestTab).MarkDataReceived();
            }
        }
    }

    public void UpdateUserSubscription()
    {
        foreach (var tabType in tabsOrdered)
        {
            TabBase tab = tabsMap[tabType];

            // Only pages whose RequiresSubscription is true are told of the change.
            if (tab.RequiresSubscription)
            {
                tab.UserSubscriptionChanged();
            }
        }
    }
}
