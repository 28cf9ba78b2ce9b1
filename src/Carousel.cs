/*
 * Builds and runs a horizontally paged, looping carousel. AddData sorts incoming players, clubs
 * and nations by their order field and caps them at the maximum count. It creates an element and a
 * page dot for each item, then sizes the scroll area and precomputes one anchored x offset per
 * page. All movement goes through ScrollToElement, which either snaps or animates in a coroutine.
 * Update advances automatically after six idle seconds, snaps to the nearest page after a slow
 * drag, and keeps the loop going by moving the edge child to the opposite end while rotating the
 * position list. Init must run first, since every instantiation uses the game's prefab pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Carousel : MonoBehaviour
{
    [SerializeField] private RectTransform elementsScrollArea;
    [SerializeField] private ScrollRect scrollRect;
    [SerializeField] private RectTransform dotsContainer;
    private Game game;

    /// <summary>
    /// Elements in creation order. This list is never reordered, while the scroll area's child
    /// order and elementsPositions are rotated as the carousel loops.
    /// </summary>
    private List<CarouselElementBase> elementsOrdered = new List<CarouselElementBase>();
    /// <summary>
    /// Counts every element created since the last Reset, duplicates included. It sets the scroll
    /// area width, the number of positions and the wrap point in GetNextElement.
    /// </summary>
    private int totalNumElements = 0;

    /// <summary>
    /// Width of one page, equal to the canvas width because the spacing percentage is zero.
    /// </summary>
    private float elementWidth = 0f;

    /// <summary>
    /// Index into elementsPositions of the targeted page; duplicated pages have indices at or
    /// beyond the dot count.
    /// </summary>
    private int selectedElementIndex = 0;

    private List<float> elementsPositions = new List<float>();

    private Coroutine scrollElementCoroutine = null;
    private const float SCROLL_TAB_TIME = 0.5f;
    private const float QUIK_SCROLL_TIME = 0.2f;
    /// <summary>
    /// Holds -1 while no horizontal drag is being timed. StartDrag sets it to 0 only when the first
    /// movement is more horizontal than vertical.
    /// </summary>
    private float dragTime = -1f;
    /// <summary>
    /// startedDragging stays true after release until Update snaps to the nearest page or EndDrag
    /// handles a flick.
    /// </summary>
    private bool startedDragging = false;
    private bool dragging = false;
    /// <summary>
    /// True when the pointer moved rightwards, which GetNextElement treats as a request for the
    /// previous page.
    /// </summary>
    private bool dragToLeft = false;

    /// <summary>
    /// Seconds since the last interaction or auto-advance. It is set to -1 at drag start and not
    /// advanced while dragging, so auto-advance cannot fire mid-drag.
    /// </summary>
    private float idleTime = -1f;
    private const float AUTOMATIC_SCROLL_IDLE_TIME = 6f;
    private const float AUTOMATIC_SCROLL_CHANGE_ELEMENT_TIME = 1f;

    private const bool CIRCULAR_CAROUSEL = true; // false means you can't go back left when left cap, or viceversa
    /// <summary>
    /// Offsets of the first and last page in the original layout. When the selected page's position
    /// equals either one, the carousel rotates a child to the empty side.
    /// </summary>
    private float elementsInitialPos = 0f;
    private float elementsFinalPos = 0f;

    public static readonly System.DateTime BANNER_INITIAL_DATE_UTC = new System.DateTime(2018, 11, 1);
    public static readonly System.DateTime BANNER_END_DATE_UTC = new System.DateTime(2019, 12, 31);
    private const string BANNER_IOS_URL = "https://apps.example/app/banner-ios";
    private const string BANNER_ANDROID_URL = "https://apps.example/app/banner-android";

    /// <summary>
    /// Cap on how many sorted items become elements; items beyond it are dropped.
    /// </summary>
    private int MAXIMUM_NUMBER_ELEMENTS = 10;

    public void Init(Game game)
    {
        this.game = game;
    }

    /// <summary>
    /// Rebuilds from scratch: Reset destroys earlier content, elements are added, the layout is
    /// computed, and page 0 is shown instantly with the idle timer restarted.
    /// </summary>
    public void AddData(List<ObjectBase> carouselData)
    {
        Reset();

        float imageCount = 0;

        // The sort runs before truncation, so the items with the lowest dynamic_player_order
        // values are the ones kept.
        List<ObjectBase> sortedList = carouselData.OrderBy(obj => obj.dynamic_player_order).ToList();

        int totalNumberElements = sortedList.Count;

        if (totalNumberElements > MAXIMUM_NUMBER_ELEMENTS)
        {
            totalNumberElements = MAXIMUM_NUMBER_ELEMENTS;
            Debug.LogWarning("Receiving more than 10 elements for the carousel! Using only the first 10!");
        }

        AddCarouselElements(sortedList, totalNumberElements, true);

        // If there's only 2 elements, clone them
        if ((totalNumberElements + imageCount) == 2)
        {
            // The copies get no dots, so two items yield four elements but only two dots.
            // UpdateDots then folds pages 2 and 3 back onto dots 0 and 1.
            AddCarouselElements(sortedList, totalNumberElements, false);
        }

        Setup();
        ScrollToElement(0, true);
        idleTime = 0;
    }

    /// <summary>
    /// Items that are not a Player, Club or Nation are skipped and add neither an element nor a
    /// dot.
    /// </summary>
    private void AddCarouselElements(List<ObjectBase> sortedList, int totalNumberElements, bool addDot = true)
    {
        for (var i = 0; i < totalNumberElements; i++)
        {
            if (sortedList[i] is Player)
            {
                AddPlayer(sortedList[i] as Player, addDot);
            }
            else if (sortedList[i] is Club)
            {
                AddClub(sortedList[i] as Club, addDot);
            }
            else if (sortedList[i] is Nation)
            {
                AddNation(sortedList[i] as Nation, addDot);
            }
        }
    }

    private void AddPlayer(Player player, bool addDot = true)
    {
        CarouselElement carouselElement = AddElement(addDot);
        carouselElement.SetPlayer(player);
    }

    private void AddClub(Club club, bool addDot = true)
    {
        CarouselElement carouselElement = AddElement(addDot);
        carouselElement.SetClub(club);
    }

    private void AddNation(Nation nation, bool addDot = true)
    {
        CarouselElement carouselElement = AddElement(addDot);
        carouselElement.SetNation(nation);
    }

    /// <summary>
    /// Parents the instance under the scroll area with worldPositionStays false, so it keeps its
    /// prefab layout. The increment to totalNumElements feeds AdjustScrollSize, so elements must be
    /// added before Setup.
    /// </summary>
    private CarouselElement AddElement(bool addDot = true)
    {
        GameObject carouselElementPrefab = game.PrefabPool.GetPrefab("UI/Widgets/CarouselElement");
        GameObject carouselElementObj = GameObject.Instantiate(carouselElementPrefab);
        carouselElementObj.transform.SetParent(elementsScrollArea.transform, false);

        CarouselElement carouselElement = carouselElementObj.GetComponent<CarouselElement>();
        elementsOrdered.Add(carouselElement);
        carouselElement.Init(game);
        totalNumElements++;

        if(addDot)
            AddCarouselDot();

        return carouselElement;
    }

    private CarouselElementImage AddElementImage(string imageName, string iosUrl, string androidUrl = "")
    {
        GameObject imagePrefab = game.PrefabPool.GetPrefab("UI/Widgets/CarouselElementImage");
        GameObject imageObject = GameObject.Instantiate(imagePrefab);
        imageObject.transform.SetParent(elementsScrollArea.transform, false);

        CarouselElementImage imageElement = imageObject.GetComponent<CarouselElementImage>();
        elementsOrdered.Add(imageElement);
        imageElement.Init(game, imageName, iosUrl, androidUrl);
        totalNumElements++;

        AddCarouselDot();

        return imageElement;
    }

    private CarouselElementAnimatedImage AddElementAnimatedImage(string prefabName, string[] spriteNames, string spritesheet, string iosUrl, string androidUrl = "")
    {
        GameObject animElementPrefab = game.PrefabPool.GetPrefab(prefabName);
        GameObject animElementObj = GameObject.Instantiate(animElementPrefab);
        animElementObj.transform.SetParent(elementsScrollArea.transform, false);

        CarouselElementAnimatedImage animElement = animElementObj.GetComponent<CarouselElementAnimatedImage>();
        elementsOrdered.Add(animElement);
        animElement.Init(game, spriteNames, spritesheet, iosUrl, androidUrl);
        totalNumElements++;

        AddCarouselDot();

        return animElement;
    }

    private List<CarouselDot> dotsList = new List<CarouselDot>();

    /// <summary>
    /// Dots live in a separate container and are tracked in dotsList, apart from the element count.
    /// </summary>
    private CarouselDot AddCarouselDot()
    {
        GameObject carouselDotPrefab = game.PrefabPool.GetPrefab("UI/Widgets/CarouselDot");
        GameObject carouselDotObj = GameObject.Instantiate(carouselDotPrefab);
        carouselDotObj.transform.SetParent(dotsContainer.transform, false);

        CarouselDot carouselDot = carouselDotObj.GetComponent<CarouselDot>();
        dotsList.Add(carouselDot);

        return carouselDot;
    }

    /// <summary>
    /// Destroys earlier elements and dots and zeroes the counters and positions, so that AddData
    /// can rebuild repeatedly.
    /// </summary>
    private void Reset()
    {
        foreach (CarouselElement element in elementsOrdered)
        {
            GameObject.Destroy(element.gameObject);
        }
        elementsOrdered.Clear();

        foreach (CarouselDot dot in dotsList)
        {
            GameObject.Destroy(dot.gameObject);
        }
        dotsList.Clear();

        elementsPositions.Clear();

        totalNumElements = 0;

        selectedElementIndex = 0;
    }

    /// <summary>
    /// Order matters: CalculateElementsPositions reads the elementWidth that AdjustScrollSize sets.
    /// </summary>
    protected void Setup()
    {
        AdjustScrollSize();
        CalculateElementsPositions();
    }

    private void AdjustScrollSize()
    {
        float elementSpacingPercentage = 0f; // THIS IS A PERCENTAGE, e.g.: 0.1 means it will leave a 10% spacing horizontally

        elementWidth = game.UiManager.GetCanvasWidth() + game.UiManager.GetCanvasWidth() * elementSpacingPercentage;// On Carousel, we'll always have 1 element on the screen
        // Lays the pages out in one row. For example, a canvas width of 1080 with 3 elements gives
        // a scroll area 3240 wide.
        float totalWidth = elementWidth * totalNumElements;
        elementsScrollArea.sizeDelta = new Vector2(totalWidth, elementsScrollArea.sizeDelta.y);
    }

    private void CalculateElementsPositions()
    {
        // Offsets run from positive to negative in steps of one page width. With a width of 1080
        // and 3 elements, the start is 1080 and the positions are 1080, 0 and -1080.
        elementsInitialPos = elementWidth * 0.5f * (totalNumElements - 1);

        float offset = elementWidth;
        float newPosition = 0f;
        for (int i = 0; i < totalNumElements; i++)
        {
            newPosition = elementsInitialPos - offset * i;
            elementsPositions.Add(newPosition);
        }

        // Stores the last offset, -1080 in that example; with no elements the loop does not run
        // and this stays 0.
        elementsFinalPos = newPosition;
    }

    /// <summary>
    /// Does nothing when there are no elements. Otherwise the selection and dots update at once,
    /// before any animation finishes.
    /// </summary>
    public void ScrollToElement(int index, bool instant = false, float time = SCROLL_TAB_TIME)
    {
        if (elementsOrdered.Count == 0)
        {
            return;
        }

        if (instant)
        {
            MoveToElement(index);
        }
        else
        {
            StartScrollToElementCoroutine(index, time);
        }

        SetElementSeletected(index);
        UpdateDots();
    }

    private void MoveToElement(int index)
    {
        MoveToElement(elementsPositions[index]);
    }

    private void MoveToElement(float position)
    {
        elementsScrollArea.anchoredPosition = new Vector2(position, elementsScrollArea.anchoredPosition.y);
    }

    private void StartScrollToElementCoroutine(int index, float time)
    {
        StopScrollToElementCoroutine();
        scrollElementCoroutine = StartCoroutine(ScrollToElement_Routine(index, time));
    }

    private void StopScrollToElementCoroutine()
    {
        if (scrollElementCoroutine != null && !scrollElementCoroutine.Equals(null))
        {
            StopCoroutine(scrollElementCoroutine);
            scrollElementCoroutine = null;
        }
    }

    /// <summary>
    /// Each frame lerps from the current x rather than the start x, weighted by SmoothStep. On the
    /// last frame tStep is at least 1, which SmoothStep clamps, so the area ends exactly on the
    /// target.
    /// </summary>
    private IEnumerator ScrollToElement_Routine(int index, float time)
    {
        float elementPosition = elementsPositions[index];
        float t = 0f;
        while (t < time)
        {
            t += Time.deltaTime;
            float tStep = t / time;

            float newX = Mathf.Lerp(elementsScrollArea.anchoredPosition.x, elementPosition, Mathf.SmoothStep(0f, 1f, tStep));
            elementsScrollArea.anchoredPosition = new Vector2(newX, elementsScrollArea.anchoredPosition.y);

            yield return null;
        }

        // Rearranging happens only after arrival; Update also skips it while this coroutine is
        // running.
        RearrangeCarouselElementsIfNeeded();
        scrollElementCoroutine = null;
    }

    public void SetElementSeletected(int index)
    {
        selectedElementIndex = index;
    }

    /// <summary>
    /// Indices past the dot count map back by subtracting the count once. For example, with 2 dots
    /// a selected index of 3 lights dot 1.
    /// </summary>
    private void UpdateDots()
    {
        int index = 0;
        for (int i = 0; i < dotsList.Count; i++)
        {
            index = selectedElementIndex;
            if (selectedElementIndex >= dotsList.Count)
            {
                index = selectedElementIndex - dotsList.Count;
            }

            dotsList[i].UpdateIcon(i == index);
        }
    }

    /// <summary>
    /// Per frame, in order: advance the timers, rotate edge pages when no scroll is animating, snap
    /// after a slow drag, then auto-advance.
    /// </summary>
    void Update()
    {
        if (dragging)
        {
            dragTime += Time.deltaTime;
        }
        else
        {
            idleTime += Time.deltaTime;
        }

        // Keep rearranging elements
        if (scrollElementCoroutine == null)
        {
            RearrangeCarouselElementsIfNeeded();
        }

        // Reached after a release that EndDrag did not treat as a flick, so the carousel settles
        // on whichever page is closest.
        if (startedDragging == true && dragging == false)
        {
            startedDragging = false;
            int currentElementIndex = DetectCurrentElement();
            ScrollToElement(currentElementIndex, false, 0.5f);
        }

        // Handle automatic scroll
        if (idleTime >= AUTOMATIC_SCROLL_IDLE_TIME)
        {
            // Auto-advance always moves rightwards, wrapping from the last element back to the
            // first.
            int nextElementIndex = GetNextElement(false);
            ScrollToElement(nextElementIndex, false, AUTOMATIC_SCROLL_CHANGE_ELEMENT_TIME);
            idleTime = 0f; // Reset Timer
        }
    }

    /// <summary>
    /// Returns the index whose position is nearest the current x. Ties go to the earlier index, and
    /// the result is -1 when there are no positions.
    /// </summary>
    private int DetectCurrentElement()
    {
        float middlePosElements = elementsScrollArea.anchoredPosition.x;
        float difference = 0f;
        float smallerDifference = float.MaxValue;
        int newCurrentPageIndex = -1;
        for (var i = 0; i < elementsPositions.Count; i++)
        {
            var elementPosition = elementsPositions[i];
            difference = Mathf.Abs(middlePosElements - elementPosition);

            if (difference < smallerDifference)
            {
                smallerDifference = difference;
                newCurrentPageIndex = i;
            }
        }

        return newCurrentPageIndex;
    }

    /// <summary>
    /// Records a direction only for mostly horizontal movement. In every case it stops any running
    /// scroll and pauses auto-advance by setting idleTime to -1.
    /// </summary>
    public void StartDrag(BaseEventData eventData)
    {
        PointerEventData pointerEventData = eventData as PointerEventData;
        if (pointerEventData != null)
        {
            if(Math.Abs(pointerEventData.delta.x) > Math.Abs(pointerEventData.delta.y))
            {
                dragTime = 0f;
                // A positive x delta means the pointer moved right, which should bring the
                // previous page into view.
                if(pointerEventData.delta.x > 0f)
                {
                    dragToLeft = true;
                }
                else
                {
                    dragToLeft = false;
                }
            }
        }

        startedDragging = true;
        dragging = true;
        idleTime = -1f;
        StopScrollToElementCoroutine();
    }

    public void EndDrag(BaseEventData eventData)
    {
        dragging = false;

        // A horizontal drag released within 0.2 s counts as a flick and jumps one page, and
        // clearing startedDragging stops Update from also snapping. A dragTime of -1, left by a
        // vertical start, falls through to the snap in Update.
        if (dragTime > 0f && dragTime < QUIK_SCROLL_TIME)
        {
            int nextElemntIndex = GetNextElement(dragToLeft);
            ScrollToElement(nextElemntIndex, false, 0.5F);
            startedDragging = false;
        }

        dragTime = -1f;
        idleTime = 0f;
    }

    /// <summary>
    /// Wraps at both ends using totalNumElements, duplicates included. With 4 elements, left from 0
    /// gives 3 and right from 3 gives 0.
    /// </summary>
    protected int GetNextElement(bool left)
    {
        if (left)
        {
            if (selectedElementIndex > 0)
            {
                return selectedElementIndex - 1;
            }
            else
            {
                return totalNumElements - 1;
            }
        }
        else
        {
            if (selectedElementIndex < totalNumElements - 1)
            {
                return selectedElementIndex + 1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Exact float equality works here because positions are only ever moved between slots, never
    /// recomputed.
    /// </summary>
    private void RearrangeCarouselElementsIfNeeded()
    {
        if (elementsPositions.Count > 0)
        {
            float currentElementPos = elementsPositions[selectedElementIndex];

            // Empty left side
            if (currentElementPos == elementsInitialPos)
            {
                RearrangeCarouselWhenLeftIsEmtpy();
            }
            // Empty right side
            else if (currentElementPos == elementsFinalPos)
            {
                RearrangeCarouselWhenRightIsEmtpy();
            }
        }
    }

    /// <summary>
    /// Take 3 pages with positions [1080,0,-1080] and children [A,B,C], with A selected at 1080. C
    /// moves to the front, giving [C,A,B], and the positions rotate to [0,-1080,1080]. Index 0 now
    /// maps to 0, the slot A occupies, so A stays in view with C on its left.
    /// </summary>
    private void RearrangeCarouselWhenLeftIsEmtpy()
    {
        // SHIFT CHILD TAB TO OPPOSITE SIDE
        Transform transform = elementsScrollArea.GetChild(elementsScrollArea.childCount - 1);
        transform.SetAsFirstSibling();

        // Shift List Values
        elementsPositions = ShiftListLeft(elementsPositions, 1);

        // Move to position
        ScrollToElement(selectedElementIndex, true);
    }

    /// <summary>
    /// Mirror case: C is selected at -1080, and A moves to the end, giving [B,C,A]. The positions
    /// rotate to [-1080,1080,0], so index 2 maps to 0, keeping C in view with A on its right.
    /// </summary>
    private void RearrangeCarouselWhenRightIsEmtpy()
    {
        // SHIFT CHILD TAB TO OPPOSITE SIDE
        Transform transform = elementsScrollArea.GetChild(0);
        transform.SetAsLastSibling(); // Move to last object so that it's rendered the last one and thus it's shown always on top of the others tabs

        // Shift List Values
        elementsPositions = ShiftListRight(elementsPositions, 1);

        // Move to position
        ScrollToElement(selectedElementIndex, true);
    }

    /// <summary>
    /// Both helpers return a new list, and a list no longer than the shift comes back unchanged.
    /// For example, [a,b,c] shifted left by 1 gives [b,c,a].
    /// </summary>
    private List<T> ShiftListLeft<T>(List<T> list, int shiftBy)
    {
        if (list.Count <= shiftBy)
            return list;

        List<T> result = list.GetRange(shiftBy, list.Count - shiftBy);
        result.AddRange(list.GetRange(0, shiftBy));

        return result;
    }

    /// <summary>
    /// Example: [a,b,c] shifted right by 1 gives [c,a,b].
    /// </summary>
    private List<T> ShiftListRight<T>(List<T> list, int shiftBy)
    {
        if (list.Count <= shiftBy)
            return list;

        List<T> result = list.GetRange(list.Count - shiftBy, shiftBy);
        result.AddRange(list.GetRange(0, list.Count - shiftBy));

        return result;
    }
}
