/*
 * Static helpers for the game's UI. They colour logo blocks, buttons and rating boxes from nation,
 * club and player data, and place icons just after TextMeshPro text. They also create widget
 * prefabs from the game's PrefabPool inside a parent RectTransform and show yes/no confirmation
 * dialogs. Four methods map a player ability value onto the same tiers: below 30, 30 to 49, 50 to
 * 69, 70 to 84, and 85 and up. A threshold changed in one of them has to be changed in all four,
 * or colours and sprites for the same player will disagree. Most prefab helpers fetch by path,
 * instantiate, parent with worldPositionStays false, and only then call Init. Two members are
 * instance methods, so they need a UiUtilities component on a live GameObject; one of them runs a
 * download coroutine on it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using TMPro;
using UnityEngine.SceneManagement;

public class UiUtilities : MonoBehaviour
{
	// ********************** COLOURED BOXES ********************** 

	public static void AddNationColoursToLogoBlock(Nation nation, Image logoBlock)
	{
		// A white background is swapped for the nation's foreground colour, so the block always
		// gets a single colour and the background is used only when it is not white.
		if(nation.GetColourBackground() != Color.white)
			logoBlock.color = nation.GetColourBackground();
		else
			logoBlock.color = nation.GetColourForeground();
    }

	/// <summary>
	/// Unattached players have no club colours to read, so they share the generic club colour that
	/// the colour-pair helper below also uses.
	/// </summary>
	public static void AddPlayerColoursToClubLogoBlock(Player player, Image logoBlock)
	{
		// Unattached players get a generic club colour
		if(player.IsUnattachedPlayer())
			logoBlock.color = GameConstants.GENERIC_CLUB_BACKGROUND_COLOUR;
		else
			logoBlock.color = player.GetTitleBackgroundColour();
	}

	public static void AddClubColoursToClubLogoBlock(Club club, Image logoBlock)
	{
		logoBlock.color = club.GetTitleBackgroundColour();
	}

	// ********************** ICONS IN TEXTFIELD ********************** 

	public static void ShowIconAfterText(RectTransform iconTransform, TextMeshProUGUI textfield, int margin = 15)
	{
		iconTransform.gameObject.SetActive(true);
		// GetPreferredValues returns the preferred size of the current text, and index 0 is its
		// width. The icon is placed at that width plus the margin, which assumes the text starts
		// at x 0 in the icon's parent. Example: 120 wide text with margin 15 puts the icon at x
		// 135. The y position is left as it was.
		float textWidth = textfield.GetPreferredValues()[0];
		iconTransform.anchoredPosition = new Vector2(textWidth + margin, iconTransform.anchoredPosition.y);
	}

	/// <summary>
	/// Overload for text centred in a container of known width, whose positions are measured from
	/// the container's left edge.
	/// </summary>
	public static void ShowIconAfterText(RectTransform iconTransform, TextMeshProUGUI textfield, float containerWidth, int margin = 15)
	{
		iconTransform.gameObject.SetActive(true);
		float textWidth = textfield.GetPreferredValues()[0];
		// Centred text starts half the spare space in from the left. Example: container 300 and
		// text 120 give textLeft 90, a right edge at 210, and the icon at 225 with the default
		// margin.
		float textLeft = (containerWidth - textWidth) / 2.0f;

		float desiredXPosition = textLeft + textWidth;  // Text is centered but icon always has to start on the right of the text

		iconTransform.anchoredPosition = new Vector2(desiredXPosition + margin, iconTransform.anchoredPosition.y);
	}

	/// <summary>
	/// Uses the same placement as ShowIconAfterText with a fixed 15 gap, plus an extra shift when
	/// the player is trending.
	/// </summary>
	public static void ShowPlayerRumoursIcon(RectTransform rumoursIconTransform, TextMeshProUGUI playerNameTextfield, bool isTrending)
	{
		rumoursIconTransform.gameObject.SetActive(true);
		float textWidth = playerNameTextfield.GetPreferredValues()[0];
		float desiredPosition = textWidth + 15.0f;
		// When trending, the icon moves one more icon width plus another 15 gap to the right.
		// Example: text 100 and icon width 30 give x 115 normally and 160 when trending.
		if(isTrending)
			desiredPosition += rumoursIconTransform.sizeDelta.x + 15.0f;
		rumoursIconTransform.anchoredPosition = new Vector2(desiredPosition, rumoursIconTransform.anchoredPosition.y);
	}

	// ********************** PLAYER ABILITY COLOURS ********************** 

	public static void UpdatePlayerAbilityBox(int ca, Image imageCA, TextMeshProUGUI textCA, Image frameCA = null)
	{
		// Tiers: 30 to 49 bronze, 50 to 69 silver, 70 to 84 gold, 85 and up world class, and
		// anything below 30, including negatives, the default colour. Text is white on bronze and
		// default, black on silver and gold, and a dedicated colour on world class. Example: 72
		// gives a gold box with black text.
		if(ca >= 30 && ca < 50)
		{
			imageCA.color = GameConstants.PLAYER_CATEGORY_BRONZE_COLOUR;
			textCA.color = Color.white;
		}
		else if(ca >= 50 && ca < 70)
		{
			imageCA.color = GameConstants.PLAYER_CATEGORY_SILVER_COLOUR;
			textCA.color = Color.black;
		}
		else if(ca >= 70 && ca < 85)
		{
			imageCA.color = GameConstants.PLAYER_CATEGORY_GOLD_COLOUR;
			textCA.color = Color.black;
		}
		else if(ca >= 85)
		{
			imageCA.color = GameConstants.PLAYER_CATEGORY_WORLD_CLASS_COLOUR;
			textCA.color = GameConstants.PLAYER_CATEGORY_WORLD_CLASS_TEXT_COLOUR;
		}
		else
		{
			imageCA.color = GameConstants.PLAYER_CATEGORY_DEFAULT_COLOUR;
				textCA.color = Color.white;
		}

		// The optional frame copies the text colour just chosen, so this step has to stay after
		// the tier branches.
		if(frameCA != null)
			frameCA.color = textCA.color;

		// The box shows the raw number with no clamping, so values past any tier limit are still
		// printed as given.
		textCA.text = string.Format("{0}", ca);
	}

	/// <summary>
	/// Uses the same thresholds as UpdatePlayerAbilityBox but sets only the image colour and leaves
	/// any text alone.
	/// </summary>
	public static void UpdateImageColourByAbility(int ability, Image image)
	{
		if(ability >= 30 && ability < 50)
		{
			image.color = GameConstants.PLAYER_CATEGORY_BRONZE_COLOUR;
		}
		else if(ability >= 50 && ability < 70)
		{
			image.color = GameConstants.PLAYER_CATEGORY_SILVER_COLOUR;
		}
		else if(ability >= 70 && ability < 85)
		{
			image.color = GameConstants.PLAYER_CATEGORY_GOLD_COLOUR;
		}
		else if(ability >= 85)
		{
			image.color = GameConstants.PLAYER_CATEGORY_WORLD_CLASS_COLOUR;
		}
		else
		{
			image.color = GameConstants.PLAYER_CATEGORY_DEFAULT_COLOUR;
		}
	}

	// ********************** SHARE ET ALL ********************** 

	public static void AddShareIcon(Image shareIcon, SpritePool spritePool)
	{
		// Only a device that reports Android gets the Android share sprite. Every other platform
		// gets "share", and that includes the editor even when the build target is Android.
		if(Application.platform == RuntimePlatform.Android)
			shareIcon.sprite = spritePool.GetSpriteFromSpritesheet("common-spritesheet", "share-android");
		else
			shareIcon.sprite = spritePool.GetSpriteFromSpritesheet("common-spritesheet", "share");
	}

	// ********************** COLOURS ********************** 

	public static void GetBackgroundAndTextColours(Player player, out Color backgroundColourOut, out Color foregroundColourOut)
	{
		// Unattached players skip the club colour check entirely and always get the generic
		// background with white text.
		if(player.IsUnattachedPlayer())
		{
			backgroundColourOut = GameConstants.GENERIC_CLUB_BACKGROUND_COLOUR;
			foregroundColourOut = Color.white;
		}
		else
		{
			// The private overload fills both out colours in every case. It returns false only
			// when the two colours are equal; the warning then names the player and staff ID so
			// the data can be traced.
			if(!GetBackgroundAndTextColours(player.GetTitleBackgroundColour(), player.GetTitleForegroundColour(), out backgroundColourOut, out foregroundColourOut))
			{
				Debug.LogWarning("Wrong colours for player " + player.GetFullName() + " with ID: " + player.StaffID);
			}
		}
	}

	/// <summary>
	/// Club version of the same check. It has no unattached case and logs the club name and ID when
	/// the colours clash.
	/// </summary>
	public static void GetBackgroundAndTextColours(Club club, out Color backgroundColourOut, out Color foregroundColourOut)
	{
		if(!GetBackgroundAndTextColours(club.GetTitleBackgroundColour(), club.GetTitleForegroundColour(), out backgroundColourOut, out foregroundColourOut))
		{
			Debug.LogWarning("Wrong colours for club " + club.ClubName + " with ID: " + club.ClubID);
		}
	}

	/// <summary>
	/// Copies the inputs to the outputs. When background and foreground are equal, text would be
	/// unreadable, so both are replaced with magenta and green to make the clash obvious on screen,
	/// and the method returns false.
	/// </summary>
	static bool GetBackgroundAndTextColours(Color backgroundColourIn, Color foregroundColourIn, out Color backgroundColourOut, out Color foregroundColourOut)
	{
		backgroundColourOut = backgroundColourIn;
		foregroundColourOut = foregroundColourIn;

		// Check if colours are the same
		if(backgroundColourOut == foregroundColourOut)
		{
			// Just set magenta and green and return false
			backgroundColourOut = Color.magenta;
			foregroundColourOut = Color.green;
			return false;
		}

		return true;
	}

	// ********************** CAROUSELS ********************** 

	public static void UpdatePlayerCardBackground(SpritePool spritePool, int ca, Image background, out Color nameColour, out Color otherColour)
	{
		// Same tier thresholds as the ability box, but here each tier picks a carousel card sprite
		// plus a name colour and a colour for the other text. Every branch assigns both out
		// colours, as C# requires before returning.
		if(ca >= 30 && ca < 50)
		{
			background.sprite = spritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "carousel-bronze");
			nameColour = GameConstants.PLAYER_CARD_BRONZE_NAME_TEXT_COLOUR;
			otherColour = GameConstants.PLAYER_CARD_BRONZE_OTHER_TEXT_COLOUR;
		}
		else if(ca >= 50 && ca < 70)
		{
			background.sprite = spritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "carousel-silver");
			nameColour = GameConstants.PLAYER_CARD_SILVER_NAME_TEXT_COLOUR;
			otherColour = GameConstants.PLAYER_CARD_SILVER_OTHER_TEXT_COLOUR;
		}
		else if(ca >= 70 && ca < 85)
		{
			background.sprite = spritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "carousel-gold");
			nameColour = GameConstants.PLAYER_CARD_GOLD_NAME_TEXT_COLOUR;
			otherColour = GameConstants.PLAYER_CARD_GOLD_OTHER_TEXT_COLOUR;
		}
		else if(ca >= 85)
		{
			background.sprite = spritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "carousel-world-class");
			nameColour = GameConstants.PLAYER_CARD_WORLD_CLASS_NAME_TEXT_COLOUR;
			otherColour = GameConstants.PLAYER_CARD_WORLD_CLASS_OTHER_TEXT_COLOUR;
		}
		else
		{
			background.sprite = spritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "carousel-basic");
			nameColour = GameConstants.PLAYER_CARD_BASIC_NAME_TEXT_COLOUR;
			otherColour = GameConstants.PLAYER_CARD_BASIC_OTHER_TEXT_COLOUR;
		}
	}

	/// <summary>
	/// Convenience wrapper that sets the rating sprite, writes the ability number into the text
	/// field and colours it.
	/// </summary>
	public static void UpdatePlayerRatingBackground(SpritePool spritePool, int ca, Image background, TextMeshProUGUI textCA)
	{
		Color textColour;
		// The out overload picks both sprite and colour, so the text colour always matches the
		// tier of the background chosen here.
		UpdatePlayerRatingBackground(spritePool, ca, background, out textColour);

		textCA.text = string.Format("{0}", ca);
		textCA.color = textColour;
	}

	public static void UpdatePlayerRatingBackground(SpritePool spritePool, int ca, Image background, out Color textColour)
	{
		// Rating badges reuse each tier's "other text" card colour, so a badge reads the same as
		// the secondary text on a card of that tier. Example: 50 falls in silver and uses the
		// silver other-text colour.
		if(ca >= 30 && ca < 50)
		{
			background.sprite = spritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "rating-bronze");
			textColour = GameConstants.PLAYER_CARD_BRONZE_OTHER_TEXT_COLOUR;
		}
		else if(ca >= 50 && ca < 70)
		{
			background.sprite = spritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "rating-silver");
			textColour = GameConstants.PLAYER_CARD_SILVER_OTHER_TEXT_COLOUR;
		}
		else if(ca >= 70 && ca < 85)
		{
			background.sprite = spritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "rating-gold");
			textColour = GameConstants.PLAYER_CARD_GOLD_OTHER_TEXT_COLOUR;
		}
		else if(ca >= 85)
		{
			background.sprite = spritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "rating-world-class");
			textColour = GameConstants.PLAYER_CARD_WORLD_CLASS_OTHER_TEXT_COLOUR;
		}
		else
		{
			background.sprite = spritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "rating-basic");
			textColour = GameConstants.PLAYER_CARD_BASIC_OTHER_TEXT_COLOUR;
		}
	}

	// ********************** PROFILE BUTTON ********************** 

    public static void ChangeProfileButtonColours(Color backgroundColour, Color textColour, Button button, Image outline, Image icon)
	{
		// Colours the Image on the button itself and the first TextMeshProUGUI found on the button
		// or its active children. The outline and icon take the text colour, so all foreground
		// parts stay in one colour.
		button.GetComponent<Image>().color = backgroundColour;
		button.GetComponentInChildren<TextMeshProUGUI>().color = textColour;
		outline.color = textColour;
		icon.color = textColour;
    }

	// ********************** ADD PREFABS TO SCREENS DYNAMICALLY ********************** 

	public static GameObject AddPrefab(string prefabName, Game game, RectTransform parent)
    {
		// Generic form of the pattern the typed helpers repeat. It returns the bare GameObject,
		// and the caller fetches and initialises its component, as AddAdvancedSearchParameter and
		// AddNumberSelector do.
		GameObject prefab = game.PrefabPool.GetPrefab(prefabName);

		GameObject element = GameObject.Instantiate(prefab);
		// Passing false keeps the prefab's local position, rotation and scale and applies them in
		// the parent's space. Passing true would rescale the widget to keep its world placement.
		element.transform.SetParent(parent, false);

		return element;
	}

	public static PlayerSearchElement AddPlayerSearchElement(Game game, Player player, RectTransform parent, bool hideSeparator = false, bool showBestPosition = false)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/PlayerSearchElement");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PlayerSearchElement playerElement = element.GetComponent<PlayerSearchElement>();
		playerElement.Init(game, player);

		// Optional tweaks are applied only after Init has set up the element.
		if(hideSeparator)
			playerElement.HideSeparator();

		if(showBestPosition)
			playerElement.ShowPlayerBestPosition();

        return playerElement;
    }

	/// <summary>
	/// Takes a PrefabPool instead of a Game, and Init gets only the position, so this helper needs
	/// no game reference.
	/// </summary>
	public static PlayerPositionElement AddPlayerPositionElement(PrefabPool prefabPool, PlayerPosition playerPosition, RectTransform parent)
	{
		GameObject prefab = prefabPool.GetPrefab("UI/Widgets/PlayerPositionElement");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PlayerPositionElement playerPositionElement = element.GetComponent<PlayerPositionElement>();
		playerPositionElement.Init(playerPosition);

		return playerPositionElement;
    }

	/// <summary>
	/// The callback may be null and is passed to Init as given. Hiding the separator happens after
	/// Init.
	/// </summary>
	public static ClubSearchElement AddClubSearchElement(Game game, Club club, RectTransform parent, bool hideSeparator = false, ClubElementBase.ClubElementCallback callback = null)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/ClubSearchElement");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		ClubSearchElement clubElement = element.GetComponent<ClubSearchElement>();
		clubElement.Init(game, club, callback);

		if(hideSeparator)
			clubElement.HideSeparator();

        return clubElement;
    }

	/// <summary>
	/// Same sequence as AddClubSearchElement, but with the favourite variant of the widget.
	/// </summary>
	public static ClubFavouriteElement AddClubFavouriteElement(Game game, Club club, RectTransform parent, bool hideSeparator = false, ClubElementBase.ClubElementCallback callback = null)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/ClubFavouriteElement");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		ClubFavouriteElement clubElement = element.GetComponent<ClubFavouriteElement>();
		clubElement.Init(game, club, callback);

		if(hideSeparator)
			clubElement.HideSeparator();

        return clubElement;
    }

	public static PlayerFavouriteElement AddPlayerFavouriteElement(Game game, Player player, RectTransform parent)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/PlayerFavouriteElement");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PlayerFavouriteElement playerElement = element.GetComponent<PlayerFavouriteElement>();
		playerElement.Init(game, player);

        return playerElement;
    }

	public static PlayerCard AddPlayerCard(Game game, Player player, RectTransform parent)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerCard");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PlayerCard playerCard = element.GetComponent<PlayerCard>();
		playerCard.Init(game, player);

		return playerCard;
	}

	public static PlayerTransferCard AddPlayerTransferCard(Game game, Player player, RectTransform parent)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerTransferCard");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PlayerTransferCard playerCard = element.GetComponent<PlayerTransferCard>();
		playerCard.Init(game, player);

		return playerCard;
	}

	/// <summary>
	/// The transfer and birthday options are independent, so both can be applied to one item,
	/// transfer info first. isRumour is used only when setAsTransfer is true.
	/// </summary>
	public static PlayerItem AddPlayerItem(Game game, Player player, RectTransform parent, bool setAsTransfer = false, bool isRumour = false, bool setAsBirthday = false)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerItem");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PlayerItem playerEntry = element.GetComponent<PlayerItem>();
		playerEntry.Init(game, player);

		if(setAsTransfer)
			playerEntry.SetTransferInfo(isRumour);
		if(setAsBirthday)
			playerEntry.SetBirthdayInfo();

		return playerEntry;
    }

	/// <summary>
	/// The parent ScrollRect is passed to Init along with the game and player.
	/// </summary>
	public static PlayerFavouriteItem AddPlayerFavouriteItem(Game game, Player player, RectTransform parent, ScrollRect parentScroll)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerFavouriteItem");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PlayerFavouriteItem playerFavouriteItem = element.GetComponent<PlayerFavouriteItem>();
		playerFavouriteItem.Init(game, player, parentScroll);

		return playerFavouriteItem;
    }

	public static PlayerUnlockedItem AddPlayerUnlockedItem(Game game, Player player, RectTransform parent)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerUnlockedItem");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PlayerUnlockedItem playerEntry = element.GetComponent<PlayerUnlockedItem>();
		playerEntry.Init(game, player);

		return playerEntry;
    }

    /// <summary>
    /// The parameters put player2 before player1, and Init receives them in that same order.
    /// Swapping them at the call site would swap the two players.
    /// </summary>
    public static PlayerComparisonChooseItem AddPlayerComparisonChooseItem(Game game, Player player2, Player player1, RectTransform parent, bool isPlayer2Locked)
    {
        GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerComparisonChooseItem");

        GameObject element = GameObject.Instantiate(prefab);
        element.transform.SetParent(parent, false);

        PlayerComparisonChooseItem playerEntry = element.GetComponent<PlayerComparisonChooseItem>();
        playerEntry.Init(game, player2, player1, isPlayer2Locked);

        return playerEntry;
    }

	/// <summary>
	/// The owning first-time-use screen is passed to Init along with the game and player.
	/// </summary>
	public static PlayerFtueItem AddPlayerFtueItem(Game game, Player player, RectTransform parent, FtueChooseFavouritesScreen screenOwner)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerFtueItem");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PlayerFtueItem playerEntry = element.GetComponent<PlayerFtueItem>();
		playerEntry.Init(game, player, screenOwner);

		return playerEntry;
    }

	public static ClubItem AddClubItem(Game game, Club club, RectTransform parent)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Club/ClubItem");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		ClubItem clubEntry = element.GetComponent<ClubItem>();
		clubEntry.Init(game, club);

		return clubEntry;
    }

	/// <summary>
	/// Overload using the same ClubItem prefab, but initialised with a player and an owning dialog
	/// as well as the club.
	/// </summary>
	public static ClubItem AddClubItem(Game game, Club club, RectTransform parent, Player player, DialogBase dialog)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Club/ClubItem");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		ClubItem clubEntry = element.GetComponent<ClubItem>();
		clubEntry.Init(game, club, player, dialog);

		return clubEntry;
    }

	/// <summary>
	/// showMyClubBtn defaults to true, so callers have to pass false to leave that button out.
	/// </summary>
	public static ClubFavouriteItem AddClubFavouriteItem(Game game, Club club, RectTransform parent, ScrollRect parentScroll, bool showMyClubBtn = true)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Club/ClubFavouriteItem");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		ClubFavouriteItem clubFavouriteItem = element.GetComponent<ClubFavouriteItem>();
		clubFavouriteItem.Init(game, club, parentScroll, showMyClubBtn);

		return clubFavouriteItem;
    }

	public static ClubFtueItem AddClubFtueItem(Game game, Club club, RectTransform parent, FtueChooseFavouritesScreen screenOwner)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Club/ClubFtueItem");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		ClubFtueItem clubFtueItem = element.GetComponent<ClubFtueItem>();
		clubFtueItem.Init(game, club, screenOwner);

		return clubFtueItem;
    }

	public static NationItem AddNationItem(Game game, Nation nation, RectTransform parent)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/NationItem");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		NationItem nationItem = element.GetComponent<NationItem>();
		nationItem.Init(game, nation);

		return nationItem;
	}

	/// <summary>
	/// Titled and untitled carousels share one prefab and differ only in which Init overload runs.
	/// </summary>
	public static PlayerCarouselContainer AddPlayerCarouselContainer(Game game, string title, string icon, RectTransform parent, ScrollRect parentScroll = null)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerCarouselContainer");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PlayerCarouselContainer container = element.GetComponent<PlayerCarouselContainer>();
		container.Init(game, title, icon, parentScroll);

		return container;
    }

	public static PlayerCarouselContainer AddPlayerCarouselContainerNoTitle(Game game, RectTransform parent, ScrollRect parentScroll = null)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerCarouselContainer");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PlayerCarouselContainer container = element.GetComponent<PlayerCarouselContainer>();
		container.Init(game, parentScroll);

		return container;
	}

	/// <summary>
	/// maxPlayers is passed to Init as given, with no range check here.
	/// </summary>
	public static PlayerListContainer AddPlayerListContainer(Game game, string title, string icon, RectTransform parent, int maxPlayers)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerListContainer");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PlayerListContainer container = element.GetComponent<PlayerListContainer>();
		container.Init(game, title, icon, maxPlayers);

		return container;
    }

	/// <summary>
	/// scrollEnabled defaults to true and is passed to Init along with the owning screen.
	/// </summary>
	public static TabsContainer AddTabsContainer(Game game, RectTransform parent, ScreenBase screenOwner, bool scrollEnabled = true)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Component/TabsContainer");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		TabsContainer tabsContainer = element.GetComponent<TabsContainer>();
		tabsContainer.Init(game, screenOwner, scrollEnabled);

		return tabsContainer;
	}

	public static HeaderButtons AddHeaderButtons(Game game, RectTransform parent)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/HeaderButtons");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		HeaderButtons headerButtons = element.GetComponent<HeaderButtons>();
		headerButtons.Init(game);

		return headerButtons;
	}

	/// <summary>
	/// Needs only a PrefabPool. Player and club are optional and passed to Init as given, null
	/// included.
	/// </summary>
	public static FeedbackButton AddFeedbackButton(PrefabPool prefabPool, FeedbackButton.FeedbackType feedbackType, RectTransform parent, Player player = null, Club club = null)
	{
		GameObject prefab = prefabPool.GetPrefab("UI/Widgets/FeedbackButton");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		FeedbackButton feedbackButton = element.GetComponent<FeedbackButton>();
		feedbackButton.Init(feedbackType, player, club);

		return feedbackButton; 
    }

	public static LoadingDialog AddLoadingDialog(Game game, RectTransform parent)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Dialogs/Loading");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

        LoadingDialog dialog = element.GetComponent<LoadingDialog>();
        dialog.Init(game);

        return dialog;
	}

	/// <summary>
	/// Returns the item's height instead of the item, so callers can add up heights while stacking
	/// rows.
	/// </summary>
	public static float AddPersonalInfoItem(Game game, RectTransform parent, string label, string value, int nationId = 0, float newHeight = 0.0f, bool hideSeparator = false, float separatorMargin = 0.0f)
    {
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/PersonalInfoItem");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		PersonalInfoItem item = element.GetComponent<PersonalInfoItem>();

		// A positive newHeight is applied before Init runs. Zero or a negative value keeps the
		// prefab's own height.
		if(newHeight > 0.0f)
			item.SetHeight(newHeight);

        item.Init(game, label, value, nationId, hideSeparator, separatorMargin);

		// The height is read after Init, so it reflects whatever Init did to the item.
		return item.GetHeight();
    }

	/// <summary>
	/// Every Init call below passes the game along with the chosen owner, and playerId is used only
	/// on the dialog path.
	/// </summary>
	public static NotSubscribedTabContent AddNotSubscribedContent(Game game, RectTransform parent, TabBase tabOwner = null, DialogBase dialogOwner = null, int playerId = 0)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/NotSubscribedTabContent");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		// Init
		NotSubscribedTabContent notSubscribedContent = element.GetComponent<NotSubscribedTabContent>();

		// A dialog owner counts only together with a positive playerId; otherwise the tab owner is
		// tried. Example: a dialog with playerId 0 falls through to the tab branch, or to the
		// error if there is no tab owner. On the error path the element is still created and
		// parented but never initialised, and it is returned.
		if(dialogOwner != null && playerId > 0)
			notSubscribedContent.Init(game, dialogOwner, playerId);
		else if(tabOwner != null)
			notSubscribedContent.Init(game, tabOwner);
		else
			Debug.LogError("Trying to add NotSubscribedTabContent without playerId or tab owner!");

		return notSubscribedContent;
    }

	public static SearchBar AddSearchBar(Game game, RectTransform parent, ScreenBase screenOwner)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/SearchBar");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		// Init
		SearchBar searchBar = element.GetComponent<SearchBar>();
		searchBar.Init(game, screenOwner);

		return searchBar;
	}

	/// <summary>
	/// The attribute name is localised here before Init. The byte value limits what can be shown to
	/// 0 to 255.
	/// </summary>
	public static PlayerAttributeRow AddPlayerAttributeRow(Game game, RectTransform parent, string name, byte value)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/PlayerAttributeRow");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		// Init
		PlayerAttributeRow attributeRow = element.GetComponent<PlayerAttributeRow>();
		string nameLocalised = Singleton<LocalisationManager>.Instance.GetAttributeString(name);
		attributeRow.Init(game, nameLocalised, value);

		return attributeRow;
	}

	/// <summary>
	/// Same as AddPlayerAttributeRow, but with a second value for the player being compared.
	/// </summary>
	public static PlayerComparisonAttributeRow AddPlayerComparisonAttribute(Game game, RectTransform parent, string name, byte value1, byte value2)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerComparisonAttributeRow");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		// Init
		PlayerComparisonAttributeRow attributeRow = element.GetComponent<PlayerComparisonAttributeRow>();
		string nameLocalised = Singleton<LocalisationManager>.Instance.GetAttributeString(name);
		attributeRow.Init(game, nameLocalised, value1, value2);

		return attributeRow;
	}

	public static AdvancedSearchParameter AddAdvancedSearchParameter(Game game, RectTransform parent, AdvancedSearchScreen.PARAMETER_TYPES type, string name)
	{
		// Builds on AddPrefab instead of repeating the instantiate and parent steps, then
		// initialises the component.
		GameObject prefabWidget = AddPrefab("UI/Widgets/AdvancedSearch/AdvancedSearchParameter", game, parent);
		AdvancedSearchParameter advancedSearchParameter = prefabWidget.GetComponent<AdvancedSearchParameter>();

		advancedSearchParameter.Init(game, type, name);

		return advancedSearchParameter;
	}

	public static NumberSelector AddNumberSelector(Game game, RectTransform parent, string title, int defaultValue, int minValue, int maxValue, UnityAction<int> onValueChanged)
	{
		// Unlike most helpers, Init here gets no Game even though game is used to fetch the
		// prefab.
		GameObject prefabWidget = AddPrefab("UI/Widgets/AdvancedSearch/NumberSelector", game, parent);
		NumberSelector numberSelector = prefabWidget.GetComponent<NumberSelector>();

		// Default, minimum, maximum and the change callback go straight to Init, with no check
		// here that the default lies within the range.
		numberSelector.Init(title, defaultValue, minValue, maxValue, onValueChanged);

		return numberSelector;
	}

	/// <summary>
	/// The match-related football data helpers below all follow the same sequence, differing only
	/// in prefab path, component type and Init arguments.
	/// </summary>
	public static FootballDataMatchElementNew AddFootballDataMatchElement(Game game, FootballDataMatch match, RectTransform parent)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/FootballData/FootballDataMatchElementNew");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		// Init
		FootballDataMatchElementNew matchElement = element.GetComponent<FootballDataMatchElementNew>();
		matchElement.Init(game, match);

		return matchElement;
	}

	public static FootballDataLeagueElement AddFootballDataLeagueElement(Game game, FootballDataMatch match, RectTransform parent)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/FootballData/FootballDataLeagueElement");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		// Init
		FootballDataLeagueElement matchElement = element.GetComponent<FootballDataLeagueElement>();
		matchElement.Init(game, match);

		return matchElement;
	}

	/// <summary>
	/// Init receives the whole match list, so a single card covers several matches.
	/// </summary>
	public static FootballDataCompetitionCard AddFootballDataCompetitionCard(Game game, List<FootballDataMatch> matches, RectTransform parent)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/FootballData/FootballDataCompetitionCard");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		// Init
		FootballDataCompetitionCard competitionCard = element.GetComponent<FootballDataCompetitionCard>();
		competitionCard.Init(game, matches);

		return competitionCard;
	}

	/// <summary>
	/// Football data table row created from a table info object, using the same sequence.
	/// </summary>
	public static FootballDataTableElement AddFootballDataTableElement(Game game, FootballDataTableInfo tableInfo, RectTransform parent)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/FootballData/FootballDataTableElement");

		GameObject element = GameObject.Instantiate(prefab);
		element.transform.SetParent(parent, false);

		// Init
		FootballDataTableElement tableElement = element.GetComponent<FootballDataTableElement>();
		tableElement.Init(game, tableInfo);

		return tableElement;
	}

	// ********************** DIALOGS ********************** 

	public static void ShowFavouritePlayerConfirmationDialog(Player player, UIManager uiManager, string bodyText, UnityAction callback)
	{
		// The dialog title is the player's full name and both button labels come from
		// localisation. The callback is handed to ShowGenericDialog unchanged.
		uiManager.ShowGenericDialog(player.GetFullName(), bodyText, Singleton<LocalisationManager>.Instance.GetGenericString("Yes"), Singleton<LocalisationManager>.Instance.GetGenericString("No"), callback);
	}

	/// <summary>
	/// Club version of the same dialog, titled with the club name.
	/// </summary>
	public static void ShowFavouriteClubConfirmationDialog(Club club, UIManager uiManager, string bodyText, UnityAction callback)
	{
		uiManager.ShowGenericDialog(club.ClubName, bodyText, Singleton<LocalisationManager>.Instance.GetGenericString("Yes"), Singleton<LocalisationManager>.Instance.GetGenericString("No"), callback);
	}

	// ********************** OTHERS ********************** 

	public Sprite GetPlayerPicture(SpritePool spritePool, Player player)
	{
		Sprite playerPicture = spritePool.GetSprite("Players/" + player.StaffID);
		if(playerPicture == null)
		{
			playerPicture = spritePool.GetSprite("Players/0");
		}
		return playerPicture;
    }

    // ********************** OTHERS ********************** 
  
	public void LoadImage(string url, Image image)
	{
		// The coroutine belongs to this component. Disabling or destroying its GameObject stops
		// the download before the image is set.
		StartCoroutine(LoadImageRoutine(url, image));
    }

	IEnumerator LoadImageRoutine(string url, Image image)
    {
		// Yielding the request suspends the routine until the download has finished, successfully
		// or not.
		WWW www = new WWW(url);
        yield return www;
		// An empty text body is treated as failure and only logged, so the image keeps its current
		// sprite.
		if(string.IsNullOrEmpty(www.text))
		{
			Debug.Log("Download failed: " + www.error);
		}
		else
		{
			Debug.Log("Download success");
            // The 1 by 1 texture is a placeholder that LoadImageIntoTexture resizes to the
            // downloaded image's dimensions.
            Texture2D tex = new Texture2D(1, 1);
            www.LoadImageIntoTexture(tex);
			// The sprite covers the whole texture with its pivot at the centre, because
			// Vector2.one / 2 is (0.5, 0.5).
			image.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.one / 2);
		}
	}
}
