/*
 * Horizontal carousel of player cards. Init uses a plain ScrollRect, or, when an outer scroll is
 * passed, a nested one linked to it. It points playersParent at the active content and caches that
 * content's layout group, which every Add method needs. Each Add method spawns one card per player
 * and then resizes the content to fit the count. The recommended and similar flags must be set
 * before adding; the club overview variant tags the first one or two cards as captain and
 * vice-captain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerCarouselContainer : PlayerContainerBase
{
	[Header("PlayerCarouselContainer")]
	[SerializeField]
	ScrollRect scrollRect;

    [SerializeField]
    ScrollRectNested scrollRectNested;

	/// <summary>
	/// Set only in SetupScroll, so AdjustCarouselAreaSize throws if an Add method runs before Init.
	/// </summary>
	HorizontalLayoutGroup playersHorizontalLayout;

    /// <summary>
    /// The size math assumes every card is this wide. A wider card prefab would make the computed
    /// content width fall short.
    /// </summary>
    const float PLAYER_CARD_WIDTH = 180f;

    #region Properties

    /// <summary>
    /// Both flags start false, so cards are left untagged unless a caller sets one.
    /// </summary>
    private PlayerCarouselContainer()
    {
        RecommendedPlayers = false;
        SimilarPlayers = false;
    }

    public bool RecommendedPlayers { get; set; }
    public bool SimilarPlayers { get; set; }

    #endregion

    public void Init(Game game, string title, string icon, ScrollRect parentScroll = null)
	{
		base.Init(game, title, icon);

		SetupScroll(parentScroll);
	}

    public void Init(Game game, ScrollRect parentScroll = null)
    {
        base.Init(game);

        SetupScroll(parentScroll);
    }

	private void SetupScroll(ScrollRect parentScroll)
	{
        // Add parent scroll to nested if needed
        if (parentScroll != null)
        {
            scrollRect.gameObject.SetActive(false);
            scrollRectNested.gameObject.SetActive(true);
            scrollRectNested.SetParentScroll(parentScroll.transform);
            playersParent = scrollRectNested.content;
        }
        else
        {
            scrollRect.gameObject.SetActive(true);
            scrollRectNested.gameObject.SetActive(false);
            playersParent = scrollRect.content;
        }

		playersHorizontalLayout = playersParent.GetComponent<HorizontalLayoutGroup>();
	}

	/// <summary>
	/// Populate list with players.
	/// </summary>
	public override void AddPlayers(List<Player> players)
    {
        for (int i = 0; i < players.Count; i++)
        {
            Player player = players[i];

            PlayerCard playerCard = UiUtilities.AddPlayerCard(game, player, playersParent);

            // If both flags are true, only RecommendedPlayer is set.
            if (RecommendedPlayers)
            {
                playerCard.RecommendedPlayer = true;
            }
            else if (SimilarPlayers)
            {
                playerCard.SimilarPlayer = true;
            }
        } 

        AdjustCarouselAreaSize(playersParent, players.Count, PLAYER_CARD_WIDTH);
    }

	public override void AddPlayerTransfers(List<Player> playerTransfers)
	{
		for (int i = 0; i < playerTransfers.Count; i++)
		{
			Player playerTransfer = playerTransfers[i];

			UiUtilities.AddPlayerTransferCard(game, playerTransfer, playersParent);
		}

		AdjustCarouselAreaSize(playersParent, playerTransfers.Count, PLAYER_CARD_WIDTH);
	}

	public override void AddPlayerRumours(List<Player> playerRumours)
	{
		// Rumours reuse the transfer card path unchanged.
		AddPlayerTransfers(playerRumours);
	}

	public void AddClubOverviewPlayers(List<Player> clubPlayers, int captains, Color clubBackgroundColour, Color clubTextColour)
	{
		// A captains value of 0 adds no labels, 1 labels only the first card, and 2 or more also
		// labels the second card as vice-captain.
		bool hasCaptain = captains > 0;

		for (int i = 0; i < clubPlayers.Count; i++)
		{
			Player player = clubPlayers[i];
			PlayerCard playerCard = UiUtilities.AddPlayerCard(game, player, playersParent);

			if (hasCaptain)
			{
				// When there is any captain, every card's captain area is enabled, but only the
				// first two cards receive a label.
				playerCard.EnableCaptainArea();

				// First player - set Captain
				if (i == 0)
				{
					playerCard.SetAsCaptain(clubBackgroundColour, clubTextColour);
				}

				// Second player - set Vice Capitan
				if (captains > 1 && i == 1)
				{
					playerCard.SetAsViceCaptain(clubBackgroundColour, clubTextColour);
				}
			}
		}

		AdjustCarouselAreaSize(playersParent, clubPlayers.Count, PLAYER_CARD_WIDTH);
	}

	private void AdjustCarouselAreaSize(RectTransform parent, int totalElements, float elementWidth)
	{
		// Spacing counts the gaps between cards. For example, 4 cards with spacing 10 and padding
		// 20 on each side give 30 + 720 + 40 = 790 as the width.
		float spacing = playersHorizontalLayout.spacing * (totalElements - 1);

		float newWidth = elementWidth * totalElements;
		newWidth += spacing + playersHorizontalLayout.padding.left + playersHorizontalLayout.padding.right;

		parent.sizeDelta = new Vector2(newWidth, parent.sizeDelta.y);

		// Adjust position. If we don't adjust, it will position the first element in the middle.
		float offSet = (elementWidth * 0.5f) * (totalElements - 1);
		// With 4 cards of width 180 the shift is 90 × 3 = 270 units. Spacing and padding are not
		// included.
		parent.anchoredPosition = new Vector2(offSet, parent.anchoredPosition.y);
	}
}
