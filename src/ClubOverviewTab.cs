/*
 * Fills the club overview tab with four sections: a player carousel with captains moved first,
 * stadium and city rows, home, away and third kit colours, and a wrong-data feedback button. Each
 * section hides itself, or resizes its layout, based on what data the club has. Captains must be
 * set before PopulateData runs so the carousel can order and mark them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClubOverviewTab : ClubTabBase
{
    [Header("Players")]
    [SerializeField]
    private LayoutElement playersLayout;     
    [SerializeField]
    private RectTransform playersCarouselParent;

    [Header("Facilities")]
    [SerializeField]
    private LayoutElement facilitiesLayout;
    [SerializeField]
    private RectTransform facilitiesInfoParent;

    [Header("Kit colours")]
    [SerializeField]
    private RectTransform coloursContainer;
    [SerializeField]
    private Image homePrimary;
    [SerializeField]
    private Image homeSecondary;
    [SerializeField]
    private Image awayPrimary;
    [SerializeField]
    private Image awaySecondary;
    [SerializeField]
    private Image thirdPrimary;
    [SerializeField]
    private Image thirdSecondary;

    [Header("Feedback")]
    [SerializeField]
    private RectTransform feedbackButtonContainer;

    public List<Player> Captains { get; set; }

    private PlayerCarouselContainer playersCarousel;

    /// <summary>
    /// Height reserved on the player cards for captain marking. It is removed from the players
    /// layout when no captain is found.
    /// </summary>
    private const float PLAYER_CARD_CAPTAIN_AREA_HEIGHT = 45f;
    
    public override void PopulateData(Club club)
    {
        base.PopulateData(club);

        PopulateClubPlayers();
        PopulateClubFacilities();
        PopulateClubKitColours();
        AddFeedbackButton();
    }

    private void PopulateClubPlayers()
    {
        List<Player> playerList = new List<Player>(club.TopCAPlayers);
        int numCaptains = 0;
        // Moves the first captain to the front and the second right after it, but only if they appear in
        // the top players. numCaptains counts the ones moved, so the carousel can mark the first
        // cards.
        if(Captains != null && !Captains.Equals(null) && Captains.Count > 0)
        {
            // Example: top players [A,B,C,D] with captains [D,B] become [D,A,B,C] after this step
            // and then [D,B,A,C], with numCaptains 2. If only B is found, the list is [B,A,C,D]
            // with numCaptains 1.
            Player c1Player = playerList.Find(p => p.StaffID == Captains[0].StaffID);
            if (c1Player != null)
            {
                playerList.Remove(c1Player);
                playerList.Insert(0, c1Player);
                numCaptains++;
            }

            if (Captains.Count > 1)
            {
                // Inserting at numCaptains places the second captain directly after any captain
                // already moved, so the captain indexes and numCaptains line up.
                Player c2Player = playerList.Find(p => p.StaffID == Captains[1].StaffID);
                if (c2Player != null)
                {
                    playerList.Remove(c2Player);
                    playerList.Insert(numCaptains, c2Player);
                    numCaptains++;
                }
            }
        }

        if (playerList.Count > 0)
        {           
            if (numCaptains == 0)
            {
                // Example: a minHeight of 300 becomes 255. preferredHeight is set to match so the
                // section shrinks.
                playersLayout.minHeight -= PLAYER_CARD_CAPTAIN_AREA_HEIGHT;
                playersLayout.preferredHeight = playersLayout.minHeight;
            }

            playersCarousel = UiUtilities.AddPlayerCarouselContainerNoTitle(game, playersCarouselParent, scrollRectNested);
            Color backgroundColour;
            Color textColour;
            UiUtilities.GetBackgroundAndTextColours(club, out backgroundColour, out textColour);
            playersCarousel.AddClubOverviewPlayers(playerList, numCaptains, backgroundColour, textColour);
        }
        else
        {
            playersLayout.gameObject.SetActive(false);
        }
    }

    private void PopulateClubFacilities()
    {
        // Starts from the layout's current minHeight and adds the height returned for each row.
        // The section is hidden only when it starts at 0 and no row is added.
        float prefHeight = facilitiesLayout.minHeight;
        float elementHeight = 0f;
        // The stadium row is skipped when the name is empty or ClubNation equals 771.
        if(!string.IsNullOrEmpty(club.StadiumName) && club.ClubNation != 771)
        {          
            elementHeight = UiUtilities.AddPersonalInfoItem(game, 
                                                                        facilitiesInfoParent, 
                                                                        Singleton<LocalisationManager>.Instance.GetString("ClubOverview_Stadium"),
                                                                        club.StadiumName, 
                                                                        0,
                                                                        0f,
                                                                        false,
                                                                        20f);
            prefHeight += elementHeight;
        }

        if(!string.IsNullOrEmpty(club.CityName))
        {
            elementHeight = UiUtilities.AddPersonalInfoItem(game, 
                                                                        facilitiesInfoParent, 
                                                                        Singleton<LocalisationManager>.Instance.GetString("ClubOverview_City"),
                                                                        club.CityName, 
                                                                        0,
                                                                        0f,
                                                                        false,
                                                                        20f);
            prefHeight += elementHeight;
        }

        if(prefHeight > 0)
        {
            facilitiesLayout.minHeight = prefHeight;
            facilitiesLayout.preferredHeight = prefHeight;
        }
        else
        {
            facilitiesLayout.gameObject.SetActive(false);
        }
    }

    private void PopulateClubKitColours()
    {       
        // The whole colours block is hidden only when all six colours fail the format check.
        if(!StringUtilities.IsColourValidFormat(club.KitBackground) &&
            !StringUtilities.IsColourValidFormat(club.KitForeground) &&
            !StringUtilities.IsColourValidFormat(club.AwayKitBackground) &&
            !StringUtilities.IsColourValidFormat(club.AwayKitForeGround) && 
            !StringUtilities.IsColourValidFormat(club.ThirdKitBackground) && 
            !StringUtilities.IsColourValidFormat(club.ThirdKitForeground))
        {
            coloursContainer.gameObject.SetActive(false);
            return;
        }
        
        // A kit is shown only when both of its colours are valid. Otherwise the parent of its
        // primary swatch is hidden. Black is the fallback colour if parsing fails.
        if(StringUtilities.IsColourValidFormat(club.KitBackground) &&
            StringUtilities.IsColourValidFormat(club.KitForeground))
        {
            homePrimary.color = StringUtilities.GetColorFromString(club.KitBackground, Color.black);
            homeSecondary.color = StringUtilities.GetColorFromString(club.KitForeground, Color.black);
        }
        else
        {
            homePrimary.transform.parent.gameObject.SetActive(false);
        }
        
        if (StringUtilities.IsColourValidFormat(club.AwayKitBackground) &&
           StringUtilities.IsColourValidFormat(club.AwayKitForeGround))
        {
            awayPrimary.color = StringUtilities.GetColorFromString(club.AwayKitBackground, Color.black);
            awaySecondary.color = StringUtilities.GetColorFromString(club.AwayKitForeGround, Color.black);           
        }
        else
        {
            awayPrimary.transform.parent.gameObject.SetActive(false);
        }

        if(StringUtilities.IsColourValidFormat(club.ThirdKitBackground) &&
            StringUtilities.IsColourValidFormat(club.ThirdKitForeground))
        {
            thirdPrimary.color = StringUtilities.GetColorFromString(club.ThirdKitBackground, Color.black);
            thirdSecondary.color = StringUtilities.GetColorFromString(club.ThirdKitForeground, Color.black);
        }
        else
        {
            thirdPrimary.transform.parent.gameObject.SetActive(false);
        }
    }

    private void AddFeedbackButton()
    {
        // Adds a WrongData feedback button for this club.
        UiUtilities.AddFeedbackButton(game.PrefabPool,
                                        FeedbackButton.FeedbackType.WrongData,
                                        feedbackButtonContainer,
                                        null,
                                        club);
    }
}
