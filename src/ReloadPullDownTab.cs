/*
 * Adds pull-to-reload to a scrolling tab. After SetReloadWhenScrollingDown is called, vertical
 * drags on the scroll area are tracked, and pulling the content below a threshold clears it, shows
 * a loading dialog and calls the reload function after a delay. Subclasses supply
 * RemoveAllElements, which both Reset and the reload use.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using UnityEngine.EventSystems;

public abstract class ReloadPullDownTab : TabBase
{
    [UnityEngine.Header("ReloadPullDownTab")]
    [SerializeField] protected RectTransform elementsParent;

    public abstract void RemoveAllElements();

    // reload
    private const int RELOAD_SCROLLING_DOWN_THRESHOLD = -180;
    private const float RELOAD_DELAY_SECONDS_DEFAULT = 0.5f;
    private float reloadDelaySeconds = RELOAD_DELAY_SECONDS_DEFAULT;
    bool reloadWhenScrollingDown;
    UnityAction reloadFunction;
    bool dragging;
    PointerEventData pointerEventData;
    Coroutine reloadRoutine;

    protected virtual void Reset()
    {
        RemoveAllElements();

        if (reloadWhenScrollingDown)
        {
            RemoveLoadingDialog(true);
        }
    }

    public void SetReloadWhenScrollingDown(UnityAction reloadFunction, float delaySeconds = RELOAD_DELAY_SECONDS_DEFAULT)
    {
        reloadWhenScrollingDown = true;

        this.reloadFunction = reloadFunction;
        reloadDelaySeconds = delaySeconds;

        // The triggers sit on the scroll area's own object, so they receive the same drag events
        // as the nested scroll rect.
        EventTrigger eventTrigger = scrollRectNested.gameObject.AddComponent<EventTrigger>();

        EventTrigger.Entry beginDragEvent = new EventTrigger.Entry();
        beginDragEvent.eventID = EventTriggerType.BeginDrag;
        beginDragEvent.callback.AddListener((eventData) => { StartDrag(eventData); });
        eventTrigger.triggers.Add(beginDragEvent);

        EventTrigger.Entry endDragEvent = new EventTrigger.Entry();
        endDragEvent.eventID = EventTriggerType.EndDrag;
        endDragEvent.callback.AddListener((eventData) => { EndDrag(eventData); });
        eventTrigger.triggers.Add(endDragEvent);
    }

    public void StartDrag(BaseEventData eventData)
    {
        if (reloadWhenScrollingDown)
        {
            pointerEventData = eventData as PointerEventData;

            if (null != pointerEventData)
            {
                // Only a drag that starts out more vertical than horizontal counts: a delta of (3,
                // -10) sets dragging, while (10, -3) does not.
                if (System.Math.Abs(pointerEventData.delta.y) > System.Math.Abs(pointerEventData.delta.x))
                    dragging = true;
            }
        }
    }
    public void EndDrag(BaseEventData eventData)
    {
        if (reloadWhenScrollingDown)
        {
            dragging = false;
        }
    }

    void Update()
    {
        if (reloadWhenScrollingDown && dragging)
        {
            // Pulling the content down moves its anchored y below zero; a y of -200 passes the
            // -180 threshold, while -150 does not.
            if (elementsParent.anchoredPosition.y < RELOAD_SCROLLING_DOWN_THRESHOLD)
            {
                // Clearing dragging first makes the threshold fire once per drag, and an earlier
                // reload that is still waiting is stopped so that only the newest one runs.
                dragging = false;

                if (null != reloadRoutine)
                {
                    StopCoroutine(reloadRoutine);
                }

                reloadRoutine = StartCoroutine(ReloadContent_Routine());
            }
        }
    }

    IEnumerator ReloadContent_Routine()
    {
        RemoveAllElements();

        if (null != pointerEventData)
        {
            // Clearing pointerDrag ends the current drag in the event system, so the finger no
            // longer moves the content after it has been reset to the top.
            pointerEventData.pointerDrag = null;
        }

        elementsParent.anchoredPosition = new Vector2(elementsParent.anchoredPosition.x, 0);

        AddLoadingDialog();

        yield return new WaitForSeconds(reloadDelaySeconds);

        if (null != reloadFunction)
        {
            reloadFunction();
        }
        else
        {
            Debug.LogError("ERROR: Reload function when scrolling down not specified.");
        }
    }
}
