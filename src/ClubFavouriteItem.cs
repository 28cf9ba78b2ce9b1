/*
 * A favourite club row that slides sideways to show a remove button, and has a button to make the
 * club the user's main club. Both buttons ask for confirmation before calling the matching Game
 * method. ConfigureScroll makes the sliding content wider than the canvas and sets two resting
 * positions, one the negative of the other. It then snaps to the initial one. StartDrag and
 * EndDrag set flags, and Update reads them once the drag is over to animate to whichever resting
 * position is nearer.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClubFavouriteItem : ClubItemBase {
    [Header("Player Favourite Item")]
    [SerializeField] private ScrollRectNested horizontalScroll;
    [SerializeField] private RectTransform objectsParent;
    [SerializeField] private RectTransform fixedArea;
    [SerializeField] private Button removeButton;
    [SerializeField] private Button myClubButton;

	private const float EXTRA_WIDTH_PERCENTAGE = 1.28f;
	private const float FIXED_AREA_PERCENTAGE_TOTAL_WIDTH = 0.44f;
	private const float SCROLL_TAB_TIME = 0.5f;

	/// <summary>
	/// Half the content width. For example, a canvas 1000 wide gives content 1280 wide, an
	/// initialPosition of 640 and a removePosition of -640.
	/// </summary>
	private float initialPosition;
	private float removePosition;

	private Coroutine scrollToPositionCoroutine;
	
	private bool startedDragging;
	private bool dragging;

	/// <summary>
	/// The base Init is given no callback, so tapping the row runs ClubClicked from the base class.
	/// </summary>
	public void Init(Game game, Club club, ScrollRect parentScroll, bool showMyClubBtn = true) 
	{
		base.Init(game, club);

		removeButton.onClick.AddListener(OnRemoveClicked);

		ConfigureScroll(parentScroll);

		if (showMyClubBtn) {
			myClubButton.gameObject.SetActive(true);
			myClubButton.onClick.AddListener(OnMyClubClicked);
		} else {
			myClubButton.gameObject.SetActive(false);
		}
	}

	private void OnRemoveClicked() 
	{
		if (IOHelper.IsUserMainOrFavouriteClub(Game.userData, club.ClubID))
		{
            UiUtilities.ShowFavouriteClubConfirmationDialog(club, game.UiManager, Singleton<LocalisationManager>.Instance.GetFavouritesString("RemoveClubConfirmation"), () => 
            {
				game.RemoveFavouriteClub(club.ClubID, true);
			});
		}
	}

	private void OnMyClubClicked()
	{
        // If the club is already the main club, nothing happens.
        if (!IOHelper.IsUserMainFavouriteClub(Game.userData, club.ClubID))
        {
            UiUtilities.ShowFavouriteClubConfirmationDialog(club, game.UiManager, Singleton<LocalisationManager>.Instance.GetFavouritesString("MyClubConfirmation"), () => 
            {
                game.SwapMainFavouriteClub(club.ClubID);
            });
        }
	}

	protected override void OnDestroy() 
	{
		removeButton.onClick.RemoveAllListeners();
		myClubButton.onClick.RemoveAllListeners();

		base.OnDestroy();
	}

	#region Scrolling methods

	private void ConfigureScroll(ScrollRect parentScroll) 
	{
		if (parentScroll != null)
			horizontalScroll.SetParentScroll(parentScroll.transform);

		float canvasWidth = game.UiManager.GetCanvasWidth();
		float totalWidth = canvasWidth * EXTRA_WIDTH_PERCENTAGE;
		objectsParent.sizeDelta = new Vector2(totalWidth, objectsParent.sizeDelta.y);

		initialPosition = totalWidth * 0.5f;
		removePosition = -initialPosition;

		ScrollToPosition(initialPosition, true);
	}

	public void ScrollToPosition(float position, bool instant = false) 
	{
		if(instant) 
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
		StopScrollToPositionCoroutine();
		
		scrollToPositionCoroutine = StartCoroutine(ScrollToPosition_Routine(position, SCROLL_TAB_TIME));
	}

	private void StopScrollToPositionCoroutine() {
		if (scrollToPositionCoroutine != null && !scrollToPositionCoroutine.Equals(null))
			StopCoroutine(scrollToPositionCoroutine);
	}

	private System.Collections.IEnumerator ScrollToPosition_Routine(float position, float time) 
	{
		float t = 0;

		while (t < time) 
		{
			t += Time.deltaTime; 

			float tStep = t / time;

			// Each frame moves from the current position by a smoothstepped share of the rest of
			// the way. Unity's SmoothStep clamps its input to 1, so the last frame lands exactly
			// on the target.
			float newX = Mathf.Lerp(objectsParent.anchoredPosition.x, position, Mathf.SmoothStep(0, 1, tStep));
			
			objectsParent.anchoredPosition = new Vector2(newX, objectsParent.anchoredPosition.y);

			yield return null;
		}
	}

	protected void Update() 
	{
		// This is true only on the first frame after a drag has ended. The flag is reset here so
		// the snap starts only once per drag.
		if(startedDragging && !dragging) 
		{
			startedDragging = false;

			float anchoredPosition = objectsParent.anchoredPosition.x;
			float distance1 = Mathf.Abs(anchoredPosition - initialPosition);
			float distance2 = Mathf.Abs(anchoredPosition - removePosition);

			// On a tie the remove position wins, because only a strictly smaller distance picks
			// the initial position.
			if(distance1 < distance2) 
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
	/// The event data is not used. This stops any snap animation in progress so it does not fight
	/// the drag.
	/// </summary>
	public void StartDrag(BaseEventData eventData) {
		startedDragging = true;
		dragging = true;
		StopScrollToPositionCoroutine();
	}

	public void EndDrag(BaseEventData eventData) {
		dragging = false;
	}

	#endregion
}
