/*
 * Shows one carousel card for a player, a club or a nation, and runs the matching search when it
 * is tapped. Init wires the button, so it must run before the card is tapped. Each setter stores
 * its value and, if the value is non-null, fills the matching container. Filling one container
 * shows it and hides the other two. The click handler checks the stored fields in the order
 * player, club, nation, so the first non-null field picks the search.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;

public class CarouselElement : CarouselElementBase 
{
    [Header("Player")]
    [SerializeField] private GameObject playerContainer;
    [SerializeField] private TextMeshProUGUI playerName;
    [SerializeField] private TextMeshProUGUI playerTextCA;
    [SerializeField] private Image playerFrameCA;
    [SerializeField] private Image playerBackgroundCA;
    [SerializeField] private RectTransform playerPositionsParent;
    [SerializeField] private TextMeshProUGUI playerClubName;
    [SerializeField] private Image playerContextBackground;
    [SerializeField] private Image playerContextIcon;

    [Header("Club")]
    [SerializeField] private GameObject clubContainer;
    [SerializeField] private TextMeshProUGUI clubName;
    [SerializeField] private TextMeshProUGUI clubDivision;
    [SerializeField] private Image clubFlag;

    [Header("Nation")]
    [SerializeField] private GameObject nationContainer;
    [SerializeField] private TextMeshProUGUI nationName;
    [SerializeField] private Image nationFlag;
    
    private Player player;
    private Club club;
    private Nation nation;

    /// <summary>
    /// The card shows no more than this many position badges, whatever the player has.
    /// </summary>
    private const int MAXIMUM_PLAYER_POSITIONS = 3;
    
    public override void Init(Game game) 
    {
        base.Init(game);
        
        // The base OnDestroy removes this listener.
        button.onClick.AddListener(OnButtonClicked);
    }

    private void OnButtonClicked() 
    {
        // The player is checked first, so a card that was given both a player and a club searches
        // for the player.
        if (player != null) 
        {
            game.GameRequester.PerformSearchForPlayerId(player.StaffID);
            // The player's id goes in the third argument and 0 in the second; the club branch
            // below does the reverse.
            Singleton<PrismHelper>.Instance.PostToPrism(new ScreenVisitedLogger("carousel_player", 0, player.StaffID));
        }
        else if (club != null) 
        {
            game.GameRequester.PerformSearchForClubId(club.ClubID);
            Singleton<PrismHelper>.Instance.PostToPrism(new ScreenVisitedLogger("carousel_club", club.ClubID, 0));
        }
        else if (nation != null) 
        {
            game.GameRequester.PerformSearchForNationId(nation.NationID);

        }
    }

    public void SetPlayer(Player player) 
    {
        this.player = player;

        // A null argument clears the stored value but leaves the current display as it is.
        if (player != null) PopulatePlayerInfo();
    }

    public void SetClub(Club club) 
    {
        this.club = club;

        if (club != null) PopulateClubInfo();
    }

    public void SetNation(Nation nation) 
    {
        this.nation = nation;

        if (nation != null) PopulateNationInfo();
    }
	
	private void PopulatePlayerInfo()
	{
        playerContainer.SetActive(true);
        clubContainer.SetActive(false);
        nationContainer.SetActive(false);
        
        playerName.text = player.GetFullName();
        playerClubName.text = player.GetClubName();
        
        Color background;
        Color text;
        // Both colours come from the player, and the text colour is used for the name and the club
        // label so they stay readable on that background.
        UiUtilities.GetBackgroundAndTextColours(player, out background, out text);
        this.background.color = background;
        playerName.color = text;
        playerClubName.color = text;
        
        UiUtilities.UpdatePlayerAbilityBox(player.GetCurrentAbility(), playerBackgroundCA, playerTextCA, playerFrameCA);
        
        AddPlayerPositionsDynamically();

        SetPlayerContextBackground();
    }

    /// <summary>
    /// Adds up to MAXIMUM_PLAYER_POSITIONS position badges, then sizes the badge row to fit them.
    /// </summary>
    private void AddPlayerPositionsDynamically()
    {
        GameObject positionPrefab = game.PrefabPool.GetPrefab("UI/Widgets/PlayerPositionElement");
        // A throwaway instance is made only to read a badge's width, and it is destroyed straight
        // after.
        GameObject instance = Instantiate(positionPrefab);
        PlayerPositionElement positionElement = instance.GetComponent<PlayerPositionElement>();

        float imageWidth = positionElement.GetWidth();
        
        Destroy(instance);

        List<PlayerPosition> playerPositions = player.GetPlayerPositions();
        int positionsCount = playerPositions.Count;
        
        if (positionsCount > MAXIMUM_PLAYER_POSITIONS) 
        {
            positionsCount = MAXIMUM_PLAYER_POSITIONS;
        }
        
        // The list is cleared and then refilled with the first positionsCount entries from a new
        // GetPlayerPositions call, which leaves at most three positions to show.
        playerPositions.Clear();

        for (int i = 0; i < positionsCount; i++) 
        {
           PlayerPosition position = player.GetPlayerPositions()[i];
           playerPositions.Add(position);
        }
        
        foreach (PlayerPosition position in playerPositions) 
        {
            UiUtilities.AddPlayerPositionElement(game.PrefabPool, position, playerPositionsParent);
        }
        
        LayoutElement layout = playerPositionsParent.gameObject.GetComponent<LayoutElement>(); 
        HorizontalLayoutGroup hLayoutGroup = playerPositionsParent.gameObject.GetComponent<HorizontalLayoutGroup>();
        
        // Each badge takes its width plus one spacing gap. For example, a width of 40, spacing of
        // 5 and four positions capped to 3 gives 135.
        layout.minWidth = (imageWidth + hLayoutGroup.spacing) * positionsCount;
        layout.preferredWidth = layout.minWidth;
    }
    
    private void SetPlayerContextBackground()
    {
        // Category 1 shows the transfer-done icon and category 2 the rumour icon; any other value
        // hides the icon.
        switch (player.element_category_id) 
        {
            case 1:
                playerContextIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("common-spritesheet", "transfer-done");
                break;
            case 2:
                playerContextIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("common-spritesheet", "rumour");
                break;
            default:
               playerContextIcon.gameObject.SetActive(false);
               break;
        }
    }
	
	private void PopulateClubInfo()
	{
        clubContainer.SetActive(true);
        playerContainer.SetActive(false);
        nationContainer.SetActive(false);
        
        clubName.text = club.ClubName;
        clubDivision.text = club.ClubCompName;
        clubFlag.sprite = game.SpritePool.GetFlagSprite(club.ClubNation);
        
        Color background;
        Color text;
        UiUtilities.GetBackgroundAndTextColours(club, out background, out text);
        this.background.color = background;
        clubName.color = text;
        clubDivision.color = text;
	}
	
	private void PopulateNationInfo()
	{
        nationContainer.SetActive(true);
        playerContainer.SetActive(false);
        clubContainer.SetActive(false);
        
        nationName.text = nation.NationName;
        nationFlag.sprite = game.SpritePool.GetFlagSprite(nation.NationID);
        
        background.color = nation.GetColourBackground();
        nationName.color = nation.GetColourForeground();

        // When the nation's two colours are the same, the name would not show against the
        // background, so black is used for the text.
        if (nation.GetColourBackground() == nation.GetColourForeground()) 
        {
            nationName.color = Color.black;
        }
	}
}
