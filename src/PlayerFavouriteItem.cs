/*
 * A favourites list item that the user can swipe sideways to reveal a remove button.
 * ConfigureScroll makes the inner content wider than the canvas and parks it at a rest position.
 * It mirrors that offset to get a remove position. StartDrag and EndDrag set flags, and Update
 * reads them after a release to snap the content to whichever of the two positions is nearer.
 * Snapping runs as a coroutine, and each new snap or drag stops the previous one. The remove
 * button, like the star in PlayerFavouriteElement, asks for confirmation before removal.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using TMPro;
using DG.Tweening;

public class PlayerFavouriteItem : PlayerItemBase
{
    [Header("Player Favourite Item")]
    [SerializeField] ScrollRectNested horizontalScroll = null;
    [SerializeField] RectTransform objectsParent = null;
    [SerializeField] Button removeButton = null;

    /// <summary>
    /// The content width as a multiple of the canvas width; the extra width is what a swipe can
    /// reveal.
    /// </summary>
    private const float EXTRA_WIDTH_PERCENTAGE = 1.15f;
    /// <summary>
    /// Duration in seconds of an animated snap.
    /// </summary>
    private const float SCROLL_TAB_TIME = 0.5f;

    /// <summary>
    /// Rest x position of the content; removePosition is its negative, the swiped-open position.
    /// </summary>
    private float initialPosition;
    private float removePosition;

    /// <summary>
    /// The running snap coroutine, kept so a new snap or drag can stop it.
    /// </summary>
    private Coroutine scrollToPositionCoroutine;

    /// <summary>
    /// Set when a drag starts and cleared by Update once a snap has been chosen, so each release
    /// triggers exactly one snap.
    /// </summary>
    private bool startedDragging;
    /// <summary>
    /// True only between StartDrag and EndDrag.
    /// </summary>
    private bool dragging;

    public void Init(Game game, Player player, ScrollRect parentScroll)
    {
        base.Init(game, player);

        removeButton.onClick.AddListener(OnRemoveClicked);

        ConfigureScroll(parentScroll);
    }

    private void OnRemoveClicked()
    {
        if (IOHelper.IsPlayerInFavouritePlayersList(Game.userData, player.StaffID))
        {
            UiUtilities.ShowFavouritePlayerConfirmationDialog(player,
                game.UiManager,
                LocalisationManager.Instance.GetFavouritesString("RemovePlayerConfirmation"),
                delegate 
                {
                    game.RemoveFavouritePlayer(player.StaffID, true);
                });
        }
    }

    protected override void OnDestroy()
    {
        removeButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }

    private void ConfigureScroll(ScrollRect parentScroll)
    {
        // Without a parent scroll, vertical swipes are not passed on to an outer list.
        if (parentScroll != null)
        {
            horizontalScroll.SetParentScroll(parentScroll.transform);
        }

        // Worked example: a canvas 1000 wide gives width 1150, initialPosition 575 and
        // removePosition -575.
        float canvasWidth = game.UiManager.GetCanvasWidth();
        float width = canvasWidth * EXTRA_WIDTH_PERCENTAGE;

        objectsParent.sizeDelta = new Vector2(width, objectsParent.sizeDelta.y);

        initialPosition = width / 2f;
        removePosition = initialPosition * -1;

        // Placed instantly so the item does not visibly slide in when it is created.
        ScrollToPosition(initialPosition, true);
    }

    public void ScrollToPosition(float position, bool instant = false)
    {
        if (instant)
        {
            objectsParent.anchoredPosition = new Vector2(position, objectsParent.anchoredPosition.y);
        }
        else
        {
            StartScrollToPositionCoroutine(position);
        }
    }

    private void StartScrollToPositionCoroutine(float position)
    {
        // Stops any earlier snap first so two coroutines do not fight over anchoredPosition.
        StopScrollToPositionCoroutine();
        scrollToPositionCoroutine = StartCoroutine(ScrollToPosition_Routine(position, SCROLL_TAB_TIME));
    }

    private void StopScrollToPositionCoroutine()
    {
        if (scrollToPositionCoroutine != null && !scrollToPositionCoroutine.Equals(null))
        {
            StopCoroutine(scrollToPositionCoroutine);
        }
    }

    /// <summary>
    /// Each frame lerps from the current x, not the start x, by a smoothstepped fraction of elapsed
    /// time. This gives an ease-out. On the last frame t is at least time, so the smoothstep result
    /// is 1 and x lands exactly on the target.
    /// </summary>
    IEnumerator ScrollToPosition_Routine(float position, float time)
    {
        float t = 0f;

        while (t < time)
        {
            t += Time.deltaTime;
            float tStep = t / time;

            float newX = Mathf.Lerp(objectsParent.anchoredPosition.x, position, Mathf.SmoothStep(0f, 1f, tStep));

            objectsParent.anchoredPosition = new Vector2(newX, objectsParent.anchoredPosition.y);
            yield return null;
        }
    }

    /// <summary>
    /// Acts on the first frame after a release. Using the 575 and -575 example, a release at x 100
    /// is 475 from rest and 675 from remove, so it snaps back. A release at -50 snaps open, and an
    /// exact tie also goes to the remove position.
    /// </summary>
    protected void Update()
    {
        if (startedDragging && !dragging)
        {
            startedDragging = false;

            float currentX = objectsParent.anchoredPosition.x;
            float distA = Mathf.Abs(currentX - initialPosition);
            float distB = Mathf.Abs(currentX - removePosition);

            if (distA < distB)
            {
                StartScrollToPositionCoroutine(initialPosition);
            }
            else
            {
                StartScrollToPositionCoroutine(removePosition);
            }
        }
    }

    /// <summary>
    /// Stops any running snap so the content follows the finger instead of the animation.
    /// </summary>
    public void StartDrag(BaseEventData eventData)
    {
        startedDragging = true;
        dragging = true;

        StopScrollToPositionCoroutine();
    }

    /// <summary>
    /// Only clears dragging; the snap itself is chosen in the next Update.
    /// </summary>
    public void EndDrag(BaseEventData eventData)
    {
        dragging = false;
    }
}
