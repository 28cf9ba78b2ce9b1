/*
 * Colours logo blocks and badges from the colour fields of nations, clubs, players and player
 * histories, places icons just past measured text, and styles ability boxes by rating band. It
 * also builds list widgets from pooled prefabs under a parent, and loads player or downloaded
 * pictures into images. Most colour helpers apply one cascade: use colour1 unless it is white,
 * then colour2 when the two differ, otherwise colour3. Only the last two methods need a live
 * component instance, since they read from a sprite pool or run a coroutine; the rest are static.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UIHelper : MonoBehaviour
{
	public static void AddNationColoursToLogoBlock(Nation nation, Image logoBlock)
	{
		// A white background falls back to the foreground, so a nation with a white background and
		// a red foreground paints the block red.
		if (nation.GetColourBackground () != Color.white) {
			logoBlock.color = nation.GetColourBackground ();
		} else {
			logoBlock.color = nation.GetColourForeground ();
		}
	}


	public static void AddPlayerColoursToClubLogoBlock(Player player, Image logoBlock)
	{
        // Unattached players get the generic club colour whatever colours they hold.
        if (player.IsUnattachedPlayer())
        {
            logoBlock.color = GameConstants.GENERIC_CLUB_BACKGROUND_COLOUR;
		} else if (player.GetColour1 () != Color.white) {
			logoBlock.color = player.GetColour1 ();
		} else if (player.colour1 != player.colour2) {
			logoBlock.color = player.GetColour2 ();
		} else {
			logoBlock.color = player.GetColour3 ();
		}
	}

	public static void AddColoursToClubLogoBlock(string[] colours, Image logoBlock)
	{
		// The array needs at least three entries or indexing throws; each string is parsed with
		// its own default, the generic club colour for the first and black for the others.
		Color colour1 = StringUtilities.GetColorFromString (colours [0], GameConstants.GENERIC_CLUB_BACKGROUND_COLOUR);
		Color colour2 = StringUtilities.GetColorFromString (colours [1], Color.black);   
		Color colour3 = StringUtilities.GetColorFromString (colours [2], Color.black);   
		if (colour1 != Color.white) {
			logoBlock.color = colour1;
		} else if (colour1 != colour2) {
			logoBlock.color = colour2;
		} else {
			logoBlock.color = colour3;
		}
	}

	public static void AddColoursToClubLogoBlock(PlayerHistory playerHistory, Image logoBlock)
	{
		// Same cascade as the array overload, but reading the three colour strings of a history
		// entry.
		Color colour1 = StringUtilities.GetColorFromString (playerHistory.colour1, GameConstants.GENERIC_CLUB_BACKGROUND_COLOUR);
		Color colour2 = StringUtilities.GetColorFromString (playerHistory.colour2, Color.black);   
		Color colour3 = StringUtilities.GetColorFromString (playerHistory.colour3, Color.black);   
		if (colour1 != Color.white) {
			logoBlock.color = colour1;
		} else if (colour1 != colour2) {
			logoBlock.color = colour2;
		} else {
			logoBlock.color = colour3;
		}
	}

	public static void AddClubColoursToClubLogoBlock(Club club, Image logoBlock)
	{
		if (club.GetColour1() != Color.white) {
			logoBlock.color = club.GetColour1();
		} else if (club.colour1 != club.colour2) {
			logoBlock.color = club.GetColour2();
		} else {
			logoBlock.color = club.GetColour3();
		}
	}

    public static void AddPlayerColoursToGenericClubBadge(Player player, Image clubBadgeBack, Image clubBadgeFront)
    {
        // Without two colours set, both badge layers are hidden instead of coloured.
        if (player.HasMinimumTwoColoursSet())
        {
            clubBadgeBack.color = player.GetColour1();
            clubBadgeFront.color = player.GetColour2();
            // Equal raw colours would give front and back the same value, so the front switches to
            // colour3.
            if (player.colour1 == player.colour2)
            {
                clubBadgeFront.color = player.GetColour3();
            }
        }
        else
        {
            clubBadgeBack.gameObject.SetActive(false);
            clubBadgeFront.gameObject.SetActive(false);
        }
    }

    public static void AddClubColoursToGenericClubBadge(Club club, Image clubBadgeBack, Image clubBadgeFront)
    {
        if (club.HasMinimumTwoColoursSet())
        {
            clubBadgeBack.color = club.GetColour1();
            clubBadgeFront.color = club.GetColour2();
            if (club.colour1 == club.colour2)
            {
                clubBadgeFront.color = club.GetColour3();
            }
        }
        else
        {
            clubBadgeBack.gameObject.SetActive(false);
            clubBadgeFront.gameObject.SetActive(false);
        }
    }

    public static void ShowIconAfterText(RectTransform iconTransform, TextMeshProUGUI textfield, int margin = 15)
    {
        iconTransform.gameObject.SetActive(true);
        // The preferred width is what the current string needs, not the rect's width, so the icon
        // follows the text itself; 120 wide with margin 15 puts it at x = 135.
        float textSize = textfield.GetPreferredValues().x;
        iconTransform.anchoredPosition = new Vector2(textSize + margin, iconTransform.anchoredPosition.y);
    }

    public static void ShowPlayerRumoursIcon(RectTransform rumoursIconTransform, TextMeshProUGUI playerNameTextfield, bool isTrending)
    {
        rumoursIconTransform.gameObject.SetActive(true);
        float playerNameSize = playerNameTextfield.GetPreferredValues().x;
        // With a 200-wide name and a 30-wide icon, the icon sits at 215, or at 260 when trending,
        // which leaves an icon-sized slot plus gap before it.
        float rumoursIconPosition = playerNameSize + 15;
        if (isTrending)
        {
            rumoursIconPosition += rumoursIconTransform.sizeDelta.x + 15;
        }
        rumoursIconTransform.anchoredPosition = new Vector2(rumoursIconPosition, rumoursIconTransform.anchoredPosition.y);
    }


	public static void UpdatePlayerAbilityBox(int ca, Image imageCA, TextMeshProUGUI textCA, Image frameCA = null)
	{
		// Bands: 30–49 bronze, 50–69 silver, 70–84 gold, 85 and above world class; anything below
		// 30, negatives included, gets the default colour.
		if (ca >= 30 && ca < 50)
        {
            imageCA.color = GameConstants.PLAYER_CATEGORY_BRONZE_COLOUR;
            textCA.color = Color.white;
        }
        else if (ca >= 50 && ca < 70)
        {
            imageCA.color = GameConstants.PLAYER_CATEGORY_SILVER_COLOUR;
            textCA.color = Color.black;
        }
        else if (ca >= 70 && ca < 85)
        {
            imageCA.color = GameConstants.PLAYER_CATEGORY_GOLD_COLOUR;
            textCA.color = Color.black;
        }
        else if (ca >= 85)
        {
			imageCA.color = GameConstants.PLAYER_CATEGORY_WORLD_CLASS_COLOUR;
			textCA.color = GameConstants.PLAYER_CATEGORY_WORLD_CLASS_TEXT_COLOUR;
        }
        else
        {
            imageCA.color = GameConstants.PLAYER_CATEGORY_DEFAULT_COLOUR;
            textCA.color = Color.white;
        }


		// The frame copies the text colour, so it must be set after the band is chosen.
		if (frameCA != null) {
			frameCA.color = textCA.color;
		}

        textCA.text = string.Format("{0}", ca);
	}

	public static void AddShareIcon(Image shareIcon, SpritePool spritePool)
	{
		// Android gets its own share sprite; every other platform uses the generic one.
		if (Application.platform == RuntimePlatform.Android) {
			shareIcon.sprite = spritePool.GetSprite("UI/icons/share-android");
		} else {
			shareIcon.sprite = spritePool.GetSprite("UI/icons/share");
		}
	}


    public static void GetBackgroundAndTextColours(Player player, out Color backgroundColour, out Color textColour)
    {        
        // Both overloads pass the three colours to the private resolver below.
        GetBackgroundAndTextColours(player.GetColour1(), player.GetColour2(), player.GetColour3(), out backgroundColour, out textColour);
	}

	public static void GetBackgroundAndTextColours(Club club, out Color backgroundColour, out Color textColour)
	{
		GetBackgroundAndTextColours(club.GetColour1(), club.GetColour2(), club.GetColour3(), out backgroundColour, out textColour);
	}

	private static void GetBackgroundAndTextColours(Color colour1, Color colour2, Color colour3, out Color backgroundColour, out Color textColour)
	{
        // The background is always colour1. The text is colour3 unless that matches the
        // background, then colour2, and black if all three match; for example, red, white and red
        // gives white text, and red, red and red gives black.
        backgroundColour = colour1;
        textColour = colour3;
        if (colour1 == colour3)
        {
            if (colour2 != colour1)
            {
                textColour = colour2;
            }
            else
            {
                textColour = Color.black;
            }
        }
	}

    public static PlayerSearchElement AddPlayerSearchElement(Game game, Player player, RectTransform parent, 
	                                                         bool hideSeparator = false, bool showBestPosition = false)
    {
		// Each widget is built the same way: fetch the prefab, instantiate it, parent it, then
		// Init before any optional toggles.
		GameObject prefab = game.GetPrefabPool().GetPrefab("UI/Widgets/PlayerSearchElement");
		GameObject go = GameObject.Instantiate(prefab);
		// Passing false keeps local layout values relative to the parent instead of preserving the
		// world position.
		go.transform.SetParent(parent, false);
		PlayerSearchElement searchWidget = go.GetComponent<PlayerSearchElement>();
        searchWidget.Init(game, player);
		if (hideSeparator) {
			searchWidget.HideSeparator ();
		}
        if (showBestPosition)
        {
            searchWidget.ShowPlayerBestPosition();
        }
        return searchWidget;
    }

	public static PlayerPositionElement AddPlayerPositionElement(PrefabPool prefabPool, PlayerPosition playerPosition, RectTransform parent)
	{
		GameObject prefab = prefabPool.GetPrefab("UI/Widgets/PlayerPositionElement");
		GameObject go = GameObject.Instantiate(prefab);
		go.transform.SetParent(parent, false);
		PlayerPositionElement positionElement = go.GetComponent<PlayerPositionElement>();
		positionElement.Init(playerPosition);
		return positionElement;
	}

    public static ClubSearchElement AddClubSearchElement(Game game, Club club, RectTransform parent,
                                                             bool hideSeparator = false, ClubElementBase.ClubElementCallback callback = null)
    {
        GameObject prefab = game.GetPrefabPool().GetPrefab("UI/Widgets/ClubSearchElement");
        GameObject go = GameObject.Instantiate(prefab);
        go.transform.SetParent(parent, false);
        ClubSearchElement searchWidget = go.GetComponent<ClubSearchElement>();
        // The optional callback, null by default, is handed straight to Init.
        searchWidget.Init(game, club, callback);
        if (hideSeparator)
        {
            searchWidget.HideSeparator();
        }
        return searchWidget;
    }

    public static ClubFavouriteElement AddClubFavouriteElement(Game game, Club club, RectTransform parent,
                                                                   bool hideSeparator = false, ClubElementBase.ClubElementCallback callback = null)
    {
		GameObject prefab = game.GetPrefabPool().GetPrefab("UI/Widgets/ClubFavouriteElement");
		GameObject go = GameObject.Instantiate(prefab);
        go.transform.SetParent(parent, false);
        ClubFavouriteElement searchWidget = go.GetComponent<ClubFavouriteElement>();
        // Same build steps as the search element, with the favourite prefab and component.
        searchWidget.Init(game, club, callback);
        if (hideSeparator)
        {
            searchWidget.HideSeparator();
        }
        return searchWidget;
    }

	public Sprite GetPlayerPicture(SpritePool spritePool, Player player)
	{
		// Missing player pictures fall back to the sprite keyed 0; if that is also missing, null
		// is returned.
		Sprite sprite = spritePool.GetSprite ("Players/" + player.StaffID);
		if (sprite == null) {
			sprite = spritePool.GetSprite ("Players/0");
		}
		return sprite;
	}

	public void LoadImage(string url, Image image)
	{
		// StartCoroutine needs this component active; the coroutine ends if its object is disabled
		// or destroyed before the download completes.
		StartCoroutine (LoadImageRoutine (url, image));
	}

	IEnumerator LoadImageRoutine(string url, Image image)
	{
		WWW www = new WWW (url);
		// Execution resumes here only once the request has finished, successfully or not.
		yield return www;
		// Empty response text counts as failure, and the image is left unchanged.
		if (string.IsNullOrEmpty (www.text)) {
			Debug.Log ("Download failed: " + www.error);
		} else {
			Debug.Log ("Download success");
			// The 1×1 texture is resized by LoadImageIntoTexture to the downloaded image; the
			// sprite then covers it fully with a centred pivot.
			Texture2D texture = new Texture2D(1,1);
			www.LoadImageIntoTexture(texture);
			image.sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), Vector2.one / 2.0f);
		}
	}
}
