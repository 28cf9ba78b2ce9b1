/*
 * Builds a player profile overview tab from the inherited player: tag, ability wheel, best role,
 * club rumours, contract details, pitch positions, a similar-players carousel and a feedback
 * button. PopulateInitalOverviewData runs the base PopulateData, fills each section in turn and
 * finally starts a similar-players search. Two sections finish later. The rumours area reserves
 * height and shows a loading dialog until AddPlayerClubRumours supplies the clubs, and the
 * carousel shows its own loading dialog until AddSimilarPlayers supplies players. The wheel
 * animation runs as a stored coroutine and the view-more listener is added at runtime, so
 * OnDestroy stops the one and clears the other.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerOverviewTab : PlayerTabBase
{
	[Header("Player Tag")]
	[SerializeField]
	private GameObject tagContainer;
	[SerializeField]
	private TextMeshProUGUI textPlayerTag;

	[Header("Ability")]
	[SerializeField]
	private Image abilityWheelImage;
	[SerializeField]
	private Image caFrameImage;
	[SerializeField]
	private TextMeshProUGUI textPlayerCa;
	[SerializeField]
	private Image paFrameImage;
	[SerializeField]
	private TextMeshProUGUI textPlayerPa;

	[Header("Best Role")]
	[SerializeField]
	private GameObject bestRoleContainer;
	[SerializeField]
	private TextMeshProUGUI bestRoleText;

	/// <summary>
	/// rumoursLayout's min height before PopulateRumours is the empty section height; the reserved
	/// rows and the view-more button are added on top of it.
	/// </summary>
	[Header("Rumours")]
	[SerializeField]
	private LayoutElement rumoursLayout;
	[SerializeField]
	private RectTransform rumoursContentParent;
	/// <summary>
	/// Shown only when there are more than MAX_CLUB_RUMOURS_DISPLAY clubs, and its height is part
	/// of the space reserved in that case.
	/// </summary>
	[SerializeField]
	private Button rumoursViewMoreButton;

	[Header("Skills")]
	[SerializeField]
	private RectTransform skillsContent;
	[SerializeField]
	private RectTransform highlightsLeftParent;
	[SerializeField]
	private RectTransform highlightsRightParent;

	/// <summary>
	/// contractLayout starts at the height of all three rows. Each row that is removed takes its
	/// container's sizeDelta.y off the min height, and the preferred height copies the result.
	/// </summary>
	[Header("Contract")]
	[SerializeField]
	private LayoutElement contractLayout;
	[SerializeField]
	private RectTransform wageAndContractExpirationContainer;
	[SerializeField]
	private TextMeshProUGUI estimatedWageText;
	[SerializeField]
	private TextMeshProUGUI contractExpirationText;
	[SerializeField]
	private RectTransform contractTimeRemainingContainer;
	[SerializeField]
	private TextMeshProUGUI contractTimeRemainingText;
	[SerializeField]
	private RectTransform futureTransferContainer;
	[SerializeField]
	private TextMeshProUGUI futureTransferText;

	/// <summary>
	/// Fifteen pitch markers, one for each position name matched in AddPlayerPitchPosition; this
	/// class only switches them on and tints them.
	/// </summary>
	[Header("Positions")]
	[SerializeField]
	private TextMeshProUGUI footText;
	[SerializeField]
	private Image pitchPositionGK;
	[SerializeField]
	private Image pitchPositionSW;
	[SerializeField]
	private Image pitchPositionDC;
	[SerializeField]
	private Image pitchPositionDL;
	[SerializeField]
	private Image pitchPositionDR;
	[SerializeField]
	private Image pitchPositionWBL;
	[SerializeField]
	private Image pitchPositionWBR;
	[SerializeField]
	private Image pitchPositionDMC;
	[SerializeField]
	private Image pitchPositionMC;
	[SerializeField]
	private Image pitchPositionML;
	[SerializeField]
	private Image pitchPositionMR;
	[SerializeField]
	private Image pitchPositionAMC;
	[SerializeField]
	private Image pitchPositionAML;
	[SerializeField]
	private Image pitchPositionAMR;
	[SerializeField]
	private Image pitchPositionST;

	[Header("Similar Players")]
	[SerializeField]
	private GameObject similarPlayersContainer;
	[SerializeField]
	private RectTransform similarPlayersParent;

	[Header("Feedback")]
	[SerializeField]
	private RectTransform feedbackButtonContainer;

	/// <summary>
	/// Handle of the ability wheel animation, kept so OnDestroy can stop it.
	/// </summary>
	private Coroutine abilityWheelRoutine;

	/// <summary>
	/// Frame rate and initial delay passed to the ability wheel coroutine.
	/// </summary>
	private const int ABILITY_WHEEL_ANIM_FPS = 30;
	private const float ABILITY_WHEEL_ANIM_INIT_WAIT_SECONDS = 0.4f;
	private LoadingDialog rumoursLoadingDialog;
	/// <summary>
	/// Height assumed for each rumour club row when space is reserved before the clubs arrive.
	/// </summary>
	private const float RUMOUR_CLUB_ITEM_HEIGHT = 75.0f;
	/// <summary>
	/// Number of rows shown inline. A larger rumour count caps the reservation at this number and
	/// brings in the view-more button.
	/// </summary>
	private const int MAX_CLUB_RUMOURS_DISPLAY = 4;
	/// <summary>
	/// The full rumour list is kept for the view-more dialog, which can show more than the inline
	/// rows.
	/// </summary>
	private List<Club> playerClubRumours = new List<Club>();
	/// <summary>
	/// Set while the rumours dialog is open. The dialog receives this tab, and
	/// PlayerRumoursDialogClosed clears the reference.
	/// </summary>
	private PlayerClubRumoursDialog playerClubRumoursDialog;
	private PlayerCarouselContainer similarPlayersCarousel;
	/// <summary>
	/// Cap on how many players are picked at random for the carousel.
	/// </summary>
	private const int MAX_SIMILAR_PLAYERS = 6;

	public void PopulateInitalOverviewData(Player player)
	{
		// PopulateData runs before any section builder, and each builder reads the inherited
		// player field.
		PopulateData(player);

		PopulatePlayerTag();
		PopulateAbility();
		PopulateBestRole();
		PopulateRumours();
		PopulateContractInfo();
		PopulatePositions();
		AddSimilarPlayersCarousel();
		AddFeedbackButton();

		// Similar players arrive later; until AddSimilarPlayers runs, the carousel keeps the
		// loading dialog added by AddSimilarPlayersCarousel.
		game.GameRequester.PerformSearchForSimilarPlayers(player.StaffID, WebServicesHelper.QUERY_MODE.PLAYER_SIMILAR_PLAYERS);
	}

	private void PopulatePlayerTag()
	{
		// The tag shows only when the tag id is positive and the text is non-empty; otherwise the
		// whole container is hidden.
		if (player.PlayerTagID > 0 && !String.IsNullOrEmpty(player.PlayerTag))
		{
			textPlayerTag.text = player.PlayerTag;
		}
		else
		{
			tagContainer.SetActive(false);
		}
	}

	private void PopulateBestRole()
	{
		// A best role of "0" is treated the same as no role.
		if (!String.IsNullOrEmpty(player.BestRole) && player.BestRole != "0")
		{
			bestRoleText.text = player.BestRole;
		}
		else
		{
			bestRoleContainer.SetActive(false);
		}
	}

	private void PopulateAbility()
	{
		Player.PROGRESSION_LEVEL progressionLevel = player.GetProgressionLevel();

		int playerCurrentAbility = player.GetCurrentAbility();
		int playerPotentialAbility = player.GetPotentialAbility();

		// CA
		UiUtilities.UpdatePlayerRatingBackground(game.SpritePool, playerCurrentAbility, caFrameImage, textPlayerCa);
		// The wheel is tinted from the current ability, and the CA frame and text follow the same
		// value.
		UiUtilities.UpdateImageColourByAbility(playerCurrentAbility, abilityWheelImage);

		// PA - only show if not a retired player
		int maxAbility = 0;
		abilityWheelImage.sprite = game.SpritePool.GetSpriteFromSpritesheet("anims-spritesheet", "000"); // reset back to start to match test image
		// Players at any of the three veteran levels, and players with zero potential, get a fixed
		// wheel size of 100 and no potential frame. Everyone else gets a wheel size chosen from
		// both abilities.
		if (progressionLevel != Player.PROGRESSION_LEVEL.VETERAN && 
			progressionLevel != Player.PROGRESSION_LEVEL.VETERAN_ELITE && 
			progressionLevel != Player.PROGRESSION_LEVEL.VETERAN_WORLD_CLASS && 
			playerPotentialAbility != 0)
		{
			maxAbility = PlayerUiUtilities.GetBestFitAbilityWheel(playerCurrentAbility, playerPotentialAbility);
			UiUtilities.UpdatePlayerRatingBackground(game.SpritePool, playerPotentialAbility, paFrameImage, textPlayerPa);
		}
		else
		{
			maxAbility = 100;
			paFrameImage.gameObject.SetActive(false);
		}
		
		List<Sprite> sprites = PlayerUiUtilities.GetAbilityWheelSprites(game, maxAbility);
		
		// The coroutine steps through the wheel sprites at 30 frames per second after a 0.4 second
		// wait.
		abilityWheelRoutine = StartCoroutine(PlayerUiUtilities.IncrementAbilityWheel_Routine(abilityWheelImage, ABILITY_WHEEL_ANIM_FPS, ABILITY_WHEEL_ANIM_INIT_WAIT_SECONDS, sprites));
	}

	/// <summary>
	/// Good attributes fill the left column and bad ones the right, with 4 passed as the limit to
	/// GetHighlightAttributes.
	/// </summary>
	private void AddHighlights()
	{
		List<string> goodAttributes = new List<string>();
		List<string> badAttributes = new List<string>();

		// up to 4
		player.GetHighlightAttributes(ref goodAttributes, ref badAttributes, 4);

		for (int i = 0; i < goodAttributes.Count; i++)
		{
			AddHighlightElement(highlightsLeftParent, goodAttributes[i], true);
		}

		for (int i = 0; i < badAttributes.Count; i++)
		{
			AddHighlightElement(highlightsRightParent, badAttributes[i], false);
		}
	}

	private void AddHighlightElement(RectTransform parent, string name, bool isGood)
	{
		// Each element is a new instance of the pooled prefab, attached without keeping its world
		// position, then initialised with its name and good/bad flag.
		GameObject highlightElementPrefab = game.PrefabPool.GetPrefab("UI/Widgets/HighlightElement");
		GameObject highlightElementContainer = GameObject.Instantiate(highlightElementPrefab);
		highlightElementContainer.transform.SetParent(parent, false);
		HighlightElement highlightElement = highlightElementContainer.GetComponent<HighlightElement>();

		highlightElement.Init(game, name, isGood);
	}

	private void PopulateRumours()
	{
		// do the number here, if request for player rumours fails they don't get added
		if (player.RumourCount > 0)
		{
			// The club list is requested here, but height is reserved from RumourCount straight
			// away so the layout does not wait for the response.
			game.GameRequester.PerformSearchForPlayerId(player.StaffID, GameConstants.PLAYER_PROFILE_CLUB_RUMOURS_SUFFIX);

			int numRumourRows = player.RumourCount;
			VerticalLayoutGroup rumoursContentVLG = rumoursContentParent.GetComponent<VerticalLayoutGroup>();

			// make sure we only allow 4 then add view more button height
			float viewMoreHeightDelta = 0.0f;
			// For example, RumourCount 6 with spacing 10 and a button height of 50 gives 4 rows
			// plus an extra 50 + 10 = 60 for the button.
			if (numRumourRows > MAX_CLUB_RUMOURS_DISPLAY)
			{
				numRumourRows = MAX_CLUB_RUMOURS_DISPLAY;
				viewMoreHeightDelta = (rumoursViewMoreButton.transform as RectTransform).sizeDelta.y; 
				viewMoreHeightDelta += rumoursContentVLG.spacing;
			}

			rumoursLayout.gameObject.SetActive(true);

			float previousHeight = rumoursLayout.minHeight;
			// Continuing the example, 75*4 + 10*3 + 60 = 390 is added to the min height, and the
			// preferred height copies it.
			rumoursLayout.minHeight = rumoursLayout.minHeight + (RUMOUR_CLUB_ITEM_HEIGHT * numRumourRows) + (rumoursContentVLG.spacing * (numRumourRows - 1)) + viewMoreHeightDelta;
			rumoursLayout.preferredHeight = rumoursLayout.minHeight;
			// The loading dialog fills the new height minus the old height, with the content
			// padding added back. With an old height of 100, a new height of 490 and padding of 10
			// top and bottom, that is 490 - (100 - 20) = 410.
			float loadingDialogSizeDelta = rumoursLayout.minHeight - (previousHeight - rumoursContentVLG.padding.top - rumoursContentVLG.padding.bottom);

			rumoursLoadingDialog = UiUtilities.AddLoadingDialog(game, rumoursContentParent);
			RectTransform loadingDialogTransform = rumoursLoadingDialog.transform as RectTransform;
			loadingDialogTransform.sizeDelta = new Vector2(loadingDialogTransform.sizeDelta.x, loadingDialogSizeDelta);
		}
	}

	public void AddPlayerClubRumours(List<Club> clubs)
	{
		// Stores the list for the dialog, removes the loading placeholder if it is present and
		// adds club items. The height reserved in PopulateRumours is left as it is.
		playerClubRumours = clubs;

		if (rumoursLoadingDialog != null)
		{
			Destroy(rumoursLoadingDialog.gameObject);
			rumoursLoadingDialog = null;
		}

		// The count is the smaller of the list size and MAX_CLUB_RUMOURS_DISPLAY; an empty list
		// adds no items.
		int count = playerClubRumours.Count > MAX_CLUB_RUMOURS_DISPLAY ? MAX_CLUB_RUMOURS_DISPLAY : playerClubRumours.Count;

		for (int i = 0; i < count; i++)
		{
			UiUtilities.AddClubItem(game, clubs[i], rumoursContentParent);
		}

		// add the view more button
		if (playerClubRumours.Count > MAX_CLUB_RUMOURS_DISPLAY)
		{
			rumoursViewMoreButton.gameObject.SetActive(true);
			// Moving the button to the last sibling places it below the club items just added.
			rumoursViewMoreButton.transform.SetAsLastSibling();
			
			rumoursViewMoreButton.onClick.AddListener(OnRumoursViewMoreClicked);
		}
	}

	private void OnRumoursViewMoreClicked()
	{
		// The dialog gets this tab so it can report closing through PlayerRumoursDialogClosed,
		// then receives the full rumour list.
		playerClubRumoursDialog = game.UiManager.ShowDialog("UI/Dialogs/PlayerProfile/PlayerClubRumoursDialog") as PlayerClubRumoursDialog;
		playerClubRumoursDialog.Init(game, player, this);
		playerClubRumoursDialog.AddClubRumours(playerClubRumours);
	}

	public void PlayerRumoursDialogClosed()
	{
		playerClubRumoursDialog = null;
	}

	private void PopulateContractInfo()
	{
		// Unattached players never show the contract section.
		if (player.IsUnattachedPlayer())
		{
			contractLayout.gameObject.SetActive(false);
			return;
		}

		// With no wage, no expiry and no future club there is nothing to show, so the section is
		// hidden and AddFutureTransfer is skipped.
		if (player.StaffEstimatedWage <= 0 &&
			String.IsNullOrEmpty(player.StaffContractExpiresClub) &&
			String.IsNullOrEmpty(player.StaffFutureClubName))
		{
			// just hide it,
			contractLayout.gameObject.SetActive(false);

			return;
		}
		else if (player.StaffEstimatedWage <= 0 &&
			String.IsNullOrEmpty(player.StaffContractExpiresClub))
		{
			// don't show wage if no wage data but there is contract expiry data (because it shifts the future transfers up)
			// so then we don't have to change any UI positons
			contractLayout.minHeight = contractLayout.minHeight - wageAndContractExpirationContainer.sizeDelta.y - contractTimeRemainingContainer.sizeDelta.y;
			contractLayout.preferredHeight = contractLayout.minHeight;
			
			wageAndContractExpirationContainer.gameObject.SetActive(false);
			contractTimeRemainingContainer.gameObject.SetActive(false);
		}
		else
		{
			// At least one of wage or expiry exists here, and each helper hides its own row when
			// its value is missing.
			AddEstimatedWage();
			AddContractExpirationAndRemainingTime();
		}


		// Runs for every attached player whose section stays visible, and either removes the
		// future transfer row or fills it.
		AddFutureTransfer();
	}

	private void AddEstimatedWage()
	{
		// A missing wage hides the parent of the wage text without changing the layout height.
		if (player.StaffEstimatedWage > 0)
		{
			estimatedWageText.text = PlayerUtilities.GetPlayerWageWithUserPreferences(player);
		}
		else
		{
			estimatedWageText.transform.parent.gameObject.SetActive(false);
		}
	}

	private void AddContractExpirationAndRemainingTime()
	{
		if (!String.IsNullOrEmpty(player.StaffContractExpiresClub))
		{
			// The shown date goes through FormatStringDate, while the remaining time comes from
			// DateTime.TryParse on the same string using the current culture.
			contractExpirationText.text = StringUtilities.FormatStringDate(player.StaffContractExpiresClub, "{0:dd MMM yyyy}");

			DateTime contractDate;
			if (DateTime.TryParse(player.StaffContractExpiresClub, out contractDate))
			{
				DateTime todayDateTime = DateTime.Now;
				// For example, an expiry 90 days ahead gives a positive span, so the text is the
				// localised ContractExpiration label followed by an approximation of that span;
				// any date before now gives ContractExpired.
				TimeSpan expirationSpan = contractDate - todayDateTime;

				if (expirationSpan.TotalMilliseconds < 0)
				{
					contractTimeRemainingText.text = Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("ContractExpired");
				}
				else
				{
					contractTimeRemainingText.text = Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("ContractExpiration") + " " + StringUtilities.GetTranslatedTimeSpanApproximation(expirationSpan);
				}
			}
			else
			{
				// When the date cannot be parsed, the date text stays, but the time-remaining row
				// is hidden and its height is taken off.
				contractLayout.minHeight = contractLayout.minHeight - contractTimeRemainingContainer.sizeDelta.y;
				contractLayout.preferredHeight = contractLayout.minHeight;

				contractTimeRemainingContainer.gameObject.SetActive(false);
			}
		}
		else
		{
			// With no expiry date, the parent of the expiry text is hidden.
			contractExpirationText.transform.parent.gameObject.SetActive(false);
		}
	}

	private void AddFutureTransfer()
	{
		if (String.IsNullOrEmpty(player.StaffFutureClubName))
		{
			// Without a future club, the row's height is taken off and the row is hidden.
			contractLayout.minHeight = contractLayout.minHeight - futureTransferContainer.sizeDelta.y;
			contractLayout.preferredHeight = contractLayout.minHeight;

			futureTransferContainer.gameObject.SetActive(false);
		}
		else
		{
			// The text is the localised Joining label, then the club name, then the formatted
			// transfer date.
			futureTransferText.text = Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("Joining") + " " + player.StaffFutureClubName + " " + StringUtilities.FormatStringDate(player.StaffDateFutureTransfer, "{0:dd MMM yyyy}");
		}
	}

	private void PopulatePositions()
	{
		// don't cap one but loop through all the positions 
		// (to account for players playing in equal positions)
		List<PlayerPosition> naturalPositions = player.GetPlayerPositions();
		for (int i = 0; i < naturalPositions.Count; i++)
		{
			AddPlayerPitchPosition(naturalPositions[i], GameConstants.PLAYER_PITCH_POSITION_NATURAL_COLOUR);
		}

		// now loop through the remaining positions (accomplished)
		List<PlayerPosition> accomplishedPositions = player.GetPlayerOtherPositions(GameConstants.PLAYER_ACCOMPLISHED_POSITION);
		for (int i = 0; i < accomplishedPositions.Count; i++)
		{
			AddPlayerPitchPosition(accomplishedPositions[i], GameConstants.PLAYER_PITCH_POSITION_ACCOMPLISHED_COLOUR);
		}

		// now loop through the remaining positions (competent)
		List<PlayerPosition> competentPositions = player.GetPlayerOtherPositions(GameConstants.PLAYER_COMPETENT_POSITION);
		for (int i = 0; i < competentPositions.Count; i++)
		{
			AddPlayerPitchPosition(competentPositions[i], GameConstants.PLAYER_PITCH_POSITION_COMPETENT_COLOUR);
		}

		// now loop through the remaining positions (unconvincing)
		List<PlayerPosition> unconvincingPositions = player.GetPlayerOtherPositions(GameConstants.PLAYER_UNCONVINCING_POSITION);
		for (int i = 0; i < unconvincingPositions.Count; i++)
		{
			AddPlayerPitchPosition(unconvincingPositions[i], GameConstants.PLAYER_PITCH_POSITION_UNCONVINCING_COLOUR);
		}

		// now loop through the remaining positions (awkward)
		List<PlayerPosition> awkwardPositions = player.GetPlayerOtherPositions(GameConstants.PLAYER_AWKWARD_POSITION);
		for (int i = 0; i < awkwardPositions.Count; i++)
		{
			AddPlayerPitchPosition(awkwardPositions[i], GameConstants.PLAYER_PITCH_POSITION_AWKWARD_COLOUR);
		}

		footText.text = player.GetPlayerFootText();
	}

	private void AddPlayerPitchPosition(PlayerPosition playerPosition, Color color)
	{
		// Null positions, and names outside the fifteen handled cases, leave every marker
		// unchanged.
		if (playerPosition == null)
		{
			return;
		}
		
		switch (playerPosition.Name)
		{
			case "GK":
				pitchPositionGK.gameObject.SetActive(true);
				pitchPositionGK.color = color;
				break;
			case "SW":
				pitchPositionSW.gameObject.SetActive(true);
				pitchPositionSW.color = color;
				break;

			case "DC":
				pitchPositionDC.gameObject.SetActive(true);
				pitchPositionDC.color = color;
				break;
			case "DL":
				pitchPositionDL.gameObject.SetActive(true);
				pitchPositionDL.color = color;
				break;
			case "DR":
				pitchPositionDR.gameObject.SetActive(true);
				pitchPositionDR.color = color;
				break;

			case "WBL":
				pitchPositionWBL.gameObject.SetActive(true);
				pitchPositionWBL.color = color;
				break;
			case "WBR":
				pitchPositionWBR.gameObject.SetActive(true);
				pitchPositionWBR.color = color;
				break;

			case "DMC":
				pitchPositionDMC.gameObject.SetActive(true);
				pitchPositionDMC.color = color;
				break;

			case "MC":
				pitchPositionMC.gameObject.SetActive(true);
				pitchPositionMC.color = color;
				break;
			case "ML":
				pitchPositionML.gameObject.SetActive(true);
				pitchPositionML.color = color;
				break;
			case "MR":
				pitchPositionMR.gameObject.SetActive(true);
				pitchPositionMR.color = color;
				break;

			case "AMC":
				pitchPositionAMC.gameObject.SetActive(true);
				pitchPositionAMC.color = color;
				break;
			case "AML":
				pitchPositionAML.gameObject.SetActive(true);
				pitchPositionAML.color = color;
				break;
			case "AMR":
				pitchPositionAMR.gameObject.SetActive(true);
				pitchPositionAMR.color = color;
				break;

			case "ST":
				pitchPositionST.gameObject.SetActive(true);
				pitchPositionST.color = color;
				break;
		}
	}

	private void AddSimilarPlayersCarousel()
	{
		similarPlayersContainer.SetActive(true);
		// The carousel is created inside similarPlayersParent with scrollRectNested, flagged as
		// similar players, and shows a loading dialog until players arrive.
		similarPlayersCarousel = UiUtilities.AddPlayerCarouselContainerNoTitle(game, similarPlayersParent, scrollRectNested);
		similarPlayersCarousel.SimilarPlayers = true;
		similarPlayersCarousel.AddLoadingDialog();
	}

	public void AddSimilarPlayers(List<Player> similarPlayers)
	{
		// set the max to 6 players
		List<Player> displayPlayers = PlayerUtilities.GetRandomPlayersFromList(similarPlayers, MAX_SIMILAR_PLAYERS);

		similarPlayersCarousel.RemoveLoadingDialog();
		similarPlayersCarousel.AddPlayers(displayPlayers);
	}

	// Populates the feedback button
	private void AddFeedbackButton()
	{
		UiUtilities.AddFeedbackButton(game.PrefabPool, FeedbackButton.FeedbackType.WrongData, feedbackButtonContainer, player);
	}

	protected override void OnDestroy()
	{
		// Stops the ability wheel animation if it is still running, and removes every listener on
		// the view-more button before the base teardown.
		if (abilityWheelRoutine != null)
		{
			StopCoroutine(abilityWheelRoutine);
			abilityWheelRoutine = null;
		}

		rumoursViewMoreButton.onClick.RemoveAllListeners();

		base.OnDestroy();
	}
}
