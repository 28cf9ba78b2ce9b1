/*
 * Shows a player's move between two clubs, either a completed transfer or a rumour, and lets the
 * user share it as an image card. Init fills in the "from" club and, for rumours, the "to" club.
 * Only then does it place the out and in icons after the club texts, because their position
 * depends on the final text. Tapping the row opens the player. Tapping share builds a temporary
 * card object that destroys itself one second later. The rumour flag from Init decides both the
 * display and which card type gets shared.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerTransferElement : PlayerElementBase
{
    [SerializeField]
    private TextMeshProUGUI textClubFrom;

    [SerializeField]
    private Image logoBlockClubFrom;

    [SerializeField]
    private RectTransform outIconTransform;

    [SerializeField]
    private RectTransform inIconTransform;

    [SerializeField]
    private Button shareButton;

    [SerializeField]
    private Image shareIcon;

    /// <summary>
    /// Gap in UI units between each club name and its arrow icon.
    /// </summary>
    private const int IN_AND_OUT_ICONS_MARGIN = 30;

    /// <summary>
    /// Saved from Init so that OnShareClicked picks the same data source as the display.
    /// </summary>
    private bool isRumour;

    public void Init(Game game, Player player, bool isRumour = false)
    {
        Init(game, player, PlayerClicked);

        this.isRumour = isRumour;

        // For a rumour, the player's current club is the "from" side and the rumoured club
        // overwrites the "to" text and logo colour. A completed transfer only sets the "from"
        // side, using the previous club's name and background colour.
        if (isRumour)
        {
            textClubFrom.text = player.GetClubName();
            UiUtilities.AddPlayerColoursToClubLogoBlock(player, logoBlockClubFrom);

            textClub.text = player.GetClubRumouredName();
            logoBlock.color = StringUtilities.GetColorFromString(player.rTitleBackground, GameConstants.GENERIC_CLUB_BACKGROUND_COLOUR);
        }
        else
        {
            textClubFrom.text = player.GetClubFromName();
            logoBlockClubFrom.color = StringUtilities.GetColorFromString(player.fTitleBackground, GameConstants.GENERIC_CLUB_BACKGROUND_COLOUR);
        }

        // These must come after every text assignment above, since each icon is positioned from
        // its text.
        UiUtilities.ShowIconAfterText(outIconTransform, textClubFrom, IN_AND_OUT_ICONS_MARGIN);
        UiUtilities.ShowIconAfterText(inIconTransform, textClub, IN_AND_OUT_ICONS_MARGIN);

        shareButton.onClick.AddListener(OnShareClicked);
        UiUtilities.AddShareIcon(shareIcon, game.SpritePool);
    }

    private void PlayerClicked()
    {
        game.GameRequester.PerformSearchForPlayerId(player.StaffID, 1, GameConstants.SEARCH_SOURCE.NONE, -1);
    }

    private void OnShareClicked()
    {
        GameObject prefab = game.PrefabPool.GetPrefab("UI/Share/ShareCards");
        var graphicObject = Instantiate(prefab);

        CardCreator creator = graphicObject.GetComponent<CardCreator>();

        // The card gets a new Club built only from the player's stored name, nation and colours.
        // For rumours these are the rumoured club's fields; otherwise they are the player's
        // current club fields.
        Club club = new Club();

        if (isRumour)
        {
            club.ClubName = player.rClubName;
            club.ClubNation = player.rClubNation;
            club.TitleBackground = player.rTitleBackground;
            club.TitleForeground = player.rTitleForeground;

            creator.CreatePlayerRumourCard(game, player, club);
        }
        else
        {
            club.ClubName = player.ClubName;
            club.ClubNation = player.ClubNation;
            club.TitleBackground = player.TitleBackground;
            club.TitleForeground = player.TitleForeground;

            creator.CreatePlayerTransferCard(game, player, club);
        }

        // The card object is kept alive for one second so that CardCreator has time to work before
        // removal.
        Destroy(graphicObject, 1f);
    }

    protected override void OnDestroy()
    {
        shareButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
