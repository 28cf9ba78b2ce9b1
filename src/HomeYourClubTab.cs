/*
 * Club tab that shows a prompt to pick a favourite club when none is selected, and otherwise a
 * loading dialog until HomeScreen passes players in and removes it. ShowClubRumoursButton and
 * RemoveClubRumoursButton toggle a rumours shortcut that opens the main favourite club's profile.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HomeYourClubTab : GenericListTab
{
	[SerializeField] TextMeshProUGUI selectFavouriteClubSelectedMessage;
	[SerializeField] GameObject rumoursObject;
	[SerializeField] Button rumoursButton;

	public HomeYourClubTab() : base() { }

	public override void Init()
	{
		base.Init();

		// The loading dialog appears only when a main club exists, since without one no club
		// players will arrive.
		if (IOHelper.HasUserMainClubSelected(Game.userData))
		{
			AddLoadingDialog();
		}

		UpdateSelectFavouriteClubMessage();
	}

	void UpdateSelectFavouriteClubMessage()
	{
		// Both states are set explicitly, so calling this again after the club selection changes
		// gives the correct visibility.
		if (!IOHelper.HasUserMainClubSelected(Game.userData))
		{
			selectFavouriteClubSelectedMessage.gameObject.SetActive(true);
		}
		else
		{
			selectFavouriteClubSelectedMessage.gameObject.SetActive(false);
		}
	}

	public void ShowClubRumoursButton()
	{
		rumoursObject.SetActive(true);
		// Pairs with RemoveClubRumoursButton, which clears every listener on the button, this one
		// included.
		rumoursButton.onClick.AddListener(OnRumoursClicked);
	}

	void OnRumoursClicked()
	{
		// Opens the user's main favourite club on its rumours tab, with no search source.
		game.GameRequester.PerformSearchForClubId(IOHelper.GetUserMainFavouriteClubId(Game.userData), GameConstants.CLUB_PROFILE_OVERVIEW_TAB_SUFFIX, GameConstants.SEARCH_SOURCE.NONE, GameConstants.CLUB_PROFILE_RUMOURS_TAB_SUFFIX);
	}

	public void RemoveClubRumoursButton()
	{
		rumoursObject.SetActive(false);
		rumoursButton.onClick.RemoveAllListeners();
	}

	protected override void OnDestroy()
	{
		// Clears the listener added by ShowClubRumoursButton if Remove was never called.
		rumoursButton.onClick.RemoveAllListeners();

		base.OnDestroy();
	}
}
